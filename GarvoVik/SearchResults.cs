/*
 * Parses a search-response XML string into a list of result objects of this same class. The XML
 * constructor hands the string to ConstructSearchResult_ObjectArray. That method finds every
 * def:Result element at any depth and, for each one, builds a fresh instance through the
 * parameterless constructor. It fills that instance's flags, ID, song number, title, authors and
 * keys. The outer instance only holds the list in SearchResultObjects, and its own per-song fields
 * stay unset.
 */
using System;
using System.Collections;
using System.Xml;

namespace GarvoVik
{
    public class SearchResults
    {
        private string authorString;
        private bool hasChordSheet;
        private bool hasHymnSheet;
        private bool hasLyrics;
        private bool hasSoundSample;
        private string id;
        private string songNumber;
        private string title;
        /// <summary>
        /// Starts empty so that an instance built with the parameterless constructor, including
        /// each parsed item, exposes an empty list rather than null; the XML constructor then
        /// replaces it with the parsed list.
        /// </summary>
        private ArrayList searchResultObjects = new ArrayList();
        /// <summary>
        /// For each parsed item, this list is passed to DalnoZo.Asset.ProcessNodeStringArrays
        /// together with the Authors and Author element names.
        /// </summary>
        private ArrayList authors = new ArrayList();
        private ArrayList keys = new ArrayList();

        public SearchResults()
        {
            
        }

        public SearchResults(string xmlResults)
        {
            // LoadXml runs outside the per-result try block, so a string that is not well-formed
            // XML throws out of this constructor instead of giving an empty list.
            searchResultObjects = this.ConstructSearchResult_ObjectArray(xmlResults);

        }

        /// <summary>
        /// The getter returns the live list, so changes a caller makes to it show up in this
        /// instance; the setter swaps the reference rather than copying items.
        /// </summary>
        public ArrayList SearchResultObjects
        {
            get
            {
                return searchResultObjects;
            }
            set
            {
                searchResultObjects = value;
            }
        }

        public ArrayList Authors
        {
            get
            {
                return authors;
            }
            set
            {
                authors = value;
            }
        }

        public string AuthorString
        {
            get
            {
                return authorString;
            }
            set
            {
                authorString = value;
            }
        }

        public bool HasChordSheet
        {
            get
            {
                return hasChordSheet;
            }
            set
            {
                hasChordSheet = value;
            }
        }

        public bool HasHymnSheet
        {
            get
            {
                return hasHymnSheet;
            }
            set
            {
                hasHymnSheet = value;
            }
        }

        public bool HasLyrics
        {
            get
            {
                return hasLyrics;
            }
            set
            {
                hasLyrics = value;
            }
        }

        public bool HasSoundSample
        {
            get
            {
                return hasSoundSample;
            }
            set
            {
                hasSoundSample = value;
            }
        }

        public ArrayList Keys
        {
            get
            {
                return keys;
            }
            set
            {
                keys = value;
            }
        }

        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public string SongNumber
        {
            get
            {
                return songNumber;
            }
            set
            {
                songNumber = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Returns an empty list when no Result element exists. Child lookups are relative to each
        /// result node, so only direct children in the def namespace count, and an element with the
        /// same local name but no namespace is not found.
        /// </summary>
        private ArrayList ConstructSearchResult_ObjectArray(string xmlString)
        {
            ArrayList results = new ArrayList();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlString);

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            // The def prefix exists only for the XPath queries; every query below must use it,
            // because an XPath name without a prefix matches only elements in no namespace.
            nsmgr.AddNamespace("def", "http://songselectapi.com/v1/types");

            XmlNodeList resultNodes;

            // The leading // searches the whole document, so Result elements nested at any depth
            // are picked up, in document order.
            resultNodes = xmlDoc.DocumentElement.SelectNodes("//def:Result", nsmgr);

            foreach (XmlNode resultNode in resultNodes)
            {
                SearchResults result = new SearchResults();

                // Any failure while reading a result, such as a missing child element making
                // SelectSingleNode return null, is swallowed, and the partly filled result is left
                // out; only results read in full are added.
                try
                {
                    // Convert.ToBoolean accepts only "True" or "False" text (any case, surrounding
                    // whitespace allowed); "1" or "0" throws and drops this result.
                    result.HasChordSheet = Convert.ToBoolean(resultNode.SelectSingleNode("def:HasChordSheet", nsmgr).InnerText);
                    result.HasHymnSheet = Convert.ToBoolean(resultNode.SelectSingleNode("def:HasHymnSheet", nsmgr).InnerText);
                    result.HasLyrics = Convert.ToBoolean(resultNode.SelectSingleNode("def:HasLyrics", nsmgr).InnerText);
                    result.HasSoundSample = Convert.ToBoolean(resultNode.SelectSingleNode("def:HasSoundSample", nsmgr).InnerText);
                    result.ID = resultNode.SelectSingleNode("def:ID", nsmgr).InnerText;
                    result.SongNumber = resultNode.SelectSingleNode("def:SongNumber", nsmgr).InnerText;
                    result.Title = resultNode.SelectSingleNode("def:Title", nsmgr).InnerText;


                    //****************special node processing*****************************/

                    result.AuthorString = DalnoZo.Asset.ProcessNodeStringArrays(resultNode, nsmgr, "Authors", "Author", result.Authors);
                    // Only the Keys list is filled here; whatever the call returns is discarded,
                    // unlike the Authors call, which stores its result in AuthorString.
                    DalnoZo.Asset.ProcessNodeStringArrays(resultNode, nsmgr, "Keys", "Key", result.Keys);
                    results.Add(result);
                }

                catch (Exception)
                {

                }
            }
            // Holds only the fully read items, in the order their Result elements appear in the
            // XML.
            return results;
        }

    }


}
