/*
 * Builds the start page, where tapping one of three views records a page name in shared static
 * state and opens a LinkPage for a fixed web address.
 */
using System.ComponentModel;

using Xamarin.Forms;

namespace IxdaVan
{
    [DesignTimeVisible(false)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
            // Gives the shared page name a value from construction onward, before any tap.
            Models.StaticFields.PageName = "Order";
            // Each view gets a tap recognizer whose command passes a key string to
            // OnButtonClicked.
            order.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => OnButtonClicked("order"))
            });
            info.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => OnButtonClicked("info"))
            });
            find.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => OnButtonClicked("find"))
            });
        }

        private void OnButtonClicked(string page)
        {
            // A key that matches no case leaves the page name unchanged and navigates nowhere.
            switch (page)
            {
                case "order":
                    Models.StaticFields.PageName = "Order";
                    // The page name is assigned before the LinkPage is created, so it already
                    // holds the new value during construction.
                    Navigation.PushAsync(new LinkPage("https://shop.example/menu.asp?id_r=2016"));
                    break;
                case "info":
                    Models.StaticFields.PageName = "Info";
                    Navigation.PushAsync(new LinkPage("https://shop.example/info?Id_c=1955"));
                    break;
                case "find":
                    Models.StaticFields.PageName = "Find";
                    Navigation.PushAsync(new LinkPage("https://shop.example/direction?Id_c=1955"));
                    break;
            }
        }
    }
}
