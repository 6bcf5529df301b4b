// Stand-in for Xamarin.Forms.Platform.Android, the Android half of Xamarin.Forms: Forms.Init, the
// activity that hosts the app and the web view renderer, with only the members that IxdaVan.Droid
// needs. Nothing is drawn: the pages stay Xamarin.Forms objects, which Phone.cs reads and taps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            // Sets only the platform services and an empty resource provider, where the library's
            // Android Init also registers the renderers and device information.
            Device.PlatformServices = new Platform.Android.PlatformServices();
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new Platform.Android.SystemResourcesProvider());
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// Returns an empty dictionary, where the Android provider fills it with the system text
        /// styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    // The phone runs everything on its one thread.
    class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => false;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Runs the action at once on the caller's stack, where Android posts it to the main
        /// thread's queue to run later.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        // 14 is Android's default text size.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
            size == NamedSize.Default ? 14 : throw new NotSupportedException();

        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        /// <summary>
        /// From here on each service throws NotSupportedException, where the Android library
        /// implements it, so animations, timers, hashes, named colors, streams and opening a URI
        /// fail here.
        /// </summary>
        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Color GetNamedColor(string name) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            throw new NotSupportedException();
    }

    public class FormsAppCompatActivity : Activity
    {
        Application _application;

        /// <summary>
        /// Builds no Android views for the pages, as the library does: it only attaches a renderer
        /// to each WebView that joins and sends Start.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            _application = application;
            // Each WebView gets its renderer as it joins the app's pages.
            application.DescendantAdded += (sender, e) =>
            {
                if (e.Element is WebView view)
                    new WebViewRenderer(view);
            };
            application.SendStart();
        }

        public override void OnBackPressed()
        {
            if (!_application.MainPage.SendBackButtonPressed())
                base.OnBackPressed();
        }
    }

    // Fetches no page, as the addresses are not on this machine: a load sends Navigating at once
    // and waits until the phone finishes it with FinishLoad.
    public class WebViewRenderer
    {
        static readonly ConditionalWeakTable<WebView, WebViewRenderer> Renderers = new ConditionalWeakTable<WebView, WebViewRenderer>();
        static readonly Queue<Action> PendingLoads = new Queue<Action>();
        readonly WebView _view;
        readonly List<string> _history = new List<string>();

        public WebViewRenderer(WebView view)
        {
            _view = view;
            Renderers.Add(view, this);
            var controller = (IWebViewController)view;
            controller.ReloadRequested += (sender, e) => Load(WebNavigationEvent.Refresh);
            controller.GoBackRequested += (sender, e) =>
            {
                _history.RemoveAt(_history.Count - 1);
                Load(WebNavigationEvent.Back);
            };
            LoadUrl(((UrlWebViewSource)view.Source).Url);
        }

        public static WebViewRenderer Of(WebView view) => Renderers.TryGetValue(view, out var renderer) ? renderer : null;

        public static bool FinishLoad()
        {
            if (PendingLoads.Count == 0)
                return false;
            PendingLoads.Dequeue()();
            return true;
        }

        public void LoadUrl(string url)
        {
            _history.Add(url);
            Load(WebNavigationEvent.NewPage);
        }

        // Loads the newest address in the history.
        void Load(WebNavigationEvent navigationEvent)
        {
            var controller = (IWebViewController)_view;
            var url = _history[_history.Count - 1];
            var source = new UrlWebViewSource { Url = url };
            controller.CanGoBack = _history.Count > 1;
            controller.SendNavigating(new WebNavigatingEventArgs(navigationEvent, source, url));
            PendingLoads.Enqueue(() =>
            {
                ((IElementController)_view).SetValueFromRenderer(WebView.SourceProperty, source);
                controller.SendNavigated(new WebNavigatedEventArgs(navigationEvent, source, url, WebNavigationResult.Success));
            });
        }
    }
}
