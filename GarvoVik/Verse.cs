/*
 * Plain data holder for one verse: book, chapter, verse number, text and translation, all kept as
 * strings.
 */
namespace GarvoVik
{
    /// <summary>
    /// Bible Verse a representation of a bible verse.
    /// </summary>
    public class Verse
    {
        public Verse()
        { 
        
        }

        /// <summary>
        /// Copies each argument into the property of the same name without trimming or checking for
        /// null.
        /// </summary>
        public Verse(string book, string chapter, string verseNumber, string verseText, string translation)
        {
            this.Book = book;
            this.Chapter = chapter;
            this.VerseNumber = verseNumber;
            this.VerseText = verseText;
            this.Translation = translation;
        }

        public string Book { get; set; }
        public string Chapter { get; set; }
        public string VerseNumber { get; set; }
        public string VerseText { get; set; }
        public string Translation { get; set; }
    }
}
