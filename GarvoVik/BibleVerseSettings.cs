/*
 * Holds the display and insert options for verse output and round-trips them through a single
 * Base64 string in GarvoVikSettings.Bible_Verse_Settings. Save serializes an instance with
 * BinaryFormatter and overwrites that string. Load reverses the process, or, when the string is
 * empty, builds defaults through SetDefault(true), which also saves them. Deserialization goes
 * through SettingsBinder, so a stream naming any type other than BibleVerseSettings or Color fails
 * instead of loading.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace GarvoVik
{
    /// <summary>
    /// Bible Verse settings that will be used to display 
    /// and format a set of verses.
    /// </summary>
    [Serializable()]
    public class BibleVerseSettings
    {
        public BibleVerseSettings()
        { 
        
        }

        /// <summary>
        /// These eighteen auto-properties are the state BinaryFormatter writes, and SetDefault
        /// assigns a value to each one of them.
        /// </summary>
        public int Bible_Translation_Pref { get; set; }
        public Color Bible_Result_Phrase_TextColor { get; set; }
        public Color Bible_Result_Phrase_Backcolor { get; set; }
        public Color Bible_Font_Verse_Color { get; set; }
        public Color Bible_Font_Text_Color { get; set; }
        public string Bible_Font_Verse_FontFamily { get; set; }
        public string Bible_Font_Text_FontFamily { get; set; }
        public int Bible_Font_Verse_Size { get; set; }
        public int Bible_Font_Text_Size { get; set; }
        public bool Bible_Font_Verse_UseBold { get; set; }
        public bool Bible_Font_Text_UseBold { get; set; }
        public bool Bible_Font_Verse_UseShadow { get; set; }
        public bool Bible_Font_Text_UseShadow { get; set; }
        public bool Bible_Insert_Group_Consecutive { get; set; }
        public bool Bible_Insert_Book_Full_Name { get; set; }
        public int Bible_Insert_Pre_Formating { get; set; }
        public bool Bible_Insert_Group_Quotes { get; set; }
        public bool Bible_Insert_Attemp_Resize { get; set; }

        #region Settings Saving Load

        /// <summary>
        /// Serializes the given settings with BinaryFormatter and stores them as Base64 text in
        /// GarvoVikSettings.Bible_Verse_Settings, replacing whatever was saved before.
        /// </summary>
        public static void Save(BibleVerseSettings theseSettings)
        {
            // The object is serialized into memory first so its bytes can be turned into text for
            // the string-valued setting.
            using (MemoryStream ms = new MemoryStream())
            using (StreamReader sr = new StreamReader(ms))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, theseSettings);
                // Serialize leaves the position at the end of the stream, and rewinding lets Read
                // copy the bytes from the start.
                ms.Position = 0;
                byte[] buffer = new byte[(int)ms.Length];
                ms.Read(buffer, 0, buffer.Length);
                GarvoVikSettings.Bible_Verse_Settings = Convert.ToBase64String(buffer);
            }
        }

        /// <summary>
        /// Runs the same steps as the static Save on this instance; SetDefault calls it when asked
        /// to persist.
        /// </summary>
        public void Save()
        {
            using (MemoryStream ms = new MemoryStream())
            using (StreamReader sr = new StreamReader(ms))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, this);
                ms.Position = 0;
                byte[] buffer = new byte[(int)ms.Length];
                ms.Read(buffer, 0, buffer.Length);
                GarvoVikSettings.Bible_Verse_Settings = Convert.ToBase64String(buffer);
            }
        }

        public static BibleVerseSettings Load()
        {
            string blob = GarvoVikSettings.Bible_Verse_Settings;

            // An empty setting means nothing has been saved yet. Defaults are built and written
            // back because SetDefault is passed true, so the next Load takes the deserialize path.
            if (blob == "")
            {
                BibleVerseSettings nonSaved = new BibleVerseSettings();
                nonSaved.SetDefault(true);
                return nonSaved;
            }

            // Convert.FromBase64String throws FormatException if the stored text is not valid
            // Base64.
            byte[] buffer = Convert.FromBase64String(blob);

            using (MemoryStream ms = new MemoryStream(buffer))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // The binder limits which type names the stream may resolve to.
                formatter.Binder = new SettingsBinder();
                // The cast assumes the root object is a BibleVerseSettings, which the binder's
                // type checks support.
                return (BibleVerseSettings)formatter.Deserialize(ms);
            }
        }
          
        /// <summary>
        /// Resets every display and insert option to its default value and, when save is true,
        /// persists the result.
        /// </summary>
        public void SetDefault(bool save)
        {
            // Colors built with FromArgb(r, g, b) are fully opaque.
            this.Bible_Translation_Pref = 0;
            this.Bible_Result_Phrase_Backcolor = Color.FromArgb(255, 253, 170);
            this.Bible_Result_Phrase_TextColor = Color.Maroon;
            this.Bible_Font_Verse_Color = Color.FromArgb(51, 119, 170);
            this.Bible_Font_Text_Color = Color.FromArgb(64, 64, 64);
            this.Bible_Font_Verse_FontFamily = "Arial";
            this.Bible_Font_Text_FontFamily = "Arial";
            this.Bible_Font_Verse_Size = 15;
            this.Bible_Font_Text_Size = 18;
            this.Bible_Font_Verse_UseBold = true;
            this.Bible_Font_Text_UseBold = false;
            this.Bible_Font_Verse_UseShadow = true;
            this.Bible_Font_Text_UseShadow = true;
            this.Bible_Insert_Book_Full_Name = false;
            this.Bible_Insert_Group_Consecutive = false;
            this.Bible_Insert_Group_Quotes = true;
            this.Bible_Insert_Pre_Formating = 0;
            this.Bible_Insert_Attemp_Resize = false;
            // With save false, the defaults stay in memory only and the stored string is left
            // unchanged.
            if (save == true)
                this.Save();
        }

        /// <summary>
        /// Only allows the types that make up saved verse settings to be read back.
        /// </summary>
        private sealed class SettingsBinder : SerializationBinder
        {
            /// <summary>
            /// Matches on the full type name alone and ignores assemblyName, so a name matches
            /// whatever assembly string accompanies it.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(BibleVerseSettings).FullName)
                {
                    return typeof(BibleVerseSettings);
                }
                if (typeName == typeof(Color).FullName)
                {
                    return typeof(Color);
                }
                // Any other name aborts deserialization, and Load passes the exception on to its
                // caller.
                throw new SerializationException("Unexpected type in saved settings: " + typeName);
            }
        }
        #endregion
        
    }
}
