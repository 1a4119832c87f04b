/*
 * Code-behind for a page that loads its XAML layout and, once the page has loaded, starts the
 * animation named scale declared there.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace ClassSchedule
{
    public partial class drawtest : PhoneApplicationPage
    {
        public drawtest()
        {
            InitializeComponent();
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            this.scale.Begin();
        }
    }
}
