/*
 * Tests MainWindow's private IsPortalUri rule: a MainWindow is built without its constructor, its
 * private start-page field is set by reflection, and the private method is wrapped as a delegate.
 * The fact expects a match only when scheme, host and port equal the start page's.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

namespace GarlaRa.Tests
{
    public class MainWindowTests
    {
        // The Window constructor needs WinRT, so the window is made without it and its start page set by hand.
        private static Func<Uri, bool> PortalRule(string startPage)
        {
            // No constructor or field initializer runs, so sAppUri is the only state set.
            var window = RuntimeHelpers.GetUninitializedObject(typeof(MainWindow));
            typeof(MainWindow).GetField("sAppUri", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, startPage);
            var isPortalUri = typeof(MainWindow).GetMethod("IsPortalUri", BindingFlags.NonPublic | BindingFlags.Instance);
            return uri => (bool)isPortalUri.Invoke(window, new object[] { uri });
        }

        [Fact]
        public void FlagFilesAreRaisedOnlyByThePortalsSchemeHostAndPort()
        {
            var isPortal = PortalRule("https://portal.test:8443/portal/index.php?main_section=tablet_start");

            // Expected true despite the upper-case host and a different path.
            Assert.True(isPortal(new Uri("https://PORTAL.test:8443/other/page.php?kiosk_cc_swipe=1")));
            Assert.False(isPortal(new Uri("https://elsewhere.test:8443/portal/index.php?kiosk_cc_swipe=1")));
            Assert.False(isPortal(new Uri("http://portal.test:8443/portal/index.php?kiosk_cc_swipe=1")));
            // Without an explicit port, https means 443, which is not 8443.
            Assert.False(isPortal(new Uri("https://portal.test/portal/index.php?kiosk_cc_swipe=1")));
        }
    }
}
