/*
 * Tests for parsing search and lyrics replies and for arranging lyric parts into songs. Result and
 * Song build reply XML from small pieces. Full gives the five-part song that most checks share.
 * Order reduces a built structure to "type number" strings, so a whole order compares in one
 * assertion. TitleAlone saves the title-separation setting, so each later check depends on the
 * value it last saved.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GarvoVik.Tests
{
    public class SongTests
    {
        const string Ns = "http://songselectapi.com/v1/types";

        public SongTests()
        {
            // xUnit makes a new instance for each test, so every test starts with this settings
            // string cleared.
            GarvoVikSettings.SongSelect_Settings = "";
        }

        /// <summary>
        /// Builds one search result. The chords text goes in raw, so a test can feed "true",
        /// "False" or "1". The song number is the id with a 0 appended, so id "1" gives "10".
        /// </summary>
        static string Result(string id, string title, string chords, string[] authors, string[] keys)
        {
            return "<Result><Authors>" + string.Concat(authors.Select(a => "<Author>" + a + "</Author>")) + "</Authors>"
                + "<HasChordSheet>" + chords + "</HasChordSheet><HasHymnSheet>false</HasHymnSheet><HasLyrics>true</HasLyrics><HasSoundSample>false</HasSoundSample>"
                + "<ID>" + id + "</ID><Keys>" + string.Concat(keys.Select(k => "<Key>" + k + "</Key>")) + "</Keys><SongNumber>" + id + "0</SongNumber><Title>" + title + "</Title></Result>";
        }

        static Lyrics Song(params string[] parts)
        {
            // parts: type, number, lyrics, ...
            string body = "";
            // Reads parts in threes, so the count must be a multiple of three or parts[i + 2] runs
            // past the end. Each lyric gets a space on both sides, which the parsed Lyrics text no
            // longer carries.
            for (int i = 0; i < parts.Length; i += 3)
                body += "<LyricPart><Lyrics> " + parts[i + 2] + " </Lyrics><PartType>" + parts[i] + "</PartType><PartTypeNumber>" + parts[i + 1] + "</PartTypeNumber></LyricPart>";
            return new Lyrics("<LyricsResponse xmlns=\"" + Ns + "\"><Lyric><Authors><Author>John Newton</Author><Author>Edwin Excell</Author></Authors>"
                + "<CCLID>22025</CCLID><Copyright><Copyright>Public Domain</Copyright></Copyright><Disclaimer>For use solely with the SongSelect Terms of Use.</Disclaimer>"
                + "<LyricBody><LyricParts>" + body + "</LyricParts></LyricBody><SongID>s1</SongID><SongNumber>22025</SongNumber><Title>Amazing Grace</Title></Lyric></LyricsResponse>");
        }

        static Lyrics Full()
        {
            // The Misc part has an empty number and lyrics that start with a bridge header, and
            // parsing turns it into a Bridge part with no number.
            return Song("Verse", "1", "Amazing grace | how sweet the sound", "Chorus", "1", "My chains are gone", "Verse", "2", "Twas grace",
                "Misc", "", "(BRIDGE) | Shall be forever mine", "Ending", "1", "Amazing grace");
        }

        static List<string> Order(Lyrics song, List<Control> controls = null)
        {
            // Passing controls selects SongBuilder, which orders parts by those controls; without
            // them QuickInsert decides the order.
            return Lyrics.BuildSongStructure(controls == null ? Lyrics.InsertionMethod.QuickInsert : Lyrics.InsertionMethod.SongBuilder, song, controls)
                .Cast<LyricParts>().Select(p => p.PartType + " " + p.PartNumber).ToList();
        }

        static void TitleAlone(bool alone)
        {
            // Saved rather than only set, since the builders below are never passed a settings
            // object.
            SongSelectSettings settings = SongSelectSettings.Load();
            settings.SongSelect_SeparateTitleVerse = alone;
            SongSelectSettings.Save(settings);
        }

        [Fact]
        public void ASongSearchReplyIsParsed()
        {
            SearchResults results = new SearchResults("<SearchResponse xmlns=\"" + Ns + "\"><Results>"
                + Result("1", "Amazing Grace", "true", new[] { "John Newton", "Edwin Excell" }, new[] { "G", "F" })
                + Result("2", "How Great Thou Art", "False", new[] { "Carl Boberg" }, new[] { "Bb" })
                + Result("3", "Broken", "1", new[] { "X" }, new[] { "C" }) + "</Results></SearchResponse>");
            List<SearchResults> songs = results.SearchResultObjects.Cast<SearchResults>().ToList();
            // A result that cannot be read is left out.
            Assert.Equal(2, songs.Count);
            Assert.Equal(new[] { "1", "Amazing Grace", "10", "John Newton, Edwin Excell" }, new[] { songs[0].ID, songs[0].Title, songs[0].SongNumber, songs[0].AuthorString });
            Assert.Equal(new object[] { "G", "F" }, songs[0].Keys.ToArray());
            Assert.True(songs[0].HasChordSheet && songs[0].HasLyrics && !songs[0].HasHymnSheet);
            Assert.Equal("How Great Thou Art", songs[1].Title);
            // The capitalised False still reads as false.
            Assert.False(songs[1].HasChordSheet);
            Assert.Equal(new object[] { "Carl Boberg" }, songs[1].Authors.ToArray());
        }

        [Fact]
        public void ALyricsReplyIsParsedAndBuiltIntoSongs()
        {
            Lyrics song = Full();
            Assert.Equal(new[] { "Amazing Grace", "22025", "s1", "John Newton, Edwin Excell", "Public Domain" }, new[] { song.Title, song.CCLID, song.SongID, song.AuthorString, song.CopyrightString });
            Assert.Equal(new[] { "Verse 1", "Chorus 1", "Verse 2", "Bridge ", "Ending 1" }, song.LyricParts.Cast<LyricParts>().Select(p => p.PartType + " " + p.PartNumber));
            // Raw parts keep the bar that marks a line break; only formatting turns it into CRLF.
            Assert.Equal("Amazing grace | how sweet the sound", ((LyricParts)song.LyricParts[0]).Lyrics);

            TitleAlone(false);
            // With the title not separate, the first verse becomes Title/Verse and the chorus
            // follows each verse. The Misc bridge is left out.
            List<LyricParts> quick = Lyrics.BuildSongStructure(Lyrics.InsertionMethod.QuickInsert, song).Cast<LyricParts>().ToList();
            Assert.Equal(new[] { "Title/Verse", "Chorus", "Verse", "Chorus", "Ending" }, quick.Select(p => p.PartType));
            // The bar and the space after it become CRLF, so "grace | how" turns into "grace
            // \r\nhow".
            Assert.Equal("Amazing grace \r\nhow sweet the sound", quick[0].Lyrics);
            // With no chorus the verses stay in order, and the merged first part carries
            // Title/Verse as its number too.
            Assert.Equal(new[] { "Title/Verse Title/Verse", "Verse 2" }, Order(Song("Verse", "1", "A", "Verse", "2", "B")));
            TitleAlone(true);
            // With a separate title, a Title part comes first and Verse 1 keeps its own number.
            Assert.Equal(new[] { "Title Title", "Verse 1", "Chorus 1", "Verse 2", "Chorus 1", "Ending 1" }, Order(song));
            TitleAlone(false);
            // With no verse to merge into, a Title part still comes first even though no separate
            // title is asked for.
            Assert.Equal(new[] { "Title Title", "Chorus 1" }, Order(Song("Chorus", "1", "Only a chorus")));

            SongSelectSettings settings = SongSelectSettings.Load();
            List<Control> controls = new List<Control> { new Control { Name = "Title" } };
            // After Title, each control is named with a prefix, a tilde and the formatted text of
            // one part. Indexes 4, 1, 3, 1 pick Ending, Chorus, the bridge and Chorus again.
            foreach (int i in new[] { 4, 1, 3, 1 })
                controls.Add(new Control { Name = "x~" + Lyrics.SongSelectLyric_Formating((LyricParts)song.LyricParts[i], true, settings) });
            // SongBuilder follows the controls exactly, repeating the chorus and keeping the
            // bridge that QuickInsert drops.
            Assert.Equal(new[] { "Title Title", "Ending 1", "Chorus 1", "Bridge ", "Chorus 1" }, Order(song, controls));
            // A chorus that carries its header keeps one header when headers are kept.
            Assert.Equal("(CHORUS) \r\nMy chains are gone", Lyrics.SongSelectLyric_Formating(new LyricParts("(CHORUS) | My chains are gone", "Chorus", "1"), true, settings));
        }

        [Fact]
        public void TheLyricBodyHasItsOptionalLines()
        {
            Lyrics song = Full();
            string body = "Amazing grace \r\nhow sweet the sound\r\n\r\nTwas grace\r\n\r\nCHORUS\r\nMy chains are gone"
                + "\r\n\r\n(BRIDGE) \r\nShall be forever mine\r\n\r\nAmazing grace\r\n";
            // With all four flags false, the body holds only lyrics: the verses first, then the
            // chorus under a CHORUS header, then the bridge and the ending. A blank line separates
            // parts and a CRLF ends the body.
            Assert.Equal(body, Lyrics.BuildLyricBody_String(song, false, false, false, false));
            Assert.Equal(body + "\r\n'Amazing Grace' words and music by John Newton, Edwin Excell\r\nCopyright Public Domain"
                + "\r\nCCLI License # 22025\r\n*For use solely with the SongSelect Terms of Use.", Lyrics.BuildLyricBody_String(song, true, true, true, true));
        }
    }
}
