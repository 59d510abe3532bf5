/*
 * Collects a license key typed across five text boxes and posts it as a form to a license server.
 * The form also carries this machine's first active network adapter address and its host name. The
 * raw reply is stored in the roaming application data file that App imports at startup when its
 * per-user flag is set. The reply is then parsed for a message, which is shown and also written to
 * a file in the current directory. Focus advances from box to box as each one reaches five
 * characters.
 */
using ManageStartApps;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using MahApps.Metro.Controls;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Presentation;
using System.Collections.Generic;

using System.Net.Http;
using System.Net.NetworkInformation;

using Newtonsoft.Json;
using System.IO;
using System.Net;
using System.Linq;
using System.Management;
using FirstFloor.ModernUI.Windows;

using Hardcodet.Wpf.TaskbarNotification;
using System.Windows.Controls.Primitives;

using System.Net.Mail;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for activation.xaml
    /// </summary>
    public partial class activation : UserControl
    {
        public activation()
        {
            InitializeComponent();
        }
        /// <summary>
        /// SelectionChanged fires on caret moves as well as typing, so this test runs often; it
        /// only moves focus when the length is exactly five.
        /// </summary>
        private void firsttxt_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if(firsttxt.Text.Length == 5)
            {
                secondtxt.Focus();
            }
        }
        private void secondtxt_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (secondtxt.Text.Length == 5)
            {
                thirdtxt.Focus();
            }
        }
        private void thirdtxt_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (thirdtxt.Text.Length == 5)
            {
                fourthtxt.Focus();
            }
        }
        private void fourthtxt_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (fourthtxt.Text.Length == 5)
            {
                fifthtxt.Focus();
            }
        }
        private void fifthtxt_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if(fifthtxt.Text.Length == 5)
            {
                // Reached only when the last box holds five characters, so the total is 25 only if
                // every earlier box also holds five; a short earlier box, e.g. 5+5+3+5+5 = 23,
                // shows the warning.
                int length = firsttxt.Text.Length + secondtxt.Text.Length + thirdtxt.Text.Length + fourthtxt.Text.Length + fifthtxt.Text.Length;
                if(length == 25)
                {
                    return;
                }
                MessageBox.Show("Enter a complete kay !!!!!!!");
            }
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Concatenates without separators, so five groups of five form a 25-character key;
            // nothing here checks completeness, so whatever is entered is sent.
            string key = firsttxt.Text + secondtxt.Text + thirdtxt.Text + fourthtxt.Text + fifthtxt.Text;
            getparams(key);
        }
        /// <summary>
        /// Async void, so the click handler returns immediately and failures surface only through
        /// the message box in the catch.
        /// </summary>
        public async static void getparams(string pkey)
        {
            try
            {
                var client = new HttpClient();
                Dictionary<String, String> values = new Dictionary<string, string>
                {
                    {"slm_action" , "slm_activate" },
                    { "secret_key","YOUR_SECRET_KEY"},
                    { "license_key", pkey},
                    { "client_address", getmac()},
                    { "pc_name", Dns.GetHostName()}
                };
                var content = new FormUrlEncodedContent(values);

                var res = await client.PostAsync("http://license.example", content);

                var responseString = await res.Content.ReadAsStringAsync();
                // The reply is written before any parsing, so every reply, including one without
                // account data, replaces the file that startup imports.
                StreamWriter sw = new System.IO.StreamWriter(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\accountCleanerPaid.abc");

                sw.WriteLine(responseString);

                sw.Flush();
                sw.Close();
                // Invalid JSON throws here and lands in the catch, after the account file has
                // already been overwritten.
                var jsonString = JsonConvert.DeserializeObject(responseString).ToString();
                Account jsonAccount = JsonConvert.DeserializeObject<Account>(responseString);
                string retMessage = jsonAccount.Message;
                MessageBox.Show(retMessage);
                // Resolved against the process working directory, which can differ from the
                // application folder.
                sw = new System.IO.StreamWriter(Directory.GetCurrentDirectory() + "\\response");
                sw.WriteLine(retMessage);
                sw.Flush();
                sw.Close();
            }
            catch (Exception ae) { MessageBox.Show("exception -->>"+ ae); }
        }
        private static string getmac()
        {
            // Takes the first interface that is up, in the order the system returns them; with
            // none up, FirstOrDefault yields null.
            var macAddr =
    (
        from nic in NetworkInterface.GetAllNetworkInterfaces()
        where nic.OperationalStatus == OperationalStatus.Up
        select nic.GetPhysicalAddress().ToString()
    ).FirstOrDefault();
            return macAddr;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Navigates the containing frame to the account page through the routed navigation
            // command.
            NavigationCommands.GoToPage.Execute("/Pages/myaccount.xaml", this);
        }
    }
}
