/*
 * A WPF user control whose constructor builds its layout from the paired XAML markup, adding no
 * behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for disksummary.xaml
    /// </summary>
    public partial class disksummary : UserControl
    {
        private Label[] lblArray;

        public disksummary()
        {
            // Elements named in the XAML stay null until this call runs.
            InitializeComponent();
        }
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
        }
    }
}
