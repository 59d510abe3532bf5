/*
 * A WPF user control whose tile click handlers each start a Windows administration tool with
 * Process.Start, and whose mouse enter and leave handlers recolor named tiles as hover feedback.
 * Each launch sits in a try block whose catch discards every exception, so a tool that cannot
 * start leaves the page unchanged and shows no message. The hover handlers share one pair of
 * colors: entering sets RGB 39,146,218 and leaving sets 0,122,204. No handler here is subscribed
 * in code.
 */
using MahApps.Metro.Controls;
using System.IO;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Media.Effects;

namespace home.Pages
{
    public partial class windowstools : UserControl
    {
        public windowstools()
        {
            // Builds the element tree from the XAML and assigns fields such as dmngr and tlreg,
            // which the hover handlers below read.
            InitializeComponent();
        }

        //System Information

        private void Tile_Click_1(object sender, RoutedEventArgs e)
        {
            // Any exception from the launch is caught and dropped, so a missing tool fails
            // silently.
            try
            {
                // The name has no directory, so the system's search rules find the program rather
                // than a fixed path.
                Process.Start(@"msinfo32");
            }
            catch (Exception)
            {
            }
        }
        //Device Manger

        private void Tile_Click_2(object sender, RoutedEventArgs e)
        {
            try
            {
                // A .msc file is a Management Console document, not an executable, so it opens
                // through its file association.
                Process.Start(@"devmgmt.msc");
            }
            catch (Exception)
            {
            }
        }
        //Windows Updates
        
        private void Tile_Click_3(object sender, RoutedEventArgs e)
        {
            try
            {
                // This is an ms-settings URI, not a file, and Windows passes it to the handler
                // registered for that scheme.
                Process.Start(@"ms-settings:windowsupdate");
            }
            catch (Exception)
            {
            }
        }

        //Services

        private void Tile_Click_4(object sender, RoutedEventArgs e)
        {
            try
            {
                // Like the other .msc tiles, this opens through the console file association.
                Process.Start(@"services.msc");
            }
            catch (Exception)
            {
            }
        }

        //User Account List

        private void Tile_Click_5(object sender, RoutedEventArgs e)
        {
            try
            {
                // Started by bare name, like the other tiles, so the system search rules locate
                // it.
                Process.Start(@"netplwiz");
            }
            catch (Exception)
            {
            }
        }

        //Disk Management

        private void Tile_Click_6(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(@"diskmgmt.msc");
            }
            catch (Exception)
            {
            }
        }

        //System Restore Points
        
        private void Tile_Click_7(object sender, RoutedEventArgs e)
        {
            try
            {
                // Starts the System Restore wizard by its executable name.
                Process.Start(@"rstrui.exe");
            }
            catch (Exception)
            {
            }
        }

        ////Control Panel

        private void Tile_Click_8(object sender, RoutedEventArgs e)
        {

            try
            {
                // Unlike the other tiles, this builds a full path under
                // Environment.SystemDirectory, for example C:\Windows\system32\control.exe, so no
                // search is involved.
                string e1 = System.IO.Path.Combine(Environment.SystemDirectory, @"control.exe");
                // An empty argument string starts control.exe with no applet named, which opens
                // the main Control Panel view.
                Process.Start(e1, "");
            }
            catch (Exception)
            {
            }
        }

        private void Tile_Click_9(object sender, RoutedEventArgs e)
        {

        }

        //Performance Monitor 

        private void Tile_Click_10(object sender, RoutedEventArgs e)
        {
            try
            {
                // Windows file names are case-insensitive, so the capital P has no effect on the
                // lookup.
                Process.Start(@"Perfmon.exe");
            }
            catch (Exception)
            {
            }
        }

        /// Computer Management

        private void Tile_Click_11(object sender, RoutedEventArgs e)
        {
            try
            {
                // Another .msc console document, opened by association.
                Process.Start(@"compmgmt.msc");
            }
            catch (Exception)
            {
            }
        }

        private void Tile_Click_12(object sender, RoutedEventArgs e)
        {
            
        }

        //Disk Defragmentation

        private void Tile_Click_13(object sender, RoutedEventArgs e)
        {
            try
            {
                // Started by bare executable name, like the other tiles.
                Process.Start(@"dfrgui.exe");
            }
            catch (Exception)
            {
            }
        }

        ////System Properties

        private void Tile_Click_14(object sender, RoutedEventArgs e)
        {
            try
            {
                // A .cpl file is a Control Panel item, so it also opens through its association
                // rather than running directly.
                Process.Start(@"Sysdm.cpl");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each call makes a new brush, and the handler always targets dmngr by name rather than
        /// the sender.
        /// </summary>
        private void dmngr_MouseEnter(object sender, MouseEventArgs e)
        {
            // Each channel is higher than the resting color's (39 vs 0, 146 vs 122, 218 vs 204),
            // so the hovered tile looks lighter.
            Color myColor = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            dmngr.Background = myBrush;
        }

        private void dmngr_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leave always sets 0,122,204, so after any hover the tile ends on this color whatever
            // its starting background was.
            Color myColor = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            dmngr.Background = myBrush;
        }

        /// <summary>
        /// Same hover pair as dmngr, applied to wupdt.
        /// </summary>
        private void wupdt_MouseEnter(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            wupdt.Background = myBrush;
        }

        private void wupdt_MouseLeave(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            wupdt.Background = myBrush;
        }

        /// <summary>
        /// Same hover pair, applied to cpanel.
        /// </summary>
        private void cpanel_MouseEnter(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            cpanel.Background = myBrush;
        }

        private void cpanel_MouseLeave(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            cpanel.Background = myBrush;
        }

        /// <summary>
        /// Same hover pair, applied to serv.
        /// </summary>
        private void serv_MouseEnter(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            serv.Background = myBrush;
        }

        private void serv_MouseLeave(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            serv.Background = myBrush;
        }

        /// <summary>
        /// Same hover pair, applied to sprop.
        /// </summary>
        private void sprop_MouseEnter(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            sprop.Background = myBrush;
        }

        private void sprop_MouseLeave(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            sprop.Background = myBrush;
        }

        /// <summary>
        /// Same hover pair, applied to pmonit.
        /// </summary>
        private void pmonit_MouseEnter(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            pmonit.Background = myBrush;
        }

        private void pmonit_MouseLeave(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            pmonit.Background = myBrush;
        }

        /// <summary>
        /// Same hover pair, applied to pcmng.
        /// </summary>
        private void pcmng_MouseEnter(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            pcmng.Background = myBrush;
        }

        private void pcmng_MouseLeave(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            pcmng.Background = myBrush;
        }

        /// <summary>
        /// Same hover pair, applied to tlreg.
        /// </summary>
        private void tlreg_MouseEnter(object sender, MouseEventArgs e)
        {
            Color myColor = Color.FromRgb(39, 146, 218);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            tlreg.Background = myBrush;
        }

        private void tlreg_MouseLeave(object sender, MouseEventArgs e)
        {
            // A color change here must match the one in the other leave handlers, because each
            // handler holds its own copy.
            Color myColor = Color.FromRgb(0, 122, 204);
            SolidColorBrush myBrush = new SolidColorBrush(myColor);
            tlreg.Background = myBrush;
        }

    }
}
