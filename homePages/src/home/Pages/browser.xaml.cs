/*
 * A page that scans the Chrome, Edge and Firefox cache folders and deletes what it found; found
 * keeps the last scan's list for the delete tile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for browser.xaml: the cache folders of Chrome, Edge and Firefox.
    /// </summary>
    public partial class browser : UserControl
    {
        List<FileInfo> found = new List<FileInfo>();

        public browser()
        {
            InitializeComponent();
        }

        private void Tile_Click_1(object sender, RoutedEventArgs e)
        {
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // JunkFiles.Find skips folders that don't exist. For Firefox, the whole Profiles
            // folder is scanned.
            found = JunkFiles.Find(result,
                Path.Combine(local, @"Google\Chrome\User Data\Default\Cache"),
                Path.Combine(local, @"Microsoft\Edge\User Data\Default\Cache"),
                Path.Combine(local, @"Mozilla\Firefox\Profiles"));
        }

        private void Tile_Click_2(object sender, RoutedEventArgs e)
        {
            // Delete empties found, so a second click frees 0.00 MB until the next scan.
            JunkFiles.Delete(found, result);
        }
    }
}
