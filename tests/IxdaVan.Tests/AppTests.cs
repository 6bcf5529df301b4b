/*
 * Drives the whole app through Phone and checks what its pages show after taps, typed links and
 * back keys. Each test starts a fresh activity, and so a new App, with Run, which finishes any
 * pending WebView loads before each input so every input meets a settled page. Loads that the last
 * input starts stay queued in WebViewRenderer, so a test either calls FinishLoads to complete them
 * or inspects the page mid-load. Pages are read through Phone.CurrentPage, the top page of the
 * NavigationPage that is the app's main page.
 */
using Android;
using Android.App;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace IxdaVan.Tests
{
    // Forms state is static, so every test stays in this one class.
    public class AppTests
    {
        const string OrderAddress = "https://shop.example/menu.asp?id_r=2016";

        static WebView WebView => Phone.CurrentPage.FindByName<WebView>("WebView");

        static string Address => ((UrlWebViewSource)WebView.Source).Url;

        // Starts the app as the phone does and gives it the inputs, each after the loads before it
        // have finished; the loads that the last one starts stay pending.
        static Activity Run(params string[] inputs)
        {
            var activity = Phone.Start();
            foreach (var input in inputs)
            {
                // Without this, an input could reach a page whose WebView has sent Navigating but
                // not yet Navigated.
                FinishLoads();
                Phone.Input(activity, input);
            }
            return activity;
        }

        static void FinishLoads()
        {
            // Each call runs one queued load; loads queued while finishing one run too, as the
            // loop only stops on an empty queue.
            while (WebViewRenderer.FinishLoad())
            {
            }
        }

        [Fact]
        public void Start_ShowsMainPageWithItsButtons()
        {
            Run();
            Assert.IsType<NavigationPage>(Application.Current.MainPage);
            var page = Assert.IsType<MainPage>(Phone.CurrentPage);
            Assert.Equal("ic_order.png", ((FileImageSource)page.FindByName<Image>("order").Source).File);
            Assert.Equal("ic_find.png", ((FileImageSource)page.FindByName<Image>("find").Source).File);
            Assert.Equal("ic_info.png", ((FileImageSource)page.FindByName<Image>("info").Source).File);
        }

        [Theory]
        [InlineData("order", "Order", OrderAddress)]
        [InlineData("info", "Info", "https://shop.example/info?Id_c=1955")]
        [InlineData("find", "Find", "https://shop.example/direction?Id_c=1955")]
        public void Tap_OpensLinkPageWithTitleAndAddress(string button, string title, string address)
        {
            Run(button);
            FinishLoads();
            Assert.Equal(title, Assert.IsType<LinkPage>(Phone.CurrentPage).FindByName<Label>("lblPageName").Text);
            Assert.Equal(address, Address);
        }

        [Fact]
        public void Home_ReturnsToMainPage()
        {
            Run("order", "HomeButton");
            Assert.IsType<MainPage>(Phone.CurrentPage);
        }

        [Fact]
        public void Loading_ShowsLoaderAndDisablesWebViewUntilLoaded()
        {
            // Run leaves the order page's first load pending, so the loader and the disabled
            // WebView are checked between Navigating and Navigated.
            Run("order");
            var loader = Phone.CurrentPage.FindByName<ActivityIndicator>("Loader");
            Assert.True(loader.IsVisible);
            Assert.False(WebView.IsEnabled);
            FinishLoads();
            Assert.False(loader.IsVisible);
            Assert.True(WebView.IsEnabled);
        }

        [Fact]
        public void Reload_LoadsTheSameAddressAgain()
        {
            var activity = Run("order");
            FinishLoads();
            string loading = null;
            // Attached after the loads finish, so it only sees the reload, whose Navigating the
            // renderer sends at once, before queuing the rest.
            WebView.Navigating += (sender, e) => loading = e.Url;
            Phone.Input(activity, "ReloadButton");
            Assert.Equal(OrderAddress, loading);
        }

        [Fact]
        public void Back_WithWebHistory_GoesBackOneAddress()
        {
            // The typed address joins the renderer's history after the order address; going back
            // drops it and reloads the order address, and the page stays a LinkPage.
            Run("order", "https://shop.example/other", "back");
            FinishLoads();
            Assert.IsType<LinkPage>(Phone.CurrentPage);
            Assert.Equal(OrderAddress, Address);
        }

        [Fact]
        public void Back_WithoutWebHistory_ReturnsToMainPage_ThenClosesTheApp()
        {
            // With one address in the history, CanGoBack is false, so the back key is expected to
            // leave the link page; the activity finishes only when the main page leaves the key
            // unhandled.
            var activity = Run("order", "back");
            Assert.IsType<MainPage>(Phone.CurrentPage);
            Assert.False(activity.IsFinishing);
            Phone.Input(activity, "back");
            Assert.True(activity.IsFinishing);
        }
    }
}
