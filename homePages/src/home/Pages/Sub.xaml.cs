using System.Windows;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for Sub.xaml
    /// </summary>
    public partial class Sub : Window
    {
        public Sub()
        {
            InitializeComponent();
        }
    }
}
