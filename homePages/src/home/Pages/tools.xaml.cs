/*
 * A page that lists installed programs from the registry's Uninstall keys, sorted by name, and
 * runs the uninstall command of the selected one. The list is built once, in the constructor. Each
 * subkey with a non-empty DisplayName becomes a Program with that name and its UninstallString.
 * Errors from the uninstall command are swallowed.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for tools.xaml: the installed programs, and their uninstallers.
    /// </summary>
    public partial class tools : UserControl
    {
        /// <summary>
        /// A row in programs. UninstallString is null when the key has no string value by that
        /// name.
        /// </summary>
        public class Program
        {
            public string Name { get; set; }
            public string UninstallString { get; set; }
        }

        /// <summary>
        /// Lists each DisplayName under the machine's Uninstall key, in its 32-bit view and on a
        /// 64-bit system its 64-bit view, and under the user's.
        /// </summary>
        public tools()
        {
            InitializeComponent();
            List<RegistryKey> roots = new List<RegistryKey>
            {
                RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32),
                Registry.CurrentUser
            };
            // On a 64-bit system, the machine's Uninstall key differs between the 32-bit and
            // 64-bit views, so both are read.
            if (Environment.Is64BitOperatingSystem)
            {
                roots.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64));
            }
            List<Program> found = new List<Program>();
            foreach (RegistryKey root in roots)
            {
                using (RegistryKey uninstall = root.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall"))
                {
                    // A root without an Uninstall key is skipped.
                    if (uninstall == null)
                    {
                        continue;
                    }
                    foreach (string name in uninstall.GetSubKeyNames())
                    {
                        using (RegistryKey program = uninstall.OpenSubKey(name))
                        {
                            // OpenSubKey returns null when the subkey isn't there, so program is
                            // checked before it is read.
                            string displayName = program?.GetValue("DisplayName") as string;
                            if (!string.IsNullOrEmpty(displayName))
                            {
                                found.Add(new Program() { Name = displayName, UninstallString = program.GetValue("UninstallString") as string });
                            }
                        }
                    }
                }
            }
            // The list is sorted by display name before it is bound.
            programs.ItemsSource = found.OrderBy(p => p.Name).ToList();
        }

        /// <summary>
        /// Runs the selected program's UninstallString as a command line.
        /// </summary>
        private void Tile_Click_1(object sender, RoutedEventArgs e)
        {
            Program selected = (Program)programs.SelectedItem;
            // Nothing runs without a selection or a command.
            if (selected == null || string.IsNullOrEmpty(selected.UninstallString))
            {
                return;
            }
            try
            {
                Process.Start("cmd.exe", "/s /c \"" + selected.UninstallString + "\"");
            }
            catch (Exception)
            {
            }
        }
    }
}
