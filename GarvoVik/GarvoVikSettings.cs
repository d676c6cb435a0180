/*
 * Exposes each persisted application setting as a static property that reads one entry from the
 * shared Properties.Settings.Default store and converts it to a typed value. Every setter writes
 * its entry and then calls SaveProperties, so each single assignment is persisted at once, with no
 * batching or separate commit step. Beside the plain accessors, the class holds service constants,
 * an activation flag and trial-period helpers. FreeTrialStartDate is stored as a tick count, and
 * GetFreeTrialStatus adds FREE_TRIAL_DAYS to it and compares the result with a date the caller
 * passes in. Reads fail if a key is missing from the settings definition or holds an incompatible
 * type.
 */
using System;
using System.Drawing;
using Microsoft.Win32;

namespace GarvoVik
{
    /// <summary>
    /// Every member is static, so the class carries no per-instance state; apart from three public
    /// static fields, all values live in the settings store.
    /// </summary>
    class GarvoVikSettings
    {
        #region Constants
        /// <summary>
        /// A static field rather than a const, so it can be assigned at run time and is read when
        /// used instead of being compiled into callers.
        /// </summary>
        public static string VERSION = "3.1.0";

        /// <summary>
        /// Base address and credential constants for the first remote API; as const values they are
        /// copied into any assembly that reads them, so changing one means rebuilding those
        /// callers.
        /// </summary>
        public const string API_URL_SONGSELECT = "https://api.ccli.com/ss";
        public const string CONSUMER_KEY_SONGSELECT = "YOUR_SONGSELECT_CONSUMER_KEY";
        public const string CONSUMBER_SECRET_SONGSELECT = "YOUR_SONGSELECT_CONSUMER_SECRET";
        public const string SUBSCRIPTION_SONGSELECT = "YOUR_SONGSELECT_SUBSCRIPTION_KEY";

        /// <summary>
        /// The second service has separate base addresses for API calls and for images, with its
        /// own key pair below.
        /// </summary>
        public const string API_URL_SHAREFAITH = "https://www.media-provider.example";
        public const string API_URL_SHAREFAITH_IMAGE = "http://images.media-provider.example";
        public const string CONSUMER_KEY_SHAREFAITH = "YOUR_MEDIA_CONSUMER_KEY";
        public const string CONSUMBER_SECRET_SHAREFAITH = "YOUR_MEDIA_CONSUMER_SECRET";

        #endregion

        #region Core Settings
        public static int Core_GroupMethod
        {
            // Convert.ToInt16 narrows the stored value, so anything outside -32768..32767 throws
            // OverflowException even though the property type is int; a null entry reads as 0.
            get { return Convert.ToInt16(Properties.Settings.Default["Core_GroupMethod"]); }
            set 
            { 
                Properties.Settings.Default["Core_GroupMethod"] = value;
                // Saving right after the write persists each change on its own, so setting several
                // properties in a row saves the settings once per assignment.
                SaveProperties();
            }
        }
         
        /// <summary>
        /// Read and written under the key Core_SlideBackGroundColor, not a key matching the
        /// property name; the direct cast throws InvalidCastException if the entry is not a Color
        /// and NullReferenceException if it is null.
        /// </summary>
        public static Color Core_UnGroupedBackgroundColor
        {
            get { return (Color)Properties.Settings.Default["Core_SlideBackGroundColor"]; }
            set 
            { 
                Properties.Settings.Default["Core_SlideBackGroundColor"] = value;
                SaveProperties();
            }
        }

        public static bool Core_VirtualSlideMapping
        {
            // Convert.ToBoolean accepts a stored bool or the strings "True"/"False" in any letter
            // case; other strings throw FormatException and null reads as false.
            get { return Convert.ToBoolean(Properties.Settings.Default["Core_VirtualSlideMapping"]); }
            set {
                Properties.Settings.Default["Core_VirtualSlideMapping"] = value;
                SaveProperties();
            }
        }

        /// <summary>
        /// Stored independently of Core_VirtualSlideMapping; this class enforces no dependency
        /// between the mapping flags.
        /// </summary>
        public static bool Core_VirtualSlideMapping_CreateOnGrouping
        {
            get { return Convert.ToBoolean(Properties.Settings.Default["Core_VirtualSlideMapping_CreateOnGrouping"]); }
            set
            {
                Properties.Settings.Default["Core_VirtualSlideMapping_CreateOnGrouping"] = value;
                SaveProperties();
            }
        }

        public static bool Core_VirtualSlideMapping_CreateOnViewing
        {
            get { return Convert.ToBoolean(Properties.Settings.Default["Core_VirtualSlideMapping_CreateOnViewing"]); }
            set
            {
                Properties.Settings.Default["Core_VirtualSlideMapping_CreateOnViewing"] = value;
                SaveProperties();
            }
        }
        #endregion

        #region SongSelect Settings
        public static int SongSelect_FormatInsertion_Pref
        {
            get { return Convert.ToInt16(Properties.Settings.Default["SongSelect_FormatInsertion_Pref"]); }
            set
            {
                Properties.Settings.Default["SongSelect_FormatInsertion_Pref"] = value;
                SaveProperties();
            }
        }

        public static string SongSelect_Settings
        {
            // String getters call ToString on the stored object, so a null entry throws
            // NullReferenceException rather than returning null or empty; the text is returned as
            // stored, with no parsing here.
            get { return Properties.Settings.Default["SongSelect_Settings"].ToString(); }
            set
            {
                Properties.Settings.Default["SongSelect_Settings"] = value;
                SaveProperties();
            }
        }
        #endregion

        #region Authentication
        public static string AccessToken
        {
            // Stored as-is with no transformation in this class, and saved through the same path
            // as every other setting.
            get { return Properties.Settings.Default["AccessToken"].ToString(); }
            set 
            { 
                Properties.Settings.Default["AccessToken"] = value;
                SaveProperties();
            }
        }

        public static string AccessTokenSecret
        {
            get { return Properties.Settings.Default["AccessTokenSecret"].ToString(); }
            set 
            { 
                Properties.Settings.Default["AccessTokenSecret"] = value;
                SaveProperties();
            }
        }

        public static bool IsActivated
        {
            get 
            {
                // Activation comes from an exact, case-sensitive comparison of the John316 entry
                // with one fixed value; any other content, including an empty string, reads as
                // false, and a null entry throws on ToString.
                if (Properties.Settings.Default["John316"].ToString() == "lifeEternally")
                    return true;

                return false;
            }
            set 
            {
                // True writes the one value the getter matches and false writes a different fixed
                // value, so setting and then reading returns the value that was set.
                if (value == true)
                    Properties.Settings.Default["John316"] = "lifeEternally";
                else
                    Properties.Settings.Default["John316"] = "death";

                SaveProperties();
            }
        }

        public static DateTime FreeTrial_LastShownReminder
        {
            // Stored under the key Verhoor_LastShown; Convert.ToDateTime passes a stored DateTime
            // through, parses a string with the current culture, and turns null into
            // DateTime.MinValue.
            get { return Convert.ToDateTime(Properties.Settings.Default["Verhoor_LastShown"]); }
            set
            {
                Properties.Settings.Default["Verhoor_LastShown"] = value;
                SaveProperties();
            }
        }

        public static DateTime FreeTrialStartDate
        {
            get
            {
                // The value is kept as a decimal tick-count string, and ToString runs before the
                // try, so a null entry throws here instead of reaching the fallback.
                string ticks = Properties.Settings.Default["Verhoor"].ToString();
                try
                {
                    long lngTicks = Convert.ToInt64(ticks);
                    // Only Ticks survive the round trip, so the returned DateTime has Kind
                    // Unspecified whatever Kind was assigned.
                    return new DateTime(lngTicks);
                }
                catch
                {
                    // Any parse failure, such as an empty or non-numeric string, a value too large
                    // for long, or ticks outside the DateTime range, returns this fixed fallback
                    // instead of throwing.
                    return new DateTime(624144096000000000);
                }
            }
            set
            {
                Properties.Settings.Default["Verhoor"] = value.Ticks.ToString();
                SaveProperties();
            }
        }

        /// <summary>
        /// Trial length in days added to the start date; as a public static field, assigning it at
        /// run time changes every later status check.
        /// </summary>
        public static int FREE_TRIAL_DAYS = 7;

        public enum FREE_TRIAL_STATUS
        {
            ACTIVE = 0,
            NON_ACTIVE,
            COMPLETED,
        }

        /// <summary>
        /// Classifies the trial by comparing end = start + FREE_TRIAL_DAYS with the passed date,
        /// and the time of day counts. Example with start S at 09:00: end is S+7 at 09:00; a date
        /// of S+3 gives ACTIVE, S+8 gives COMPLETED, and exactly S+7 at 09:00 gives NON_ACTIVE.
        /// </summary>
        public static FREE_TRIAL_STATUS GetFreeTrialStatus(DateTime _todaysDate)
        {
            DateTime startDate = FreeTrialStartDate;
            // AddDays throws ArgumentOutOfRangeException if the start lies within FREE_TRIAL_DAYS
            // of DateTime.MaxValue.
            DateTime endDate = startDate.AddDays(FREE_TRIAL_DAYS);
            DateTime todaysDate = _todaysDate;

            // A start equal to this fixed date means not started and returns NON_ACTIVE before any
            // range test; the match is exact to the tick, so a value that differs only in time of
            // day falls through to the comparisons.
            if (startDate == new DateTime(1978, 11, 2))
                return FREE_TRIAL_STATUS.NON_ACTIVE;

            if (endDate > todaysDate)
                return FREE_TRIAL_STATUS.ACTIVE;
            else if (endDate < todaysDate)
                return FREE_TRIAL_STATUS.COMPLETED;
            else
                return FREE_TRIAL_STATUS.NON_ACTIVE;
        }

        /// <summary>
        /// Public static and not const, so it can be switched at run time; nothing in this class
        /// reads it.
        /// </summary>
        public static bool IS_FREE_TRIAL_ENABLED = false;
        #endregion

        #region Sharefaith
        public static string AccessToken_Sharefaith
        {
            // Kept under keys separate from AccessToken and AccessTokenSecret, so each service's
            // credentials are stored and replaced independently.
            get { return Properties.Settings.Default["AccessToken_Sharefaith"].ToString(); }
            set
            {
                Properties.Settings.Default["AccessToken_Sharefaith"] = value;
                SaveProperties();
            }
        }

        public static string AccessTokenSecret_Sharefaith
        {
            get { return Properties.Settings.Default["AccessTokenSecret_Sharefaith"].ToString(); }
            set
            {
                Properties.Settings.Default["AccessTokenSecret_Sharefaith"] = value;
                SaveProperties();
            }
        }
        #endregion

        #region Count Down Settings
        public static bool CountDown_Cover
        {
            // The countdown options are independent flags, indexes and text; this class checks no
            // combinations or ranges between them.
            get { return Convert.ToBoolean(Properties.Settings.Default["CountDown_Cover"]); }
            set
            {
                Properties.Settings.Default["CountDown_Cover"] = value;
                SaveProperties();
            }
        }

        public static bool CountDown_TimedIntervals
        {
            get { return Convert.ToBoolean(Properties.Settings.Default["CountDown_TimedIntervals"]); }
            set
            {
                Properties.Settings.Default["CountDown_TimedIntervals"] = value;
                SaveProperties();
            }
        }

        public static bool CountDown_ShowEndText
        {
            get { return Convert.ToBoolean(Properties.Settings.Default["CountDown_ShowEndText"]); }
            set
            {
                Properties.Settings.Default["CountDown_ShowEndText"] = value;
                SaveProperties();
            }
        }

        public static bool CountDown_TransitionAuto
        {
            get { return Convert.ToBoolean(Properties.Settings.Default["CountDown_TransitionAuto"]); }
            set
            {
                Properties.Settings.Default["CountDown_TransitionAuto"] = value;
                SaveProperties();
            }
        }

        public static bool CountDown_SimpleAnimation
        {
            get { return Convert.ToBoolean(Properties.Settings.Default["CountDown_SimpleAnimation"]); }
            set
            {
                Properties.Settings.Default["CountDown_SimpleAnimation"] = value;
                SaveProperties();
            }
        }

        public static bool CountDown_UseZeroMinPlaceHolder
        {
            get { return Convert.ToBoolean(Properties.Settings.Default["CountDown_UseZeroMinPlaceHolder"]); }
            set
            {
                Properties.Settings.Default["CountDown_UseZeroMinPlaceHolder"] = value;
                SaveProperties();
            }
        }

        public static string CountDown_EndText
        {
            get { return Properties.Settings.Default["CountDown_EndText"].ToString(); }
            set
            {
                Properties.Settings.Default["CountDown_EndText"] = value;
                SaveProperties();
            }
        }

        public static int CountDown_ddlMinutesIndex
        {
            // Holds a selection index as an integer with no range check, so an index that no
            // longer fits the list it selects from is returned unchanged.
            get { return Convert.ToInt16(Properties.Settings.Default["CountDown_ddlMinutesIndex"]); }
            set
            {
                Properties.Settings.Default["CountDown_ddlMinutesIndex"] = value;
                SaveProperties();
            }
        }

        public static int CountDown_ddlSecondsIndex
        {
            get { return Convert.ToInt16(Properties.Settings.Default["CountDown_ddlSecondsIndex"]); }
            set
            {
                Properties.Settings.Default["CountDown_ddlSecondsIndex"] = value;
                SaveProperties();
            }
        }

        public static int CountDown_ddlIntervalIndex
        {
            get { return Convert.ToInt16(Properties.Settings.Default["CountDown_ddlIntervalIndex"]); }
            set
            {
                Properties.Settings.Default["CountDown_ddlIntervalIndex"] = value;
                SaveProperties();
            }
        }

        public static int CountDown_ddlDuration_EndTextIndex
        {
            get { return Convert.ToInt16(Properties.Settings.Default["CountDown_ddlDuration_EndTextIndex"]); }
            set
            {
                Properties.Settings.Default["CountDown_ddlDuration_EndTextIndex"] = value;
                SaveProperties();
            }
        }

        public static int CountDown_ddlAnimInIndex
        {
            get { return Convert.ToInt16(Properties.Settings.Default["CountDown_ddlAnimInIndex"]); }
            set
            {
                Properties.Settings.Default["CountDown_ddlAnimInIndex"] = value;
                SaveProperties();
            }
        }

        public static int CountDown_ddlAnimOutIndex
        {
            get { return Convert.ToInt16(Properties.Settings.Default["CountDown_ddlAnimOutIndex"]); }
            set
            {
                Properties.Settings.Default["CountDown_ddlAnimOutIndex"] = value;
                SaveProperties();
            }
        }

        #endregion

        #region Grouping Settings

        public static bool Grouping_ShowOptionsAtGroupingInsert
        {
            // The grouping flags are read and saved one entry at a time, so a reader can see a mix
            // of old and new values while several are being changed.
            get { return Convert.ToBoolean(Properties.Settings.Default["Grouping_ShowOptionsAtGroupingInsert"]); }
            set
            {
                Properties.Settings.Default["Grouping_ShowOptionsAtGroupingInsert"] = value;
                SaveProperties();
            }
        }

        public static bool Grouping_EnableTimedAdvancement
        {
            get { return Convert.ToBoolean(Properties.Settings.Default["Grouping_EnableTimedAdvancement"]); }
            set
            {
                Properties.Settings.Default["Grouping_EnableTimedAdvancement"] = value;
                SaveProperties();
            }
        }

        public static int Grouping_ddlTimeDelayIndex
        {
            get { return Convert.ToInt16(Properties.Settings.Default["Grouping_ddlTimeDelayIndex"]); }
            set
            {
                Properties.Settings.Default["Grouping_ddlTimeDelayIndex"] = value;
                SaveProperties();
            }
        }

        public static bool Grouping_SimpleAnimation
        {
            get { return Convert.ToBoolean(Properties.Settings.Default["Grouping_SimpleAnimation"]); }
            set
            {
                Properties.Settings.Default["Grouping_SimpleAnimation"] = value;
                SaveProperties();
            }
        }

        public static int Grouping_ddlAnimInIndex
        {
            get { return Convert.ToInt16(Properties.Settings.Default["Grouping_ddlAnimInIndex"]); }
            set
            {
                Properties.Settings.Default["Grouping_ddlAnimInIndex"] = value;
                SaveProperties();
            }
        }

        public static int Grouping_ddlAnimOutIndex
        {
            get { return Convert.ToInt16(Properties.Settings.Default["Grouping_ddlAnimOutIndex"]); }
            set
            {
                Properties.Settings.Default["Grouping_ddlAnimOutIndex"] = value;
                SaveProperties();
            }
        }

        public static decimal Grouping_ddlAnimInDuration
        {
            // The direct decimal cast unboxes, so it works only if the stored object is exactly a
            // decimal; a double or int entry throws InvalidCastException where Convert.ToDecimal
            // would convert it.
            get { return (decimal)Properties.Settings.Default["Grouping_ddlAnimInDuration"]; }
            set
            {
                Properties.Settings.Default["Grouping_ddlAnimInDuration"] = value;
                SaveProperties();
            }
        }

        public static decimal Grouping_ddlAnimOutDuration
        {
            get { return (decimal)Properties.Settings.Default["Grouping_ddlAnimOutDuration"]; }
            set
            {
                Properties.Settings.Default["Grouping_ddlAnimOutDuration"] = value;
                SaveProperties();
            }
        }


        //cover
        public static bool Grouping_CoverEnable
        {
            // The cover enable flag, show-settings flag and title are separate entries, with no
            // link enforced between them.
            get { return Convert.ToBoolean(Properties.Settings.Default["Grouping_CoverEnable"]); }
            set
            {
                Properties.Settings.Default["Grouping_CoverEnable"] = value;
                SaveProperties();
            }
        }

        public static bool Grouping_CoverShowSettings
        {
            get { return Convert.ToBoolean(Properties.Settings.Default["Grouping_CoverShowSettings"]); }
            set
            {
                Properties.Settings.Default["Grouping_CoverShowSettings"] = value;
                SaveProperties();
            }
        }

        public static string Grouping_CoverTitle
        {
            // Follows the string getter rule: a null entry throws on ToString instead of returning
            // an empty title.
            get { return Properties.Settings.Default["Grouping_CoverTitle"].ToString(); }
            set
            {
                Properties.Settings.Default["Grouping_CoverTitle"] = value;
                SaveProperties();
            }
        }

        #endregion

        #region Global Methods

        /// <summary>
        /// This updates the program.settings file with saved settings.
        /// </summary>
        private static void SaveProperties()
        {
            // Save writes every user-scoped value of Properties.Settings.Default, not only the
            // changed key, so each setter call also persists any other in-memory changes made
            // since the last save.
            Properties.Settings.Default.Save();
        }
        #endregion

        #region Cache
        public static string Cache_Downloads
        {
            get
            {
                // The cache is held as one string; any structure inside it is encoded and decoded
                // by the code that uses it, not here.
                return Properties.Settings.Default["Cache_Downloads"].ToString();
            }
            set
            {
                Properties.Settings.Default["Cache_Downloads"] = value;
                SaveProperties();
            }
        }

        public static string Cache_Favorites
        {
            get { return Properties.Settings.Default["Cache_Favorites"].ToString(); }
            set
            {
                Properties.Settings.Default["Cache_Favorites"] = value;
                SaveProperties();
            }
        }

        public static DateTime Cache_FavoritesLastCacheDate
        {
            // A separate entry from Cache_Favorites: writing the cache does not update this date,
            // and a null entry reads as DateTime.MinValue.
            get { return Convert.ToDateTime(Properties.Settings.Default["Cache_FavoritesLastCacheDate"]); }
            set
            {
                Properties.Settings.Default["Cache_FavoritesLastCacheDate"] = value;
                SaveProperties();
            }
        }
        #endregion

        #region Bible Settings

        public static string Bible_Verse_Settings
        {
            // Kept as one opaque string, like the other settings strings, and saved whole on every
            // assignment.
            get { return Properties.Settings.Default["Bible_Verse_Settings"].ToString(); }
            set
            {
                Properties.Settings.Default["Bible_Verse_Settings"] = value;
                SaveProperties();
            }
        }

        public static bool Bible_Accept_New_Terms
        {
            get { return Convert.ToBoolean(Properties.Settings.Default["Bible_Accept_New_Terms"]); }
            set
            {
                Properties.Settings.Default["Bible_Accept_New_Terms"] = value;
                SaveProperties();
            }
        }

        public static int Bible_Insertion_Pref
        {
            // Read through Convert.ToInt16 like the other int settings, so a value beyond the
            // short range throws OverflowException.
            get { return Convert.ToInt16(Properties.Settings.Default["Bible_Insertion_Pref"]); }
            set
            {
                Properties.Settings.Default["Bible_Insertion_Pref"] = value;
                SaveProperties();
            }
        }

        public static bool Bible_AlwaysShow_Font_Options
        {
            get { return Convert.ToBoolean(Properties.Settings.Default["Bible_AlwaysShow_Font_Options"]); }
            set
            {
                Properties.Settings.Default["Bible_AlwaysShow_Font_Options"] = value;
                SaveProperties();
            }
        }
        #endregion
    }
}
