/*
 * Code-behind for a page that adds or edits one course in a class schedule. The page fills its
 * form from one of two places. It reads the course whose id arrives in the query string, or, when
 * App.isBack is set, the snapshot in App.tempItem that SelectPoint_Click stored before opening the
 * slot picker. The chosen day and period live in the shared App.ClassDate, which Loaded,
 * OnNavigatedTo and both save paths read. Saving checks the week fields, builds a ClassItem from
 * the form and rejects it when isClassCovered finds a clash. It then saves a new course or updates
 * editItem through ClassModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.ComponentModel;
using Microsoft.Phone.Tasks;

namespace ClassSchedule
{
    public partial class AddPage : PhoneApplicationPage
    {
        
        public AddPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Starts true and is set false once an id arrives in the query string; SaveAppBtn_Click
        /// uses it to choose SaveData over UpdateData.
        /// </summary>
        private bool IsAdd=true;
        /// <summary>
        /// The course loaded from the query-string id. Its Id is copied into every item built from
        /// the form, so a new course carries Id 0 and an edited one keeps its own Id.
        /// </summary>
        private ClassItem editItem = null;
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // On return from the slot picker, the form is restored from the snapshot rather than
            // the query string, so text typed before picking a slot is kept, and the slot shown
            // comes from App.ClassDate.
            if (App.isBack == true)
            {   
                int state = 0;
                txtName.Text = App.tempItem.Name;
                state = App.tempItem.WeekState;
                txtTeacher.Text = App.tempItem.Teacher;
                txtStartWeek.Text = App.tempItem.StartWeek.ToString();
                txtEndWeek.Text = App.tempItem.EndWeek.ToString();
                txtLocation.Text = App.tempItem.Location;
                txtDes.Text = App.tempItem.Description;
                this.selectTime.Text = ToStr(App.ClassDate.x) + "  第" + App.ClassDate.y.ToString() + "节课";
                // Checks the first radio button whose Tag, read as an integer, equals the stored
                // week state; if none matches, no button is checked here.
                foreach (var items in panelRadios.Children)
                {
                    RadioButton item = items as RadioButton;
                    int tag = Convert.ToInt32(item.Tag);
                    if (tag == state)
                    {
                        item.IsChecked=true;
                        break;
                    }
                }
                // Cleared so that a later load without a picker round trip reads the query string
                // again.
                App.isBack= false;
            }
            else
            {
                // The type value only sets the title: "add", "update", and any other value gives
                // the third, view-only title.
                if (NavigationContext.QueryString.ContainsKey("type"))
                {
                    if (NavigationContext.QueryString["type"] == "add")
                    {
                        PageTitle.Text = "添加新课程";
                    }
                    else if (NavigationContext.QueryString["type"] == "update")
                    {
                        PageTitle.Text = "修改课程信息";
                    }
                    else
                    {
                        PageTitle.Text = "查看课程信息";
                    }
                }
                // An id that matches no course leaves the fields empty and editItem null, but IsAdd
                // is still false.
                if (NavigationContext.QueryString.ContainsKey("id"))
                {
                    int state = 0;
                    IsAdd = false;
                    int Id = Convert.ToInt32(NavigationContext.QueryString["id"]);
                    var items = from item in ClassModel.GetInstance().Items where item.Id == Id select item;

                    // Takes only the first match, and copies its day and period into App.ClassDate
                    // so the picker and the save start from the course's current slot.
                    foreach (var item in items)
                    {
                        txtName.Text = item.Name;
                        state = item.WeekState;
                        txtTeacher.Text = item.Teacher;
                        txtStartWeek.Text = item.StartWeek.ToString();
                        txtEndWeek.Text = item.EndWeek.ToString();
                        txtLocation.Text = item.Location;
                        txtDes.Text = item.Description;
                        this.selectTime.Text = ToStr(item.DayOfWeek) + "  第" + item.ClassPoint.ToString() + "节课";
                        editItem = item;
                        App.ClassDate.x = item.DayOfWeek;
                        App.ClassDate.y = item.ClassPoint;
                        break;
                    }
                    foreach (var items in panelRadios.Children)
                    {
                        RadioButton item = items as RadioButton;
                        int tag = Convert.ToInt32(item.Tag);
                        if (tag == state)
                        {
                            item.IsChecked = true;
                            break;
                        }
                    }
                   
                }
            }
              
        }
        /// <summary>
        /// Maps 1 to 7 to the weekday names Monday through Sunday and anything else to "error".
        /// With day 3 and period 2 the label becomes the Wednesday name followed by "  第2节课".
        /// </summary>
        public string ToStr(int day)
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
                default:
                    return "error";
            }
        }
        private void SaveAppBtn_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确认保存?", "提示", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Runs first so the Convert.ToInt32 calls below only see empty text or text that
                // int.TryParse accepted.
                if (!CheckWeekInput())
                {
                    return;
                }
                // Fallback with Tag "0", so WeekState becomes 0 when no radio button is checked.
                RadioButton selectItem = new RadioButton() { Tag = "0" };
                foreach (var items in panelRadios.Children)
                {
                    RadioButton item = items as RadioButton;
                    if(item.IsChecked==true)
                    {
                        selectItem = item;
                        break;
                    }
                }
                // Empty week fields become week 1, and the day and period come from App.ClassDate
                // rather than from the form.
                ClassItem ci = new ClassItem()
                {
                    Name = txtName.Text,
                    WeekState = Convert.ToInt32(selectItem.Tag),
                    Description = txtDes.Text,
                    Location = txtLocation.Text,
                    Teacher = txtTeacher.Text,
                    StartWeek = string.IsNullOrEmpty(txtStartWeek.Text) ? 1 : Convert.ToInt32(txtStartWeek.Text),
                    EndWeek = string.IsNullOrEmpty(txtEndWeek.Text) ? 1 : Convert.ToInt32(txtEndWeek.Text),

                    DayOfWeek = App.ClassDate.x,
                    ClassPoint = App.ClassDate.y,
                    Id = editItem == null ? 0 : editItem.Id

                };
                
                // The clash check runs before App.ClassDate is reset, because ci already holds the
                // picked slot.
                if (isClassCovered(ci))
                {
                    MessageBox.Show("添加失败,课程时间与位置重叠!");
                    return;
                }
                // Reset to Monday, period 1 so the next add starts from that slot; a failed save
                // puts the picked slot back for a retry.
                App.ClassDate = new DayPoint() { x = 1, y = 1 };
                ClassModel model = ClassModel.GetInstance();
                if (IsAdd)
                {
                    if (model.SaveData(ci))
                    {
                        // OK keeps the page open for another course; IsAdd and editItem are
                        // unchanged, so the next save is also an add.
                        MessageBoxResult mbresult = MessageBox.Show("是否继续添加?", "提示", MessageBoxButton.OKCancel);
                        if (mbresult == MessageBoxResult.OK)
                        {
                            // Continuing to add empties the form and goes to the picker without
                            // setting IsDataChanged.
                            ClearInput();
                            NavigationService.Navigate(new Uri("/SelectPoint.xaml", UriKind.Relative));
                        }
                        else
                        {
                            App.IsDataChanged = true;
                            NavigationService.GoBack();
                        }
                    }
                    else
                    {
                        App.ClassDate = new DayPoint() { x = ci.DayOfWeek, y = ci.ClassPoint };
                        MessageBox.Show("无法添加到数据库！");
                    }
                }
                else
                {
                    // UpdateData gets both the loaded course and the new item built from the form,
                    // which carries the same Id.
                    if (model.UpdateData(editItem, ci))
                    {
                        MessageBox.Show("更新成功!");
                        App.IsDataChanged = true;
                        NavigationService.GoBack();
                    }
                    else
                    {
                        App.ClassDate = new DayPoint() { x = ci.DayOfWeek, y = ci.ClassPoint };
                        MessageBox.Show("无法更新到数据库！");
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when another course already uses the same day and period in overlapping
        /// weeks. WeekState 0 clashes with any state, and equal states clash. Week ranges are not
        /// compared. The course being edited (the same Id) is left out, so it is compared with the
        /// other course in the slot alone; two other courses always count as a clash.
        /// </summary>
        private bool isClassCovered(ClassItem c)
        {
            // Collects the other courses in the same day and period from App.ViewModel.Items. For
            // example, one existing course with WeekState 1 and a new one with 2 give one match
            // and no clash, while 1 and 1 clash.
            List<ClassItem> items = (from o in App.ViewModel.Items where o.DayOfWeek == c.DayOfWeek && o.ClassPoint == c.ClassPoint && o.Id != c.Id select o).ToList();
            if (items.Count == 0)
            {
                return false;
            }
            else if (items.Count == 1)
            {
                if (items[0].WeekState == 0 || c.WeekState == 0)
                {
                    return true;
                }
                if (items[0].WeekState == c.WeekState)
                {
                    return true;
                }
                return false;
            }
            else if (items.Count == 2)
            {

                return true;
            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// The start and end weeks may be empty (week 1) or whole numbers, as Convert.ToInt32
        /// reads them; anything else is shown as an error and false is returned.
        /// </summary>
        private bool CheckWeekInput()
        {
            int week;
            // Each check short-circuits, so an empty field passes without parsing. For example,
            // "3" and "" pass, while "3.5" fails.
            if ((string.IsNullOrEmpty(txtStartWeek.Text) || int.TryParse(txtStartWeek.Text, out week))
                && (string.IsNullOrEmpty(txtEndWeek.Text) || int.TryParse(txtEndWeek.Text, out week)))
            {
                return true;
            }
            MessageBox.Show("开始周和结束周必须是整数!");
            return false;
        }
        private void ClearInput()//清空输入框中的内容
        {
            // Only TextBox elements that are direct children of InputPanel are emptied; the
            // checked radio button is left as it is.
            foreach (UIElement we in InputPanel.Children)
            {
                if (we is TextBox)
                {
                    TextBox TBtemp = we as TextBox;
                    TBtemp.Text = "";
                }
            }
            txtName.Focus();//获取焦点
        }
        private void CloseAppBtn_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确认退出编辑?", "提示", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                NavigationService.GoBack();
            }
        }

        private void PhoneApplicationPage_BackKeyPress(object sender, CancelEventArgs e)
        {
            if (MessageBox.Show("确认退出编辑?", "提示", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // OK calls GoBack itself, so the default Back is cancelled and the page goes back
                // once.
                e.Cancel = true;
                NavigationService.GoBack();
            }
            else
            {
                // Cancelling keeps the user on the page.
                e.Cancel = true;
            }
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);

        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Rebuilds the slot label from App.ClassDate each time the page is navigated to, so a
            // slot changed while away shows on return.
            selectTime.Text = ToStr(App.ClassDate.x) + "  第" + App.ClassDate.y+ "节课";
            base.OnNavigatedTo(e);
        }

        /// <summary>
        /// Snapshots the form before leaving for the picker, since Loaded refills the fields from
        /// App.tempItem when it sees App.isBack.
        /// </summary>
        private void SelectPoint_Click(object sender, RoutedEventArgs e)
        {
            // Checked here too, because the snapshot below converts the week fields with
            // Convert.ToInt32.
            if (!CheckWeekInput())
            {
                return;
            }
            App.isBack = true;
            RadioButton selectItem = new RadioButton() { Tag = "0" };
            foreach (var items in panelRadios.Children)
            {
                RadioButton item = items as RadioButton;
                if (item.IsChecked == true)
                {
                    selectItem = item;
                    break;
                }
            }
             App.tempItem = new ClassItem()
                {
                    Name = txtName.Text,
                    WeekState = Convert.ToInt32(selectItem.Tag),
                    Description = txtDes.Text,
                    Location = txtLocation.Text,
                    Teacher = txtTeacher.Text,
                    StartWeek = string.IsNullOrEmpty(txtStartWeek.Text) ? 1 : Convert.ToInt32(txtStartWeek.Text),
                    EndWeek = string.IsNullOrEmpty(txtEndWeek.Text) ? 1 : Convert.ToInt32(txtEndWeek.Text),

                    DayOfWeek = App.ClassDate.x,
                    ClassPoint = App.ClassDate.y,
                    Id = editItem == null ? 0 : editItem.Id

                };             
                NavigationService.Navigate(new Uri("/SelectPoint.xaml", UriKind.Relative));
          
        }
    }
}
