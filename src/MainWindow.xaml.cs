/*
 * Hosts a single WebView2 as a tablet kiosk browser that loads a fixed portal page, and turns
 * portal navigations into flag files in the app's local folder. On first activation the window
 * waits for the WebView2 core, locks down its settings, hooks navigation events and only then sets
 * the start address, so the handlers see the first navigation. Each navigation to the portal's
 * scheme, host and port is scanned for marker substrings, and each match creates an empty file. A
 * failed navigation hides the view, shows a waiting message and reloads the start address, so
 * retries continue until a load succeeds.
 */
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.Web.WebView2.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Storage;
using Windows.System;
using WinRT;

namespace GarlaRa
{
    public sealed partial class MainWindow : Window
    {
        /// <summary>
        /// Start page, also the reference for which server counts as the portal and the target of
        /// every reconnect attempt.
        /// </summary>
        private readonly string sAppUri = "https://tablet-portal.example/portal/index.php?main_section=tablet_start";

        public MainWindow() 
        {
            this.InitializeComponent();
            // Activated fires on every focus change, so the handler unsubscribes itself to run its
            // setup once.
            this.Activated += MainWindow_Activated;
            System.Diagnostics.Debug.WriteLine("Main Window?");
        }

        private async void MainWindow_Activated(object sender, WindowActivatedEventArgs args)
        {            
                this.Activated -= MainWindow_Activated;
                try
                {
                    // CoreWebView2 stays null until this completes, so configuration and setting
                    // Source must follow it.
                    await MyWebView.EnsureCoreWebView2Async();
                    ConfigureTabletBrowser();
                    System.Diagnostics.Debug.WriteLine("Setting Source?");
                    MyWebView.Source = new Uri(sAppUri);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine($"WebView2 failed to load: {ex.Message}");
                }
            
        }

        private void ConfigureTabletBrowser()
        {
            // Settings and handlers are applied only if the core exists; otherwise the page still
            // loads, with default settings and no event handling.
            if (MyWebView.CoreWebView2 != null)
            {
                var settings = MyWebView.CoreWebView2.Settings;
                settings.AreDefaultContextMenusEnabled = false;
                settings.AreDevToolsEnabled = false;
                settings.IsZoomControlEnabled = false;

                MyWebView.CoreWebView2.NavigationStarting += CoreWebView2_NavigationStarting;
                MyWebView.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;
                MyWebView.CoreWebView2.NewWindowRequested += CoreWebView2_NewWindowRequested;
            }
        }

        /// <summary>
        /// Async void: the navigation is neither cancelled nor delayed while the files are written,
        /// and any exception, including a malformed address in new Uri, is logged and dropped.
        /// </summary>
        private async void CoreWebView2_NavigationStarting(CoreWebView2 sender, CoreWebView2NavigationStartingEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("NavigationStarting?");
            try
            {
                string url = e.Uri;
                var uri = new Uri(url);
                var queryParams = ParseQueryString(uri.Query);

                System.Diagnostics.Debug.WriteLine($"NavigationStarting fired...url: {uri}");

                // Pages on other servers are ignored, while any path on the portal's server is
                // scanned.
                if (!IsPortalUri(uri))
                {
                    return;
                }

                StorageFolder localFolder = ApplicationData.Current.LocalFolder;
                System.Diagnostics.Debug.WriteLine($"[FILE PATH] -> {localFolder.Path}");

                
                // Check for CC Swipe Flag
                if (url.IndexOf("kiosk_cc_swipe", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    System.Diagnostics.Debug.WriteLine($"Writing cc_swipe!");
                    await localFolder.CreateFileAsync("kiosk_needs_cc_swipe.txt", CreationCollisionOption.ReplaceExisting);
                }

                // Check for Receipt Print Flag
                if (url.IndexOf("kiosk_print_receipt", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    await localFolder.CreateFileAsync("kiosk_needs_receipt_printed.txt", CreationCollisionOption.ReplaceExisting);
                }
                
                // Check for Cancel Payment Flag
                if (url.IndexOf("cancelcc", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    await localFolder.CreateFileAsync("kiosk_cc_payment_cancelled.txt", CreationCollisionOption.ReplaceExisting);
                }

                // Check for Label Print Flag
                if (url.IndexOf("kiosk_print_label", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                   await localFolder.CreateFileAsync("kiosk_needs_label_printed.txt", CreationCollisionOption.ReplaceExisting); 
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error processing navigation parameters: {ex.Message}");
            }
        }

        private void CoreWebView2_NavigationCompleted(CoreWebView2 sender, CoreWebView2NavigationCompletedEventArgs args)
        {
            // On success the view is shown again and the failure message is cleared.
            if (args.IsSuccess)
            {
                this.MyWebView.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
                this.borderGreeting.Background = new SolidColorBrush(Microsoft.UI.Colors.White);
                this.greetingOutput.Text = string.Empty;
                
            }
            else
            {
                System.Diagnostics.Debug.WriteLine($"NavigationFailed fired... Error Status: {args.WebErrorStatus}");
                this.MyWebView.Visibility = Microsoft.UI.Xaml.Visibility.Collapsed; //hide it

                this.greetingOutput.Text = $"NO Connection available to Tablet.\n\nThis could be a problem with this Tablet's Internet Connection OR NORRIMEX Tablet Web Server Is Down.\n\nPlease Wait. Tablet will automatically become available once connection is restored.\n\nAttempting to reconnect......{new string('\n', 90)}";

                // Setting Source starts a new navigation, so each failure schedules another
                // attempt, and this loop repeats until one navigation succeeds.
                MyWebView.Source = new Uri(sAppUri);
            }
        }

        private bool IsPortalUri(Uri uri)
        {
            var portalUri = new Uri(sAppUri);
            // SchemeAndServer covers scheme, host and port, so different paths or queries on the
            // portal server compare equal.
            return Uri.Compare(uri, portalUri, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Keys are unescaped and grouped case-insensitively, and the last value in each group
        /// wins; the stored key is the first spelling seen. For example, "?a=1&amp;A=2&amp;b" gives
        /// a=2 and b empty, and "x=y=z" keeps only "y".
        /// </summary>
        private Dictionary<string, string> ParseQueryString(string queryString)
        {
            if (string.IsNullOrEmpty(queryString)) return new Dictionary<string, string>();

            return queryString.TrimStart('?')
                              .Split('&')
                              .Select(value => value.Split('='))
                              .GroupBy(pair => Uri.UnescapeDataString(pair[0]), StringComparer.OrdinalIgnoreCase)
                              .ToDictionary(
                                  group => group.Key,
                                  group => group.Last().Length > 1 ? Uri.UnescapeDataString(group.Last()[1]) : string.Empty,
                                  StringComparer.OrdinalIgnoreCase
                              );
        }

        /// <summary>
        /// Logs the command and replaces the view's page with a fixed external address.
        /// </summary>
        private void PerformNativeLogoutAction()
        {

            System.Diagnostics.Debug.WriteLine("Native Kiosk Command Triggered via URL Parameter!");

            MyWebView.Source = new Uri("https://google.com");
            
        }

        private void CoreWebView2_NewWindowRequested(CoreWebView2 sender, CoreWebView2NewWindowRequestedEventArgs e)
        {
            // Marking the request handled stops a separate popup window; the target loads in this
            // view instead, so it also passes through NavigationStarting.
            e.Handled = true;
            MyWebView.Source = new Uri(e.Uri);
        }
    }
}
