// Stand-in for the GeneralUI library: its theme (Themes/Generic.xaml) lives in this assembly.
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
