// Stand-in for ModernUI.WPF (FirstFloor.ModernUI), which no registry here serves: only the
// window, its title links and the dialog that home uses.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using FirstFloor.ModernUI.Presentation;

[assembly: XmlnsDefinition("http://firstfloorsoftware.com/ModernUI", "FirstFloor.ModernUI.Windows.Controls")]
[assembly: XmlnsDefinition("http://firstfloorsoftware.com/ModernUI", "FirstFloor.ModernUI.Presentation")]

namespace FirstFloor.ModernUI.Presentation
{
    /// <summary>A title link: the text shown and the page it opens.</summary>
    public class Link
    {
        public string DisplayName { get; set; }

        public Uri Source { get; set; }
    }
}

namespace FirstFloor.ModernUI.Windows.Controls
{
    /// <summary>
    /// A window with its title links above a frame that shows ContentSource. NavigationCommands.GoToPage,
    /// with a page's Uri string as its parameter, opens that page in the frame.
    /// </summary>
    public class ModernWindow : Window
    {
        private readonly Frame frame = new Frame();

        public ModernWindow()
        {
            StackPanel links = new StackPanel { Orientation = Orientation.Horizontal };
            DockPanel.SetDock(links, Dock.Top);
            DockPanel root = new DockPanel();
            root.Children.Add(links);
            root.Children.Add(frame);
            Content = root;
            TitleLinks.CollectionChanged += (s, e) =>
            {
                foreach (Link link in e.NewItems)
                {
                    Button button = new Button { Content = link.DisplayName };
                    button.Click += (s2, e2) => frame.Navigate(link.Source);
                    links.Children.Add(button);
                }
            };
            CommandBindings.Add(new CommandBinding(NavigationCommands.GoToPage,
                (s, e) => frame.Navigate(new Uri((string)e.Parameter, UriKind.Relative))));
        }

        public Uri ContentSource
        {
            get { return frame.Source; }
            set { frame.Source = value; }
        }

        public ObservableCollection<Link> TitleLinks { get; } = new ObservableCollection<Link>();
    }

    /// <summary>A dialog window the size of what it shows.</summary>
    public class ModernDialog : Window
    {
        public ModernDialog()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
        }
    }
}
