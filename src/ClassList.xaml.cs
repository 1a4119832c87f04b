/*
 * Shows every stored course in a list box and sends the user to add, edit, detail or delete
 * actions. Load turns App.ViewModel.Items into lstItem rows sorted by Id, numbers them from 1, and
 * mirrors them into the static lstItem.lst. The page's Loaded event calls Load, and both delete
 * handlers call it again afterwards. Each row carries its course Id in a Tag, which the handlers
 * read to build navigation URIs or to find the course to remove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace ClassSchedule
{
    public partial class ClassList : PhoneApplicationPage
    {
        /// <summary>
        /// Display row for one course. Name, Location and Point format their stored values when
        /// read, so the raw values Load sets are not what the list shows.
        /// </summary>
        public class lstItem
        {
            private string _name;
            private string _location;
            private string _point;
            public int Index
            {
                get;
                set;
            }
            public int Id
            {
                get;
                set;
            }
            public string Name
            {
                // Reads Index on every get, so Index must be set before the row is shown. With
                // Index 3 and name Math this yields "3. Math".
                get { return Index.ToString() + ". " + _name; }
                set { _name = value; }
            }
            public string DayOfWeek
            {
                get;
                set;
            }
            public string Location
            {
                // A location equal to the placeholder marker is shown as an empty string. Any
                // other value, null included, passes through unchanged.
                get { return _location == "未设定" ? "" : _location; }
                set { _location = value; }
            }
            public string Point
            {
                // Wraps the period text in the period label format. Load sets it from
                // ClassPoint.ToString(), so period 2 shows as the label for 2.
                get { return string.Format("第{0}节", _point); }
                set { _point = value; }
            }
            /// <summary>
            /// Maps 1 through 7 to weekday names starting with Monday. Any other number, 0
            /// included, gives "error".
            /// </summary>
            public static string ToStr(int day)
            {
                switch (day)
                {
                    case 1:
                        return "星期一";
                    case 2:
                        return "星期二";
                    case 3:
                        return "星期三";
                    case 4:
                        return "星期四";
                    case 5:
                        return "星期五";
                    case 6:
                        return "星期六";
                    case 7:
                        return "星期日";
                }
                return "error";
            }

            /// <summary>
            /// Shared by every page instance. Load clears and refills it so it stays in the same
            /// order as the list box.
            /// </summary>
            public static List<lstItem> lst = new List<lstItem>();
        }

        public ClassList()
        {
            InitializeComponent();
        }

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/AddPage.xaml?type=add", UriKind.Relative));
        }

        private void ClearAppBtn_Click(object sender, EventArgs e)
        {
            // Asks for confirmation first. Cancel leaves both the data and the list untouched.
            if (MessageBox.Show("删除所有课程将无法恢复", "警告", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // The list is reloaded only when DeleteAllData reports success. On failure the
                // rows stay as they were and only a message is shown.
                if (App.ViewModel.DeleteAllData())
                {
                    Load();
                    MessageBox.Show("数据已清空!");
                }
                else
                    MessageBox.Show("数据删除失败!");
            }
        }

        private void Load()
        {
            // Builds rows from the view model's courses, turning the day number into a name and
            // the period into text. It then sorts by Id, so the numbering follows Id order rather
            // than storage order.
            var lstItems = from o in App.ViewModel.Items
                           select new lstItem() { Id = o.Id, Name = o.Name, DayOfWeek = lstItem.ToStr(o.DayOfWeek), Point = o.ClassPoint.ToString(), Location = o.Location } into o
                           orderby o.Id
                           select o;
            // Index runs from 1 in sorted order. Courses with Ids 7, 2 and 5 are numbered 1 for Id
            // 2, 2 for Id 5 and 3 for Id 7.
            int i = 1;
            // Both the static list and the list box are emptied first, so repeated loads do not
            // duplicate rows.
            lstItem.lst.Clear();
            classListBox.Items.Clear();
            foreach (lstItem x in lstItems)
            {
                x.Index = i++;
                lstItem.lst.Add(x);
                classListBox.Items.Add(x);
            }
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            Load();
        }

        private void mDelete_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("是否要删除?", "提示", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // The menu item's Tag holds the row's course Id. It is cast to int to find the
                // matching course in the view model.
                MenuItem m = sender as MenuItem;
                var courses = from o in App.ViewModel.Items
                              where o.Id == (int)m.Tag
                              select o;
                if (!App.ViewModel.DeleteData(courses.First()))
                {
                    MessageBox.Show("删除失败!");
                }
                // Reloads whether or not the delete succeeded, so the list reflects what the view
                // model now holds.
                Load();
            }
        }

        private void mUpdata_Click(object sender, RoutedEventArgs e)
        {
            MenuItem m = sender as MenuItem;
            // Passes type=update together with the Tag as the course id. The app bar button passes
            // type=add with no id.
            NavigationService.Navigate(new Uri("/AddPage.xaml?type=update&id=" + m.Tag.ToString(), UriKind.Relative));
        }

        private void GestureListener_Tap(object sender, Microsoft.Phone.Controls.GestureEventArgs e)
        {
            // The tapped row's Grid carries the course Id in its Tag, and that Id is passed to the
            // detail page as id.
            Grid panel = sender as Grid;
            NavigationService.Navigate(new Uri("/ClassDetail.xaml?id=" + panel.Tag.ToString(), UriKind.Relative));
        }
    }
}
