using System;
using System.Collections.Generic;
using System.Linq;

namespace GarvoVik
{
    /// <summary>
    /// Turns a typed query and the book, chapter and verse filter boxes into a search type, a match
    /// method and filter values.
    /// </summary>
    public class SearchParameters
    {
        public SearchParameters()
        { 
        
        }

        /// <summary>
        /// None of the string arguments may be null, because each is trimmed. Filter_Verse_End
        /// starts as "--", which means no end of range.
        /// </summary>
        public SearchParameters(BibleTranslations _thisTranslation, string _searchQuery, string _book, string _chapter, string _verse)
        {
            this.CurrentTranslation = _thisTranslation;

            if (this.CurrentTranslation.XML_Library == null)
            {// No translations are loaded
                this.CurrentTranslation.SetTranslationLibrary();
            }

            this.Search_Query = _searchQuery.Trim();
            this.Filter_Book = _book.Trim();
            this.Filter_Chapter = _chapter.Trim();
            this.Filter_Verse = _verse.Trim();
            this.Filter_Verse_End = "--";

            this.DetermineSearchTypeAlgorithm();
        }

        public BibleTranslations CurrentTranslation { get; set; }
        public SearchType Enum_SearchType { get; set; }
        public SearchMethod Enum_SearchMethod { get; set; }
        public string Search_Query { get; set; }
        public string Filter_Book { get; set; }
        public string Filter_Chapter { get; set; }
        public string Filter_Verse { get; set; }
        public string Filter_Verse_End { get; set; }

        private void DetermineSearchTypeAlgorithm()
        {
            //Declare the inital state
            this.Enum_SearchType = SearchType.NONE;

            // With an empty query, browsing needs both a book and a chapter chosen; "Any" and "--"
            // are the unselected values.
            if (this.Search_Query == "")
            {// Neither a specific book or range
                // Filter set with only book and not the chapter
                if (this.Filter_Book != "Any" && this.Filter_Chapter != "--")
                {
                    this.Enum_SearchType = SearchType.BROWSE_SEARCH;
                }
            
            }
            else
            {// Something is in the search box
                this.Enum_SearchType = SearchType.PHRASE;
                this.Enum_SearchMethod = SearchMethod.FUZZY;

                bool incHasQuotes = false;

                // Two or more double quotes switch to an exact match. A single quote leaves
                // IndexOf equal to LastIndexOf, so the search stays fuzzy.
                if (this.Search_Query.IndexOf('"') != this.Search_Query.LastIndexOf('"'))
                {                
                    incHasQuotes = true;
                    this.Enum_SearchMethod = SearchMethod.EXACT;
                }

                string incBook = BibleSearch.ReturnBookName(this.Search_Query);

                // A colon or a recognised book name marks a verse reference, unless the query is
                // quoted.
                if (incHasQuotes == false && ((this.Search_Query.Contains(":") ) | incBook != ""))
                {
                    this.Enum_SearchType = SearchType.VERSE;
                }

                // When a book is already chosen in the filter, a book name typed in the query is
                // searched as a phrase within that book.
                if (incBook != "" && this.Filter_Book != "Any")
                {
                    this.Enum_SearchType = SearchType.PHRASE;
                }

                #region Examples of an order search
                //joh 3
                //jude
                //book chapter verse number (Toll) joh 3 5
                //book chapter colin verse number (Rigt) FULL joh 3:5
                //book abreviated chapter colin verseNumber (Toll) jo 3:5
                #endregion
                
                if (this.Enum_SearchType == SearchType.PHRASE & this.Search_Query.Contains(" "))
                {// Test to see if the book is abreviated follwed by a spaceand chapter number
                    // For "joh 3" the text before the last space is "joh" and the text after it is
                    // "3". A non-numeric tail makes Convert throw, and the empty catch keeps the
                    // search as PHRASE.
                    try
                    {
                        // Cut off everything before the last space, in the example above "joh"
                        int endIndex = this.Search_Query.LastIndexOf(" ");
                        string incBookAbrev = this.Search_Query.Substring(0, endIndex).Trim();
                        int chapterNum = Convert.ToInt32(this.Search_Query.Remove(0, endIndex).Trim());
                        incBookAbrev = BibleSearch.ReturnBookName_ByAbreviation_Exact(incBookAbrev, false);
                        if (incBookAbrev != "")
                        {
                            incBook = incBookAbrev;
                            this.Enum_SearchType = SearchType.VERSE;
                        }
                    }
                    catch { }
                }

                
                if (this.Enum_SearchType == SearchType.VERSE)
                {
                    if (incBook == "")
                    {// Test to see if a perfect match (not including chapter and verse)
                        // Used to test if incomplete query "jo 3:5" java was found
                        incBook = BibleSearch.ReturnBookName_ByAbreviation_Contains(this.Search_Query, false);
                    }

                    // The chapter is read from the whole query, not from the chapter filter.
                    this.Filter_Chapter = ReturnChapterName(this.Search_Query, this.CurrentTranslation);

                    if(this.Filter_Chapter != ""){
                        this.Filter_Verse = ReturnVerseName(this.Search_Query);
                        // "3:5-8" gives Filter_Verse "5" and Filter_Verse_End "8". Any parts after
                        // a second dash are dropped, and "5-" leaves an empty end, which becomes
                        // "--" below.
                        if (this.Filter_Verse.Contains('-'))
                        {// Multiple verses were listed as a search
                            string[] verses = this.Filter_Verse.Split('-');
                            this.Filter_Verse = verses[0];
                            this.Filter_Verse_End = verses[1];
                        }
                    }

                    if (this.Filter_Chapter == "")
                    {
                        this.Filter_Chapter = "--";
                    }
                    if (this.Filter_Verse == "")
                    {
                        this.Filter_Verse = "--";
                    }
                    if (this.Filter_Verse_End == "")
                    {
                        this.Filter_Verse_End = "--";
                    }

                    // Without a chapter the query cannot be a reference, so it falls back to a
                    // phrase search.
                    if (this.Filter_Chapter == "--")
                    {// Chapter is not listed return to the start
                        this.Enum_SearchType = SearchType.PHRASE;
                    }
                    else if (incBook != "")
                    {// Not required but used later for setting combobox items
                        this.Filter_Book = incBook;
                    }
                }

                // With no book chosen, phrases shorter than 3 characters produce no search at all.
                if (this.Filter_Book == "Any" & this.Enum_SearchType == SearchType.PHRASE && this.Search_Query.Length < 3)
                {// Book is not selected and the phrase is not long enough
                    this.Enum_SearchType = SearchType.NONE;
                }
            }
        }

        /// <summary>
        /// Returns the verse part after the colon: "john 3:16" gives "16". A range such as "5-8" is
        /// returned unchecked, and anything else that is not numeric gives "". The int round trip
        /// turns "05" into "5".
        /// </summary>
        public static string ReturnVerseName(string incPhrase)
        {
            try
            {
                incPhrase = incPhrase.ToLower();
                string incBook = BibleSearch.ReturnBookName(incPhrase).ToLower();
                string retVerse = "";

                if (incPhrase.Contains(":"))
                {
                    if (incBook != "")
                    {
                        // The book name is removed before splitting, so only the text after the
                        // first colon is used; "1:2:3" gives "2".
                        retVerse = incPhrase.Replace(incBook, "").Split(':')[1].Trim();
                    }
                    else
                    {
                        retVerse = incPhrase.Split(':')[1].Trim();
                    }
                }
                else
                {
                    return "";// No colin found
                }

                try
                {///Secondary verification only Numbers will pass
                    if (retVerse.Contains('-'))
                    {
                        return retVerse;// Verse is a range
                    }
                    return Convert.ToInt32(retVerse).ToString();
                }
                catch {
                    return "";
                }

            }
            catch
            {
                return "";

            }
        }

        /// <summary>
        /// Returns the chapter as an integer string, or "" when no number can be found or any step
        /// throws.
        /// </summary>
        public static string ReturnChapterName(string incPhrase, BibleTranslations CurrentTranslation)
        {
            try
            {
                incPhrase = incPhrase.ToLower();
                //For this to work correctly a chapter number or collin must be mentioned!!
                string incBook = BibleSearch.ReturnBookName(incPhrase);

                if (incBook == "")
                {// Found the Book by Abreviation path
                    incBook = BibleSearch.ReturnBookName_ByAbreviation_Contains(incPhrase, true);
                }

                
                // For the RV translation, a book name not found in the query text is mapped
                // through the Spanish name lookup before it is stripped.
                if (CurrentTranslation.Abbreviation == "RV" & !incPhrase.Contains(incBook))
                {// Spanish translation and book name is different than search result
                    // Result was found in the english translation path

                    incBook = BibleSearch.ReturnBookName_TranslateSpanish_EnglishBase(incBook, true);
                }

                incBook = incBook.ToLower();

                string retChap = "";

                if (incPhrase.Contains(":"))
                {
                    if (incBook != "")
                    {
                        string[] referenceParts = incPhrase.Replace(incBook, "").Split(':');

                        retChap = referenceParts[0].Trim();
                        // If what is left still resolves to a book name, the number is taken to
                        // belong to a numbered book, so only part of the book name is stripped.
                        string testChap = BibleSearch.ReturnBookName(retChap);
                        if (testChap != "")
                        {
                            //Numbered books must be treated abreviated.
                            retChap = referenceParts[0].Replace(referenceParts[0].Substring(0,incBook.Length-1), "").Trim();
                        }
                    }
                    else
                    {
                        retChap = incPhrase.Split(':')[0].Trim();
                    }
                }
                else
                {// No Colin
                    
                    retChap = incPhrase.Replace(incBook, "").Trim();
                    string testChap = BibleSearch.ReturnBookName(retChap);
                    if (testChap != "")
                    {
                        //Numbered books must be treated abreviated.
                        retChap = incPhrase.Replace(incBook.Substring(0, incBook.Length-1), "").Trim();
                    }
                }

                try
                {///Secondary verification only Numbers will pass
                    // Only whole numbers pass; Convert throws on anything else, which ends in "".
                    // Leading zeros are dropped.
                    return Convert.ToInt32(retChap).ToString();
                }
                catch
                {
                    return "";
                }
    
            }
            catch
            {
                return "";

            }
        }

        public enum SearchType
        {
            NONE,
            VERSE,
            BROWSE_SEARCH,
            PHRASE,
            BOOKMARKS
        }

        public enum SearchMethod
        {
            EXACT,
            FUZZY
        }
    }
}
