/*
 * Runs subscription bookkeeping at startup, before any window appears. It uses machine-wide
 * registry values, a per-user registry flag and a JSON account file in the roaming application
 * data folder. It first shuts down if the clock is behind the last recorded open time. Then it
 * branches on the per-user flag: when the flag is set, it copies the saved account into user
 * settings and the machine key, then clears the flag so the import happens once. Otherwise it only
 * checks the stored expiration date. Registry and file failures are swallowed, so missing keys
 * leave settings unchanged.
 */
using ManageStartApps;
using Microsoft.Win32;
using System;
using System.Data;
using System.Windows;
using System.Activities.Expressions;
using home.Pages;
using Hardcodet.Wpf.TaskbarNotification;


using System.Net.Http;
using Newtonsoft.Json;
using System.IO;
using System.Diagnostics;

namespace home
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Holds the per-user flag read at startup; it stays null when the key or value is missing,
        /// which routes startup into the expiration-check branch.
        /// </summary>
        public string b;
        Account account = new Account();
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\SubscriptionCleaner"))
                {
                    string time_now = k.GetValue("Last Open Date").ToString();
                    DateTime dt = DateTime.Parse(time_now);
                    // A stored last-open time later than the current clock means the system date
                    // was moved back; for example, stored 10:00 with now at 09:00 gives Compare >
                    // 0 and the app shuts down, while equal or earlier times fall through and
                    // refresh the stamp.
                    if (DateTime.Compare(dt, DateTime.Now) > 0) 
                    {
                        MessageBox.Show("You are trying to cheat please change the system date");
                        Application.Current.Shutdown();
                        return;
                    }
                    else 
                    {
                        // Reopened writable because the key from the using block is read-only;
                        // writing to the local machine hive needs elevated access, and any failure
                        // is swallowed so startup continues.
                        RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\SubscriptionCleaner", true);
                        rk.SetValue("Last Open Date", DateTime.Now);
                    }
                }
            }
            catch(Exception e1) { }
            try
            {
                RegistryKey rk2 = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\SolviLia");
                b = (string)rk2.GetValue("RegNameCleaner");
            }
            catch(Exception er) { }
            if (b == "T")
            {
                try
                {
                    // Reads the reply saved by the activation page; a missing or unparsable file
                    // throws and skips the rest of this import, but the flag is still cleared
                    // below.
                    StreamReader sr = new System.IO.StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\accountCleanerPaid.abc");
                    string accountJson = sr.ReadToEnd();
                    sr.Close();
                    Account accountJson2 = JsonConvert.DeserializeObject<Account>(accountJson);
                    home.Properties.Settings.Default.Expiration = accountJson2.exp_date;
                    home.Properties.Settings.Default.InstallDate = accountJson2.activation_date;
                    home.Properties.Settings.Default.Email = accountJson2.Email;
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node", true);
                    // CreateSubKey also succeeds when the key already exists, so the writable open
                    // on the next line works on the first import and on later ones.
                    rk.CreateSubKey("SubscriptionCleaner");
                    rk = rk.OpenSubKey(@"SubscriptionCleaner", true);
                    rk.SetValue("Install Date", accountJson2.activation_date);
                    rk.SetValue("Expiration Date", accountJson2.exp_date);
                    rk.SetValue("Last Open Date", DateTime.Now);
                    RegistryKey browserKeys = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Clients\\StartMenuInternet", false);
                    // Wrapped separately so a missing browser registry key only skips the balloon
                    // and does not abort the import.
                    try
                    {
                        foreach (string browserName in browserKeys.GetSubKeyNames())
                        {
                            if (browserName == "Google Chrome")
                            {
                                TaskbarIcon tbi = new TaskbarIcon();
                                FancyPopup fp = new FancyPopup();
                                tbi.ShowCustomBalloon(fp, System.Windows.Controls.Primitives.PopupAnimation.Slide, 5000);
                            }
                        }
                    }
                    catch (Exception ex) { };
                    try
                    {
                        Process.Start(AppDomain.CurrentDomain.BaseDirectory + "StartupFolderShortcut.exe");
                    }
                    catch (Exception ex) { }
                    // Classifies by subscription length in days: 30 days gives Trial and hides the
                    // email, and 365 gives Yearly; 366 or more matches neither branch and keeps
                    // the email assigned above with SubTypes unchanged.
                    double subsTime = (accountJson2.exp_date - accountJson2.activation_date).TotalDays;
                    if (subsTime < 32)
                    {
                        home.Properties.Settings.Default.SubTypes = "Trial";
                        home.Properties.Settings.Default.Email = "NA";
                    }
                    else if (subsTime < 366)
                    {
                        home.Properties.Settings.Default.SubTypes = "Yearly";
                        home.Properties.Settings.Default.Email = accountJson2.Email;
                    }
                    // Saving persists every setting assigned in this block; it is reached only
                    // when no step outside the inner try blocks threw.
                    home.Properties.Settings.Default.FirstRun = "no";
                    home.Properties.Settings.Default.Save();
                }
                catch (Exception ex) { }

                try
                {
                    using (RegistryKey rk3 = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\SolviLia", true))
                    {
                        // Resetting the flag makes the next launch take the expiration-check
                        // branch instead of importing the file again.
                        rk3.SetValue("RegNameCleaner", "F");
                    }
                }
                catch (Exception ex) { };
            }
            else
            {
                try
                {
                    using (RegistryKey rk5 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\SubscriptionCleaner"))
                    {
                        string exp_date = rk5.GetValue("Expiration Date").ToString();
                        DateTime dt5 = DateTime.Parse(exp_date);
                        // Only clears expSub once the date has passed; an unexpired date leaves
                        // the value settings already hold.
                        if(DateTime.Now >= dt5)
                        {
                            home.Properties.Settings.Default.expSub = false;
                        }
                    }
                }catch(Exception ex) { };

            };
        }
    }
}
