// Stand-in for the Android host (Mono.Android), which cannot run here: the activities, context,
// telephony, locale and views that the app calls, and the launch of the app as a phone does it.
using System.Reflection;

namespace Android.App
{
    /// <summary>
    /// The phone: its settings and the activity on screen.
    /// </summary>
    public static class Host
    {
        public static string FilesDir { get; set; } = Path.Combine(Path.GetTempPath(), "SolraTor.Recon");
        public static string SimCountryIso { get; set; } = "cl";
        public static string LocaleCountry { get; set; } = "CL";
        public static Activity Current { get; internal set; }

        /// <summary>
        /// Starts the app's activity marked MainLauncher and returns the activity then on screen.
        /// </summary>
        public static Activity Launch(Assembly app)
        {
            Start(app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            return Current;
        }

        internal static void Start(Type type)
        {
            Current = (Activity)Activator.CreateInstance(type);
            Current.OnCreate(null);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Content.Context
    {
        protected internal virtual void OnCreate(OS.Bundle savedInstanceState)
        {
        }

        public void StartActivity(Type type)
        {
            // The new activity's OnCreate runs before this call returns, whereas Android starts it
            // only after the caller's OnCreate ends. So in SplashActivity, Host.Current is already
            // MainActivity when Finish runs, and Finish leaves it set.
            Host.Start(type);
        }

        public void Finish()
        {
            if (Host.Current == this)
            {
                Host.Current = null;
            }
        }
    }

    public class Application : Content.Context
    {
        public static Content.Context Context { get; } = new Application();
    }
}

namespace Android.Content
{
    public class Context
    {
        public Context ApplicationContext => App.Application.Context;

        public Java.IO.File FilesDir => new Java.IO.File(Directory.CreateDirectory(App.Host.FilesDir).FullName);

        /// <summary>
        /// Any service name but "phone" gives null here, whereas Android serves many other system
        /// services by name.
        /// </summary>
        public object GetSystemService(string name) => name == "phone" ? new Telephony.TelephonyManager() : null;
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

namespace Android.Runtime
{
    // Imported by the app; nothing in it is called.
    static class Namespace
    {
    }
}

namespace Android.Telephony
{
    public class TelephonyManager
    {
        public string SimCountryIso => App.Host.SimCountryIso;
    }
}

namespace Android.Views
{
    public enum GravityFlags
    {
        Center = 0x11
    }

    public class View
    {
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
    }

    public class ViewGroup : View
    {
        public class LayoutParams
        {
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
            }
        }
    }
}

namespace Android.Widget
{
    public class EditText : Views.View
    {
        public Views.GravityFlags Gravity { get; set; }
    }

    public class LinearLayout : Views.ViewGroup
    {
        public new class LayoutParams : Views.ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }
}

namespace Java.IO
{
    public class File
    {
        readonly string path;

        public File(string path)
        {
            this.path = path;
        }

        public override string ToString() => path;
    }
}

namespace Java.Util
{
    public class Locale
    {
        public static Locale Default => new Locale();

        public string Country => Android.App.Host.LocaleCountry;
    }
}
