/*
 * Shows one course read-only and offers edit and delete. On load it takes the numeric id from the
 * query string, finds the matching course in the model's Items, fills the text blocks and stores
 * the Id in ViewPanel.Tag. The edit and delete buttons later read that Tag back, so both depend on
 * a match having been found.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Collections.Generic;
using System.Linq;

namespace ClassSchedule
{
    public partial class ClassDetail : PhoneApplicationPage
    {
        public ClassDetail()
        {
            InitializeComponent();
        }
         private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
         {
             LoadData();
         }

        /// <summary>
        /// 从路由中加载id，并且从数据库中查询该id对应的课程数据
        /// </summary>
         private void LoadData()
         {
             //从模型里面加载数据
             if (NavigationContext.QueryString.ContainsKey("id"))
             {
                 // Convert.ToInt32 throws FormatException if the id is not numeric text.
                 int Id = Convert.ToInt32(NavigationContext.QueryString["id"]);
                 IEnumerable<ClassItem> result = from item in ClassModel.GetInstance().Items
                                                 where item.Id == Id
                                                 select item;
                 // The query runs here. With no match nothing is filled; if several rows shared
                 // the Id, the last one would win.
                 foreach (var item in result)
                 {
                     ViewPanel.Tag = item.Id;
                    txtbName.Text=item.Name;
                    txtbLocation.Text=item.Location;
                     
                    txtbDes.Text=item.Description;
                    txtbEnd.Text=string.Format( "第{0}周" ,item.EndWeek.ToString());
                    txtbStart.Text=string.Format("第{0}周", item.StartWeek.ToString());
                    // 0 shows every week and 1 shows odd weeks; any other value is shown as even
                    // weeks.
                    txtbState.Text = item.WeekState == 0? "每周": item.WeekState== 1? "(单周)": "(双周)";
                    txtbTeacher.Text=item.Teacher;
                 }
             }
         }
         private void CloseAppBtn_Click(object sender, EventArgs e)
         {
             NavigationService.GoBack();
         }

         protected override void OnNavigatedTo(NavigationEventArgs e)
         {

             base.OnNavigatedTo(e);
         }

         protected override void OnNavigatedFrom(NavigationEventArgs e)
         {

             base.OnNavigatedFrom(e);
         }

         private void UpdateAppBtn_Click(object sender, EventArgs e)
         {
             // Passes the update mode and the shown Id to AddPage through the query string.
             NavigationService.Navigate(new Uri( "/AddPage.xaml?type=update&id="+ViewPanel.Tag.ToString(),UriKind.Relative));
         }

         private void DeleteAppBtn_Click(object sender, EventArgs e)
         {
             var result = MessageBox.Show("是否要删除?", "提示", MessageBoxButton.OKCancel);
             if (result == MessageBoxResult.OK)
             {
                 // The (int) unboxing assumes LoadData stored an Id, and First throws
                 // InvalidOperationException if that course is no longer in Items.
                 var item = (from o in App.ViewModel.Items where o.Id == (int)ViewPanel.Tag select o).First();
                 // Goes back only when DeleteData returns true; on false, the page stays open and
                 // shows an error message.
                 if (App.ViewModel.DeleteData(item))
                 {
                     NavigationService.GoBack();
                 }
                 else
                 {
                     MessageBox.Show("删除失败!");
                 }
             }
         }
    }
}
