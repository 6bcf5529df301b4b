// Stand-in for Mono.Android, the C# binding of Android: only the members that IxdaVan.Droid calls.
// Android does not run on these machines; Phone.cs plays the phone that starts the activity.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // Android renumbers the resource ids of linked libraries here; this app links none.
        public static void UpdateIdValues()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }
}

namespace Android.Content
{
    public class Context
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Theme { get; set; }

        public bool MainLauncher { get; set; }

        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        public bool IsFinishing { get; private set; }

        // Android calls OnCreate when it starts the activity; the phone does it through Create.
        internal void Create(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        // Android's answer to the back key: the activity finishes.
        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
        }
    }
}

namespace Android.Views
{
}

namespace Android.Widget
{
}
