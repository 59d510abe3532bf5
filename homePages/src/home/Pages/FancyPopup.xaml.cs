using System.Windows.Controls;

namespace home.Pages
{
    /// <summary>
    /// Interaction logic for FancyPopup.xaml
    /// </summary>
    public partial class FancyPopup : UserControl
    {
        public FancyPopup()
        {
            InitializeComponent();
        }
    }
}
