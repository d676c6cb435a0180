/*
 * Declares the add-in's per-user settings as typed properties over the string-keyed store of
 * ApplicationSettingsBase. Each property reads or writes the entry named after it and casts it to
 * its own type. The attributes make every entry user-scoped and give the text that stands in until
 * a value has been stored. One synchronized instance is created when the class is first used and
 * handed out by Default. All callers share it, so a value set through it is seen by every other
 * caller at once.
 */
using System.Configuration;

namespace GarvoVik.Properties
{
    /// <summary>
    /// The add-in's user settings, read and written through GarvoVikSettings. Save keeps them in
    /// the user's settings file for the next start.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so each single get or set of an entry is locked, which
        /// matters because Cache's download-completed handler may run on another thread than the
        /// pane. It does not cover a read followed by a write, so Cache takes its own lock around
        /// loading, changing and saving the downloads list.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Returns the same instance on every call. Code should not build its own Settings, since a
        /// second instance would hold its own copy of the values.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each key string must equal its property's name, because the base class finds settings by
        /// the names of the attributed properties and a key that differs makes the indexer throw
        /// instead of falling back to the default. The cast must also match the property's type, or
        /// reading throws InvalidCastException.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int Core_GroupMethod { get { return (int)this["Core_GroupMethod"]; } set { this["Core_GroupMethod"] = value; } }

        /// <summary>
        /// The default text is turned into a Color by the type's converter, so an unset value reads
        /// as the named color Black.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Black")]
        public System.Drawing.Color Core_SlideBackGroundColor { get { return (System.Drawing.Color)this["Core_SlideBackGroundColor"]; } set { this["Core_SlideBackGroundColor"] = value; } }

        /// <summary>
        /// Bool defaults are parsed from "False", so this switch reads as off until something sets
        /// it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Core_VirtualSlideMapping { get { return (bool)this["Core_VirtualSlideMapping"]; } set { this["Core_VirtualSlideMapping"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Core_VirtualSlideMapping_CreateOnGrouping { get { return (bool)this["Core_VirtualSlideMapping_CreateOnGrouping"]; } set { this["Core_VirtualSlideMapping_CreateOnGrouping"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Core_VirtualSlideMapping_CreateOnViewing { get { return (bool)this["Core_VirtualSlideMapping_CreateOnViewing"]; } set { this["Core_VirtualSlideMapping_CreateOnViewing"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int SongSelect_FormatInsertion_Pref { get { return (int)this["SongSelect_FormatInsertion_Pref"]; } set { this["SongSelect_FormatInsertion_Pref"] = value; } }

        /// <summary>
        /// The string entries here default to empty text, so a reader gets "" rather than null when
        /// nothing has been stored.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string SongSelect_Settings { get { return (string)this["SongSelect_Settings"]; } set { this["SongSelect_Settings"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string AccessToken { get { return (string)this["AccessToken"]; } set { this["AccessToken"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string AccessTokenSecret { get { return (string)this["AccessTokenSecret"]; } set { this["AccessTokenSecret"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string John316 { get { return (string)this["John316"]; } set { this["John316"] = value; } }

        /// <summary>
        /// An unset DateTime reads as the fixed value in the attribute, parsed from its text, so
        /// comparisons against the current time get that value rather than DateTime.MinValue or an
        /// error.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1978-11-02")]
        public System.DateTime Verhoor_LastShown { get { return (System.DateTime)this["Verhoor_LastShown"]; } set { this["Verhoor_LastShown"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Verhoor { get { return (string)this["Verhoor"]; } set { this["Verhoor"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string AccessToken_Sharefaith { get { return (string)this["AccessToken_Sharefaith"]; } set { this["AccessToken_Sharefaith"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string AccessTokenSecret_Sharefaith { get { return (string)this["AccessTokenSecret_Sharefaith"]; } set { this["AccessTokenSecret_Sharefaith"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CountDown_Cover { get { return (bool)this["CountDown_Cover"]; } set { this["CountDown_Cover"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CountDown_TimedIntervals { get { return (bool)this["CountDown_TimedIntervals"]; } set { this["CountDown_TimedIntervals"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CountDown_ShowEndText { get { return (bool)this["CountDown_ShowEndText"]; } set { this["CountDown_ShowEndText"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CountDown_TransitionAuto { get { return (bool)this["CountDown_TransitionAuto"]; } set { this["CountDown_TransitionAuto"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CountDown_SimpleAnimation { get { return (bool)this["CountDown_SimpleAnimation"]; } set { this["CountDown_SimpleAnimation"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CountDown_UseZeroMinPlaceHolder { get { return (bool)this["CountDown_UseZeroMinPlaceHolder"]; } set { this["CountDown_UseZeroMinPlaceHolder"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CountDown_EndText { get { return (string)this["CountDown_EndText"]; } set { this["CountDown_EndText"] = value; } }

        /// <summary>
        /// The ddl index entries are plain integers defaulting to 0, with no range check here, so a
        /// stored value outside what a reader expects is returned as it is.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int CountDown_ddlMinutesIndex { get { return (int)this["CountDown_ddlMinutesIndex"]; } set { this["CountDown_ddlMinutesIndex"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int CountDown_ddlSecondsIndex { get { return (int)this["CountDown_ddlSecondsIndex"]; } set { this["CountDown_ddlSecondsIndex"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int CountDown_ddlIntervalIndex { get { return (int)this["CountDown_ddlIntervalIndex"]; } set { this["CountDown_ddlIntervalIndex"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int CountDown_ddlDuration_EndTextIndex { get { return (int)this["CountDown_ddlDuration_EndTextIndex"]; } set { this["CountDown_ddlDuration_EndTextIndex"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int CountDown_ddlAnimInIndex { get { return (int)this["CountDown_ddlAnimInIndex"]; } set { this["CountDown_ddlAnimInIndex"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int CountDown_ddlAnimOutIndex { get { return (int)this["CountDown_ddlAnimOutIndex"]; } set { this["CountDown_ddlAnimOutIndex"] = value; } }

        /// <summary>
        /// The Grouping switches, like the CountDown ones above, all start as False until set.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Grouping_ShowOptionsAtGroupingInsert { get { return (bool)this["Grouping_ShowOptionsAtGroupingInsert"]; } set { this["Grouping_ShowOptionsAtGroupingInsert"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Grouping_EnableTimedAdvancement { get { return (bool)this["Grouping_EnableTimedAdvancement"]; } set { this["Grouping_EnableTimedAdvancement"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int Grouping_ddlTimeDelayIndex { get { return (int)this["Grouping_ddlTimeDelayIndex"]; } set { this["Grouping_ddlTimeDelayIndex"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Grouping_SimpleAnimation { get { return (bool)this["Grouping_SimpleAnimation"]; } set { this["Grouping_SimpleAnimation"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int Grouping_ddlAnimInIndex { get { return (int)this["Grouping_ddlAnimInIndex"]; } set { this["Grouping_ddlAnimInIndex"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int Grouping_ddlAnimOutIndex { get { return (int)this["Grouping_ddlAnimOutIndex"]; } set { this["Grouping_ddlAnimOutIndex"] = value; } }

        /// <summary>
        /// The getter unboxes to decimal, so the stored value must be a decimal. The "0" default is
        /// parsed as decimal zero, and this property's setter only accepts decimals.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public decimal Grouping_ddlAnimInDuration { get { return (decimal)this["Grouping_ddlAnimInDuration"]; } set { this["Grouping_ddlAnimInDuration"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public decimal Grouping_ddlAnimOutDuration { get { return (decimal)this["Grouping_ddlAnimOutDuration"]; } set { this["Grouping_ddlAnimOutDuration"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Grouping_CoverEnable { get { return (bool)this["Grouping_CoverEnable"]; } set { this["Grouping_CoverEnable"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Grouping_CoverShowSettings { get { return (bool)this["Grouping_CoverShowSettings"]; } set { this["Grouping_CoverShowSettings"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Grouping_CoverTitle { get { return (string)this["Grouping_CoverTitle"]; } set { this["Grouping_CoverTitle"] = value; } }

        /// <summary>
        /// When this text reaches Cache.LoadList, exactly "" becomes a new empty list and anything
        /// else is Base64-decoded and deserialized, so the default never reaches the
        /// BinaryFormatter.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string Cache_Downloads { get { return (string)this["Cache_Downloads"]; } set { this["Cache_Downloads"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Cache_Favorites { get { return (string)this["Cache_Favorites"]; } set { this["Cache_Favorites"] = value; } }

        /// <summary>
        /// Unset, this reads as the same fixed default as Verhoor_LastShown.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1978-11-02")]
        public System.DateTime Cache_FavoritesLastCacheDate { get { return (System.DateTime)this["Cache_FavoritesLastCacheDate"]; } set { this["Cache_FavoritesLastCacheDate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Bible_Verse_Settings { get { return (string)this["Bible_Verse_Settings"]; } set { this["Bible_Verse_Settings"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Bible_Accept_New_Terms { get { return (bool)this["Bible_Accept_New_Terms"]; } set { this["Bible_Accept_New_Terms"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int Bible_Insertion_Pref { get { return (int)this["Bible_Insertion_Pref"]; } set { this["Bible_Insertion_Pref"] = value; } }

        /// <summary>
        /// Last entry. A new setting needs its own property with a matching key string and the same
        /// attributes, or the base class will not know it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Bible_AlwaysShow_Font_Options { get { return (bool)this["Bible_AlwaysShow_Font_Options"]; } set { this["Bible_AlwaysShow_Font_Options"] = value; } }
    }
}
