/*
 * A window where the user picks files into a list and shreds them. Each file is opened without
 * truncation, its bytes are overwritten with zeros in place, and then it is deleted. Shredded
 * files leave the list, and the result shows the count plus one line per file skipped.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Windows;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for shredderclose.xaml
    /// </summary>
    public partial class shredderclose : Window
    {
        public shredderclose()
        {
            InitializeComponent();
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog { Multiselect = true };
            if (dialog.ShowDialog() == true)
            {
                foreach (string file in dialog.FileNames)
                {
                    files.Items.Add(file);
                }
            }
        }

        /// <summary>
        /// Overwrites each listed file's content with zeros, then deletes it. A file that can't be
        /// opened is named and stays in the list.
        /// </summary>
        private void Shred_Click(object sender, RoutedEventArgs e)
        {
            int shredded = 0;
            string skipped = "";
            byte[] zeros = new byte[4096];
            // The loop runs over a copy because shredded files are removed from files.Items inside
            // it.
            foreach (string file in files.Items.Cast<string>().ToList())
            {
                try
                {
                    // FileMode.Open keeps the file's length, so writing from position zero covers
                    // exactly the old content.
                    using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Write))
                    {
                        // The file is written in blocks of 4096 bytes with a shorter last block; a
                        // 10000-byte file gets 4096, 4096, then 1808.
                        for (long left = stream.Length; left > 0; left -= zeros.Length)
                        {
                            stream.Write(zeros, 0, (int)Math.Min(left, zeros.Length));
                        }
                    }
                    File.Delete(file);
                    files.Items.Remove(file);
                    shredded++;
                }
                catch (Exception)
                {
                    // Failures in opening, writing or deleting all land here, and the file stays
                    // listed.
                    skipped += "\nCould not open " + file + ", skipped.";
                }
            }
            result.Text = shredded + " file(s) shredded." + skipped;
        }
    }
}
