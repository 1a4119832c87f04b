/*
 * Hosts the cell picker. Once loaded, it has ClassTableView build a 6 by 12 table sized 480 by 760
 * inside LayoutRoot, and a tap on a cell returns with the choice in App.ClassDate.
 */
using Microsoft.Phone.Controls;
using System;
using System.Windows;
using System.Windows.Navigation;

namespace ClassSchedule
{
    public partial class SelectPoint : PhoneApplicationPage
    {
        public SelectPoint()
        {
            InitializeComponent(); 
        }
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            ClassTableView.CreateGrid(this, LayoutRoot, 6, 12, 480, 760);
        }
        private void BackBtn_Click(object sender, EventArgs e)
        {
            NavigationService.GoBack();
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            
            // Goes back without writing App.ClassDate, so the value left by an earlier pick, or
            // the starting (1, 1), stays in effect.
            NavigationService.GoBack();
        }

        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {

            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {

            base.OnNavigatedFrom(e);
        }

    }
}
