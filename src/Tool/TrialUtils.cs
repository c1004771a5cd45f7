/*
 * Holds a trial flag that starts true; CheckTrial clears it for the rest of the run, and nothing
 * here sets it back.
 */
namespace Tool
{
    public class TrialUtils
    {
        private static bool _isTrial = true;

        public static bool IsTrial
        {
            get { return TrialUtils._isTrial; }
        }

        public static void CheckTrial()
        {
            _isTrial = false;
        }
    }
}
