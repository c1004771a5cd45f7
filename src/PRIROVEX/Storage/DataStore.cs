/*
 * Persists settings as string key/value pairs in one isolated-storage file scoped to user and
 * assembly. There is no cache: every read loads the whole file into a fresh dictionary. Every save
 * reads the file, sets one key and rewrites all pairs. Typed getters turn stored strings back with
 * Convert, and each returns a fixed default when its key is missing. The file holds an Int32 count
 * followed by that many length-prefixed key and value strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.Globalization;
using Microsoft.Xna.Framework.Audio;

namespace PRIROVEX.Storage
{
    public class DataStore
    {


        Dictionary<string, string> applicationSettings = new Dictionary<string, string>();
        const string SettingFile = "settings.dat";
        const string K_MusicVol = "mvol";
        const string K_SndEfxVol = "efxVol";
        static string K_IsSndOn = "SndOn";
        private const string K_KeyLastLoveAsk = "LastLoveAsk";
        const string KeyLastLoveAsk = K_KeyLastLoveAsk;

        const string K_Rated = "hasRated";
        const string KeyMailSended = "MailSended";
        const string K_firstStart = "firstStart";
        const string K_nAds = "nAds";
       
        // for ads pause
        const string K_nAd_timed = "expire";
        /// <summary>
        /// "O" is the round-trip format; parsing it back with RoundtripKind restores the same ticks
        /// and DateTimeKind.
        /// </summary>
        const string FMT = "O";



        public static void Initialize()
        {
        }



        public static void SetSoundActive(bool active)
        {

            save(K_IsSndOn, active);
        }

        public static void setBackgroundMusicVolume(double value)
        {
            // The getter below reads the same literal key "BGMusicVol".
            save("BGMusicVol", value);
        }

        public static void setSoundEffectVolume(double value)
        {
            save("SndEfxVolume", value);
        }
        public static void SetFirstStart(bool value)
        {
            save(K_firstStart, value);
        }

        public static bool IsSoundActive()
        {
            Dictionary<string, string> settings = get_ApplicationSettings();
            if (!settings.ContainsKey(K_IsSndOn))
            {
                // A missing key means sound is on.
                return true;
            }

            return Convert.ToBoolean(settings[K_IsSndOn]);
        }

        public static double getBackgroundMusicVolume()
        {
            Dictionary<string, string> settings = get_ApplicationSettings();
            if (!settings.ContainsKey("BGMusicVol"))
            {
                // Missing means 0.75. Stored values are formatted and parsed with the current
                // culture, so a culture change between save and load alters how the decimal
                // separator is read.
                return 0.75f;
            }

            return Convert.ToDouble(settings["BGMusicVol"]);
        }

        public static double getSoundEffectVolume()
        {
            Dictionary<string, string> settings = get_ApplicationSettings();
            if (!settings.ContainsKey("SndEfxVolume"))
            {
                return 0.75f;
            }

            return Convert.ToDouble(settings["SndEfxVolume"]);
        }
        public static bool IsFirstStart()
        {
            Dictionary<string, string> settings = get_ApplicationSettings();
            if (!settings.ContainsKey(K_firstStart))
            {
                return true;
            }

            return Convert.ToBoolean(settings[K_firstStart]);
        }

        /// <summary>
        /// Each save overload reads the full file, adds or replaces one key and rewrites
        /// everything, so one call costs a complete read and write.
        /// </summary>
        public static void save(string key, int value)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (!settings.ContainsKey(key))
            {
                settings.Add(key, value.ToString());
            }
            else
            {
                settings[key] = value.ToString();
            }

            SaveSetting(settings);
        }

        public static void save(string key, string value)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (!settings.ContainsKey(key))
            {
                settings.Add(key, value);
            }
            else
            {
                settings[key] = value.ToString();
            }

            SaveSetting(settings);
        }

        public static void save(string key, bool value)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (!settings.ContainsKey(key))
            {
                settings.Add(key, value.ToString());
            }
            else
            {
                settings[key] = value.ToString();
            }

            SaveSetting(settings);
        }

        public static void save(string key, double value)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (!settings.ContainsKey(key))
            {
                settings.Add(key, value.ToString());
            }
            else
            {
                settings[key] = value.ToString();
            }

            SaveSetting(settings);
        }

        public static string loadString(string key)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (!settings.ContainsKey(key))
            {
                // Missing keys give null rather than throwing.
                return null;
            }

            return settings[key];
        }

        public static int loadInteger(string key)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (!settings.ContainsKey(key))
            {
                return 0;
            }

            // Throws FormatException if the stored text is not an integer, for example "True"
            // written by the bool overload under the same key.
            return Convert.ToInt32(settings[key]);
        }

        public static bool loadBoolean(string key)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (!settings.ContainsKey(key))
            {
                return false;
            }

            return Convert.ToBoolean(settings[key]);
        }

        /// <summary>
        /// Despite the name, this parses and returns a float; a missing key gives 0.
        /// </summary>
        public static float loadDouble(string key)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (!settings.ContainsKey(key))
            {
                return 0.0f;
            }

            return Convert.ToSingle(settings[key]);
        }

        internal static Dictionary<string, string> get_ApplicationSettings()
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();

            // With no file yet, every getter sees an empty dictionary and falls back to its
            // default.
            if (!IsolatedStorageFileExists(SettingFile))
            {
                return settings;
            }

            using IsolatedStorageFile iso = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);
            using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(SettingFile, FileMode.Open, iso))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // Pairs are read in the order SaveSetting wrote them; a repeated key would
                    // keep its last value.
                    int count = reader.ReadInt32();

                    for (int i = 0; i < count; i++)
                    {
                        string key = reader.ReadString();
                        string value = reader.ReadString();

                        settings[key] = value;
                    }
                }
            }

            return settings;
        }

        private static void SaveSetting(Dictionary<string, string> applicationSettings)
        {
            using IsolatedStorageFile iso = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);
            // OpenOrCreate does not truncate, so a shorter write can leave old bytes after the new
            // data; the reader stops after count pairs and never reaches them.
            using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(SettingFile, FileMode.OpenOrCreate, iso))
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    // The count goes first because the reader needs it to know how many pairs
                    // follow.
                    writer.Write(applicationSettings.Count);

                    foreach (KeyValuePair<string, string> setting in applicationSettings)
                    {
                        writer.Write(setting.Key);
                        writer.Write(setting.Value);
                    }
                }
            }
        }

        public static bool FileExists(string fileName)
        {
            bool exists = false;
            // Uses the application-scoped user store, not the assembly-scoped store holding the
            // settings file; GetFileNames takes a search pattern, so the exact name is then
            // checked in the result.
            string[] fileNames = IsolatedStorageFile.GetUserStoreForApplication().GetFileNames(fileName);
            List<string> files = new List<string>(fileNames);
            if (fileNames != null && fileNames.Length > 0)
            {
                if (files.Contains(fileName))
                {
                    exists = true;
                }
            }

            return exists;
        }

        private static bool IsolatedStorageFileExists(string name)
        {
            using (IsolatedStorageFile iso = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null))
            {
                return iso.FileExists(name);
            }

        }

        /// <summary>
        /// The value comes from loadInteger, so it is never null; a missing key gives 0.
        /// </summary>
        public static int? GetLastLoveAsk()
        {
            return loadInteger(KeyLastLoveAsk);

        }
        public static void SetLastLoveAsk(int love)
        {
            save(KeyLastLoveAsk, love);

        }

        public static void SetAdPauseTime(DateTime value)
        {
            string time = value.ToString(FMT);
            save(K_nAd_timed, time);
        }

        public static DateTime GetAdsPauseTime()
        {
            string time = loadString(K_nAd_timed);
            if (time != null)
            {
                // Parses the text written by SetAdPauseTime; text in another format makes
                // ParseExact throw.
                return DateTime.ParseExact(time, FMT, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            
                // Without a stored time, the current local time is returned.
                return DateTime.Now;
            
        }


        


        public static bool hasAdsBlocker()
        {
            // loadBoolean returns a plain bool, so the nullable is never null and the result
            // equals loadBoolean: false when the key is missing. The same holds for the checks in
            // HasGiveEvaluation, HasMailSend and IsRewardUnlocked.
            bool? Adsblocker = loadBoolean(K_nAds);
            if (Adsblocker != null)
            {
                return Adsblocker.Value;
            }

            return false;
        }

        public static void SetAdsBlocker()
        {
            save(K_nAds, true);
        }


        public static bool HasGiveEvaluation()
        {
            bool? Rated = loadBoolean(K_Rated);
            if (Rated != null)
            {
                return Rated.Value;
            }
                return false;
        }
        public static void GiveEvaluation()
        {
            save(K_Rated, true);
        }


        public static bool HasMailSend()
        {
            bool? Send = loadBoolean(KeyMailSended);
            if (Send != null)
            {
                return Send.Value;
            }
                return false;
        }
        public static void MailSend()
        {
            save(KeyMailSended, true);
        }

        public static bool IsRewardUnlocked(string rewardid)
        {
            // The id is trimmed when read but not when saved, so an id saved with surrounding
            // spaces is looked up under a different key.
            bool? status = loadBoolean(rewardid.Trim());
            if(status != null)
            {
                return status.Value;
            }
            else
            {
                return false;
            }
         
        }
        public static void SetUnlockedReward(string rewardid)
        {
            save(rewardid, true);
        }
    }
}
