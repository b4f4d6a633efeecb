using System.Windows;

// Generic.xaml holds SideBarItem's default style and the views of the dialog view models.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
