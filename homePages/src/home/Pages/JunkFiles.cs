using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;

namespace home.Pages
{
    /// <summary>
    /// Finds and deletes the files under a set of folders; cleanup and browser share it.
    /// </summary>
    static class JunkFiles
    {
        /// <summary>
        /// Finds every file under the folders that exist and shows how many there are and their
        /// total size in result, or a warning when there are none. A folder that can't be read is
        /// passed over.
        /// </summary>
        public static List<FileInfo> Find(TextBlock result, params string[] folders)
        {
            List<FileInfo> found = new List<FileInfo>();
            foreach (string folder in folders.Where(Directory.Exists))
            {
                Collect(new DirectoryInfo(folder), found);
            }
            if (found.Count == 0)
            {
                Diskwarning txtbox = new Diskwarning()
                {
                    txt = { Text = "No Files Found" }
                };
                txtbox.Show();
            }
            result.Text = found.Count + " files, " + Megabytes(found.Sum(f => f.Length));
            return found;
        }

        private static void Collect(DirectoryInfo folder, List<FileInfo> found)
        {
            try
            {
                found.AddRange(folder.GetFiles());
                foreach (DirectoryInfo sub in folder.GetDirectories())
                {
                    Collect(sub, found);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes the files, skipping those in use, and shows in result what was freed.
        /// </summary>
        public static void Delete(List<FileInfo> files, TextBlock result)
        {
            long freed = 0;
            foreach (FileInfo file in files)
            {
                try
                {
                    long size = file.Length;
                    file.Delete();
                    freed += size;
                }
                catch (Exception)
                {
                }
            }
            files.Clear();
            result.Text = Megabytes(freed) + " freed";
        }

        private static string Megabytes(long bytes)
        {
            return (bytes / 1048576.0).ToString("0.00") + " MB";
        }
    }
}
