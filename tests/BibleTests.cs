/*
 * These tests run the Bible feature against the KJV translation shipped beside the add-in.
 * BibleTranslations reads the translations listing and loads a library. SearchParameters turns a
 * typed query plus book, chapter and verse filters into a search type, a search method and filter
 * values. BibleSearch runs the search and counts chapters and verses. The helpers rebuild the
 * translation for every query, so no state is shared between calls or tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace GarvoVik.Tests
{
    public class BibleTests
    {
        const string John316 = "For God so loved the world, that he gave his only begotten Son, that whosoever believeth in him should not perish, but have everlasting life.";

        public BibleTests()
        {
            // The error paths read Globals.ThisAddIn.IsDebugMode.
            new ThisAddIn(new Microsoft.Office.Interop.PowerPoint.Application(), new Microsoft.Office.Tools.CustomTaskPaneCollection());
        }

        /// <summary>
        /// Kjv reloads the listing on every call and takes the first entry. The first test shows
        /// that entry is the only one.
        /// </summary>
        static BibleTranslations Kjv()
        {
            BibleTranslations loader = new BibleTranslations();
            loader.GetAvailableTranslations();
            return (BibleTranslations)loader.Translation_List[0];
        }

        /// <summary>
        /// The defaults "Any" and "--" mean no book, chapter or verse filter. An empty query with
        /// these defaults does nothing else.
        /// </summary>
        static SearchParameters Query(string query, string book = "Any", string chapter = "--", string verse = "--")
        {
            return new SearchParameters(Kjv(), query, book, chapter, verse);
        }

        static List<string> Search(string query, string book = "Any", string chapter = "--", string verse = "--")
        {
            // Results are flattened to "Book Chapter:Verse" strings, for example "John 3:16", so
            // the asserts can compare plain lists.
            return BibleSearch.Search_Ambiguous(Query(query, book, chapter, verse)).Select(v => v.Book + " " + v.Chapter + ":" + v.VerseNumber).ToList();
        }

        /// <summary>
        /// AssertVerse checks that a query was read as a reference, then checks all four filters at
        /// once. "--" marks a part that was not given.
        /// </summary>
        static void AssertVerse(SearchParameters p, string book, string chapter, string verse, string verseEnd)
        {
            Assert.Equal(SearchParameters.SearchType.VERSE, p.Enum_SearchType);
            Assert.Equal(new[] { book, chapter, verse, verseEnd }, new[] { p.Filter_Book, p.Filter_Chapter, p.Filter_Verse, p.Filter_Verse_End });
        }

        [Fact]
        public void TheShippedTranslationIsListedAndLoads()
        {
            BibleTranslations loader = new BibleTranslations();
            loader.GetAvailableTranslations();
            BibleTranslations kjv = (BibleTranslations)Assert.Single(loader.Translation_List);
            Assert.Equal(new[] { "King James Version", "KJV", "KJV.xml" }, new[] { kjv.Full_Name, kjv.Abbreviation, kjv.Library_Name });
            kjv.SetTranslationLibrary();
            // The library holds 73 verse elements. 36 and 6 match the John 3 and Psalm 23 counts
            // checked in the last test.
            Assert.Equal(31 + 6 + 36, kjv.XML_Library.Descendants("ThisVerse").Count());

            // A listing with no entry gives an empty list: a copy of the add-in in its own folder
            // reads that folder's listing.
            string folder = Path.Combine(Path.GetTempPath(), "GarvoVikEmptyListing");
            string listings = Directory.CreateDirectory(Path.Combine(folder, "includes", "BibleTranslations")).FullName;
            File.WriteAllText(Path.Combine(listings, "Translations.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Translations />");
            string addIn = Path.Combine(folder, "GarvoVik.dll");
            // Overwriting lets a rerun reuse the same temp folder. Assembly.LoadFile loads this
            // copy as a separate assembly, so its type is reached only through reflection.
            File.Copy(typeof(BibleTranslations).Assembly.Location, addIn, true);
            System.Type copy = System.Reflection.Assembly.LoadFile(addIn).GetType("GarvoVik.BibleTranslations");
            object empty = System.Activator.CreateInstance(copy);
            // The call runs on a task with a five-second wait. If loading an empty listing hangs,
            // the test fails instead of blocking the whole run.
            Task<int> count = Task.Run(() => { copy.GetMethod("GetAvailableTranslations").Invoke(empty, null); return ((System.Collections.ArrayList)copy.GetProperty("Translation_List").GetValue(empty)).Count; });
            Assert.True(count.Wait(5000));
            Assert.Equal(0, count.Result);
        }

        [Fact]
        public void ATypedQueryBecomesSearchTypeMethodAndFilters()
        {
            // Two loose words with no reference give a PHRASE search with the FUZZY method.
            SearchParameters p = Query("loved world");
            Assert.Equal(SearchParameters.SearchType.PHRASE, p.Enum_SearchType);
            Assert.Equal(SearchParameters.SearchMethod.FUZZY, p.Enum_SearchMethod);
            // A typed "john" is kept as written. The abbreviations "gen", "ps" and "philem" become
            // full book names. "ps 23" sets only the chapter, and "3:16-18" fills the verse end.
            AssertVerse(Query("john 3:16"), "john", "3", "16", "--");
            AssertVerse(Query("john 3:16-18"), "john", "3", "16", "18");
            AssertVerse(Query("gen 1:3"), "Genesis", "1", "3", "--");
            AssertVerse(Query("ps 23"), "Psalms", "23", "--", "--");
            AssertVerse(Query("philem 1:5"), "Philemon", "1", "5", "--");
            // "apocalipsis" holds "ps"; Psalms has a Spanish name too.
            Assert.Equal(new[] { "Revelation", "Salmos" }, new[] { BibleSearch.ReturnBookName_ByAbreviation_Contains("Apocalipsis", false),
                BibleSearch.ReturnBookName_TranslateSpanish_EnglishBase("Psalms", false) });
            // Spanish book names are read as references for the Spanish (RV) translation.
            BibleTranslations rv = new BibleTranslations { Abbreviation = "RV", Library_Name = "KJV.xml" };
            // Only the RV abbreviation matters here. The library name points at the shipped KJV
            // file, and "juan" is read as the book "john".
            AssertVerse(new SearchParameters(rv, "juan 3:16", "Any", "--", "--"), "john", "3", "16", "--");
            // Quotes make an exact phrase even of a reference; a book chosen in the filter keeps it a phrase.
            p = Query("\"john 3:16\"");
            Assert.Equal(SearchParameters.SearchType.PHRASE, p.Enum_SearchType);
            Assert.Equal(SearchParameters.SearchMethod.EXACT, p.Enum_SearchMethod);
            Assert.Equal(SearchParameters.SearchType.PHRASE, Query("john 3:16", "Genesis").Enum_SearchType);
            // An empty query with a book and a chapter browses that chapter. A book alone, or the
            // short word "so" with book Any, gives NONE. "so" with a book chosen is searched as a
            // phrase.
            Assert.Equal(SearchParameters.SearchType.BROWSE_SEARCH, Query("", "John", "3").Enum_SearchType);
            Assert.Equal(SearchParameters.SearchType.NONE, Query("", "John").Enum_SearchType);
            Assert.Equal(SearchParameters.SearchType.NONE, Query("so").Enum_SearchType);
            Assert.Equal(SearchParameters.SearchType.PHRASE, Query("so", "John").Enum_SearchType);
        }

        [Fact]
        public void SearchFindsPhrasesReferencesRangesAndBrowsesAChapter()
        {
            // Unquoted words match in any order, so "world loved so" still finds John 3:16. Quoted
            // words must appear in that order, so the quoted form finds nothing. "so LOVED the
            // world" still matches, so the exact search ignores case.
            Assert.Contains("John 3:16", Search("world loved so"));
            Assert.Empty(Search("\"world loved so\""));
            Assert.Equal(new[] { "John 3:16" }, Search("\"so LOVED the world\""));
            // The range 16-18 yields three verses in order, and the first carries the full text of
            // John 3:16.
            List<Verse> range = BibleSearch.Search_Ambiguous(Query("john 3:16-18")).ToList();
            Assert.Equal(new[] { "16", "17", "18" }, range.Select(v => v.VerseNumber));
            Assert.Equal(John316, range[0].VerseText);
            // Browsing gives every verse of John 3, 1 to 36, in order.
            Assert.Equal(Enumerable.Range(1, 36).Select(i => "John 3:" + i), Search("", "John", "3"));
        }

        [Fact]
        public void ChaptersAndVersesAreCountedAndAnUnknownBookOrLibraryGivesZero()
        {
            BibleTranslations kjv = Kjv();
            Assert.Equal(1, BibleSearch.Count_ChaptersInBook("John", kjv));
            Assert.Equal(36, BibleSearch.Count_VersesInChapter("John", "3", kjv));
            Assert.Equal(6, BibleSearch.Count_VersesInChapter("Psalms", "23", kjv));
            // A book the library lacks (Jude) and a chapter it lacks (John 4) both count as 0.
            Assert.Equal(0, BibleSearch.Count_ChaptersInBook("Jude", kjv));
            Assert.Equal(0, BibleSearch.Count_VersesInChapter("John", "4", kjv));
            BibleTranslations missing = new BibleTranslations { Library_Name = "Missing.xml" };
            int count = -1;
            // A library file that does not exist shows one general database error box and still
            // returns 0.
            List<string> boxes = Ui.AnswerMessageBoxes(() => count = BibleSearch.Count_ChaptersInBook("John", missing));
            Assert.Equal(0, count);
            Assert.StartsWith("There was a general error accessing the Bible Database.", Assert.Single(boxes));
        }
    }
}
