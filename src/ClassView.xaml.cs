/*
 * Shows the weekly timetable as a grid of 12 periods by 7 days, and lets the user open, add, clear
 * and upload courses. LoadView rebuilds the empty grid and names each day cell "period:day",
 * counting both from 1. LoadData then reads the courses through App.ViewModel and puts a button
 * for each one into the cell whose name matches its ClassPoint and DayOfWeek. Every redraw calls
 * LoadView before LoadData, because LoadView removes the old buttons and LoadData only adds new
 * ones. Tapping a button finds the course by the Id kept in its Tag and shows its details in a
 * popup.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;
using ClassSchedule.ServiceReference1;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace ClassSchedule
{
    public partial class ClassView : PhoneApplicationPage
    {
        /// <summary>
        /// Builds the empty grid right away; OnNavigatedTo draws it again before the courses are
        /// added.
        /// </summary>
        public ClassView()
        {
            InitializeComponent();
            LoadView();
        }

        /// <summary>
        /// 载入课程表
        /// </summary>
        private void LoadView()
        {
            // 清空工作表内容, 重新绘制
            this.sessionGrid.Children.Clear();
            // period picks the grid row; 0 to 11 gives the 12 periods.
            for (int period = 0; period < 12; ++period)
            {
                // Period numbers sit on both sides of the day cells: column 0 holds the number
                // aligned right and column 2 the same number aligned left, so the rows read 1 to
                // 12 on both edges.
                var gridLeftColBlock = new Grid()
                {
                    // 最左面一列
                    Background = new SolidColorBrush(Colors.Green),
                    Width = 50,
                    Height = 100,
                    Margin = new Thickness(5, 5, 0, 0)
                };
                Grid.SetRow(gridLeftColBlock, period);
                Grid.SetColumn(gridLeftColBlock, 0);


                var gridRightColBlock = new Grid()
                {
                    // 最右面一列
                    Background = new SolidColorBrush(Colors.Green),
                    Width = 50,
                    Height = 100,
                    Margin = new Thickness(5, 5, 5, 0)
                };
                Grid.SetRow(gridRightColBlock, period);
                Grid.SetColumn(gridRightColBlock, 2);

                var txtLeft = new TextBlock()
                {
                    FontSize = 30,
                    Foreground = new SolidColorBrush(Colors.White),
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Margin = new Thickness(0, 0, 3, 0),
                    Text = (period + 1).ToString()
                };
                var txtRight = new TextBlock()
                {
                    FontSize = 30,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(3, 0, 0, 0),
                    Text = (period + 1).ToString()
                };



                gridLeftColBlock.Children.Add(txtLeft);
                gridRightColBlock.Children.Add(txtRight);

                this.sessionGrid.Children.Add(gridLeftColBlock);
                this.sessionGrid.Children.Add(gridRightColBlock);

                // Column 1 holds one horizontal strip with the seven day cells for this period,
                // not one grid column per day.
                var gridClass = new StackPanel()
                {
                    // 中间部分
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    Orientation = System.Windows.Controls.Orientation.Horizontal

                };
                // 设置行列号, 用于唯一标识控件
                Grid.SetRow(gridClass, period);
                Grid.SetColumn(gridClass, 1);



                // day picks the cell in the row; 0 to 6 gives the seven days.
                for (int day = 0; day < 7; ++day)
                {

                    // Each day cell is a 100 by 100 grid inside a border, and its background comes
                    // from the theme resource PhoneBackgroundBrush.
                    var border = new Border()
                    {
                        BorderThickness = new Thickness(1),
                        Margin = new Thickness(5, 5, 0, 0)
                    };

                    // This name is the key LoadData looks up. For example, period 2 and day 4
                    // (both counted from 0) give "3:5", so a course with ClassPoint 3 and
                    // DayOfWeek 5 lands in this cell.
                    var grid = new Grid()
                    {
                        Background = Application.Current.Resources["PhoneBackgroundBrush"] as
                        SolidColorBrush,
                        Width = 100,
                        Height = 100,
                        Name = (period + 1).ToString() + ":" + (day + 1).ToString()
                    };


                    border.Child = grid;

                    gridClass.Children.Add(border);

                }
                // The day strip is added after the two label blocks, so each period adds three
                // children to sessionGrid, 36 in all.
                this.sessionGrid.Children.Add(gridClass);
            }
        }

        private void ClassList_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/ClassList.xaml", UriKind.Relative));
        }

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/AddPage.xaml?type=add", UriKind.Relative));
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Emptying the back stack makes this page the root, so the back key leaves the app,
            // and OnBackKeyPress asks the user to confirm that.
            while (NavigationService.CanGoBack)
            {
                NavigationService.RemoveBackEntry();
            }
            // LoadView first throws away the old buttons, then LoadData adds the current ones.
            LoadView();
            LoadData();
            base.OnNavigatedTo(e);
        }

        /// <summary>
        /// Only OK in the warning box deletes anything. The grid is redrawn only when DeleteAllData
        /// reports success, and a failure leaves the shown courses in place.
        /// </summary>
        private void ClearAppBtn_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("删除所有课程将无法恢复", "警告", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // 删除当前的数据
                if (App.ViewModel.DeleteAllData())
                {
                    // Both run again so the grid shows the list now that it is empty.
                    LoadView();
                    LoadData();
                    MessageBox.Show("数据已清空!");
                }
                else
                {
                    MessageBox.Show("数据删除失败!");
                }
            }

        }



        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The grid is redrawn only when another page has marked the data as changed; the flag
            // is cleared so the next Loaded pass does not redraw again. Otherwise OnNavigatedTo has
            // already filled the grid, and filling it again would add every button twice.
            if (App.IsDataChanged == true)
            {
                LoadView();
                App.IsDataChanged = false;
                LoadData();
            }
        }


        private void LoadData()
        {
            // Items is read after SelectData has run. Each course adds one button, so two courses
            // that share a cell both go into that cell's grid.
            App.ViewModel.SelectData();
            foreach (var item in App.ViewModel.Items)
            {

                // Finds the day cell by the same "ClassPoint:DayOfWeek" name that LoadView gave
                // it, for example "3:5" for period 3 on day 5.
                Grid grid = this.sessionGrid.FindName(item.ClassPoint.ToString() + ":" + item.DayOfWeek.ToString()) as Grid;


                // Tag carries the course Id that btn_Click uses to find the course again.
                var btn = new Button()
                {
                    FontSize = 20,
                    Width = 120,
                    Height = 115,
                    BorderThickness = new Thickness(0),
                    Content = item.Name,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                    Tag = item.Id,
                    Margin = new Thickness(0, 0, 0, 0)
                };
                btn.Click += new RoutedEventHandler(btn_Click);

                grid.Children.Add(btn);
            }
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            // The course is found by the Id in the button's Tag. First throws if Items no longer
            // holds a course with that Id.
            var btn = sender as Button;

            // 获取绑定的数据
            var item = (from i in App.ViewModel.Items
                        where i.Id == (int)btn.Tag
                        select i).First();

            TextBlock txtTitle_Name = new TextBlock()
            {
                Margin = new Thickness(0, 10, 0, 0),
                Text = "课程名:",
                FontSize = 25,
                FontWeight = FontWeights.Bold,
                TextWrapping = TextWrapping.Wrap
            };
            // WeekState 0 adds nothing to the name, 1 adds 单周 (odd weeks), and any other value
            // adds 双周 (even weeks).
            TextBlock txtName = new TextBlock()
            {
                Margin = new Thickness(0, 0, 0, 0),
                Text = String.Format("{0}{1}", item.Name, item.WeekState == 0 ? "" : item.WeekState == 1 ? "(单周)" : "(双周)"),
                FontSize = 20,
                TextWrapping = TextWrapping.Wrap
            };
            TextBlock txtTitle_Location = new TextBlock()
            {
                Margin = new Thickness(0, 10, 0, 0),
                Text = "上课地点:",
                FontWeight = FontWeights.Bold,
                FontSize = 25,
                TextWrapping = TextWrapping.Wrap
            };
            TextBlock txtLocation = new TextBlock()
            {
                Margin = new Thickness(0, 0, 0, 0),
                Text = String.Format("{0}", item.Location),
                FontSize = 20,
                TextWrapping = TextWrapping.Wrap
            };
            TextBlock txtTitle_Teacher = new TextBlock()
            {
                Margin = new Thickness(0, 10, 0, 0),
                Text = "授课教师:",
                FontWeight = FontWeights.Bold,
                FontSize = 25,
                TextWrapping = TextWrapping.Wrap
            };
            TextBlock txtTeacher = new TextBlock()
            {
                Margin = new Thickness(0, 0, 0, 0),
                Text = String.Format("{0}", item.Teacher),
                FontSize = 20,
                TextWrapping = TextWrapping.Wrap
            };
            TextBlock txtTitle_Week = new TextBlock()
            {
                Margin = new Thickness(0, 10, 0, 0),
                Text = "上课周: ",
                FontWeight = FontWeights.Bold,
                FontSize = 25,
                TextWrapping = TextWrapping.Wrap
            };
            TextBlock txtWeek = new TextBlock()
            {
                Margin = new Thickness(0, 0, 0, 0),
                Text = string.Format("第 {0} -> {1} 周", item.StartWeek, item.EndWeek),
                FontSize = 20,
                TextWrapping = TextWrapping.Wrap
            };
            TextBlock txtTitle_Description = new TextBlock()
            {
                Margin = new Thickness(0, 10, 0, 0),
                Text = "描述:",
                FontWeight = FontWeights.Bold,
                FontSize = 25,
                TextWrapping = TextWrapping.Wrap
            };
            TextBlock txtDescription = new TextBlock()
            {
                Margin = new Thickness(0, 5, 0, 0),
                Text = item.Description,
                FontSize = 20,
                TextWrapping = TextWrapping.Wrap
            };

            StackPanel panel = new StackPanel()
            {
                Orientation = System.Windows.Controls.Orientation.Vertical,
                Margin = new Thickness(5, 5, 5, 5)
            };
            panel.Children.Add(txtTitle_Name);
            panel.Children.Add(txtName);
            // Each label is added together with its value, and both are left out when the value
            // reads 未设定 ("not set").
            if (txtLocation.Text != "未设定")
                panel.Children.Add(txtTitle_Location);
            if (txtLocation.Text != "未设定")
                panel.Children.Add(txtLocation);
            if (txtTeacher.Text != "未设定")
                panel.Children.Add(txtTitle_Teacher);
            if (txtTeacher.Text != "未设定")
                panel.Children.Add(txtTeacher);



            if (txtWeek.Text != "未设定")
                panel.Children.Add(txtTitle_Week);
            if (txtWeek.Text != "未设定")
                panel.Children.Add(txtWeek);

            if (txtDescription.Text != "未设定")
                panel.Children.Add(txtTitle_Description);
            if (txtDescription.Text != "未设定")
                panel.Children.Add(txtDescription);

            // The panel goes into a ScrollViewer so a long description can scroll inside the
            // popup.
            ScrollViewer v = new ScrollViewer();
            v.Content = panel;
            DetailPopup.ShowPopup(this.LayoutRoot,
                v, 400, 450);
        }


        /// <summary>
        /// Cancel keeps the user on the page. OK lets the back press go ahead, and that leaves the
        /// app because OnNavigatedTo empties the back stack.
        /// </summary>
        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            if (MessageBox.Show("是否退出程序", "提示", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
            {
                e.Cancel = true;
            }
            base.OnBackKeyPress(e);
        }

        /// <summary>
        /// Shows fixed about text in the same popup used for course details.
        /// </summary>
        private void About_Click(object sender, EventArgs e)
        {
            ScrollViewer view = new ScrollViewer();
            var panel = new StackPanel()
            {
                Orientation = System.Windows.Controls.Orientation.Vertical,
                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center
            };
            var txt1 = new TextBlock()
            {
                Text = "功能陆续完善中...",
                FontSize = 30,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center
            };
            var txt2 = new TextBlock()
            {
                Text = "感谢您的下载",
                FontSize = 30,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center
            };
            var txtQQ = new TextBlock()
            {
                Text = "QQ:100000001",
                FontSize = 30,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center
            };
            var txt3 = new TextBlock()
            {
                Text = "Design By Tormerel",
                FontSize = 30,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center
            };
            var txt4 = new TextBlock()
            {
                Text = "版本: V1.0 Beta",
                FontSize = 30,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center
            };
            panel.Children.Add(txt1);
            panel.Children.Add(txt2);
            panel.Children.Add(txtQQ);
            panel.Children.Add(txt3);
            panel.Children.Add(txt4);
            view.Content = panel;
            DetailPopup.ShowPopup(this.LayoutRoot, view, 400, 450);
        }

        /// <summary>
        /// Each tap makes a new client for the upload service and only asks whether the service is
        /// available. The answer is shown by client_IsAvailableCompleted as True or False, or as
        /// the error message.
        /// </summary>
        private void UploadBtn_Click(object sender, EventArgs e)
        {
            DBUploadSoapClient client = new DBUploadSoapClient();

            client.IsAvailableAsync();

            client.IsAvailableCompleted += client_IsAvailableCompleted;
        }

        void client_IsAvailableCompleted(object sender, IsAvailableCompletedEventArgs e)
        {
            // Reading Result would raise the call's error, so a failed request shows its error.
            MessageBox.Show(e.Error == null ? e.Result.ToString() : e.Error.Message);
        }

    }

}
