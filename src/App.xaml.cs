using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Microsoft.UI.Xaml.Media.Imaging;
using WinRT;

namespace GarlaRa
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    public partial class App : Application, Microsoft.UI.Xaml.Markup.IXamlMetadataProvider
    {
        private Window _window;

        [GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2606")]
        private bool _contentLoaded;

        /// <summary>
        /// Initializes the singleton application object.  This is the first line of authored code
        /// executed, and as such is the logical equivalent of main() or WinMain().
        /// </summary>
        public App()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Invoked when the application is launched.
        /// </summary>
        /// <param name="args">Details about the launch request and process.</param>
        protected override void OnLaunched(Microsoft.UI.Xaml.LaunchActivatedEventArgs args)
        {
            _window = new MainWindow();
            _window.Activate();
        }

        [GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2606"), DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;

            _contentLoaded = true;
            // Resource Dictionary
            
            Uri resourceLocator = new Uri("ms-appx:///App.xaml");
            Application.LoadComponent(this, resourceLocator); 

            this.DebugSettings.BindingFailed += (sender, args) =>
            {
                Debug.WriteLine(args.Message);
            };
            this.DebugSettings.XamlResourceReferenceFailed += (DebugSettings sender, XamlResourceReferenceFailedEventArgs args) =>
            {
                Debug.WriteLine(args.Message);
            };
        
            this.UnhandledException += (sender, e) =>
            {
                if (Debugger.IsAttached) Debugger.Break();
            };
        }

        private GarlaRa_XamlTypeInfo.XamlMetaDataProvider __appProvider;
        [GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2606"), DebuggerNonUserCode]
        private GarlaRa_XamlTypeInfo.XamlMetaDataProvider _AppProvider
        {
            get
            {
                if (__appProvider == null)
                {
                    __appProvider = new GarlaRa_XamlTypeInfo.XamlMetaDataProvider();
                }

                return __appProvider;
            }
        }

        /// <summary>
        /// Returns the Type with the specified name.
        /// </summary>
        /// <param name="type">The Type to return.</param>
        [GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2606"), DebuggerNonUserCode]
        public Microsoft.UI.Xaml.Markup.IXamlType GetXamlType(Type type)
        {
            return _AppProvider.GetXamlType(type);
        }

        /// <summary>
        /// Returns the Type with the specified name.
        /// </summary>
        /// <param name="fullName">The full name of the Type to return.</param>
        [GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2606"), DebuggerNonUserCode]
        public IXamlType GetXamlType(string fullName)
        {
            return _AppProvider.GetXamlType(fullName);
        }

        /// <summary>
        /// Gets a list of XmlnsDefinition objects.
        /// </summary>
        /// <returns>A list of XmlnsDefinition objects.</returns>
        [GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", "3.0.0.2606"), DebuggerNonUserCode]
        public Microsoft.UI.Xaml.Markup.XmlnsDefinition[] GetXmlnsDefinitions()
        {
            return _AppProvider.GetXmlnsDefinitions();
        }

    }
}
