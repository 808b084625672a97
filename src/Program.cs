using System;
using System.Threading;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;

namespace GarlaRa
{
    /// <summary>
    /// The start. App is no ApplicationDefinition, so no compiler generates Main: this is the body it would.
    /// </summary>
    public static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            WinRT.ComWrappersSupport.InitializeComWrappers();
            Application.Start((p) =>
            {
                // MainWindow awaits the WebView2 and then touches the UI, so continuations must come back
                // to this thread.
                var context = new DispatcherQueueSynchronizationContext(DispatcherQueue.GetForCurrentThread());
                SynchronizationContext.SetSynchronizationContext(context);
                new App();
            });
        }
    }
}
