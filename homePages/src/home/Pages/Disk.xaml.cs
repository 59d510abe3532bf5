/*
 * Code-behind for a WPF page of tiles, each of which launches a Windows disk, security or recovery
 * tool, or empties the Recycle Bin through Shell32. Each click handler starts its target inside a
 * try whose catch is empty, so a failed launch leaves no visible trace and the click simply does
 * nothing. Paired MouseEnter and MouseLeave handlers swap each named tile's background between a
 * lighter hover blue and its resting blue. Constructing the page may also open a Sub window,
 * depending on a saved user setting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace home.Pages {
    public partial class Disk : UserControl {
        /// <summary>
        /// InitializeComponent must run first so the named tiles exist. While the expSub setting is
        /// false, every new Disk instance opens another Sub window.
        /// </summary>
        public Disk() {
            InitializeComponent();
            if (Properties.Settings.Default.expSub == false) {
                Sub sub = new Sub();
                sub.Show();
            }
        }

        private void Tile_Click_1(object sender, RoutedEventArgs e) {

            try {

                // On 64-bit Windows the SysNative alias lets a 32-bit process reach the real
                // System32 folder instead of being redirected to SysWOW64. On 32-bit Windows,
                // System32 is used directly.
                if (Environment.Is64BitOperatingSystem) {
                    Process.Start(@"C:\Windows\SysNative\dfrgui.exe");
                }
                else
                    Process.Start(@"C:\Windows\System32\dfrgui.exe");
            }
            catch (Exception) {

            }
        }

        private void Tile_Click_2(object sender, RoutedEventArgs e) {
            try {
                // Only a bare file name is given, so locating diskmgmt.msc is left to
                // Process.Start and the system.
                Process.Start(@"diskmgmt.msc");

            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Starts an executable from a fixed Program Files path. Any exception, such as a missing
        /// file, is caught and ignored.
        /// </summary>
        private void Tile_Click_3(object sender, RoutedEventArgs e) {
            try {
                if (Environment.Is64BitOperatingSystem) {
                    Process.Start(@"C:\Program Files\Windows Defender\MSASCui.exe");
                }
                else
                    Process.Start(@"C:\Program Files\Windows Defender\MSASCui.exe");


            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Flag bits for the dwFlags argument of SHEmptyRecycleBin. They are distinct powers of two
        /// so they can be OR-ed, for example NOCONFIRMATION | NOSOUND gives 0x5.
        /// </summary>
        private enum RecycleFlags : uint {
            SHERB_NOCONFIRMATION = 0x00000001,
            SHERB_NOPROGRESSUI = 0x00000002,
            SHERB_NOSOUND = 0x00000004
        }

        /// <summary>
        /// CharSet.Unicode marshals pszRootPath as a UTF-16 string for the wide-character version
        /// of the Shell32 function.
        /// </summary>
        [DllImport("Shell32.dll", CharSet = CharSet.Unicode)]
        static extern uint SHEmptyRecycleBin(IntPtr hwnd,
            string pszRootPath, RecycleFlags dwFlags);
        private void Tile_Click_4(object sender, RoutedEventArgs e) {
            try {
                // A null root path targets the Recycle Bins on all drives. A flags value of zero
                // sets none of the RecycleFlags, so the shell's confirmation prompt, progress UI
                // and sound stay enabled.
                var recycle = SHEmptyRecycleBin(IntPtr.Zero, null, 0);
            }
            catch (Exception) {

            }
        }

        private void Tile_Click_5(object sender, RoutedEventArgs e) {
            try {
                // Show opens the window modelessly, so this handler returns at once while the
                // window stays open.
                shredderclose sc = new shredderclose();
                sc.Show();

            }
            catch (Exception) {

            }
        }

        private void Tile_Click_6(object sender, RoutedEventArgs e) {
            try {
                // No folder is given, so cleanmgr.exe is found through the system search path.
                Process.Start(@"cleanmgr.exe");


            }
            catch (Exception) {

            }
        }

        private void Tile_Click_7(object sender, RoutedEventArgs e) {
            try {
                // Launches the same fixed Program Files executable as Tile_Click_3.
                Process.Start(@"C:\Program Files\Windows Defender\MSASCui.exe");


            }
            catch (Exception) {

            }
        }

        private void Tile_Click_8(object sender, RoutedEventArgs e) {
            try {
                // Like diskmgmt.msc, wf.msc is passed by bare name.
                Process.Start(@"wf.msc");
            }
            catch (Exception) {

            }
        }

        private void Tile_Click(object sender, RoutedEventArgs e) {
            try {
                // Uses the same SysNative-or-System32 choice as Tile_Click_1, here for rstrui.exe.
                if (Environment.Is64BitOperatingSystem) {
                    Process.Start(@"C:\Windows\SysNative\rstrui.exe");
                }
                else
                    Process.Start(@"C:\Windows\System32\rstrui.exe");
            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Although its name is generic, this handler colours the wdef tile. Entering paints
        /// RGB(39,146,218), and wdef_MouseLeave restores RGB(0,122,204). Each event creates a new
        /// brush.
        /// </summary>
        private void Tile_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            wdef.Background = myBrush;
        }

        private void wdef_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            wdef.Background = myBrush;
        }

        /// <summary>
        /// Hover colour for dfeg; dfeg_MouseLeave restores the resting blue.
        /// </summary>
        private void dfeg_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            dfeg.Background = myBrush;
        }

        private void dfeg_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            dfeg.Background = myBrush;
        }

        /// <summary>
        /// Hover colour for sres, undone by sres_MouseLeave.
        /// </summary>
        private void sres_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            sres.Background = myBrush;
        }

        private void sres_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            sres.Background = myBrush;
        }

        /// <summary>
        /// Hover colour for dmag, undone by dmag_MouseLeave.
        /// </summary>
        private void dmag_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            dmag.Background = myBrush;
        }

        private void dmag_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            dmag.Background = myBrush;
        }



        /// <summary>
        /// Hover colour for wfir, undone by wfir_MouseLeave.
        /// </summary>
        private void wfir_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            wfir.Background = myBrush;
        }

        private void wfir_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            wfir.Background = myBrush;
        }

        /// <summary>
        /// Hover colour for erec, undone by erec_MouseLeave.
        /// </summary>
        private void erec_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            erec.Background = myBrush;
        }

        private void erec_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            erec.Background = myBrush;
        }

        /// <summary>
        /// Hover colour for shre, undone by shre_MouseLeave.
        /// </summary>
        private void shre_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            shre.Background = myBrush;
        }

        private void shre_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            shre.Background = myBrush;
        }


        /// <summary>
        /// Hover colour for dcln, the last tile with this pattern.
        /// </summary>
        private void dcln_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            dcln.Background = myBrush;
        }

        /// <summary>
        /// Puts back RGB(0,122,204), the same resting blue used by every leave handler.
        /// </summary>
        private void dcln_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            Color color3 = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(color3);
            dcln.Background = myBrush;
        }
    }
}
