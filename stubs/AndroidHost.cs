// Example host: does Android's part for the desktop. It reports a 480x800 display, creates the
// real dj.GAndroid.Activity1 and drives its lifecycle. Game.Run() blocks inside OnCreate until the
// game window closes, so the rest of the lifecycle follows then.
using dj.GAndroid;

static class AndroidHost
{
    static void Main()
    {
        var activity = new Activity1();
        activity.Resources.DisplayMetrics.WidthPixels = 480;
        activity.Resources.DisplayMetrics.HeightPixels = 800;

        activity.PerformCreate(null);
        activity.PerformStart();
        activity.PerformResume();
        activity.PerformPause();
        activity.PerformStop();
        activity.PerformDestroy();
    }
}
