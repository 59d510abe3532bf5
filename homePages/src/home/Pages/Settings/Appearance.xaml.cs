/*
 * Settings page whose XAML bindings resolve against a new AppearanceViewModel, created each time
 * the page is constructed.
 */
using System.Windows.Controls;

namespace home.Pages.Settings
{
    /// <summary>
    /// Interaction logic for appearance.xaml
    /// </summary>
    public partial class Appearance : UserControl
    {
        public Appearance()
        {
            InitializeComponent();
            DataContext = new AppearanceViewModel();
        }
    }
}
