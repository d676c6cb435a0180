/*
 * Checks that the add-in's settings survive a reload of Properties.Settings.Default, that
 * activation and the free trial are judged from the stored values, and that the verse and song
 * settings objects fall back to defaults, round-trip through a stored string and refuse a blob of
 * another type. Several tests write raw keys and restore them in finally blocks, so that tests
 * sharing the same settings store start from a known state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace GarvoVik.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// A serializable type that is not a settings class, used to build a blob of the wrong
        /// type.
        /// </summary>
        [Serializable]
        private class OtherSettings
        {
            public string Text = "not settings";
        }

        [Fact]
        public void ValuesPersistAcrossAReload()
        {
            // A unique title, so the assert cannot pass on a value left over from an earlier run.
            string title = "Cover " + Guid.NewGuid();
            GarvoVikSettings.Grouping_CoverTitle = title;
            GarvoVikSettings.Core_UnGroupedBackgroundColor = Color.FromArgb(12, 34, 56);
            // Reload discards in-memory values, so the asserts read what was saved.
            Properties.Settings.Default.Reload();
            Assert.Equal(title, GarvoVikSettings.Grouping_CoverTitle);
            Assert.Equal(Color.FromArgb(12, 34, 56).ToArgb(), GarvoVikSettings.Core_UnGroupedBackgroundColor.ToArgb());

            // Only the exact stored word counts as activated.
            try
            {
                GarvoVikSettings.IsActivated = true;
                Properties.Settings.Default.Reload();
                Assert.True(GarvoVikSettings.IsActivated);
                // Writing the plain word "true" straight into the raw key is not enough to count
                // as activated.
                Properties.Settings.Default["John316"] = "true";
                Assert.False(GarvoVikSettings.IsActivated);
            }
            finally
            {
                // Reset even if an assert fails, so other tests start unactivated.
                GarvoVikSettings.IsActivated = false;
            }
            Properties.Settings.Default.Reload();
            Assert.False(GarvoVikSettings.IsActivated);
        }

        [Fact]
        public void FreeTrialIsActiveUntilItsEndAndCompletedAfter()
        {
            // A fixed start, so the end of the trial is exact to the second.
            DateTime start = new DateTime(2024, 3, 1, 9, 30, 0);
            DateTime end = start.AddDays(GarvoVikSettings.FREE_TRIAL_DAYS);
            try
            {
                GarvoVikSettings.FreeTrialStartDate = start;
                // One second before the end the trial is active, at exactly the end it is
                // non-active, and one second after it is completed.
                Assert.Equal(GarvoVikSettings.FREE_TRIAL_STATUS.ACTIVE, GarvoVikSettings.GetFreeTrialStatus(end.AddSeconds(-1)));
                Assert.Equal(GarvoVikSettings.FREE_TRIAL_STATUS.NON_ACTIVE, GarvoVikSettings.GetFreeTrialStatus(end));
                Assert.Equal(GarvoVikSettings.FREE_TRIAL_STATUS.COMPLETED, GarvoVikSettings.GetFreeTrialStatus(end.AddSeconds(1)));
            }
            finally
            {
                // Clearing and saving the raw key returns the trial to non-active, which the last
                // assert checks.
                Properties.Settings.Default["Verhoor"] = "";
                Properties.Settings.Default.Save();
            }
            Assert.Equal(GarvoVikSettings.FREE_TRIAL_STATUS.NON_ACTIVE, GarvoVikSettings.GetFreeTrialStatus(DateTime.Now));
        }

        [Fact]
        public void VerseAndSongSettingsStartAtDefaultsAndLoadWhatWasSaved()
        {
            // An empty stored string makes Load build defaults and write them back, so the setting
            // is no longer empty.
            GarvoVikSettings.Bible_Verse_Settings = "";
            BibleVerseSettings verse = BibleVerseSettings.Load();
            Assert.Equal(Color.FromArgb(51, 119, 170).ToArgb(), verse.Bible_Font_Verse_Color.ToArgb());
            Assert.Equal(18, verse.Bible_Font_Text_Size);
            Assert.NotEqual("", GarvoVikSettings.Bible_Verse_Settings);
            verse.Bible_Font_Text_Size = 24;
            verse.Bible_Result_Phrase_TextColor = Color.Teal;
            verse.Save();
            Properties.Settings.Default.Reload();
            verse = BibleVerseSettings.Load();
            Assert.Equal(24, verse.Bible_Font_Text_Size);
            Assert.Equal(Color.Teal, verse.Bible_Result_Phrase_TextColor);
            // Values that were not changed keep their defaults through the save and reload.
            Assert.Equal(Color.FromArgb(255, 253, 170), verse.Bible_Result_Phrase_Backcolor);

            // The same empty-string start applies to the song settings.
            GarvoVikSettings.SongSelect_Settings = "";
            SongSelectSettings song = SongSelectSettings.Load();
            Assert.Equal(40, song.SongSelect_Font_Title_Size);
            Assert.True(song.SongSelect_Font_Body_UseBold);
            Assert.NotEqual("", GarvoVikSettings.SongSelect_Settings);
            song.SongSelect_Font_Body_Size = 28;
            song.SongSelect_Font_Title_Color = Color.Navy;
            song.Save();
            Properties.Settings.Default.Reload();
            song = SongSelectSettings.Load();
            Assert.Equal(28, song.SongSelect_Font_Body_Size);
            Assert.Equal(Color.Navy, song.SongSelect_Font_Title_Color);
            Assert.Equal(Color.FromArgb(64, 64, 64), song.SongSelect_Font_Body_Color);
        }

        [Fact]
        public void AStoredBlobOfAnotherTypeIsRefused()
        {
            string blob;
            using (MemoryStream stream = new MemoryStream())
            {
                // A BinaryFormatter blob of OtherSettings, base64-encoded into the string form the
                // settings hold.
                new BinaryFormatter().Serialize(stream, new OtherSettings());
                blob = Convert.ToBase64String(stream.ToArray());
            }
            try
            {
                GarvoVikSettings.Bible_Verse_Settings = blob;
                // Loading it throws SerializationException instead of returning defaults.
                Assert.Throws<SerializationException>(() => BibleVerseSettings.Load());
                GarvoVikSettings.SongSelect_Settings = blob;
                Assert.Throws<SerializationException>(() => SongSelectSettings.Load());
            }
            finally
            {
                // Cleared in finally so later loads start from defaults.
                GarvoVikSettings.Bible_Verse_Settings = "";
                GarvoVikSettings.SongSelect_Settings = "";
            }
        }
    }
}
