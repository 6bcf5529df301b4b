using IxdaVan.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaVan
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            // Wrapping the first page in a NavigationPage provides the Navigation stack that later
            // pages push onto and pop from.
            MainPage = new NavigationPage(new MainPage());
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
