/*
 * Code-behind for the About settings page; construction only builds its XAML layout.
 */
using FirstFloor.ModernUI.Presentation;
using System.Windows.Controls;


namespace home.Pages.Settings
{
    public partial class About : UserControl
    {
        public About()
        {
            InitializeComponent();
        }
    }
}
