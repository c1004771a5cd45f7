// Stand-in for the Android platform (Mono for Android bindings): only the members that
// dj.GAndroid.Activity1 and the ad wrappers call. Views keep what they are given; nothing is shown.
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.Content
{
    public class Context
    {
        /// <summary>
        /// In this stub every context is its own application context; on Android this gives the
        /// app-wide context, not the activity.
        /// </summary>
        public virtual Context ApplicationContext => this;
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        /// <summary>
        /// Width and height stay 0 here until the host sets them; on a device they report the
        /// screen size.
        /// </summary>
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple, SingleTop, SingleTask, SingleInstance }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    [Flags]
    public enum ConfigChanges { Keyboard = 0x10, KeyboardHidden = 0x20, Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void PutString(string key, string value) => values[key] = value;
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
    }
}

namespace Android.Views
{
    [Flags]
    public enum StatusBarVisibility { Visible = 0, Hidden = 1 }

    [Flags]
    public enum SystemUiFlags
    {
        Visible = 0,
        LowProfile = 0x1,
        HideNavigation = 0x2,
        Fullscreen = 0x4,
        LayoutHideNavigation = 0x200,
        LayoutFullscreen = 0x400,
        Immersive = 0x800,
    }

    [Flags]
    public enum GravityFlags { NoGravity = 0, Top = 0x30 }

    public class View
    {
        public View(Content.Context context = null) { }

        /// <summary>
        /// Only stored in this stub; on Android setting it changes the system bars.
        /// </summary>
        public StatusBarVisibility SystemUiVisibility { get; set; }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Content.Context context) : base(context) { }

        public List<View> Children { get; } = new List<View>();

        public void AddView(View child) => Children.Add(child);
    }
}

namespace Android.Widget
{
    public enum Orientation { Horizontal, Vertical }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Content.Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Content.Context context) : base(context) { }

        public Orientation Orientation { get; set; }

        public GravityFlags Gravity { get; private set; }

        public void SetGravity(GravityFlags gravity) => Gravity = gravity;
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public Content.PM.LaunchMode LaunchMode { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    /// <summary>
    /// The host drives the lifecycle through the Perform methods, as Android does.
    /// </summary>
    public class Activity : Content.Context
    {
        public Resources Resources { get; } = new Resources();

        public View ContentView { get; private set; }

        public void SetContentView(View view) => ContentView = view;

        public bool IsFinishing { get; private set; }

        /// <summary>
        /// Only sets IsFinishing in this stub; on Android, Finish also leads the system to run the
        /// pause, stop and destroy callbacks.
        /// </summary>
        public void Finish() => IsFinishing = true;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }

        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        internal void PerformStart() => OnStart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
    }
}

namespace Java.Lang
{
    /// <summary>
    /// Base of the listeners that the Java side calls back.
    /// </summary>
    public class Throwable
    {
    }

    public class Class
    {
        public Type Type { get; }

        Class(Type type) { Type = type; }

        public static Class FromType(Type type) => new Class(type);
    }
}

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Stand-in for MonoGame's Android activity.
    /// </summary>
    public class AndroidGameActivity : Android.App.Activity
    {
    }
}
