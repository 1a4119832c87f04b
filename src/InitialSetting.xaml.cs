/*
 * Code-behind for a page that only loads its XAML-defined layout and has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace ClassSchedule
{
    public partial class InitialSetting : PhoneApplicationPage
    {
        public InitialSetting()
        {

            InitializeComponent();
             
        }
        
    }
}
