/*
 * Runs verse searches and count lookups over a translation's XML library, and maps book names and
 * abbreviations between English and Spanish. Search_Ambiguous builds a deferred LINQ query over
 * every "ThisVerse" element and keeps a verse only when the private WhereClause_* helpers pass it
 * on text, book, chapter and verse range. The two count methods read the TotalChapters or
 * TotalVerses attribute of the first matching book or chapter, loading the library first if it is
 * still null. The four ReturnBookName* methods are ordered chains of string tests on the
 * lowercased input, where the first test that matches decides the result and "" means no match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;

namespace GarvoVik
{
    /// <summary>
    /// Holds no state; every member is static and works only on the arguments passed in, so
    /// instances are never needed to call it.
    /// </summary>
    public class BibleSearch
    {
        /// <summary>
        /// Empty constructor; all search and lookup members are static.
        /// </summary>
        public BibleSearch() { }

        #region Search functions

        /// <summary>
        /// Returns a deferred query of matching verses, or null if building it throws. Each Verse
        /// is filled from the "ThisVerse" element, its parent (ChapterNumber) and grandparent
        /// (BookName), so the library must nest verses inside chapters inside books.
        /// </summary>
        public static IEnumerable<Verse> Search_Ambiguous(SearchParameters searchParams)
        {
            // Stays null when the try block throws, and that null is what the caller gets back.
            IEnumerable<Verse> verses = null;
            // The query is deferred, so it only runs when the caller enumerates the result, and
            // that is when the where-clause helpers are called.
            try
            {
                // A local copy of the query text, so removing quotes does not change
                // searchParams.Search_Query.
                var searchPhrase = searchParams.Search_Query;
                // In EXACT mode the double quotes are stripped, so a query such as "in the
                // beginning" with quotes searches for in the beginning without them. For any other
                // method the quotes stay in the phrase and must then appear in the verse text.
                if (searchParams.Enum_SearchMethod == SearchParameters.SearchMethod.EXACT)
                    searchPhrase = searchPhrase.Replace("\"", "");

                // XML_Library is read directly and is not loaded here as in the count methods, so
                // it must already be set; Descendants is evaluated at this point, inside the try.
                // The non-short-circuit & means all four helpers run for every verse, even after
                // one of them has already failed.
                verses = from dec in searchParams.CurrentTranslation.XML_Library.Descendants("ThisVerse")
                       where (
                       WhereClause_TextContains(dec.Value, searchPhrase, StringComparison.OrdinalIgnoreCase, searchParams.Enum_SearchType, searchParams.Enum_SearchMethod == SearchParameters.SearchMethod.FUZZY) &
                       WhereClause_BookFilter(searchParams.Filter_Book, dec.Parent.Parent.Attribute("BookName").Value) &
                       WhereClause_ChapterFilter(searchParams.Filter_Chapter, dec.Parent.Attribute("ChapterNumber").Value) &
                       WhereClause_VerseFilter(searchParams.Filter_Verse, searchParams.Filter_Verse_End, dec.Attribute("VerseNumber").Value)
                       )
                       select new Verse { VerseNumber = dec.Attribute("VerseNumber").Value, VerseText = dec.Value, Chapter = dec.Parent.Attribute("ChapterNumber").Value, Book = dec.Parent.Parent.Attribute("BookName").Value };
            }
            catch (Exception ex)
            {
                // In debug mode the full message, stack trace and inner exception are shown;
                // otherwise the user sees only a generic database message. In both cases the
                // method then falls through and returns null.
                if (Globals.ThisAddIn.IsDebugMode)
                    MessageBox.Show("Fentaro LINQ Error : Search_ByPhrase() :\n\nMessage\n\n" + "Message: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                else
                    MessageBox.Show("There was a general error accessing the Bible Database.\n\nIf this problem persists contact our customer support.");
            }

            // A query, which may match nothing, when building succeeded; null when it threw.
            return verses;
        }
        #endregion


        #region Count Elements
        /// <summary>
        /// Gives the TotalChapters attribute of the first "ThisBook" whose BookName equals book
        /// exactly and case-sensitively, or 0 when none matches or anything throws.
        /// </summary>
        public static int Count_ChaptersInBook(string book, BibleTranslations currentTranslation)
        {

            // Any failure, whether a null attribute or a TotalChapters value that is not numeric
            // and makes Convert.ToInt32 throw FormatException, is reported and turns into a return
            // of 0.
            try
            {
                // Loads the library on demand, so callers may ask for counts before any search has
                // run.
                if (currentTranslation.XML_Library == null)
                    currentTranslation.SetTranslationLibrary();

                // Unlike WhereClause_BookFilter, the match here is an exact ordinal ==, so
                // "genesis" does not find a book stored as "Genesis".
                var chapters = from dec in currentTranslation.XML_Library.Descendants("ThisBook")
                               where dec.Attribute("BookName").Value == book
                               select new { TotalChapters = Convert.ToInt32(dec.Attribute("TotalChapters").Value) };

                // The loop body returns on its first pass, so only the first matching book counts
                // and duplicate books are ignored; the query is enumerated and runs here, inside
                // the try.
                foreach (var chapter in chapters)
                    return chapter.TotalChapters;
            }
            catch (Exception ex)
            {
                // Same reporting as in the search method: full details in debug mode, a generic
                // text otherwise, followed by the 0 return below.
                if (Globals.ThisAddIn.IsDebugMode)
                    MessageBox.Show("Fentaro LINQ Error : Count_ChaptersInBook() :\n\nMessage\n\n" + "Message: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                else
                    MessageBox.Show("There was a general error accessing the Bible Database.\n\nIf this problem persists contact our customer support.");
            }

            // Reached when no book matched or an exception was caught, so 0 means both "unknown
            // book" and "error".
            return 0;
        }

        /// <summary>
        /// Gives the TotalVerses attribute of chapter chapter in book book, or 0 when either is not
        /// found or anything throws. Both names are compared as exact strings.
        /// </summary>
        public static int Count_VersesInChapter(string book, string chapter, BibleTranslations currentTranslation)
        {

            // As in Count_ChaptersInBook, every failure ends in the 0 return below.
            try
            {
                // Loads the library on demand, as in Count_ChaptersInBook.
                if (currentTranslation.XML_Library == null)
                    currentTranslation.SetTranslationLibrary();

                // Narrows first to books named book, then to their "ThisChapter" descendants.
                // ChapterNumber is compared as text, so "3" matches but "03" does not; if two
                // books share the name, chapters from both are candidates.
                var verses = from dec in currentTranslation.XML_Library.Descendants("ThisBook").Where(bookDescendant => bookDescendant.Attribute("BookName").Value == book).Descendants("ThisChapter")
                             where dec.Attribute("ChapterNumber").Value == chapter
                             select new { VerseCount = Convert.ToInt32(dec.Attribute("TotalVerses").Value) };

                // Returns on the first matching chapter; this enumeration is where the query
                // actually executes.
                foreach (var thisChapter in verses)
                    return thisChapter.VerseCount;
            }
            catch (Exception ex)
            {
                // Reported the same way as the other lookups before the 0 return.
                if (Globals.ThisAddIn.IsDebugMode)
                    MessageBox.Show("Fentaro LINQ Error : Count_VersesInChapter() :\n\nMessage\n\n" + "Message: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                else
                    MessageBox.Show("There was a general error accessing the Bible Database.\n\nIf this problem persists contact our customer support.");
            }

            // 0 stands for a missing book, a missing chapter or a caught exception alike.
            return 0;
        }

        #endregion
        /// <summary>
        /// Book test for the search query: the literal "Any" passes every book, and anything else
        /// must equal the verse's BookName ignoring case. bookFilter must not be null, because it
        /// is lowercased.
        /// </summary>
        private static bool WhereClause_BookFilter(string bookFilter, string bookNode)
        {
            // "Any" is compared case-sensitively, so "any" is treated as a book name and matches
            // nothing unless a book is called that.
            if (bookFilter == "Any")
                return true;

            // Both sides are lowercased, so "GENESIS" and "Genesis" select the same book.
            if (bookNode.ToLower() == bookFilter.ToLower())
                return true;

            // No book name matched.
            return false;
        }

        /// <summary>
        /// Chapter test for the search query: "--" or an empty string means every chapter; any
        /// other value must equal the chapter's ChapterNumber text exactly.
        /// </summary>
        private static bool WhereClause_ChapterFilter(string chapterFilter, string chapterNode)
        {
            // The | evaluates both comparisons; the result is the same as with ||, since neither
            // side has side effects.
            if (chapterFilter == "--" | chapterFilter == "")
                return true;

            // Ordinal text compare, so "3" and "03" are different chapters.
            if (chapterFilter == chapterNode)
                return true;

            // The chapter did not match.
            return false;
        }

        /// <summary>
        /// Verse test for the search query: "--" or "" passes all verses, otherwise a verse passes
        /// when its number equals verseFilter or lies in the range verseFilter..verseEndFilter. For
        /// example, filter "3" with end "5" passes verses "3", "4" and "5".
        /// </summary>
        private static bool WhereClause_VerseFilter(string verseFilter, string verseEndFilter, string verseNode)
        {
            // No verse filter is set, so every verse passes.
            if (verseFilter == "--" | verseFilter == "")
                return true;

            // A single verse match; this also covers ranges whose end is "--".
            if (verseFilter == verseNode)
                return true;

            // Any end value other than "--", including "", leads to the range test; an empty or
            // non-numeric end throws in Convert.ToInt32 and is swallowed below, so the verse is
            // rejected.
            if (verseEndFilter != "--")
            {
                // Parse errors end up in the empty catch and fall through to false; they do not
                // reach the caller.
                try
                {
                    // A non-numeric start such as "a" throws FormatException here, so only the
                    // exact match above could have passed it.
                    int verse = Convert.ToInt32(verseFilter);
                    // Parsed only after the start value, and only when the end is not "--".
                    int verseEnd = Convert.ToInt32(verseEndFilter);

                    // The end is capped at 176, so "170" to "200" loops over 170 through 176 and a
                    // verse "180" is rejected. If the end is below the start, the loop never runs.
                    if (verseEnd > 176)
                        verseEnd = 176;

                    // Walks every number in the range and compares its text with the verse number,
                    // so "05" never matches because i.ToString() gives "5".
                    for (int i = verse; i <= verseEnd; i++)
                    {
                        // Comparing text keeps verseNode unparsed, so a non-numeric verse number
                        // just fails to match and does not throw.
                        if (i.ToString() == verseNode)
                            return true;
                    }
                }
                catch { }
            }

            // No exact match and no match in the range.
            return false;
        }

        /// <summary>
        /// Used for TextContains WHERE Clause of LINQ query
        /// </summary>
        public static bool WhereClause_TextContains(string source, string toCheck, StringComparison comp, SearchParameters.SearchType searchType, bool doFuzzySearch)
        {
            // In a VERSE search the text is ignored, so the book, chapter and verse filters decide
            // alone.
            if (searchType == SearchParameters.SearchType.VERSE)
                return true;

            // Fuzzy mode splits on single spaces and requires each word to occur somewhere in the
            // verse, in any order and even inside longer words: "love one" passes a verse with
            // "alone" and "lovely". Double spaces give empty words, which every verse contains.
            // comp is not used in this mode.
            if (doFuzzySearch)
                return toCheck.Split(' ').All(s => source.ToLower().Contains(s.ToLower()));
            
            // Non-fuzzy mode needs the whole phrase as one substring. Both sides are already
            // lowercased, and comp is applied on top of that; an empty phrase matches every verse.
            return source.ToLower().IndexOf(toCheck.ToLower(), comp) >= 0;
        }

        /// <summary>
        /// Maps a phrase holding a full English or Spanish book name to a lowercase English name,
        /// e.g. "Génesis 1:1" becomes "genesis". The first test that finds its text anywhere in the
        /// phrase wins, so a phrase naming two books returns the one tested first. No match gives
        /// "". Input must not be null.
        /// </summary>
        public static string ReturnBookName(string incPhrase)
        {
            // Lowercasing first lets mixed-case input such as "ÉXODO 3" match the lowercase keys
            // here, accented ones included.
            incPhrase = incPhrase.ToLower();
            // | runs both Contains calls; the result equals ||, since Contains has no side
            // effects.
            if (incPhrase.Contains("genesis") | incPhrase.Contains("génesis"))
                return "genesis";

            if (incPhrase.Contains("exodus") | incPhrase.Contains("éxodo"))
                return "exodus";

            if (incPhrase.Contains("leviticus") | incPhrase.Contains("levítico"))
                return "leviticus";

            if (incPhrase.Contains("numbers") | incPhrase.Contains("números"))
                return "numbers";

            if (incPhrase.Contains("deuteronomy") | incPhrase.Contains("deuteronomio"))
                return "deuteronomy";

            if (incPhrase.Contains("joshua") | incPhrase.Contains("josué"))
                return "joshua";

            if (incPhrase.Contains("judges") | incPhrase.Contains("jueces"))
                return "judges";

            // A few books such as Ruth, Job, Daniel and Joel are tested only by their English
            // spelling.
            if (incPhrase.Contains("ruth"))
                return "ruth";

            // 1 and 2 Samuel need the digit and a single space; "1samuel" or "I Samuel" falls
            // through all tests and gives "".
            if (incPhrase.Contains("1 samuel"))
                return "1 samuel";

            if (incPhrase.Contains("2 samuel"))
                return "2 samuel";

            if (incPhrase.Contains("1 kings") | incPhrase.Contains("1 reyes"))
                return "1 kings";

            if (incPhrase.Contains("2 kings") | incPhrase.Contains("2 reyes"))
                return "2 kings";

            // The stem "1 chronicle" accepts both "1 chronicle" and "1 chronicles" and always
            // returns the plural.
            if (incPhrase.Contains("1 chronicle") | incPhrase.Contains("1 crónicas"))
                return "1 chronicles";

            if (incPhrase.Contains("2 chronicle") | incPhrase.Contains("2 crónicas"))
                return "2 chronicles";

            if (incPhrase.Contains("ezra") | incPhrase.Contains("esdras"))
                return "ezra";

            if (incPhrase.Contains("nehemiah") | incPhrase.Contains("nehemías"))
                return "nehemiah";

            if (incPhrase.Contains("esther") | incPhrase.Contains("ester"))
                return "esther";

            // A plain substring test: any phrase containing "job" returns "job" unless an earlier
            // book already matched.
            if (incPhrase.Contains("job"))
                return "job";

            // "psalm" covers both "psalm 23" and "psalms" and always returns "psalms".
            if (incPhrase.Contains("psalm"))
                return "psalms";

            if (incPhrase.Contains("proverb") | incPhrase.Contains("proverbios"))
                return "proverbs";

            if (incPhrase.Contains("ecclesiaste") | incPhrase.Contains("eclesiastés"))
                return "ecclesiastes";

            // Needs the full three-word English name; "song" alone is not matched here.
            if (incPhrase.Contains("song of solomon") | incPhrase.Contains("cantares"))
                return "song of solomon";

            if (incPhrase.Contains("isaiah") | incPhrase.Contains("isaías"))
                return "isaiah";

            if (incPhrase.Contains("jeremiah") | incPhrase.Contains("jeremías"))
                return "jeremiah";

            if (incPhrase.Contains("lamentation") | incPhrase.Contains("lamentaciones"))
                return "lamentations";

            if (incPhrase.Contains("ezekiel") | incPhrase.Contains("ezequiel"))
                return "ezekiel";

            if (incPhrase.Contains("daniel"))
                return "daniel";

            if (incPhrase.Contains("hosea") | incPhrase.Contains("oseas"))
                return "hosea";

            if (incPhrase.Contains("joel"))
                return "joel";

            if (incPhrase.Contains("amos") | incPhrase.Contains("amós"))
                return "amos";

            if (incPhrase.Contains("obadiah") | incPhrase.Contains("abdías"))
                return "obadiah";

            if (incPhrase.Contains("jonah") | incPhrase.Contains("jonás"))
                return "jonah";

            if (incPhrase.Contains("micah") | incPhrase.Contains("miqueas"))
                return "micah";

            if (incPhrase.Contains("nahum") | incPhrase.Contains("nahúm"))
                return "nahum";

            if (incPhrase.Contains("habakkuk") | incPhrase.Contains("habacuc"))
                return "habakkuk";

            if (incPhrase.Contains("zephaniah") | incPhrase.Contains("sofonías"))
                return "zephaniah";

            if (incPhrase.Contains("haggai") | incPhrase.Contains("hageo"))
                return "haggai";

            if (incPhrase.Contains("zechariah") | incPhrase.Contains("zacarías"))
                return "zechariah";

            if (incPhrase.Contains("malachi") | incPhrase.Contains("malaquías"))
                return "malachi";

            if (incPhrase.Contains("matthew") | incPhrase.Contains("mateo"))
                return "matthew";

            if (incPhrase.Contains("mark") | incPhrase.Contains("marcos"))
                return "mark";

            if (incPhrase.Contains("luke") | incPhrase.Contains("lucas"))
                return "luke";
            
            // The numbered epistles are tested before plain John, because "1 john" also contains
            // "john" and would otherwise come back as the gospel.
            if (incPhrase.Contains("1 john") | incPhrase.Contains("1 juan"))
                return "1 john";
            
            if (incPhrase.Contains("2 john") | incPhrase.Contains("2 juan"))
                return "2 john";
            
            if (incPhrase.Contains("3 john") | incPhrase.Contains("3 juan"))
                return "3 john";

            // Only reached once the three numbered forms have failed, so here "john" or "juan"
            // means the gospel.
            if (incPhrase.Contains("john") | incPhrase.Contains("juan"))
                return "john";

            if (incPhrase.Contains("acts") | incPhrase.Contains("hechos"))
                return "acts";

            if (incPhrase.Contains("romans") | incPhrase.Contains("romanos"))
                return "romans";

            if (incPhrase.Contains("1 corinthian") | incPhrase.Contains("1 corintios"))
                return "1 corinthians";

            if (incPhrase.Contains("2 corinthian") | incPhrase.Contains("2 corintios"))
                return "2 corinthians";

            if (incPhrase.Contains("galatian") | incPhrase.Contains("gálatas"))
                return "galatians";

            if (incPhrase.Contains("ephesian") | incPhrase.Contains("efesios"))
                return "ephesians";

            if (incPhrase.Contains("philippian") | incPhrase.Contains("filipenses"))
                return "philippians";

            if (incPhrase.Contains("colossian") | incPhrase.Contains("colosenses"))
                return "colossians";

            if (incPhrase.Contains("1 thessalonian") | incPhrase.Contains("1 tesalonicenses"))
                return "1 thessalonians";

            if (incPhrase.Contains("2 thessalonian") | incPhrase.Contains("2 tesalonicenses"))
                return "2 thessalonians";

            if (incPhrase.Contains("1 timothy") | incPhrase.Contains("1 timoteo"))
                return "1 timothy";

            if (incPhrase.Contains("2 timothy") | incPhrase.Contains("2 timoteo"))
                return "2 timothy";

            if (incPhrase.Contains("titus") | incPhrase.Contains("tito"))
                return "titus";

            // Philemon is matched only by its English spelling.
            if (incPhrase.Contains("philemon"))
                return "philemon";

            if (incPhrase.Contains("hebrews") | incPhrase.Contains("hebreos"))
                return "hebrews";

            if (incPhrase.Contains("james") | incPhrase.Contains("santiago"))
                return "james";

            if (incPhrase.Contains("1 peter") | incPhrase.Contains("1 pedro"))
                return "1 peter";

            if (incPhrase.Contains("2 peter") | incPhrase.Contains("2 pedro"))
                return "2 peter";

            if (incPhrase.Contains("jude") | incPhrase.Contains("judas"))
                return "jude";

            if (incPhrase.Contains("revelation") | incPhrase.Contains("apocalipsis"))
                return "revelation";

            // None of the names was found; callers must handle "" as "no book".
            return "";
        }


        /// <summary>
        /// Turns an English book name or abbreviation into its Spanish name, or into a short
        /// Spanish form when returnAbbrev is true, e.g. ("Genesis", false) gives "Génesis". The
        /// tests are ordered substring checks, so the first key found wins; unmatched input gives
        /// "".
        /// </summary>
        public static string ReturnBookName_TranslateSpanish_EnglishBase(string englishBookName, bool returnAbbrev)
        {
            // Lowercasing makes "GEN", "Gen" and "gen" match alike; input must not be null.
            englishBookName = englishBookName.ToLower();
            // Each test has an inner if/else on returnAbbrev, and both branches return, so control
            // never falls into the next test once a key is found.
            if (englishBookName.Contains("gen"))
                if (returnAbbrev)
                    return "Gén";
                else
                    return "Génesis";

            // The short key "ex" matches any name containing those two letters, which is why it
            // has to come early in the chain.
            if (englishBookName.Contains("ex"))
                if (returnAbbrev)
                    return "Éx";
                else
                    return "Éxodo";

            if (englishBookName.Contains("lev"))
                if (returnAbbrev)
                    return "Lev";
                else
                    return "Levítico";

            if (englishBookName.Contains("num"))
                if (returnAbbrev)
                    return "Núm";
                else
                    return "Números";

            if (englishBookName.Contains("deut"))
                if (returnAbbrev)
                    return "Deut";
                else
                    return "Deuteronomio";

            if (englishBookName.Contains("josh"))
                if (returnAbbrev)
                    return "Jos";
                else
                    return "Josué";

            if (englishBookName.Contains("judg"))
                if (returnAbbrev)
                    return "Juec";
                else
                    return "Jueces";

            // Ruth, Ezra, Job, Joel, Amos, Luke, the four John books, Titus, Jude and Philemon
            // return one form whatever returnAbbrev is.
            if (englishBookName.Contains("ruth"))
                return "Ruth";

            if (englishBookName.Contains("1 sam"))
                if (returnAbbrev)
                    return "1 Sam";
                else
                    return "1 Samuel";

            if (englishBookName.Contains("2 sam"))
                if (returnAbbrev)
                    return "2 Sam";
                else
                    return "2 Samuel";


            if (englishBookName.Contains("1 kin"))
                if (returnAbbrev)
                    return "1 Rey";
                else
                    return "1 Reyes";

            if (englishBookName.Contains("2 kin"))
                if (returnAbbrev)
                    return "2 Rey";
                else
                    return "2 Reyes";

            if (englishBookName.Contains("1 chr"))
                if (returnAbbrev)
                    return "1 Crón";
                else
                    return "1 Crónicas";

            if (englishBookName.Contains("2 chr"))
                if (returnAbbrev)
                    return "2 Crón";
                else
                    return "2 Crónicas";

            // Ezra maps to "Esdras" for both values of returnAbbrev.
            if (englishBookName.Contains("ezra"))
                return "Esdras";

            if (englishBookName.Contains("neh"))
                if (returnAbbrev)
                    return "Neh";
                else
                    return "Nehemías";


            // "est" is tested before the shorter keys "ps" and "is" further down, so "esther" is
            // settled here.
            if (englishBookName.Contains("est"))
                if (returnAbbrev)
                    return "Est";
                else
                    return "Ester";


            // Same result for full name and abbreviation.
            if (englishBookName.Contains("job"))
                return "Job";


            // The abbreviation stays "Ps": ReturnChapterName strips it from the query, and the
            // book lookup knows Psalms only by "ps".
            if (englishBookName.Contains("ps"))
                if (returnAbbrev)
                    return "Ps";
                else
                    return "Salmos";


            if (englishBookName.Contains("prov"))
                if (returnAbbrev)
                    return "Prov";
                else
                    return "Proverbios";


            if (englishBookName.Contains("eccl"))
                if (returnAbbrev)
                    return "Ecl";
                else
                    return "Eclesiastés";

            if (englishBookName.Contains("song"))
                if (returnAbbrev)
                    return "Cant";
                else
                    return "Cantares";


            // "is" is one of the shortest keys, so it only works because nearly every book tested
            // earlier has already returned before it; moving it up would capture other names.
            if (englishBookName.Contains("is"))
                if (returnAbbrev)
                    return "Is";
                else
                    return "Isaías";


            if (englishBookName.Contains("jer"))
                if (returnAbbrev)
                    return "Jer";
                else
                    return "Jeremías";


            if (englishBookName.Contains("lam"))
                if (returnAbbrev)
                    return "Lam";
                else
                    return "Lamentaciones";


            if (englishBookName.Contains("ezek"))
                if (returnAbbrev)
                    return "Ezeq";
                else
                    return "Ezequiel";


            if (englishBookName.Contains("dan"))
                if (returnAbbrev)
                    return "Dan";
                else
                    return "Daniel";


            if (englishBookName.Contains("hos"))
                if (returnAbbrev)
                    return "Os";
                else
                    return "Oseas";


            // Joel and Amos keep one Spanish form regardless of returnAbbrev.
            if (englishBookName.Contains("joel"))
                return "Joel";


            // "amos" returns the accented "Amós".
            if (englishBookName.Contains("amos"))
                return "Amós";


            if (englishBookName.Contains("obad"))
                if (returnAbbrev)
                    return "Abd";
                else
                    return "Abdías";


            if (englishBookName.Contains("jon"))
                if (returnAbbrev)
                    return "Jon";
                else
                    return "Jonás";


            if (englishBookName.Contains("mic"))
                if (returnAbbrev)
                    return "Miq";
                else
                    return "Miqueas";


            if (englishBookName.Contains("nah"))
                if (returnAbbrev)
                    return "Nah";
                else
                    return "Nahúm";


            if (englishBookName.Contains("hab"))
                if (returnAbbrev)
                    return "Hab";
                else
                    return "Habacuc";


            if (englishBookName.Contains("zeph"))
                if (returnAbbrev)
                    return "Sof";
                else
                    return "Sofonías";


            if (englishBookName.Contains("hag"))
                if (returnAbbrev)
                    return "Hag";
                else
                    return "Hageo";


            if (englishBookName.Contains("zech"))
                if (returnAbbrev)
                    return "Zac";
                else
                    return "Zacarías";


            if (englishBookName.Contains("mal"))
                if (returnAbbrev)
                    return "Mal";
                else
                    return "Malaquías";


            if (englishBookName.Contains("matt"))
                if (returnAbbrev)
                    return "Mat";
                else
                    return "Mateo";


            if (englishBookName.Contains("mark"))
                if (returnAbbrev)
                    return "Marc";
                else
                    return "Marcos";


            // Luke always gives "Lucas".
            if (englishBookName.Contains("luke"))
                return "Lucas";


            // Numbered John books come before plain "john" so "1 john" is not read as the gospel.
            if (englishBookName.Contains("1 john"))
                return "1 Juan";


            if (englishBookName.Contains("2 john"))
                return "2 Juan";


            if (englishBookName.Contains("3 john"))
                return "3 Juan";


            // Reached only when no numbered John matched.
            if (englishBookName.Contains("john"))
                return "Juan";


            if (englishBookName.Contains("acts"))
                if (returnAbbrev)
                    return "Hech";
                else
                    return "Hechos";


            if (englishBookName.Contains("rom"))
                if (returnAbbrev)
                    return "Rom";
                else
                    return "Romanos";

            if (englishBookName.Contains("1 cor"))
                if (returnAbbrev)
                    return "1 Cor";
                else
                    return "1 Corintios";


            if (englishBookName.Contains("2 cor"))
                if (returnAbbrev)
                    return "2 Cor";
                else
                    return "2 Corintios";


            if (englishBookName.Contains("gal"))
                if (returnAbbrev)
                    return "Gál";
                else
                    return "Gálatas";


            if (englishBookName.Contains("eph"))
                if (returnAbbrev)
                    return "Efe";
                else
                    return "Efesios";

            // "philem" is tested before "phil", so ("Philemon", true) returns "Filemón" instead of
            // the Philippians abbreviation.
            if (englishBookName.Contains("philem"))
                return "Filemón";

            if (englishBookName.Contains("phil"))
                if (returnAbbrev)
                    return "Fili";
                else
                    return "Filipenses";


            if (englishBookName.Contains("col"))
                if (returnAbbrev)
                    return "Col";
                else
                    return "Colosenses";


            if (englishBookName.Contains("1 thess"))
                if (returnAbbrev)
                    return "1 Tes";
                else
                    return "1 Tesalonicenses";


            if (englishBookName.Contains("2 thess"))
                if (returnAbbrev)
                    return "2 Tes";
                else
                    return "2 Tesalonicenses";


            if (englishBookName.Contains("1 tim"))
                if (returnAbbrev)
                    return "1 Tim";
                else
                    return "1 Timoteo";


            if (englishBookName.Contains("2 tim"))
                if (returnAbbrev)
                    return "2 Tim";
                else
                    return "2 Timoteo";

            // Titus always gives "Tito".
            if (englishBookName.Contains("titus"))
                return "Tito";


            if (englishBookName.Contains("heb"))
                if (returnAbbrev)
                    return "Heb";
                else
                    return "Hebreos";


            if (englishBookName.Contains("james"))
                if (returnAbbrev)
                    return "Sant";
                else
                    return "Santiago";


            if (englishBookName.Contains("1 pet"))
                if (returnAbbrev)
                    return "1 Ped";
                else
                    return "1 Pedro";


            if (englishBookName.Contains("2 pet"))
                if (returnAbbrev)
                    return "2 Ped";
                else
                    return "2 Pedro";


            // Jude always gives "Judas".
            if (englishBookName.Contains("jude"))
                return "Judas";


            if (englishBookName.Contains("rev"))
                if (returnAbbrev)
                    return "Apoc";
                else
                    return "Apocalipsis";


            // No key matched.
            return "";
        }

        /// <summary>
        /// Finds a book from text that contains an English or Spanish abbreviation and returns the
        /// English name, or an English abbreviation when returnAbbrev is true. Keys are tested with
        /// Contains in a fixed order and the first hit wins: for "Fili 2" every earlier key fails
        /// until "fili", which gives "Phil". Unmatched input returns "".
        /// </summary>
        public static string ReturnBookName_ByAbreviation_Contains(string incPhrase, bool returnAbbrev)
        {
            // Lowercased so the Spanish accented keys like "gén" and "éx" match capitalised input;
            // the phrase must not be null.
            incPhrase = incPhrase.ToLower();
            // Accented and unaccented spellings are both listed, as "gén" does not contain "gen".
            if (incPhrase.Contains("gen") | incPhrase.Contains("gén"))
                if (returnAbbrev)
                    return "Gen";
                else
                    return "Genesis";

            // "ex" and "éx" are separate keys for the same book; each branch of the inner if/else
            // returns.
            if (incPhrase.Contains("ex") | incPhrase.Contains("éx"))
                if (returnAbbrev)
                    return "Ex";
                else
                    return "Exodus";

            if (incPhrase.Contains("lev"))
                if (returnAbbrev)
                    return "Lev";
                else
                    return "Leviticus";

            if (incPhrase.Contains("num") | incPhrase.Contains("núm"))
                if (returnAbbrev)
                    return "Num";
                else
                    return "Numbers";

            if (incPhrase.Contains("deut"))
                if (returnAbbrev)
                    return "Deut";
                else
                    return "Deuteronomy";

            // "jos" also catches the Spanish "josué", so "Josué 1" gives Joshua: none of the
            // earlier keys match it.
            if (incPhrase.Contains("josh") | incPhrase.Contains("jos"))
                if (returnAbbrev)
                    return "Josh";
                else
                    return "Joshua";

            if (incPhrase.Contains("judg") | incPhrase.Contains("juec"))
                if (returnAbbrev)
                    return "Judg";
                else
                    return "Judges";

            // Ruth has a single form for both flag values.
            if (incPhrase.Contains("ruth"))
                return "Ruth";

            if (incPhrase.Contains("1 sam"))
                if (returnAbbrev)
                    return "1 Sam";
                else
                    return "1 Samuel";

            if (incPhrase.Contains("2 sam"))
                if (returnAbbrev)
                    return "2 Sam";
                else
                    return "2 Samuel";


            // The abbreviation form here is "1 King" / "2 King".
            if (incPhrase.Contains("1 kin") | incPhrase.Contains("1 rey"))
                if (returnAbbrev)
                    return "1 King";
                else
                    return "1 Kings";

            if (incPhrase.Contains("2 kin") | incPhrase.Contains("2 rey"))
                if (returnAbbrev)
                    return "2 King";
                else
                    return "2 Kings";

            if (incPhrase.Contains("1 chr") | incPhrase.Contains("1 crón"))
                if (returnAbbrev)
                    return "1 Chr";
                else
                    return "1 Chronicles";

            if (incPhrase.Contains("2 chr") | incPhrase.Contains("2 crón"))
                if (returnAbbrev)
                    return "2 Chr";
                else
                    return "2 Chronicles";

            // "esd" covers the Spanish "Esdras"; the result is "Ezra" either way.
            if (incPhrase.Contains("ezra") | incPhrase.Contains("esd"))
                return "Ezra";

            if (incPhrase.Contains("neh"))
                if (returnAbbrev)
                    return "Neh";
                else
                    return "Nehemiah";


            // Esther is found only by "esth", so the Spanish "Ester" does not reach this branch.
            if (incPhrase.Contains("esth"))
                if (returnAbbrev)
                    return "Esth";
                else
                    return "Esther";


            if (incPhrase.Contains("job"))
                return "Job";


            // "apocalipsis" contains "ps", so Revelation is tested before Psalms.
            if (incPhrase.Contains("rev") | incPhrase.Contains("apoc"))
                if (returnAbbrev)
                    return "Rev";
                else
                    return "Revelation";


            // Reached only after Revelation, per the comment above, so "apocalipsis" no longer
            // lands here.
            if (incPhrase.Contains("ps"))
                if (returnAbbrev)
                    return "Ps";
                else
                    return "Psalms";


            if (incPhrase.Contains("prov"))
                if (returnAbbrev)
                    return "Prov";
                else
                    return "Proverbs";


            if (incPhrase.Contains("eccl") | incPhrase.Contains("ecl"))
                if (returnAbbrev)
                    return "Eccl";
                else
                    return "Ecclesiastes";

            if (incPhrase.Contains("song") | incPhrase.Contains("cant"))
                if (returnAbbrev)
                    return "Song";
                else
                    return "Song of Solomon";


            // "is" is a two-letter key and matches inside many words; every text that reaches this
            // test and has those letters, e.g. "isa 53", comes back as Isaiah.
            if (incPhrase.Contains("is"))
                if (returnAbbrev)
                    return "Is";
                else
                    return "Isaiah";


            if (incPhrase.Contains("jer"))
                if (returnAbbrev)
                    return "Jer";
                else
                    return "Jeremiah";


            if (incPhrase.Contains("lam"))
                if (returnAbbrev)
                    return "Lam";
                else
                    return "Lamentations";


            if (incPhrase.Contains("ezek") | incPhrase.Contains("ezeq"))
                if (returnAbbrev)
                    return "Ezek";
                else
                    return "Ezekiel";


            if (incPhrase.Contains("dan"))
                if (returnAbbrev)
                    return "Dan";
                else
                    return "Daniel";


            if (incPhrase.Contains("hos") | incPhrase.Contains("oseas"))
                if (returnAbbrev)
                    return "Hos";
                else
                    return "Hosea";


            if (incPhrase.Contains("joel"))
                return "Joel";


            if (incPhrase.Contains("amos") | incPhrase.Contains("amós"))
                return "Amos";


            if (incPhrase.Contains("obad") | incPhrase.Contains("abd"))
                if (returnAbbrev)
                    return "Obad";
                else
                    return "Obadiah";


            if (incPhrase.Contains("jon"))
                if (returnAbbrev)
                    return "Jon";
                else
                    return "Jonah";


            if (incPhrase.Contains("mic") | incPhrase.Contains("miq"))
                if (returnAbbrev)
                    return "Mic";
                else
                    return "Micah";


            if (incPhrase.Contains("nah"))
                if (returnAbbrev)
                    return "Nah";
                else
                    return "Nahum";


            if (incPhrase.Contains("hab"))
                if (returnAbbrev)
                    return "Hab";
                else
                    return "Habakkuk";


            if (incPhrase.Contains("zeph") | incPhrase.Contains("sof"))
                if (returnAbbrev)
                    return "Zeph";
                else
                    return "Zephaniah";


            if (incPhrase.Contains("hag"))
                if (returnAbbrev)
                    return "Hag";
                else
                    return "Haggai";


            if (incPhrase.Contains("zech") | incPhrase.Contains("zaca"))
                if (returnAbbrev)
                    return "Zech";
                else
                    return "Zechariah";


            if (incPhrase.Contains("mal"))
                if (returnAbbrev)
                    return "Mal";
                else
                    return "Malachi";


            // "mat" also covers the Spanish "mateo": "mateo 5" passes every earlier key and gives
            // Matthew here.
            if (incPhrase.Contains("matt") | incPhrase.Contains("mat"))
                if (returnAbbrev)
                    return "Matt";
                else
                    return "Matthew";


            // Mark, Luke, the John books, Acts, Titus, James and Jude ignore returnAbbrev and
            // always return the full English name.
            if (incPhrase.Contains("mark") | incPhrase.Contains("marc"))
                return "Mark";


            if (incPhrase.Contains("luke") | incPhrase.Contains("lucas"))
                return "Luke";


            // Numbered John forms are tested before plain "john"/"juan", because "1 juan" contains
            // "juan".
            if (incPhrase.Contains("1 john") | incPhrase.Contains("1 juan"))
                return "1 John";


            if (incPhrase.Contains("2 john") | incPhrase.Contains("2 juan"))
                return "2 John";


            if (incPhrase.Contains("3 john") | incPhrase.Contains("3 juan"))
                return "3 John";


            // Reached only when no numbered John matched, so this is the gospel.
            if (incPhrase.Contains("john") | incPhrase.Contains("juan"))
                return "John";


            if (incPhrase.Contains("acts") | incPhrase.Contains("hech"))
                return "Acts";


            if (incPhrase.Contains("rom"))
                if (returnAbbrev)
                    return "Rom";
                else
                    return "Romans";

            if (incPhrase.Contains("1 cor"))
                if (returnAbbrev)
                    return "1 Cor";
                else
                    return "1 Corinthians";


            if (incPhrase.Contains("2 cor"))
                if (returnAbbrev)
                    return "2 Cor";
                else
                    return "2 Corinthians";


            if (incPhrase.Contains("gal") | incPhrase.Contains("gál"))
                if (returnAbbrev)
                    return "Gal";
                else
                    return "Galatians";


            if (incPhrase.Contains("eph") | incPhrase.Contains("efe"))
                if (returnAbbrev)
                    return "Eph";
                else
                    return "Ephesians";


            // "philem" must be tested before "phil", since "philemon" contains "phil" and would
            // otherwise come back as Philippians.
            if (incPhrase.Contains("philem") | incPhrase.Contains("filemón"))
                if (returnAbbrev)
                    return "Philem";
                else
                    return "Philemon";


            // Placed after Philemon so "philemon" and "filemón" are already handled; "fili" covers
            // the Spanish "Filipenses".
            if (incPhrase.Contains("phil") | incPhrase.Contains("fili"))
                if (returnAbbrev)
                    return "Phil";
                else
                    return "Philippians";


            if (incPhrase.Contains("col"))
                if (returnAbbrev)
                    return "Col";
                else
                    return "Colossians";


            if (incPhrase.Contains("1 thess") | incPhrase.Contains("1 tes"))
                if (returnAbbrev)
                    return "1 Thess";
                else
                    return "1 Thessalonians";


            if (incPhrase.Contains("2 thess") | incPhrase.Contains("2 tes"))
                if (returnAbbrev)
                    return "2 Thess";
                else
                    return "2 Thessalonians";


            if (incPhrase.Contains("1 tim"))
                if (returnAbbrev)
                    return "1 Tim";
                else
                    return "1 Timothy";


            if (incPhrase.Contains("2 tim"))
                if (returnAbbrev)
                    return "2 Tim";
                else
                    return "2 Timothy";

            if (incPhrase.Contains("titus") | incPhrase.Contains("tito"))
                return "Titus";


            if (incPhrase.Contains("heb"))
                if (returnAbbrev)
                    return "Heb";
                else
                    return "Hebrews";


            if (incPhrase.Contains("james") | incPhrase.Contains("sant"))
                return "James";


            if (incPhrase.Contains("1 pet") | incPhrase.Contains("1 ped"))
                if (returnAbbrev)
                    return "1 Pet";
                else
                    return "1 Peter";


            if (incPhrase.Contains("2 pet") | incPhrase.Contains("2 ped"))
                if (returnAbbrev)
                    return "2 Pet";
                else
                    return "2 Peter";


            if (incPhrase.Contains("jude") | incPhrase.Contains("judas"))
                return "Jude";


            // No abbreviation was found in the text.
            return "";
        }

        /// <summary>
        /// Same mapping as the Contains version, but the lowercased input must equal a key exactly,
        /// so "gen" gives Genesis while "gen 1" or "genesis" gives "". Since each key tests
        /// equality, the order of the tests does not change the result.
        /// </summary>
        public static string ReturnBookName_ByAbreviation_Exact(string incPhrase, bool returnAbbrev)
        {
            // Only case is normalised; surrounding spaces are not trimmed, so " gen" does not
            // match. Input must not be null.
            incPhrase = incPhrase.ToLower();
            // "Gén" lowercases to "gén" and matches here just like "gen".
            if (incPhrase.Equals("gen") | incPhrase.Equals("gén"))
                if (returnAbbrev)
                    return "Gen";
                else
                    return "Genesis";

            // Both "ex" and "éx" are accepted as the whole input.
            if (incPhrase.Equals("ex") | incPhrase.Equals("éx"))
                if (returnAbbrev)
                    return "Ex";
                else
                    return "Exodus";

            if (incPhrase.Equals("lev"))
                if (returnAbbrev)
                    return "Lev";
                else
                    return "Leviticus";

            if (incPhrase.Equals("num") | incPhrase.Equals("núm"))
                if (returnAbbrev)
                    return "Num";
                else
                    return "Numbers";

            if (incPhrase.Equals("deut"))
                if (returnAbbrev)
                    return "Deut";
                else
                    return "Deuteronomy";

            // "jos" and "josh" are accepted; the full "josué" is not, as only exact keys match.
            if (incPhrase.Equals("josh") | incPhrase.Equals("jos"))
                if (returnAbbrev)
                    return "Josh";
                else
                    return "Joshua";

            if (incPhrase.Equals("judg") | incPhrase.Equals("juec"))
                if (returnAbbrev)
                    return "Judg";
                else
                    return "Judges";

            if (incPhrase.Equals("ruth"))
                return "Ruth";

            if (incPhrase.Equals("1 sam"))
                if (returnAbbrev)
                    return "1 Sam";
                else
                    return "1 Samuel";

            if (incPhrase.Equals("2 sam"))
                if (returnAbbrev)
                    return "2 Sam";
                else
                    return "2 Samuel";


            if (incPhrase.Equals("1 kin") | incPhrase.Equals("1 rey"))
                if (returnAbbrev)
                    return "1 King";
                else
                    return "1 Kings";

            if (incPhrase.Equals("2 kin") | incPhrase.Equals("2 rey"))
                if (returnAbbrev)
                    return "2 King";
                else
                    return "2 Kings";

            if (incPhrase.Equals("1 chr") | incPhrase.Equals("1 crón"))
                if (returnAbbrev)
                    return "1 Chr";
                else
                    return "1 Chronicles";

            if (incPhrase.Equals("2 chr") | incPhrase.Equals("2 crón"))
                if (returnAbbrev)
                    return "2 Chr";
                else
                    return "2 Chronicles";

            // Ezra ignores returnAbbrev; "esd" is the only Spanish key.
            if (incPhrase.Equals("ezra") | incPhrase.Equals("esd"))
                return "Ezra";

            if (incPhrase.Equals("neh"))
                if (returnAbbrev)
                    return "Neh";
                else
                    return "Nehemiah";


            if (incPhrase.Equals("esth"))
                if (returnAbbrev)
                    return "Esth";
                else
                    return "Esther";


            if (incPhrase.Equals("job"))
                return "Job";


            // Only the bare "ps" matches; "psalms" or "salmos" give "".
            if (incPhrase.Equals("ps"))
                if (returnAbbrev)
                    return "Ps";
                else
                    return "Psalms";


            if (incPhrase.Equals("prov"))
                if (returnAbbrev)
                    return "Prov";
                else
                    return "Proverbs";


            if (incPhrase.Equals("eccl") | incPhrase.Equals("ecl"))
                if (returnAbbrev)
                    return "Eccl";
                else
                    return "Ecclesiastes";

            if (incPhrase.Equals("song") | incPhrase.Equals("cant"))
                if (returnAbbrev)
                    return "Song";
                else
                    return "Song of Solomon";


            // Exact equality means "is" matches only the text "is" itself, unlike the Contains
            // version.
            if (incPhrase.Equals("is"))
                if (returnAbbrev)
                    return "Is";
                else
                    return "Isaiah";


            if (incPhrase.Equals("jer"))
                if (returnAbbrev)
                    return "Jer";
                else
                    return "Jeremiah";


            if (incPhrase.Equals("lam"))
                if (returnAbbrev)
                    return "Lam";
                else
                    return "Lamentations";


            if (incPhrase.Equals("ezek") | incPhrase.Equals("ezeq"))
                if (returnAbbrev)
                    return "Ezek";
                else
                    return "Ezekiel";


            if (incPhrase.Equals("dan"))
                if (returnAbbrev)
                    return "Dan";
                else
                    return "Daniel";


            if (incPhrase.Equals("hos") | incPhrase.Equals("oseas"))
                if (returnAbbrev)
                    return "Hos";
                else
                    return "Hosea";


            if (incPhrase.Equals("joel"))
                return "Joel";


            if (incPhrase.Equals("amos") | incPhrase.Equals("amós"))
                return "Amos";


            if (incPhrase.Equals("obad") | incPhrase.Equals("abd"))
                if (returnAbbrev)
                    return "Obad";
                else
                    return "Obadiah";


            if (incPhrase.Equals("jon"))
                if (returnAbbrev)
                    return "Jon";
                else
                    return "Jonah";


            if (incPhrase.Equals("mic") | incPhrase.Equals("miq"))
                if (returnAbbrev)
                    return "Mic";
                else
                    return "Micah";


            if (incPhrase.Equals("nah"))
                if (returnAbbrev)
                    return "Nah";
                else
                    return "Nahum";


            if (incPhrase.Equals("hab"))
                if (returnAbbrev)
                    return "Hab";
                else
                    return "Habakkuk";


            if (incPhrase.Equals("zeph") | incPhrase.Equals("sof"))
                if (returnAbbrev)
                    return "Zeph";
                else
                    return "Zephaniah";


            if (incPhrase.Equals("hag"))
                if (returnAbbrev)
                    return "Hag";
                else
                    return "Haggai";


            if (incPhrase.Equals("zech") | incPhrase.Equals("zaca"))
                if (returnAbbrev)
                    return "Zech";
                else
                    return "Zechariah";


            if (incPhrase.Equals("mal"))
                if (returnAbbrev)
                    return "Mal";
                else
                    return "Malachi";


            // "mat" and "matt" both give Matthew; "mateo" is not a key.
            if (incPhrase.Equals("matt") | incPhrase.Equals("mat"))
                if (returnAbbrev)
                    return "Matt";
                else
                    return "Matthew";


            if (incPhrase.Equals("mark") | incPhrase.Equals("marc"))
                return "Mark";


            if (incPhrase.Equals("luke") | incPhrase.Equals("lucas"))
                return "Luke";


            if (incPhrase.Equals("1 john") | incPhrase.Equals("1 juan"))
                return "1 John";


            if (incPhrase.Equals("2 john") | incPhrase.Equals("2 juan"))
                return "2 John";


            if (incPhrase.Equals("3 john") | incPhrase.Equals("3 juan"))
                return "3 John";


            if (incPhrase.Equals("john") | incPhrase.Equals("juan"))
                return "John";


            if (incPhrase.Equals("acts") | incPhrase.Equals("hech"))
                return "Acts";


            if (incPhrase.Equals("rom"))
                if (returnAbbrev)
                    return "Rom";
                else
                    return "Romans";

            if (incPhrase.Equals("1 cor"))
                if (returnAbbrev)
                    return "1 Cor";
                else
                    return "1 Corinthians";


            if (incPhrase.Equals("2 cor"))
                if (returnAbbrev)
                    return "2 Cor";
                else
                    return "2 Corinthians";


            if (incPhrase.Equals("gal") | incPhrase.Equals("gál"))
                if (returnAbbrev)
                    return "Gal";
                else
                    return "Galatians";


            if (incPhrase.Equals("eph") | incPhrase.Equals("efe"))
                if (returnAbbrev)
                    return "Eph";
                else
                    return "Ephesians";


            // Philemon is tested further down; with equality tests that order does not matter,
            // since "philem" never equals "phil".
            if (incPhrase.Equals("phil") | incPhrase.Equals("fili"))
                if (returnAbbrev)
                    return "Phil";
                else
                    return "Philippians";


            if (incPhrase.Equals("col"))
                if (returnAbbrev)
                    return "Col";
                else
                    return "Colossians";


            if (incPhrase.Equals("1 thess") | incPhrase.Equals("1 tes"))
                if (returnAbbrev)
                    return "1 Thess";
                else
                    return "1 Thessalonians";


            if (incPhrase.Equals("2 thess") | incPhrase.Equals("2 tes"))
                if (returnAbbrev)
                    return "2 Thess";
                else
                    return "2 Thessalonians";


            if (incPhrase.Equals("1 tim"))
                if (returnAbbrev)
                    return "1 Tim";
                else
                    return "1 Timothy";


            if (incPhrase.Equals("2 tim"))
                if (returnAbbrev)
                    return "2 Tim";
                else
                    return "2 Timothy";

            if (incPhrase.Equals("titus") | incPhrase.Equals("tito"))
                return "Titus";


            // Accepts "philem" or "filemón" exactly.
            if (incPhrase.Equals("philem") | incPhrase.Equals("filemón"))
                if (returnAbbrev)
                    return "Philem";
                else
                    return "Philemon";


            if (incPhrase.Equals("heb"))
                if (returnAbbrev)
                    return "Heb";
                else
                    return "Hebrews";


            if (incPhrase.Equals("james") | incPhrase.Equals("sant"))
                return "James";


            if (incPhrase.Equals("1 pet") | incPhrase.Equals("1 ped"))
                if (returnAbbrev)
                    return "1 Pet";
                else
                    return "1 Peter";


            if (incPhrase.Equals("2 pet") | incPhrase.Equals("2 ped"))
                if (returnAbbrev)
                    return "2 Pet";
                else
                    return "2 Peter";


            if (incPhrase.Equals("jude") | incPhrase.Equals("judas"))
                return "Jude";


            if (incPhrase.Equals("rev") | incPhrase.Equals("apoc"))
                if (returnAbbrev)
                    return "Rev";
                else
                    return "Revelation";


            // Input equalled no key.
            return "";
        }
    }
}
