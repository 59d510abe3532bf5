namespace home.Pages.Settings
{
    /// <summary>
    /// The Appearance page's DataContext. Appearance.xaml binds nothing, so it has no members.
    /// </summary>
    public class AppearanceViewModel
    {
    }
}
