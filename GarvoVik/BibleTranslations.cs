/*
 * Reads the list of available Bible translations from Translations.xml in the install folder into
 * Translation_List, creating one new BibleTranslations per entry with its full name, abbreviation
 * and library file name. Calling SetTranslationLibrary on one of those entries then loads its
 * library file into XML_Library, so Library_Name has to be set before that call.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Linq;
using System.Collections;

namespace GarvoVik
{
    public class BibleTranslations
    {
        public BibleTranslations()
        {
        }

        public ArrayList Translation_List {get;set;}

        public String Full_Name { get; set; }
        public String Abbreviation { get; set; }
        public String Library_Name { get; set; }
        
        public XDocument XML_Library { get; set; }

        /// <summary>
        /// Builds the path from the install path, the BibleTranslations folder and Library_Name,
        /// then loads that file as an XDocument.
        /// </summary>
        public void SetTranslationLibrary()
        {
            //Load Translation XMLs
             XML_Library = XDocument.Load(Path.Combine(Cache.getAppInstallPath() + "\\includes\\BibleTranslations\\" + Library_Name));
        }
    
        public void GetAvailableTranslations()
        {
            Translation_List = new ArrayList();

            //Load Translation Listing XML
            XmlTextReader reader = new XmlTextReader(Cache.getAppInstallPath() + "\\includes\\BibleTranslations" + "\\Translations.xml");
            reader.XmlResolver = null;
            // With whitespace nodes dropped, ReadEndElement leaves the reader directly on the next
            // ThisVersion start or on the closing wrapper, and the loop test below relies on that.
            reader.WhitespaceHandling = WhitespaceHandling.None;

            // This skips the declaration and wrapper elements up to the first entry, or to the end
            // of a file that lists none.
            while (reader.Name != "ThisVersion" && !reader.EOF)
            {
                reader.Read();
            }
           
            while (reader.Name == "ThisVersion")
            {
               
                BibleTranslations translation = new BibleTranslations();

                // Each entry must hold FullName, Abbreviation and LibraryName in exactly that
                // order; a missing or reordered child makes these reads throw an XmlException.
                reader.ReadStartElement("ThisVersion");
                translation.Full_Name = reader.ReadElementString("FullName");
                translation.Abbreviation = reader.ReadElementString("Abbreviation");
                translation.Library_Name = reader.ReadElementString("LibraryName");
                reader.ReadEndElement();

                Translation_List.Add(translation); 
            }

            reader.Close();

        }
    }
}
