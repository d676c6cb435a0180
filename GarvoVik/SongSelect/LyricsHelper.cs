/*
 * Turns a song's lyric parts into an ordered ArrayList of Lyricpart entries for insertion, either
 * by a fixed pattern built from the song or by following a list of controls. BuildSongStructure
 * loads the settings once and passes them to the formatting step. That step supplies the
 * Title/Verse text in QuickInsert and the text that SongBuilder matches control names against. The
 * lookups walk thisSong.data.lyricParts in order, match parts by their partType string and by
 * partTypeNumber compared as text, and fall back to a match by number alone when no part of the
 * wanted type matches.
 */
using GarvoVik.SongSelect;
using SongSelectV2Api.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarvoVik.SongSelect
{
    public class LyricsHelper
    {
        #region Build Structure
        #region By Type

        /// <summary>
        /// QuickInsert builds the order from the song's own parts; SongBuilder follows the order of
        /// the given controls.
        /// </summary>
        public enum InsertionMethod
        {
            QuickInsert,
            SongBuilder
        }

        public enum InsertionStates
        {
            Video,
            FromSelected,
            NotSelected
        }


        /// <summary>
        /// Entries are Lyricpart objects taken from the song, plus new Lyricparts whose type is
        /// "Title" or "Title/Verse" that act as markers. controls is read only in the SongBuilder
        /// branch, so QuickInsert works with null.
        /// </summary>
        public static ArrayList BuildSongStructure(InsertionMethod thisMethod,LyricsResults thisSong,List<Control> controls)
        {
            ArrayList arrayToSend = new ArrayList();
            SongSelectSettings songSelectSettings = SongSelectSettings.Load();

            // When true, the title gets its own entry and verse 1 stays a plain verse; when false,
            // verse 1 is merged into a Title/Verse entry.
            bool titleAlone = songSelectSettings.SongSelect_SeparateTitleVerse;

            if (thisMethod == InsertionMethod.QuickInsert)
            {
                int countVerse = CountLyricParts(thisSong, "Verse");
                int incVerse = 0;

                // A Title entry is still added when there are no verses, since there is no verse 1
                // to carry the title.
                if (titleAlone || countVerse == 0)
                    arrayToSend.Add(new Lyricpart("Title", "Title", "Title"));

                // Example with two verses and a chorus 1: titleAlone false gives Title/Verse,
                // Chorus 1, Verse 2, Chorus 1; titleAlone true gives Title, Verse 1, Chorus 1,
                // Verse 2, Chorus 1.
                for (int i = 1; i <= countVerse; i++)
                {
                    if (incVerse > 0 || titleAlone)
                    {
                        // If no Verse has this number, the Lyricpart lookup returns another part
                        // with the same number, or null.
                        arrayToSend.Add(GetThisLyric(thisSong, "Verse", incVerse + 1));
                    }
                    else if (!titleAlone)
                    {
                        // The Title/Verse entry holds the formatted text of verse 1 (format true)
                        // as its first constructor argument, not the part itself.
                        arrayToSend.Add(new Lyricpart(GetThisLyric(thisSong, "Verse", incVerse + 1, true,songSelectSettings), "Title/Verse", "Title/Verse"));
                    }

                    // Chorus 1 is repeated after every verse; QuickInsert never places other
                    // choruses, bridges or refrains.
                    if (IsLyricExist(thisSong, "Chorus", 1, false))
                    {
                        arrayToSend.Add(GetThisLyric(thisSong, "Chorus", 1));
                    }
                    incVerse += 1;
                }

                // With no verses, chorus 1 is added if it exists, as inside the loop.
                if (countVerse == 0 && IsLyricExist(thisSong, "Chorus", 1, false))
                    arrayToSend.Add(GetThisLyric(thisSong, "Chorus", 1));

                // With bypassNumCheck true, any Ending part counts. The Lyricpart lookup for
                // Ending also ignores the number, so the first Ending part is added.
                if (IsLyricExist(thisSong, "Ending", 1, true))
                    arrayToSend.Add(GetThisLyric(thisSong, "Ending", 1));
            }
            if (thisMethod == InsertionMethod.SongBuilder)
            {
                foreach (Control control in controls)
                {
                    // "Title/Verse" must be tested before "Title", because a name containing the
                    // former also contains the latter. Its text comes from the control's Tag
                    // rather than from the song.
                    if (control.Name.Contains("Title/Verse"))
                    {
                        arrayToSend.Add(new Lyricpart(control.Tag.ToString(), "Title/Verse", "Title/Verse"));
                    }
                    else if (control.Name.Contains("Title"))
                    {
                        arrayToSend.Add(new Lyricpart("Title", "Title", "Title"));
                    }
                    else
                    {
                        foreach (Lyricpart thisLyricPart in thisSong.data.lyricParts)
                        {
                            // The names of other controls must hold a '~' with the part's text
                            // after it, and only the segment after the first '~' is used. That
                            // text must equal the formatted lyric under the current settings; a
                            // control that matches no part adds nothing.
                            string lyrics = control.Name.Split('~')[1].Trim();
                            if (SongSelectLyric_Formating(thisLyricPart, true,songSelectSettings).Equals(lyrics))
                            {
                                arrayToSend.Add(thisLyricPart);
                                break;
                            }
                        }
                    }
                }


            }
            return arrayToSend;
        }
        #endregion

        /// <summary>
        /// Overload without controls, for use with QuickInsert.
        /// </summary>
        public static ArrayList BuildSongStructure(InsertionMethod thisMethod, LyricsResults thisSong)
        {
            return BuildSongStructure(thisMethod, thisSong,null);
        }
        #endregion


        #region Lyric Parts

        /// <summary>
        /// Counts parts whose partType equals type, but only for Verse, Chorus, Bridge, Refrain and
        /// Other; any other type, such as Ending, always yields 0.
        /// </summary>
        public static int CountLyricParts(LyricsResults thisSongV, string type)
        {
            int count = 0;
            foreach (Lyricpart thisPart in thisSongV.data.lyricParts)
            {
                if (thisPart.partType == "Verse" & type == thisPart.partType)
                {
                    count += 1;
                }

                if (thisPart.partType == "Chorus" & type == thisPart.partType)
                {
                    count += 1;
                }

                if (thisPart.partType == "Bridge" & type == thisPart.partType)
                {
                    count += 1;
                }
                if (thisPart.partType == "Refrain" & type == thisPart.partType)
                {
                    count += 1;
                }
                if (thisPart.partType == "Other" & type == thisPart.partType)
                {
                    count += 1;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns the formatted text of the first part matching both type and number, for Verse,
        /// Chorus, Refrain and Bridge. Parts of these four types skip the fallback through
        /// continue. A part of any other type with the wanted number becomes the fallback, and the
        /// last such part wins. Example: asking for Verse 2 in a song with Verse 1 and Other 2
        /// returns the text of Other 2. With no match at all, the result is an empty string.
        /// </summary>
        public static string GetThisLyric(LyricsResults thisSongV, string type, int incNumber, bool format, SongSelectSettings songSelectSettings)
        {
            string thisIncNumString = incNumber.ToString();
            string lyricIfNotCorrectPartType = "";

            foreach (Lyricpart thisLyric in thisSongV.data.lyricParts)
            {
                switch (thisLyric.partType)
                {
                    case "Verse":
                        if (thisIncNumString == thisLyric.partTypeNumber.ToString() & type == thisLyric.partType)
                        {
                            return SongSelectLyric_Formating(thisLyric, format, songSelectSettings);
                        }
                        continue;
                    case "Chorus":
                        if (thisIncNumString == thisLyric.partTypeNumber.ToString() & type == thisLyric.partType)
                        {
                            return SongSelectLyric_Formating(thisLyric, format, songSelectSettings);
                        }
                        continue;
                    case "Refrain":
                        if (thisIncNumString == thisLyric.partTypeNumber.ToString() & type == thisLyric.partType)
                        {
                            return SongSelectLyric_Formating(thisLyric, format, songSelectSettings);
                        }
                        continue;
                    case "Bridge":
                        if (thisIncNumString == thisLyric.partTypeNumber.ToString() & type == thisLyric.partType)
                        {
                            return SongSelectLyric_Formating(thisLyric, format, songSelectSettings);
                        }
                        continue;

                }

                if (thisIncNumString == thisLyric.partTypeNumber.ToString())
                {
                    //send to lyric incase no match with type is found between PCO and Song Select.
                    lyricIfNotCorrectPartType = SongSelectLyric_Formating(thisLyric, format, songSelectSettings);
                }
            }
            return lyricIfNotCorrectPartType;
        }

        /// <summary>
        /// Same search, but it returns the Lyricpart itself and null when nothing matches. Ending
        /// matches on type alone, and Refrain is not a direct case, so a Refrain part is only
        /// reached through the fallback.
        /// </summary>
        public static Lyricpart GetThisLyric(LyricsResults thisSongV, string type, int incNumber)
        {
            string thisIncNumString = incNumber.ToString();
            Lyricpart lyricIfNotCorrectPartType = null;

            foreach (Lyricpart thisLyric in thisSongV.data.lyricParts)
            {
                switch (thisLyric.partType)
                {
                    case "Verse":
                        if (thisIncNumString == thisLyric.partTypeNumber.ToString() & type == thisLyric.partType)
                        {
                            return thisLyric;
                        }
                        continue;
                    case "Chorus":
                        if (thisIncNumString == thisLyric.partTypeNumber.ToString() & type == thisLyric.partType)
                        {
                            return thisLyric;
                        }
                        continue;
                    case "Ending":
                        if (type == thisLyric.partType)
                        {
                            return thisLyric;
                        }
                        continue;
                    case "Bridge":
                        if (thisIncNumString == thisLyric.partTypeNumber.ToString() & type == thisLyric.partType)
                        {
                            return thisLyric;
                        }
                        continue;

                }

                if (thisIncNumString == thisLyric.partTypeNumber.ToString())
                {
                    //send to lyric incase no match with type is found between PCO and Song Select.
                    lyricIfNotCorrectPartType = thisLyric;
                }
            }
            return lyricIfNotCorrectPartType;
        }





        /// <summary>
        /// With bypassNumCheck true, any part of that type counts; otherwise type and number must
        /// both match, with the number compared as text.
        /// </summary>
        public static bool IsLyricExist(LyricsResults thisSongV, string type, int incNumber, bool bypassNumCheck)
        {
            foreach (Lyricpart thisLyric in thisSongV.data.lyricParts)
            {
                if (!bypassNumCheck & thisLyric.partType == type & incNumber.ToString() == thisLyric.partTypeNumber.ToString())
                {
                    return true;
                }
                if (bypassNumCheck & thisLyric.partType == type)
                {
                    return true;
                }
            }
            return false;
        }

        public static string SongSelectLyric_Formating(Lyricpart thisLyric, bool format, SongSelectSettings songSelectSettings)
        {
            string lyric = thisLyric.lyrics;
            // For a Verse part the header marker is "(VERSE) |", built from the upper-cased
            // partType.
            string strToReplace = "(" + thisLyric.partType.ToUpper() + ") |";

            // With RemoveSongPartHeaders on, every occurrence of the marker is removed; otherwise
            // a Chorus that lacks its marker gets a "(CHORUS)" line prepended.
            if (songSelectSettings.SongSelect_RemoveSongPartHeaders)
                lyric = lyric.Replace(strToReplace, "");
            else if (thisLyric.partType == "Chorus" && !lyric.Contains(strToReplace))
                lyric = "(CHORUS)\r\n" + lyric;

            // format turns each "| " into a line break. Example: "(VERSE) | Line one| Line two"
            // with headers removed becomes " Line one| Line two", then "Line one\r\nLine two"
            // after replacing and trimming.
            if (format)
                return lyric.Replace("| ", "\r\n").Trim();
            else
                return lyric.Trim();
        }
        #endregion
    }
}
