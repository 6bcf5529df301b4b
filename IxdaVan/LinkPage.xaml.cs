/*
 * Shows a web address in a WebView with home and reload buttons, a loader while pages load, and a
 * back button that steps through the WebView's history before leaving the page.
 */
using IxdaVan.Models;
using Xamarin.Forms;

namespace IxdaVan
{
    public partial class LinkPage : ContentPage
    {
        public LinkPage(string URL)
        {
            InitializeComponent();
            WebView.Source = URL;
            HomeButton.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => OnHomeClicked()) });
            ReloadButton.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => OnRefreshClicked()) });
            // The header text is read once from the shared StaticFields.PageName, so later changes
            // to it do not show on an open page.
            lblPageName.Text = StaticFields.PageName;
        }
        void OnHomeClicked()
        {
            Navigation.PopAsync();
        }
        void OnRefreshClicked()
        {
            WebView.Reload();
        }
        void Handle_Navigated(object sender, WebNavigatedEventArgs e)
        {
            Loader.IsVisible = false;
            WebView.IsEnabled = true;
        }

        /// <summary>
        /// Pairs with Handle_Navigated: input stays disabled until the load finishes.
        /// </summary>
        void Handle_Navigating(object sender, WebNavigatingEventArgs e)
        {
            Loader.IsVisible = true;
            WebView.IsEnabled = false;
        }

        protected override bool OnBackButtonPressed()
        {
            if (WebView.CanGoBack)
            {
                WebView.GoBack();
            }
            else
            {
                Navigation.PopAsync();
            }
            // Returning true cancels the platform's default back action in both branches.
            return true;
        }
    }
}
