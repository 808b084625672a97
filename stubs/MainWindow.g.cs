// Stand-in, compiled only off Windows, for what the XAML compiler (a Windows program) generates from
// MainWindow.xaml: MainWindow's InitializeComponent with its named elements, and the XAML metadata provider
// that App hands its type look-ups to. On Windows the compiler generates both and this file is not built.
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;

namespace GarlaRa
{
    public sealed partial class MainWindow
    {
        private Border borderGreeting;
        private WebView2 MyWebView;
        private TextBlock greetingOutput;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;

            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("ms-appx:///MainWindow.xaml"));
            var root = (FrameworkElement)this.Content;
            borderGreeting = (Border)root.FindName("borderGreeting");
            MyWebView = (WebView2)root.FindName("MyWebView");
            greetingOutput = (TextBlock)root.FindName("greetingOutput");
        }
    }
}

namespace GarlaRa.GarlaRa_XamlTypeInfo
{
    public sealed class XamlMetaDataProvider
    {
        private readonly Microsoft.UI.Xaml.XamlTypeInfo.XamlControlsXamlMetaDataProvider _controls = new();

        public IXamlType GetXamlType(Type type) => _controls.GetXamlType(type);

        public IXamlType GetXamlType(string fullName) => _controls.GetXamlType(fullName);

        public XmlnsDefinition[] GetXmlnsDefinitions() => _controls.GetXmlnsDefinitions();
    }
}
