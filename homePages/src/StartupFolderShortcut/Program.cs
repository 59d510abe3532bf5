using System;
using System.IO;

namespace StartupFolderShortcut
{
    /// <summary>
    /// Puts a shortcut to home.exe, in this program's folder, into the user's Startup folder, so
    /// that home starts at logon. Run again, it replaces the shortcut.
    /// </summary>
    class Program
    {
        static void Main()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string link = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "home.lnk");
            File.Delete(link);
            // WScript.Shell, late-bound: CreateShortcut makes the .lnk in memory and Save writes it.
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell"));
            dynamic shortcut = shell.CreateShortcut(link);
            shortcut.TargetPath = Path.Combine(folder, "home.exe");
            shortcut.WorkingDirectory = folder;
            shortcut.Save();
        }
    }
}
