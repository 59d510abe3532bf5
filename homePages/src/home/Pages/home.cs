/*
 * Home dashboard of tiles that gate the cleaning tools behind a subscription and send the user to
 * other pages or to support web pages. The constructor first compares the stored expiration
 * setting with the clock. When the expiration has passed, it opens a Sub, disables the seven tool
 * tiles and labels the subscription Expired. It then checks a last-open timestamp in the machine
 * registry and shuts the application down if that timestamp lies in the future. Navigation tiles
 * hand a page URI to the ModernUI navigation command, while support tiles call
 * CheckForInternetConnection before launching the browser. Paired MouseEnter and MouseLeave
 * handlers switch each tile between a lighter blue and the base blue.
 */
using FirstFloor.ModernUI.Windows.Controls;
using home;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Net;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for Home.xaml
    /// </summary>
    public partial class Home : System.Windows.Controls.UserControl
    {
        public Home()
        {

            this.InitializeComponent();
            // Days left until the saved Expiration, measured against local time. The value is
            // negative once the date has passed, so changing the system clock shifts it.
            double kali = ((home.Properties.Settings.Default.Expiration - DateTime.Now).TotalDays);
            // The cast truncates toward zero, so 0.9 days left becomes 0 and counts as expired,
            // while -1.5 becomes -1; the value holds whole days.
            int TInHours = (int)kali;
           if (TInHours<= 0)
           {
                // Creates and shows a new Sub, then carries on; the tiles below are disabled
                // whatever it displays.
                Sub sb = new Sub();
                sb.Show();
                // Only these seven tiles are disabled, which blocks their click handlers; other
                // tiles, such as myacc, stay usable.
                this.tlbrowserclean.IsEnabled = false;
                this.tldisk.IsEnabled = false;
                this.tlpcclean.IsEnabled = false;
                this.tlsoft.IsEnabled = false;
                this.tlreg.IsEnabled = false;
                this.tlstart.IsEnabled = false;
                this.tlwin.IsEnabled = false;
                // Overwrites the subscription label; nothing here sets it while the subscription
                // is still valid.
                this.Substype.Text = "Expired";
               
            }

            // Runs on every construction, expired or not. Any failure inside is swallowed by the
            // empty catch and the page loads normally, including a missing key or value, an
            // unparsable date or no write permission.
            try
            {
                // Opens the explicit 32-bit view path under HKLM read-only; if the key is absent,
                // OpenSubKey returns null and the next line throws into the catch.
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\SubscriptionCleaner"))
                {
                    // GetValue returns null for an absent value, so ToString throws here until a
                    // timestamp has been stored.
                    string DateE = key.GetValue("Last Open Date").ToString();
                    // Parsed with the current culture, which matches the string form SetValue
                    // writes below, so a culture change between runs can make this throw.
                    DateTime sd = DateTime.Parse(DateE);
                    // A result above zero means the stored time is later than now; for example,
                    // stored 10:00 tomorrow against 09:00 today, which happens when the clock is
                    // set back.
                    if (DateTime.Compare(sd, DateTime.Now) > 0)
                    {
                        MessageBox.Show("You are trying to cheat please change the system date");
                        // Shutdown asks the application to end, but the constructor still returns
                        // normally, and the timestamp is not updated on this path.
                        Application.Current.Shutdown();

                    }
                    else {
                        // Reopens the same key for writing; writing under HKLM needs elevated
                        // rights, otherwise this throws and the stored time stays unchanged.
                        RegistryKey registry = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\SubscriptionCleaner", true);
                        // Stores the current time through its string form for the next launch to
                        // compare against. Because it only moves forward, setting the clock back
                        // below it triggers the shutdown above.
                        registry.SetValue("Last Open Date", DateTime.Now);
                    }
                }
            }
            catch (Exception ex) {
            }
        }

        /// <summary>
        /// Navigation tiles pass a relative page URI to the ModernUI GoToPage command with this
        /// control as the target, so the surrounding frame loads that page; each URI must match a
        /// page in the project.
        /// </summary>
        private void Tile_Click_3(object sender, RoutedEventArgs e)
        {
            // Use NavigationCommands to change the current page
            NavigationCommands.GoToPage.Execute("/Pages/cleanup.xaml", this);
        }

        private void Tile_Click_1(object sender, RoutedEventArgs e)
        {
            // Use NavigationCommands to change the current page
            NavigationCommands.GoToPage.Execute("/Pages/browser.xaml", this);
        }

        private void Tile_Click_2(object sender, RoutedEventArgs e)
        {

            NavigationCommands.GoToPage.Execute("/Pages/registry.xaml", this);
        }

        private void Tile_Click_4(object sender, RoutedEventArgs e)
        {
            // Use NavigationCommands to change the current page
            NavigationCommands.GoToPage.Execute("/Pages/startup.xaml", this);
        }

        private void Tile_Click_5(object sender, RoutedEventArgs e)
        {
            // Use NavigationCommands to change the current page
            NavigationCommands.GoToPage.Execute("/Pages/windowstools.xaml", this);
        }

        private void Tile_Click_6(object sender, RoutedEventArgs e)
        {
            NavigationCommands.GoToPage.Execute("/Pages/tools.xaml", this);
        }
        private void Tile_Click_7(object sender, RoutedEventArgs e)
        {

            NavigationCommands.GoToPage.Execute("/Pages/Disk.xaml", this);
        }
        private void Tile_Click_8(object sender, RoutedEventArgs e)
        {
            NavigationCommands.GoToPage.Execute("/Pages/myaccount.xaml", this);
        }
        /// <summary>
        /// Support tiles share one pattern: probe connectivity, then either show a dialog or open
        /// the address in the default browser via Process.Start. Any exception, including a failed
        /// browser launch, is ignored.
        /// </summary>
        private void Tile_Click_13(object sender, RoutedEventArgs e)
        {
            try
            {

                // The probe runs synchronously, so the UI thread waits until the site answers or
                // the request fails.
                if (!CheckForInternetConnection())
                {
                    // #FF007ACC is opaque RGB (0, 122, 204), the same base blue the MouseLeave
                    // handlers restore.
                    ModernDialog m5 = new ModernDialog() { Content = "Please Connect Internet !", Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF007ACC") };

                    // Show is non-modal, so the handler returns at once without waiting for the
                    // dialog to close.
                    m5.Show();
                }
                else
                {
                    System.Diagnostics.Process.Start("http://vendor.example/contact-us/");
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Same as Tile_Click_14, including the address it opens.
        /// </summary>
        private void Tile_Click_12(object sender, RoutedEventArgs e)
        {
            try
            {

                if (!CheckForInternetConnection())
                {
                    ModernDialog m5 = new ModernDialog() { Content = "Please Connect Internet !", Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF007ACC") };

                    m5.Show();
                }
                else
                {
                    System.Diagnostics.Process.Start("https://vendor.example/remote-support/");
                }
            }
            catch (Exception ex)
            {

            }
        }

		private void Tile_Click_14(object sender, RoutedEventArgs e)
		{
			try
			{

				if (!CheckForInternetConnection())
				{
					ModernDialog m5 = new ModernDialog() { Content = "Please Connect Internet !", Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF007ACC") };

					m5.Show();
				}
				else
				{
					System.Diagnostics.Process.Start("https://vendor.example/remote-support/");
				}
			}
			catch (Exception ex)
			{

			}
		}

		/// <summary>
		/// Same as Tile_Click_11, including the address it opens.
		/// </summary>
		private void Tile_Click_15(object sender, RoutedEventArgs e)
		{
			try
			{

				if (!CheckForInternetConnection())
				{
					ModernDialog m5 = new ModernDialog() { Content = "Please Connect Internet !", Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF007ACC") };

					m5.Show();
				}
				else
				{
					System.Diagnostics.Process.Start("https://vendor.example/support/");
				}
			}
			catch (Exception ex)
			{

			}
		}
		private void Tile_Click_11(object sender, RoutedEventArgs e)
        {
            try
            {
                
                if (!CheckForInternetConnection()) {
                    ModernDialog m5 = new ModernDialog() { Content = "Please Connect Internet !", Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF007ACC") };

                    m5.Show();
                }
                else { 
                System.Diagnostics.Process.Start("https://vendor.example/support/");
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Returns true only if a read stream to a public web site opens; any exception, such as no
        /// network, a DNS failure or a timeout, yields false. Being public and static, it can be
        /// called without a Home instance.
        /// </summary>
        public static bool CheckForInternetConnection()
        {
            try
            {


                // No content is read; leaving the using blocks disposes the stream and the client
                // before true reaches the caller.
                using (var client = new WebClient())
                using (var stream = client.OpenRead("http://www.google.com"))
                {
                    return true;
                }
            }
            catch
            {
                // The bare catch also covers proxy or firewall blocks, so a connection that cannot
                // reach this one site is reported as offline.
                return false;
            }
        }

        /// <summary>
        /// Hover highlight: entering sets the lighter blue RGB (39, 146, 218), and the matching
        /// MouseLeave restores the base blue RGB (0, 122, 204). Each event builds a new brush.
        /// </summary>
        private void tlpcclean_MouseEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(39, 146, 218);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tlpcclean.Background = brush;
        }

        /// <summary>
        /// Restores the base blue; both handlers of a pair must change together for the colors to
        /// stay consistent.
        /// </summary>
        private void tlpcclean_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(0, 122, 204);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tlpcclean.Background = brush;
        }

        /// <summary>
        /// The same enter and leave pair repeats for each tool tile below, and each handler writes
        /// only to its own named tile.
        /// </summary>
        private void tlbrowserclean_MouseEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(39, 146, 218);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tlbrowserclean.Background = brush;
        }

        private void tlbrowserclean_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(0, 122, 204);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tlbrowserclean.Background = brush;
        }

        private void tlreg_MouseEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(39, 146, 218);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tlreg.Background = brush;
        }

        private void tlreg_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(0, 122, 204);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tlreg.Background = brush;
        }

        private void tlsoft_MouseEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(39, 146, 218);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tlsoft.Background = brush;
        }

        private void tlsoft_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(0, 122, 204);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tlsoft.Background = brush;
        }

        private void tlwin_MouseEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(39, 146, 218);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tlwin.Background = brush;
        }

        private void tlwin_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(0, 122, 204);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tlwin.Background = brush;
        }

        private void tldisk_MouseEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(39, 146, 218);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tldisk.Background = brush;
        }

        private void tldisk_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(0, 122, 204);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tldisk.Background = brush;
        }

        private void tlstart_MouseEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(39, 146, 218);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tlstart.Background = brush;
        }

        private void tlstart_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(0, 122, 204);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            tlstart.Background = brush;
        }

        /// <summary>
        /// Unlike the named pairs, this pair ignores sender and always recolors myacc, so attaching
        /// it to another tile would still highlight myacc.
        /// </summary>
        private void Tile_MouseEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(39, 146, 218);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            this.myacc.Background = brush;
        }

        /// <summary>
        /// Returns myacc to the base blue RGB (0, 122, 204), again regardless of sender.
        /// </summary>
        private void Tile_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Color color = System.Windows.Media.Color.FromRgb(0, 122, 204);
            System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(color);
            this.myacc.Background = brush;
        }
    }
}
