/*
 * Lists the programs registered under the Windows Run registry keys, shows whether each one is
 * enabled, and lets the user enable, disable or delete them. The load handler clears and refills
 * the shared `entries` collection, which is bound to the `startupall` list. Each entry keeps the
 * Run key it was read from and the StartupApproved key its status comes from, so the later
 * handlers write to or delete from the right key. Selecting a row switches the Enable and Disable
 * buttons according to its status. Enabling or disabling writes a 12-byte binary value to the
 * approval key and then moves the selection on; deleting removes the value from its Run key.
 * Nothing can be selected or changed until a load has filled the collection.
 */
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
        /// <summary>
        /// Shared by loading, deleting and status changes; one instance is cleared and refilled on
        /// every load, so a list bound to it earlier follows each reload.
        /// </summary>
        ObservableCollection<MyRegEntry> entries;

        /// <summary>
        /// One row of the list. Changes to Name, Status and Status_Key raise PropertyChanged, so
        /// bound cells update when a handler sets Status.
        /// </summary>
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
                    // Raises no event when the value is unchanged. For the strings this compares
                    // text; for the key it compares references.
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
            /// <summary>
            /// Set once when the entry is built and raises no change event; Tile_Click_2 deletes
            /// the entry's value from this key.
            /// </summary>
            public RegistryKey Run_Key { get; set; }
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            public void NotifyPropertyChanged(string propName)
            {
                // With no subscribers the notification is skipped.
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propName));
            }

        }
        public startup()

        {
            InitializeComponent();
            entries = new ObservableCollection<MyRegEntry>();
            // Both buttons stay off until SelectionChanged sees a row to act on.
            EnableStartup.IsEnabled = false;
            DisableStartup.IsEnabled = false;
            // Show is not modal, so the control finishes building while the Sub window is open.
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
        #region Get Stored Startup Programs

        private void Tile_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                entries.Clear();
                //CurrentUser - Run
                RegistryKey currentView_HKCU = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
                // Opened writable, so deleting a current-user entry and writing its approval value
                // can succeed.
                RegistryKey key1 = currentView_HKCU.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                //startupApproved Key
                RegistryKey startupApprovedKeyuser = currentView_HKCU.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run", true);
                //End Current User - Run
                //LocalMachine
                RegistryKey view32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                RegistryKey view64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);

                // "view32" is the 32-bit view whatever the process bitness. The machine Run keys
                // are only read, and the approval keys are opened read-only where the user may not
                // write them, so a user who is not an administrator still gets the list.
                RegistryKey runkey32 = view32.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
                RegistryKey runkey64 = view64.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
                // Open_Machine_Key falls back to read-only access, and it returns null when the
                // key does not exist.
                RegistryKey startupApprovedKey = Open_Machine_Key(view32, "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run");
                RegistryKey startupApprovedKeyWow64 = Open_Machine_Key(view32, "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run32");
                RegistryKey startupApprovedKey64 = null;
                if (Environment.Is64BitOperatingSystem)
                {
                    startupApprovedKey64 = Open_Machine_Key(view64, "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run");
                    // On a 64-bit OS this replaces the Run32 approval key opened from the 32-bit
                    // view two lines above, so 32-bit machine entries read and write their status
                    // through the 64-bit view.
                    startupApprovedKeyWow64 = Open_Machine_Key(view64, "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run32");
                }

                //On both X86 and x64 systems, CurrentUser - Run does not get redirected

                if (key1.ValueCount != 0)
                {
                    // Each value name becomes one entry, and its status is looked up under the
                    // same name in the matching approval key.
                    foreach (String valueName in key1.GetValueNames())
                    {
                        string status = Get_Value_Status(startupApprovedKeyuser, valueName);
                        entries.Add(new MyRegEntry() { Name = valueName, Status = status, Status_Key = startupApprovedKeyuser, Run_Key = key1 });
                    }
                }
                //On x64 this key is redirected to HKLM\Software\Wow6432Node\Microsoft\Windows\CurrentVersion\Run
                if (runkey32.ValueCount != 0)
                {
                    foreach (String valueName in runkey32.GetValueNames())
                    {
                        string status = Get_Value_Status(startupApprovedKeyWow64, valueName);
                        entries.Add(new MyRegEntry() { Name = valueName, Status = status, Status_Key = startupApprovedKeyWow64, Run_Key = runkey32 });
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
                            entries.Add(new MyRegEntry() { Name = valueName, Status = status, Status_Key = startupApprovedKey64, Run_Key = runkey64 });
                        }
                    }
                }
                // If the collection was bound by an earlier load, the list is already empty,
                // because this same collection was cleared at the start.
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
                        // Assigning the same collection again on each load leaves the binding
                        // pointing at that collection.
                        startupall.ItemsSource = entries;
                    }
                    catch (Exception exx)
                    {

                    }
                }
            }

            catch (Exception ex)
            {
                // Any exception raised while opening or reading the keys ends the load and its
                // message is shown in a Diskwarning window.
                Diskwarning txtbox = new Diskwarning()
                {
                    txt = { Text = ex.Message }
                };

                txtbox.Show();
            }

        }

        private void Tile_Click_2(object sender, RoutedEventArgs e)
        {
            // start with a copy of the selected collection
            var selected = new ArrayList(startupall.SelectedItems);

            // Each selected entry is handled on its own, so a failure on one row still lets the
            // rows after it be tried.
            for (int i = 0; i < selected.Count; i++)
            {
                // The value is deleted from the Run key the entry was listed from.
                RegistryKey key = ((startup.MyRegEntry)selected[i]).Run_Key;

                try
                {
                    // The machine Run keys are opened read-only. For an entry listed from one,
                    // DeleteValue throws, the catch shows why, and the entry stays in the list.
                    key.DeleteValue(((startup.MyRegEntry)selected[i]).Name);
                    // The row is removed only after the delete succeeds. Removing an item changes
                    // SelectedItems, which is why the loop runs over a copy. Any value of the same
                    // name in the approval key is left as it is.
                    entries.Remove((startup.MyRegEntry)selected[i]);
                }
                catch (Exception ex)
                {
                    Diskwarning txtbox = new Diskwarning()
                    {
                        txt = { Text = ex.Message }
                    };

                    txtbox.Show();
                }
            }

        }


        private void startupall_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var X = (MyRegEntry)startupall.SelectedValue;
            // A null selection, such as after the list is cleared, turns both buttons off.
            if (X != null)
            {
                // Get_Value_Status only ever yields "Enabled" or "Disabled", so every status other
                // than "Enabled" turns on the Enable button.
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
            else
            {
                EnableStartup.IsEnabled = false;
                DisableStartup.IsEnabled = false;
            }
        }

        private void EnableStartup_Click(object sender, RoutedEventArgs e)
        {
            // Two followed by eleven zero bytes is exactly the pattern that Get_Value_Status reads
            // back as Enabled.
            byte[] value = new byte[12];
            value[0] = 2;
            // The button is enabled only while a row is selected, so this is the entry the user
            // chose.
            MyRegEntry selected_item = (MyRegEntry)startupall.SelectedItem;
            RegistryKey key = selected_item.Status_Key;
            string selected_name = selected_item.Name;
            try
            {
                // If the approval key is null, or was opened read-only, this throws; the catch
                // prints the error, and no status changes.
                key.SetValue(selected_name, value, RegistryValueKind.Binary);
                // Only an entry with this name whose status is read from the same key is marked.
                MyRegEntry amb = entries.FirstOrDefault(i => i.Name == selected_name && i.Status_Key == key);
                // The selected entry itself matches this name and key, so the first entry found is
                // normally the selected one.
                if (amb != null)
                {
                    amb.Status = "Enabled";
                }
                // Setting Status raises PropertyChanged, so the row's status cell updates.
                selected_item.Status = "Enabled";
                // If the selected item isn't the last item
                // Then select the next item
                int selectedIndex = startupall.SelectedIndex + 1;
                if (selectedIndex >= 0 && selectedIndex < startupall.Items.Count)
                {
                    startupall.SelectedItem = startupall.Items[selectedIndex];
                    // The row is scrolled into view and the layout pass run first, so the new row's
                    // container exists. Before that, ContainerFromIndex can return null.
                    startupall.ScrollIntoView(startupall.SelectedItem);
                    startupall.UpdateLayout();
                    ((ListViewItem)startupall.ItemContainerGenerator.ContainerFromIndex(selectedIndex)).Focus();
                }
                else if (selectedIndex == startupall.Items.Count)
                {
                    // Wraps around to the first row once the last row has been handled.
                    startupall.SelectedItem = startupall.Items[0];
                    startupall.ScrollIntoView(startupall.SelectedItem);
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
            // A 12-byte value starting with 3. Any content other than the enabled pattern reads
            // back as Disabled, so this entry lists as Disabled on the next load.
            byte[] value = new byte[12];
            value[0] = 3;
            value[1] = 0;
            value[2] = 0;
            value[3] = 0;
            value[4] = 144;
            value[5] = 49;
            value[6] = 76;
            value[7] = 98;
            value[8] = 241;
            value[9] = 209;
            value[10] = 1;
            value[11] = 102;
            MyRegEntry selected_item = (MyRegEntry)startupall.SelectedItem;
            RegistryKey key = selected_item.Status_Key;
            string selected_name = selected_item.Name;
            try
            {
                // The same failure cases as enabling apply here: a null or read-only approval key
                // throws, and the exception is only printed.
                key.SetValue(selected_name, value, RegistryValueKind.Binary);
                // The lookup requires a matching approval key as well as a matching name, so an
                // entry of the same name in another Run location keeps its status.
                MyRegEntry amb = entries.FirstOrDefault(i => i.Name == selected_name && i.Status_Key == key);
                if (amb != null)
                {
                    amb.Status = "Disabled";
                }
                selected_item.Status = "Disabled";
                // Advances the selection in the same way as EnableStartup_Click: one row forward,
                // wrapping to row 0 after the last row.
                int selectedIndex = startupall.SelectedIndex + 1;
                if (selectedIndex >= 0 && selectedIndex < startupall.Items.Count)
                {
                    startupall.SelectedItem = startupall.Items[selectedIndex];
                    startupall.ScrollIntoView(startupall.SelectedItem);
                    startupall.UpdateLayout();
                    ((ListViewItem)startupall.ItemContainerGenerator.ContainerFromIndex(selectedIndex)).Focus();
                }
                else if (selectedIndex == startupall.Items.Count)
                {
                    startupall.SelectedItem = startupall.Items[0];
                    startupall.ScrollIntoView(startupall.SelectedItem);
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
        /// An absent value, or an absent approval key, counts as Enabled. Otherwise the bytes are
        /// compared as hyphenated hex, so only 12 bytes of 02 followed by eleven 00
        /// ("02-00-00-00-00-00-00-00-00-00-00-00") count as Enabled. Any other content or length
        /// counts as Disabled. A value that is not binary makes the cast throw.
        /// </summary>
        private string Get_Value_Status(RegistryKey key, string value)
        {
            string _status = "";
            // The null-conditional operator gives null for a missing key, so that case takes the
            // same path as a missing value.
            byte[] obj = (byte[])key?.GetValue(value);
            if (obj == null)
            {
                _status = "Enabled";
            }
            else
            {
                // Produces uppercase hex pairs joined by hyphens. For example, a value of 3
                // followed by eleven zeros gives "03-00-00-00-00-00-00-00-00-00-00-00", which does
                // not match and so counts as Disabled.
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

        /// <summary>
        /// Opens a machine key for writing, or read-only where the user may not write it.
        /// </summary>
        private RegistryKey Open_Machine_Key(RegistryKey view, string name)
        {
            try
            {
                // Asking for write access throws SecurityException when the user lacks permission.
                // Both calls return null when the key does not exist.
                return view.OpenSubKey(name, true);
            }
            catch (System.Security.SecurityException)
            {
                // A key returned from here is read-only, so a later SetValue on it throws, and the
                // enable and disable handlers catch that.
                return view.OpenSubKey(name);
            }
        }
        #endregion
    }
}
