/*
 * Parses a song-lyrics XML response into a Lyrics object that holds song metadata and a list of
 * LyricParts sections. It then turns those sections into slide sequences or into one text body.
 * Parts typed "Misc" take their type from a parenthesised header at the start of their text.
 * BuildSongStructure orders parts either automatically (QuickInsert) or by matching control names
 * (SongBuilder); it looks parts up with GetThisLyric, IsLyricExist and CountLyricParts, which
 * compare part numbers as strings. SongSelectLyric_Formating applies the header setting and turns
 * "| " line markers into CRLF, and BuildLyricBody_String joins every part and optional credit
 * lines into one string.
 */
using System;
using System.Collections;				// ArrayList
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;				// for XmlDocument, XmlNode and XmlNamespaceManager
using System.Linq;
using System.Diagnostics;

namespace GarvoVik
{
    /// <summary>
    /// One song section. Type and number are both strings, and lookups compare the number with
    /// int.ToString(), so "1" matches 1 but "01" would not.
    /// </summary>
    public class LyricParts
    {

        public LyricParts() { }

        /// <summary>
        /// A "Misc" type is replaced by the header read from the lyric, e.g. "(BRIDGE) | words"
        /// gives "Bridge"; text without a leading header stays "Misc". The number is kept as given.
        /// </summary>
        public LyricParts(string thisLyric, string thisPartType, string thisPartNumber)
        {
            lyrics = thisLyric; partNumber = thisPartNumber;

            if (thisPartType == "Misc")
                partType = GarvoVik.Lyrics.GetSongPartTypeName(thisLyric);
            else
                partType = thisPartType;

        }

        string lyrics;

        public string Lyrics
        {
            get { return lyrics; }
            set { lyrics = value; }
        }

        string partType;

        public string PartType
        {
            get { return partType; }
            set { partType = value; }
        }

        string partNumber;

        public string PartNumber
        {
            get { return partNumber; }
            set { partNumber = value; }
        }

    }

    /// <summary>
    /// Song metadata plus its sections; the ArrayLists are untyped, and LyricParts holds LyricParts
    /// instances in document order.
    /// </summary>
    public class Lyrics
    {

        public enum InsertionStates
        {
            Video,
            FromSelected,
            NotSelected
        }

        /// <summary>
        /// Chooses which branch of BuildSongStructure runs; the two branches are independent
        /// checks, not else-if.
        /// </summary>
        public enum InsertionMethod
        {
            QuickInsert,
            SongBuilder
        }

        public Lyrics() { }

        /// <summary>
        /// Parses straight away, so malformed XML or a missing required element throws out of the
        /// constructor.
        /// </summary>
        public Lyrics(string xmlResults)
        {
            ConstructLyricObject(xmlResults);
        }

        ArrayList authors = new ArrayList();

        public ArrayList Authors
        {
            get { return authors; }
            set { authors = value; }
        }

        string authorString;

        public string AuthorString
        {
            get { return authorString; }
            set { authorString = value; }
        }

        string cclid;

        public string CCLID
        {
            get { return cclid; }
            set { cclid = value; }
        }

        ArrayList copyrights = new ArrayList();

        public ArrayList Copyrights
        {
            get { return copyrights; }
            set { copyrights = value; }
        }

        string copyrightString;

        public string CopyrightString
        {
            get { return copyrightString; }
            set { copyrightString = value; }
        }

        string disclaimer;

        public string Disclaimer
        {
            get { return disclaimer; }
            set { disclaimer = value; }
        }

        ArrayList lyricParts = new ArrayList();

        public ArrayList LyricParts
        {
            get { return lyricParts; }
            set { lyricParts = value; }
        }

        string songId;

        public string SongID
        {
            get { return songId; }
            set { songId = value; }
        }

        string songNumber;

        public string SongNumber
        {
            get { return songNumber; }
            set { songNumber = value; }
        }

        string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Reads the single def:Lyric node for metadata, then every def:LyricPart for sections;
        /// metadata reads are unguarded, part reads are guarded per part.
        /// </summary>
        private void ConstructLyricObject(string xmlString)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlString);

            // Create a namespace manager for the XmlDocument
            XmlNamespaceManager nameSpace = new XmlNamespaceManager(xmlDoc.NameTable);
            // XPath cannot match namespaced elements by bare name, so every query below uses this
            // "def" prefix.
            nameSpace.AddNamespace("def", "http://songselectapi.com/v1/types");

            // Select the //def:Lyric node
            XmlNode lyricsNode = xmlDoc.DocumentElement.SelectSingleNode("//def:Lyric", nameSpace);

            // Process the String Arrays
            AuthorString = DalnoZo.Asset.ProcessNodeStringArrays(lyricsNode, nameSpace, "Authors", "Author", Authors);
            CopyrightString = DalnoZo.Asset.ProcessNodeStringArrays(lyricsNode, nameSpace, "Copyright", "Copyright", Copyrights);

            // These reads sit outside any try, so an absent element makes SelectSingleNode return
            // null and InnerText throw, ending construction.
            CCLID = lyricsNode.SelectSingleNode("def:CCLID", nameSpace).InnerText;
            Disclaimer = lyricsNode.SelectSingleNode("def:Disclaimer", nameSpace).InnerText;
            SongID = lyricsNode.SelectSingleNode("def:SongID", nameSpace).InnerText;
            SongNumber = lyricsNode.SelectSingleNode("def:SongNumber", nameSpace).InnerText;
            Title = lyricsNode.SelectSingleNode("def:Title", nameSpace).InnerText;

            // Processing the /def:LyricBody/def:LyricParts/ArrayOfLyricPart XmlNode
            XmlNodeList lyricPartNodeList = xmlDoc.DocumentElement.SelectNodes("//def:LyricPart", nameSpace);

            foreach (XmlNode lyricPartNode in lyricPartNodeList)
            {
                // A part lacking Lyrics, PartType or PartTypeNumber throws on InnerText; the empty
                // catch drops only that part and the loop carries on.
                try
                {
                    LyricParts thisLyrics = new LyricParts(lyricPartNode.SelectSingleNode("def:Lyrics", nameSpace).InnerText.Trim(), lyricPartNode.SelectSingleNode("def:PartType", nameSpace).InnerText.Trim(), lyricPartNode.SelectSingleNode("def:PartTypeNumber", nameSpace).InnerText.Trim());
                    // Inside this class LyricParts resolves to the instance list property, not the
                    // class, so this appends to the song's parts.
                    LyricParts.Add(thisLyrics);
                }
                catch (Exception)
                {

                }
            }


        }

        /// <summary>
        /// Returns an ArrayList of LyricParts in slide order. Title entries are placeholders with
        /// "Title" in every field, and "Title/Verse" entries carry already formatted verse text.
        /// controls is only read by SongBuilder; QuickInsert accepts null.
        /// </summary>
        public static ArrayList BuildSongStructure(InsertionMethod thisMethod, Lyrics thisSong, List<Control> controls)
        {
            ArrayList customInsertedLyrics = new ArrayList();

            // Sometimes its desirable to have the title by itself instead
            // of having the title added to Verse 1.
            SongSelectSettings songSelectSettings = SongSelectSettings.Load();
            // The setting is loaded once and also passed on to the formatting calls below.
            bool titleAlone = songSelectSettings.SongSelect_SeparateTitleVerse;


            if (thisMethod == InsertionMethod.QuickInsert)
            {
                // Verses are fetched by number i for i = 1..count, so verse numbers are expected
                // to run 1..n; a verse number with no match can yield a part of another type with
                // that number, or null. Example with two verses, chorus 1 and the setting off:
                // Title/Verse(verse 1), Chorus 1, Verse 2, Chorus 1, then Ending if present. With
                // the setting on, a bare Title comes first and verse 1 stands alone.
                int gotNumber = CountLyricParts(thisSong, "Verse");
                int addVal = 0;

                // Without verses there is nothing to merge the title into, so the title slide is
                // added even when the setting is off.
                if (titleAlone == true || gotNumber == 0)
                {
                    customInsertedLyrics.Add(new LyricParts("Title", "Title", "Title"));
                }

                for (int i = 1; i <= gotNumber; i++)
                {

                    // addVal is 0 only on the first pass, so only verse 1 can be merged with the
                    // title.
                    if (addVal > 0 || titleAlone == true)
                    {
                        customInsertedLyrics.Add(GetThisLyric(thisSong, "Verse", addVal + 1));
                    }
                    else
                    {
                       // The merged entry stores verse 1 passed through SongSelectLyric_Formating
                       // with format on, i.e. "| " already turned into CRLF.
                       if (titleAlone == false)
                            customInsertedLyrics.Add(new LyricParts(GetThisLyric(thisSong, "Verse", addVal + 1, true, songSelectSettings), "Title/Verse", "Title/Verse"));
                    }
                    // Only chorus number 1 is looked for, and it is repeated after every verse.
                    if (IsLyricExist(thisSong, "Chorus", 1, false))
                    {
                        customInsertedLyrics.Add(GetThisLyric(thisSong, "Chorus", 1));
                    }
                    addVal += 1;
                }

                // With no verses the chorus, if there is one, is added once here; the earlier
                // title-alone slide then stands before it.
                if (gotNumber == 0 && IsLyricExist(thisSong, "Chorus", 1, false))
                {
                    customInsertedLyrics.Add(GetThisLyric(thisSong, "Chorus", 1));
                }

                // Any-number check; GetThisLyric's "Ending" case also ignores the number, so the
                // first Ending part found is used.
                if (IsLyricExist(thisSong, "Ending", 1, true))
                {
                    customInsertedLyrics.Add(GetThisLyric(thisSong, "Ending", 1));
                }
            }

            if (thisMethod == InsertionMethod.SongBuilder)
            {

                // Slide order follows the control list order; null controls would throw here.
                foreach (Control thisControl in controls)
                {
                    // "Title/Verse" is tested first because it also contains "Title"; the
                    // control's Tag supplies the merged text.
                    if (thisControl.Name.Contains("Title/Verse"))
                    {
                        customInsertedLyrics.Add(new LyricParts(thisControl.Tag.ToString(), "Title/Verse", "Title/Verse"));
                    }
                    else
                    {
                        if (thisControl.Name.Contains("Title"))
                        {
                            customInsertedLyrics.Add(new LyricParts("Title", "Title", "Title"));
                        }
                        else
                        {
                            foreach (LyricParts workLyricPart in thisSong.LyricParts)
                            {
                                // The name must contain '~'; the text between the first and second
                                // '~', trimmed, is compared with each part's formatted lyric, so
                                // the current header setting must match the one used when the name
                                // was built. A name without '~' throws IndexOutOfRangeException.
                                string checkName = thisControl.Name.Split('~')[1].Trim();
                                if (SongSelectLyric_Formating(workLyricPart, true, songSelectSettings).Equals(checkName))
                                {
                                    customInsertedLyrics.Add(workLyricPart);
                                    // The first equal part wins; a name matching no part adds
                                    // nothing.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return customInsertedLyrics;

        }


        public static ArrayList BuildSongStructure(InsertionMethod thisMethod, Lyrics thisSong)
        {
            return BuildSongStructure(thisMethod, thisSong, null);
        }

        /// <summary>
        /// Returns formatted text rather than the part. Verse, Chorus, Refrain and Bridge need both
        /// type and number to match, and the first such match returns at once. Any other part type
        /// matches on number alone and keeps scanning, so the last such match is kept unless a
        /// listed type returns first; nothing found gives "".
        /// </summary>
        public static string GetThisLyric(Lyrics thisSongV, string type, int incNumber, bool format, SongSelectSettings songSelectSettings)
        {

            string partNumber = incNumber.ToString();
            string ret = "";

            foreach (LyricParts thisLyricPart in thisSongV.LyricParts)
            {

                switch (thisLyricPart.PartType)
                {
                    case "Verse":
                        if (partNumber == thisLyricPart.PartNumber & type == thisLyricPart.PartType)
                        {
                            return SongSelectLyric_Formating(thisLyricPart, format, songSelectSettings);
                        }
                        break;
                    case "Chorus":
                        if (partNumber == thisLyricPart.PartNumber & type == thisLyricPart.PartType)
                        {
                            return SongSelectLyric_Formating(thisLyricPart, format, songSelectSettings);
                        }
                        break;
                    case "Refrain":
                        if (partNumber == thisLyricPart.PartNumber & type == thisLyricPart.PartType)
                        {
                            return SongSelectLyric_Formating(thisLyricPart, format, songSelectSettings);
                        }
                        break;
                    case "Bridge":
                        if (partNumber == thisLyricPart.PartNumber & type == thisLyricPart.PartType)
                        {
                            return SongSelectLyric_Formating(thisLyricPart, format, songSelectSettings);
                        }
                        break;
                    // Example: asking for "Ending", 1 skips Verse 1 (type differs) but takes an
                    // Ending or Misc part numbered 1 here.
                    default:
                        if (partNumber == thisLyricPart.PartNumber)
                        {
                            ret = SongSelectLyric_Formating(thisLyricPart, format, songSelectSettings);
                        }
                        break;
                }

            }

            return ret;
        }

        /// <summary>
        /// Returns the data LyricParts from Lyrics Object
        /// </summary>
        public static LyricParts GetThisLyric(Lyrics thisSongV, string type, int incNumber)
        {

            string partNumber = incNumber.ToString();
            LyricParts ret = null;

            foreach (LyricParts thisLyricPart in thisSongV.LyricParts)
            {

                switch (thisLyricPart.PartType)
                {
                    case "Verse":
                        if (partNumber == thisLyricPart.PartNumber & type == thisLyricPart.PartType)
                        {
                            return thisLyricPart;
                        }
                        break;
                    case "Chorus":
                        if (partNumber == thisLyricPart.PartNumber & type == thisLyricPart.PartType)
                        {
                            return thisLyricPart;
                        }
                        break;
                    case "Ending":
                        if (type == thisLyricPart.PartType)
                        {
                            return thisLyricPart;
                        }
                        break;
                    case "Bridge":
                        if (partNumber == thisLyricPart.PartNumber & type == thisLyricPart.PartType)
                        {
                            return thisLyricPart;
                        }
                        break;
                    default:
                        if (partNumber == thisLyricPart.PartNumber)
                        {
                            ret = thisLyricPart;
                        }
                        break;
                }

            }

            return ret;
        }

        /// <summary>
        /// With bypassNumCheck the first part of the type answers true whatever its number;
        /// otherwise type and number string must both match.
        /// </summary>
        public static bool IsLyricExist(Lyrics thisSongV, string type, int incNumber, bool bypassNumCheck)
        {
            foreach (LyricParts thisLyricPart in thisSongV.LyricParts)
            {
                if (bypassNumCheck == false & thisLyricPart.PartType == type & incNumber.ToString() == thisLyricPart.PartNumber)
                {
                    return true;
                }
                else
                {
                    if (bypassNumCheck == true & thisLyricPart.PartType == type)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The header searched for is the uppercased type with no number, e.g. "(CHORUS) |".
        /// Example with removal on and format on: "(VERSE) | One| Two" becomes "One\r\nTwo"; a
        /// "(VERSE 1) |" header is not matched and stays.
        /// </summary>
        public static string SongSelectLyric_Formating(LyricParts thisLyric, bool format, SongSelectSettings songSelectSettings)
        {

            string lyric = thisLyric.Lyrics;
            string header = "(" + thisLyric.PartType.ToUpper() + ") |";

            if (songSelectSettings.SongSelect_RemoveSongPartHeaders)
            {
                lyric = lyric.Replace(header, "");
            }
            else
            {
                // When headers are kept, only choruses get a "(CHORUS)" line prepended, unless the
                // lyric already carries its header.
                if (thisLyric.PartType == "Chorus" && !lyric.Contains(header))
                {
                    // A plain "(CHORUS)" line is added only when headers are kept and the exact
                    // header is not already in the text.
                    lyric = "(CHORUS)\r\n" + lyric;
                }            
            }


            if (format == true)
            {
                // With format off the "| " markers stay in the returned text; both paths trim.
                return lyric.Replace("| ", "\r\n").Trim();
            }
            else
            {
                return lyric.Trim();
            }
        }

        /// <summary>
        /// A header is recognised only if '(' is within the first three characters and a ')'
        /// exists. Example: "(VERSE 1) | words" gives "Verse 1". When ')' comes before '(', the
        /// negative length makes Substring throw and the catch returns "Misc".
        /// </summary>
        public static string GetSongPartTypeName(string lyric)
        {

            lyric = lyric.Trim();
            string ret = "Misc";
            try
            {
                if (lyric.IndexOf('(') != -1 & lyric.IndexOf(')') != -1 & lyric.IndexOf('(') < 3)
                {
                    // The second Substring argument is a length, so "(VERSE 1)" gives "(VERSE 1"
                    // before the parentheses are stripped.
                    ret = lyric.Substring(lyric.IndexOf('('), lyric.IndexOf(')') - lyric.IndexOf('('));
                    ret = ret.Replace("(", "");
                    ret = ret.Replace(")", "");
                    ret = String_CapName(ret);
                }
            }
            catch
            {
                ret = "Misc";
            }
            return ret;
        }

        /// <summary>
        /// Lowercases then capitalises the first character, so "VERSE 1" becomes "Verse 1"; the
        /// empty check is needed because Substring(0, 1) throws on "".
        /// </summary>
        private static string String_CapName(string incName)
        {
            if (incName != "")
            {
                incName = incName.ToLower();
                incName = incName.Substring(0, 1).ToUpper() + incName.Remove(0, 1);
                return incName;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Counts parts whose type equals the requested one, but only for Verse, Chorus, Bridge,
        /// Refrain and Other; any other type, such as "Ending", always gives 0. Each part adds at
        /// most one because the type tests are exclusive.
        /// </summary>
        public static int CountLyricParts(Lyrics thisSongV, string type)
        {
            int ret = 0;

            foreach (LyricParts thisLyricPart in thisSongV.LyricParts)
            {

                if (thisLyricPart.PartType == "Verse" & type == thisLyricPart.PartType)
                {
                    ret += 1;
                }
                if (thisLyricPart.PartType == "Chorus" & type == thisLyricPart.PartType)
                {
                    ret += 1;
                }
                if (thisLyricPart.PartType == "Bridge" & type == thisLyricPart.PartType)
                {
                    ret += 1;
                }
                if (thisLyricPart.PartType == "Refrain" & type == thisLyricPart.PartType)
                {
                    ret += 1;
                }
                if (thisLyricPart.PartType == "Other" & type == thisLyricPart.PartType)
                {
                    ret += 1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Gathers verses, then choruses, then all other types, each group in part order, and adds
        /// credit lines chosen by the flags.
        /// </summary>
        public static string BuildLyricBody_String(Lyrics thisSong, bool addCopyright, bool addDisclaimer, bool addAuthors, bool addCCLI)
        {
            string verses = "";
            string chorus = "";
            string bridge = "";
            string refrain = "";
            string misc = "";
            bool isFirstMisc = true;

            foreach (LyricParts thisLyric in thisSong.LyricParts)
            {

                switch (thisLyric.PartType)
                {
                    case "Verse":
                        // A part numbered 1 sets the group text untrimmed instead of appending to
                        // it; later parts are trimmed and joined with a blank line.
                        if (thisLyric.PartNumber == "1")
                        {
                            verses = thisLyric.Lyrics;
                            break;
                        }
                        else
                        {
                            verses += "\r\n\r\n" + thisLyric.Lyrics.Trim();
                        }
                        break;
                    case "Chorus":
                        if (thisLyric.PartNumber == "1")
                        {
                            chorus = thisLyric.Lyrics;
                            break;
                        }
                        else
                        {
                            chorus += "\r\n\r\n" + thisLyric.Lyrics.Trim();
                        }
                        break;
                    default:
                        // The first other-type part starts misc whatever its number; later ones
                        // are appended.
                        if (isFirstMisc == true)
                        {
                            misc = thisLyric.Lyrics;
                        }
                        else
                        {
                            misc += "\r\n\r\n" + thisLyric.Lyrics.Trim();
                        }
                        isFirstMisc = false;
                        break;
                }

            }

            // Groups get their leading blank lines only when non-empty, so an empty group adds
            // nothing; choruses also get a "CHORUS" heading line, while misc gets no heading.
            if (chorus != "")
            {
                chorus = "\r\n\r\nCHORUS\r\n" + chorus;
            }

            if (bridge != "")
            {
                bridge = "\r\n\r\nBRIDGE\r\n" + bridge;
            }

            if (refrain != "")
            {
                refrain = "\r\n\r\nREFRAIN\r\n" + refrain;
            }

            if (misc != "")
            {
                misc = "\r\n\r\n" + misc;
            }

            // Line markers are converted after joining, so the headings and separators above are
            // unaffected.
            string ret = (verses + chorus + bridge + refrain + misc).Replace("| ", "\r\n");


            // Ends the lyrics with a newline so that each credit line below starts on its own
            // line.
            ret += "\r\n";

            // The author line appears only when the author text is non-empty, e.g. "'Title' words
            // and music by Name"; the other credit lines are added even when their value is empty.
            if (addAuthors == true & thisSong.AuthorString.Trim() != "")
            {
                ret += "\r\n'" + thisSong.Title + "' words and music by " + thisSong.AuthorString;
            }

            if (addCopyright == true)
            {
                ret += "\r\nCopyright " + thisSong.CopyrightString;
            }

            if (addCCLI == true)
            {
                ret += "\r\nCCLI License # " + thisSong.CCLID;
            }

            if (addDisclaimer == true)
            {
                ret += "\r\n*" + thisSong.Disclaimer;
            }

            return ret;

        }
    }
}
