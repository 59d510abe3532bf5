/*
 * A window that shows a message set through its txt block, until its button closes it.
 */
using System.Windows;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for Diskwarning.xaml
    /// </summary>
    public partial class Diskwarning : Window
    {
        public Diskwarning()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
