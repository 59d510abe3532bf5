using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Win32;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for startup.xaml
    /// </summary>
    public partial class startup : UserControl
    {
        ObservableCollection<MyRegEntry> entries;

        public class MyRegEntry : System.ComponentModel.INotifyPropertyChanged
        {

            string name;
            string status;
            RegistryKey status_key;
            public string Name
            {
                get { return name; }
                set
                {
                    // Notifications are raised only on a real change, so the bound Status column
                    // updates without rebinding.
                    if (name != value)
                    {
                        name = value;
                        NotifyPropertyChanged("Name");
                    }
                }
            }
            public string Status
            {
                get { return status; }
                set
                {
                    if (status != value)
                    {
                        status = value;
                        NotifyPropertyChanged("Status");
                    }
                }
            }
            public RegistryKey Status_Key
            {
                get { return status_key; }
                set
                {
                    if (status_key != value)
                    {
                        status_key = value;
                        NotifyPropertyChanged("Status_Key");
                    }
                }
            }
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            public void NotifyPropertyChanged(string propName)
            {
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propName));
            }

        }
        public startup()

        {
            InitializeComponent();
            entries = new ObservableCollection<MyRegEntry>();
            // Both buttons stay off until a row is selected, because their handlers read the
            // selected item.
            EnableStartup.IsEnabled = false;
            DisableStartup.IsEnabled = false;
            // The subscription window is shown while the stored expSub setting is false.
            if (home.Properties.Settings.Default.expSub == false)
            {
                Sub subscr = new Sub();
                subscr.Show();
            }
        }



        private void chkempty_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void btnselal_Click(object sender, RoutedEventArgs e)
        {

        }

        private void CheckBox_Checked_1(object sender, RoutedEventArgs e)
        {

        }

        private void chkappths_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void chkMRU_Checked(object sender, RoutedEventArgs e)
        {

        }
        #region Get Sored Startup Programs

        private void Tile_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The collection is cleared first so that clicking again does not add every entry
                // twice.
                entries.Clear();
                //CurrentUser - Run
                RegistryKey currentView_HKLM = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
                RegistryKey key1 = currentView_HKLM.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                //startupApproved Key
                RegistryKey startupApprovedKeyuser = currentView_HKLM.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run", true);
                //End Current User - Run
                //LocalMachine
                RegistryKey view32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
                RegistryKey view64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);

                // RegistryView.Default follows the process bitness, so "view32" is a 32-bit view
                // only when the process itself is 32-bit.
                RegistryKey runkey32 = view32.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                RegistryKey runkey64 = view64.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                RegistryKey startupApprovedKey = view32.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run", true);
                RegistryKey startupApprovedKeyWow64 = view32.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run32", true);
                RegistryKey startupApprovedKey64 = null;
                if (Environment.Is64BitOperatingSystem)
                {
                    startupApprovedKey64 = view64.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run", true);
                    startupApprovedKeyWow64 = view64.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run32", true);
                }

                //On both X86 and x64 systems, CurrentUser - Run does not get redirected

                if (key1.ValueCount != 0)
                {
                    foreach (String valueName in key1.GetValueNames())
                    {
                        string status = Get_Value_Status(startupApprovedKeyuser, valueName);
                        // The approved key is stored with the entry so that Enable and Disable
                        // write to the key this status was read from.
                        entries.Add(new MyRegEntry() { Name = valueName, Status = status, Status_Key = startupApprovedKeyuser });
                    }
                }
                //On x64 this key is redirected to HKLM\Software\Wow6432Node\Microsoft\Windows\CurrentVersion\Run
                if (runkey32.ValueCount != 0)
                {
                    foreach (String valueName in runkey32.GetValueNames())
                    {
                        string status = Get_Value_Status(startupApprovedKeyWow64, valueName);
                        entries.Add(new MyRegEntry() { Name = valueName, Status = status, Status_Key = startupApprovedKeyWow64 });
                    }
                }
                //This key is only availiable on x64
                if (Environment.Is64BitOperatingSystem)
                {
                    if (runkey64.ValueCount != 0)
                    {
                        foreach (String valueName in runkey64.GetValueNames())
                        {
                            string status = Get_Value_Status(startupApprovedKey64, valueName);
                            entries.Add(new MyRegEntry() { Name = valueName, Status = status, Status_Key = startupApprovedKey64 });
                        }
                    }
                }
                // With nothing found, ItemsSource is not reassigned. A list already bound to this
                // collection shows it empty.
                if (entries.Count == 0)
                {
                    Diskwarning txtbox = new Diskwarning()
                    {
                        txt = { Text = "No Programs Found in Startup List" }
                    };

                    txtbox.Show();

                }
                else
                {
                    try
                    {
                        startupall.ItemsSource = entries;
                    }
                    catch (Exception exx)
                    {

                    }
                }
            }

            catch (Exception ex)
            {
            }

        }

        private void Tile_Click_2(object sender, RoutedEventArgs e)
        {
            // start with a copy of the selected collection
            var selected = new ArrayList(startupall.SelectedItems);

            for (int i = 0; i < selected.Count; i++)
            {
                string keyName = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
                // The key is opened and disposed once per item, so a failure on one item does not
                // leave it open for the next.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName, true);

                try
                {
                    // Only the user's Run key is opened here. For an entry listed from a machine
                    // key, DeleteValue throws, the catch skips the removal, and the entry stays in
                    // the list.
                    key.DeleteValue(((startup.MyRegEntry)selected[i]).Name);
                    entries.Remove(entries.Where(k => k.Name == ((startup.MyRegEntry)selected[i]).Name).Single());
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    if (key != null)
                    {
                        key.Dispose();
                    }
                }
            }

        }


        private void startupall_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var X = (MyRegEntry)startupall.SelectedValue;
            // A null selection, such as after the list is cleared, leaves both buttons as they
            // were.
            if (X != null)
            {
                // Only the exact text "Enabled" enables the Disable button. Any other status
                // enables the Enable button instead.
                if (X.Status == "Enabled")
                {
                    EnableStartup.IsEnabled = false;
                    DisableStartup.IsEnabled = true;
                }
                else
                {
                    EnableStartup.IsEnabled = true;
                    DisableStartup.IsEnabled = false;
                }
            }
        }

        private void EnableStartup_Click(object sender, RoutedEventArgs e)
        {
            // Twelve bytes with only the first set to 2 is exactly the pattern Get_Value_Status
            // reads as Enabled, so a later listing shows the same state.
            byte[] value = new byte[12];
            value[0] = (2);
            MyRegEntry selected_item = (MyRegEntry)startupall.SelectedItem;
            RegistryKey key = selected_item.Status_Key;
            string selected_name = selected_item.Name;
            try
            {
                key.SetValue(selected_name, value, RegistryValueKind.Binary);
                // The lookup is by name, so the first entry with this name is also marked. When
                // one name is listed under several Run keys, that entry may not be the selected
                // one.
                MyRegEntry amb = entries.FirstOrDefault(i => i.Name == selected_name);
                if (amb != null)
                {
                    amb.Status = "Enabled";
                }
                selected_item.Status = "Enabled";
                // If the selected item isn't the last item
                // Then select the next item
                int selectedIndex = startupall.SelectedIndex + 1;
                if (selectedIndex >= 0 && selectedIndex < startupall.Items.Count)
                {
                    startupall.SelectedItem = startupall.Items[selectedIndex];
                    // The layout pass must run first so the new row's container exists. Before
                    // that, ContainerFromIndex can return null.
                    startupall.UpdateLayout();
                    ((ListViewItem)startupall.ItemContainerGenerator.ContainerFromIndex(selectedIndex)).Focus();
                }
                else if (selectedIndex == startupall.Items.Count)
                {
                    startupall.SelectedItem = startupall.Items[0];
                    startupall.UpdateLayout();
                    ((ListViewItem)startupall.ItemContainerGenerator.ContainerFromIndex(0)).Focus();
                }
            }
            catch (Exception o)
            {
                Console.WriteLine(o);
            }
            // Refresh the list view entirely.
            var view = CollectionViewSource.GetDefaultView(entries);
            view.Refresh();
        }

        private void DisableStartup_Click(object sender, RoutedEventArgs e)
        {
            // The first byte is 3, so this data never matches the Enabled pattern and
            // Get_Value_Status reads it back as Disabled.
            byte[] value = new byte[12];
            value[0] = (byte)(3);
            value[1] = (byte)(0);
            value[2] = (byte)(0);
            value[3] = (byte)(0);
            value[4] = (byte)(144);
            value[5] = (byte)(49);
            value[6] = (byte)(76);
            value[7] = (byte)(98);
            value[8] = (byte)(241);
            value[9] = (byte)(209);
            value[10] = (byte)(1);
            value[11] = (byte)(102);
            MyRegEntry selected_item = (MyRegEntry)startupall.SelectedItem;
            RegistryKey key = selected_item.Status_Key;
            string selected_name = selected_item.Name;
            try
            {
                key.SetValue(selected_name, value, RegistryValueKind.Binary);
                MyRegEntry amb = entries.FirstOrDefault(i => i.Name == selected_name);
                if (amb != null)
                {
                    amb.Status = "Disabled";
                }
                selected_item.Status = "Disabled";
                int selectedIndex = startupall.SelectedIndex + 1;
                if (selectedIndex >= 0 && selectedIndex < startupall.Items.Count)
                {
                    startupall.SelectedItem = startupall.Items[selectedIndex];
                    startupall.UpdateLayout();
                    ((ListViewItem)startupall.ItemContainerGenerator.ContainerFromIndex(selectedIndex)).Focus();
                }
                else if (selectedIndex == startupall.Items.Count)
                {
                    startupall.SelectedItem = startupall.Items[0];
                    startupall.UpdateLayout();
                    ((ListViewItem)startupall.ItemContainerGenerator.ContainerFromIndex(0)).Focus();
                }
            }
            catch (Exception o)
            {
                Console.WriteLine(o);
            }
        }

        /// <summary>
        /// An absent value counts as Enabled. Otherwise the bytes are compared as hyphenated hex,
        /// so only 12 bytes of 02 followed by eleven 00 ("02-00-00-00-00-00-00-00-00-00-00-00")
        /// count as Enabled. Any other content or length counts as Disabled. A value that is not
        /// binary makes the cast throw.
        /// </summary>
        private string Get_Value_Status(RegistryKey key, string value)
        {
            string _status = "";
            byte[] obj = (byte[])key.GetValue(value);
            if (obj == null)
            {
                _status = "Enabled";
            }
            else
            {
                string val = BitConverter.ToString(obj);
                if (val.Equals("02-00-00-00-00-00-00-00-00-00-00-00"))
                {
                    _status = "Enabled";
                }
                else
                {
                    _status = "Disabled";
                }
            }
            return _status;
        }
        #endregion
    }
}
