/*
 * A page that finds App Paths entries, in both the current user's and the machine's hive, whose
 * default value names a program file that no longer exists, and deletes the ones the user selects.
 * A scan refills entries, which the regall list shows. Each entry keeps its hive, so a delete
 * reopens the same App Paths key for writing. A hive that can't be read is passed over, and an
 * empty result shows a Diskwarning.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for registry.xaml: App Paths entries whose program file no longer exists.
    /// </summary>
    public partial class registry : UserControl
    {
        const string AppPaths = @"Software\Microsoft\Windows\CurrentVersion\App Paths";
        /// <summary>
        /// Because the collection is observable and bound once as regall's ItemsSource, Clear, Add
        /// and Remove show in the list at once.
        /// </summary>
        ObservableCollection<AppPathEntry> entries = new ObservableCollection<AppPathEntry>();

        public class AppPathEntry
        {
            public RegistryKey Hive { get; set; }
            public string Name { get; set; }
            public string Path { get; set; }
        }

        public registry()
        {
            InitializeComponent();
            regall.ItemsSource = entries;
        }

        private void Tile_Click_1(object sender, RoutedEventArgs e)
        {
            entries.Clear();
            foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                try
                {
                    // If App Paths is missing, OpenSubKey returns null and the next call throws;
                    // the catch then skips that hive.
                    using (RegistryKey appPaths = hive.OpenSubKey(AppPaths))
                    {
                        foreach (string name in appPaths.GetSubKeyNames())
                        {
                            using (RegistryKey entry = appPaths.OpenSubKey(name))
                            {
                                // The unnamed default value holds the program path. A key without
                                // a string default is never listed.
                                string program = entry.GetValue("") as string;
                                // The path is trimmed of quotes and its variables are expanded
                                // before the check, so "%ProgramFiles%\x\a.exe" with its quotes is
                                // tested as an absolute path.
                                if (program != null && !File.Exists(Environment.ExpandEnvironmentVariables(program.Trim('"'))))
                                {
                                    entries.Add(new AppPathEntry() { Hive = hive, Name = name, Path = program });
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (entries.Count == 0)
            {
                Diskwarning txtbox = new Diskwarning()
                {
                    txt = { Text = "No Invalid Entries Found" }
                };
                txtbox.Show();
            }
        }

        /// <summary>
        /// Deletes the selected entries. One that can't be deleted, such as a machine entry
        /// without administrator rights, stays in the list.
        /// </summary>
        private void Tile_Click_2(object sender, RoutedEventArgs e)
        {
            // SelectedItems is copied first because removing from entries changes the selection
            // during the loop.
            foreach (AppPathEntry entry in new ArrayList(regall.SelectedItems))
            {
                try
                {
                    // The key is opened writable. Without rights, this call or the delete throws
                    // and the entry stays listed.
                    using (RegistryKey appPaths = entry.Hive.OpenSubKey(AppPaths, true))
                    {
                        appPaths.DeleteSubKeyTree(entry.Name);
                    }
                    // An entry is removed from the list only after its key is gone.
                    entries.Remove(entry);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
