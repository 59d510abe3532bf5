/*
 * A page that shows the account fields stored in the application settings and opens the activation
 * page.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for myaccount.xaml: the stored account, and the way to activation.
    /// </summary>
    public partial class myaccount : UserControl
    {
        public myaccount()
        {
            InitializeComponent();
            // The settings are read once, at construction, so later changes show only on a new
            // instance.
            email.Text = "Email: " + Properties.Settings.Default.Email;
            subtypes.Text = "Subscription: " + Properties.Settings.Default.SubTypes;
            installdate.Text = "Installed: " + Properties.Settings.Default.InstallDate.ToShortDateString();
            expiration.Text = "Expires: " + Properties.Settings.Default.Expiration.ToShortDateString();
        }

        private void Tile_Click_1(object sender, RoutedEventArgs e)
        {
            // The command routes up to the hosting ModernWindow, which navigates its frame to this
            // relative Uri.
            NavigationCommands.GoToPage.Execute("/Pages/activation.xaml", this);
        }
    }
}
