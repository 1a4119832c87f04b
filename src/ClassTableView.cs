/*
 * Builds the tappable course-time grid used to pick a day and period. CreateGrid replaces the
 * shared static grid and sizes equal columns and rows from the given pixel size. It numbers row 0
 * and column 0, fills every other cell with a button, and adds the grid to the caller's panel.
 * Each button carries its column and row as a DayPoint; tapping one stores it in App.ClassDate and
 * navigates the creating page back. All state is static, so only the most recently built grid and
 * page are live.
 */
using Microsoft.Phone.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ClassSchedule
{
    public class ClassTableView
    {
        /// <summary>
        /// 得到表格对象实例
        /// </summary>
        private static Grid ClassTable = new Grid()
        {
            Name = "ClassTable",
            ShowGridLines = true,
            Margin = new Thickness(0, 0, 0, 0),
        };
        /// <summary>
        /// Set by CreateGrid and used by the click handler to go back, so a tap relies on
        /// CreateGrid having run for the page that shows the button.
        /// </summary>
        private static PhoneApplicationPage frontPage { get; set; }
        private static Grid OutGrid;
        private static double colWidth;//单个单元格的宽;
        private static double rowHeight;//单个单元格的高;
        private static Storyboard storyboard { get; set; }
        /// <summary>
        /// 添加子元素到表格
        /// </summary>
        /// <param name="ele"></param>
        public static void AddChildren(UIElement ele)
        {

            // Adds to whichever grid ClassTable currently holds: the last one CreateGrid built, or
            // the field initializer's grid if CreateGrid has not run.
            ClassTable.Children.Add(ele);
        }
        /// <summary>
        /// 创建表格记
        /// </summary>
        /// <param name="outGrid"></param>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public static Grid CreateGrid(PhoneApplicationPage page, Grid outGrid, int col, int row, int width, int height)
        {
            frontPage = page;
            // A fresh grid on every call; adding the previous one to a second panel would fail,
            // because an element can have only one parent.
            ClassTable = new Grid()
            {
                Name = "ClassTable",
                ShowGridLines = true,
                Margin = new Thickness(0, 0, 0, 0),
            };
            OutGrid = outGrid;

            // Both are integer divisions done before conversion to double. For SelectPoint, 480 /
            // 6 gives 80 and 760 / 12 gives 63, so the rows total 756 rather than 760.
            colWidth = width / col;
            rowHeight = height / row;
            //创建列
            for (int i = 0; i < col; i++)
            {
                ColumnDefinition cd = new ColumnDefinition();
                cd.Width = new GridLength(colWidth);
                ClassTable.ColumnDefinitions.Add(cd);
            }
            //创建行
            for (int i = 0; i < row; i++)
            {
                RowDefinition rd = new RowDefinition();
                rd.Height = new GridLength(rowHeight);
                ClassTable.RowDefinitions.Add(rd);
            }
            Grid.SetRow(ClassTable, 1);
            //建左边数字
            SetLeft(ClassTable);
            // The labels and the buttons come after the definitions because they loop over the row
            // and column counts. PinToTable also reads the static ClassTable, colWidth and
            // rowHeight set above.
            SetTop(ClassTable);
            //建点击区域
            PinToTable();
            OutGrid.Children.Add(ClassTable);
            return ClassTable;
        }
        //建左边数字
        public static void SetLeft(Grid grid)
        {
            // The loop starts at 1 so the corner cell stays empty; with 12 rows, column 0 gets
            // labels 1 to 11.
            for (int i = 1; i < grid.RowDefinitions.Count; i++)
            {
                var textblock = new TextBlock()
                {
                    Text = Convert.ToString(i),
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new Thickness(0, 0, 0, 0),
                    Height = 30
                };
                Grid.SetColumn(textblock, 0);
                Grid.SetRow(textblock, i);
                Grid.SetColumnSpan(textblock, 1);
                Grid.SetRowSpan(textblock, 1);
                grid.Children.Add(textblock);
            }
        }
        //建上边数字
        public static void SetTop(Grid grid)
        {
            // Column labels 1 to Count-1 go in row 0; with 6 columns that is 1 to 5.
            for (int i = 1; i < grid.ColumnDefinitions.Count; i++)
            {
                var textblock = new TextBlock()
                {
                    Text = Convert.ToString(i),
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new Thickness(0, 0, 0, 0),
                    Height = 30
                };
                Grid.SetColumn(textblock, i);
                Grid.SetRow(textblock, 0);
                Grid.SetColumnSpan(textblock, 1);
                Grid.SetRowSpan(textblock, 1);
                grid.Children.Add(textblock);
            }
        }
        //建点击区域
        public static void PinToTable()
        {
            // Only cells outside the label row and column get a button, so the 6 by 12 grid gets 5
            // × 11 = 55 buttons.
            for (int i = 1; i < ClassTable.ColumnDefinitions.Count; i++)
            {
                for (int j = 1; j < ClassTable.RowDefinitions.Count; j++)
                {
                    // Each button is 10 pixels wider and taller than its cell and is centred in
                    // it.
                    Button newBtn = new Button()
                    {
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center,
                        Margin = new Thickness(0, 0, 0, 0),
                        Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 224, 255)),
                        BorderThickness = new Thickness(0),
                        Width = colWidth + 10,
                        Height = rowHeight + 10,
                    };
                    newBtn.Click += newBtn_Click;
                    Grid.SetColumn(newBtn, i);
                    Grid.SetRow(newBtn, j);
                    ScaleTransform s = new ScaleTransform() { CenterX = newBtn.Width / 2, CenterY = newBtn.Height / 2 };
                    newBtn.RenderTransform = s;
                    DoubleAnimation da = new DoubleAnimation { From = 0, To = 1, Duration = TimeSpan.FromSeconds(.5) };
                    DoubleAnimation da2 = new DoubleAnimation { From = 0, To = 1, Duration = TimeSpan.FromSeconds(.5) };
                    Storyboard.SetTarget(da, s);
                    Storyboard.SetTarget(da2, s);
                    storyboard = new Storyboard();
                    storyboard.Children.Add(da);
                    storyboard.Children.Add(da2);
                    // Records the column as x and the row as y, both 1-based because the loops
                    // skip the label cells; the click handler reads this back.
                    newBtn.Tag = new DayPoint { x = i, y = j };
                    ClassTable.Children.Add(newBtn);
                }
            }
        }

        private static void newBtn_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            // Hands the chosen cell to the previous page through the shared static, then returns
            // to that page.
            App.ClassDate = btn.Tag as DayPoint;
            frontPage.NavigationService.GoBack();
        }
    }
}
