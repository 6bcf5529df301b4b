/*
 * Starts the app on Android: creating the activity runs the base setup, initializes Xamarin.Forms,
 * which has to happen before any Forms page is built, then builds a new App and hosts it.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace IxdaVan.Droid
{
    [Activity(Label = "IxdaVan", Theme = "@style/Theme.AppCompat.Light.NoActionBar", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }
    }
}
