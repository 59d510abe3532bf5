/*
 * A page that scans the user's temp folder and Windows' Temp folder, then deletes the files found,
 * keeping the last scan in found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for cleanup.xaml: the files in the user's and Windows' temp folders.
    /// </summary>
    public partial class cleanup : UserControl
    {
        List<FileInfo> found = new List<FileInfo>();

        public cleanup()
        {
            InitializeComponent();
        }

        private void Tile_Click_1(object sender, RoutedEventArgs e)
        {
            // Find skips a missing folder and any folder it can't read.
            found = JunkFiles.Find(result, Path.GetTempPath(),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Temp"));
        }

        private void Tile_Click_2(object sender, RoutedEventArgs e)
        {
            // Files in use are skipped, and found is emptied afterwards.
            JunkFiles.Delete(found, result);
        }
    }
}
