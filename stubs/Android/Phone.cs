// Stand-in for the phone that runs IxdaVan.Droid: it starts the MainLauncher activity as Android
// does, prints what the screen shows and takes the user's inputs, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Android
{
    public static class Phone
    {
        public static Page CurrentPage => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        public static void Main()
        {
            var activity = Start();
            Show();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Input(activity, line);
                if (activity.IsFinishing)
                {
                    Console.WriteLine("The app closed.");
                    return;
                }
                Show();
                while (WebViewRenderer.FinishLoad())
                    Show();
            }
        }

        public static Activity Start()
        {
            var launcher = typeof(Phone).Assembly.GetTypes().Single(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(launcher);
            activity.Create(null);
            return activity;
        }

        // "back" is the back key, an address is a link tapped in the page's WebView, and the x:Name
        // of a view on the page taps that view.
        public static void Input(Activity activity, string line)
        {
            var page = CurrentPage;
            var webView = Views(page).OfType<WebView>().FirstOrDefault();
            if (line == "back")
                activity.OnBackPressed();
            else if (webView != null && line.Contains("://"))
                WebViewRenderer.Of(webView).LoadUrl(line);
            else if (page.FindByName<View>(line) is View view)
                foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                    tap.SendTapped(view);
            else
                Console.WriteLine($"{page.GetType().Name} holds no view named {line}");
        }

        static IEnumerable<Element> Views(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => Views(child).Prepend(child));

        static void Show()
        {
            var page = CurrentPage;
            Console.WriteLine($"[{page.GetType().Name}]");
            foreach (var view in Views(page).OfType<View>().Where(view => view.IsVisible))
            {
                var shown = view switch
                {
                    Image image => "image " + ((FileImageSource)image.Source).File,
                    Label label => "label " + label.Text,
                    WebView webView => "web " + ((UrlWebViewSource)webView.Source).Url,
                    ActivityIndicator _ => "loading",
                    _ => null
                };
                if (shown != null)
                    Console.WriteLine("  " + shown);
            }
        }
    }
}
