using System;
using System.Collections;
using System.Xml;

namespace DalnoZo
{
    [Serializable]
    public class Asset
    {
        /// <summary>
        /// The parameterless constructors leave the list properties null until they are set.
        /// </summary>
        public Asset()
        {
        }

        public Asset(string xmlResults)
        {
            // constructor for Asset Get Result call 
            this.ConstructFromSingleAssetNode(xmlResults);
        }

        public Asset(XmlNode thisNode, XmlNamespaceManager xmlnsManager, XmlDocument XLoader)
        {
            this.ConstructAssetObject(thisNode, xmlnsManager, XLoader);
        }


        // variants is a list of Variants class instances,
        // the full details for downloading
        public ArrayList Variants { get; set; }

        // categories is a list of Categories class instances
        public ArrayList Categories { get; set; }

        // the variant object for when a user picks a download
        public Variants SelectedDownloadVariant { get; set; }
        public string ID { get; set; }
        public string Site { get; set; }
        public string SiteLink { get; set; }
        public string DownloadCount { get; set; }
        public string Rating { get; set; }
        public string FavoriteCount { get; set; }
        public string CreateDate { get; set; }
        public string AssetType_Number { get; set; }
        public string Keywords { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        // the actual URLs for given assets
        public string Preview_Small { get; set; }
        public string Preview_Medium { get; set; }
        public string Preview_Large { get; set; }
        public string Preview_Movie { get; set; }
        public ArrayList Preview_Small_PPSlides { get; set; }
        public ArrayList Preview_Large_PPSlides { get; set; }

        // this is used to determine the asset primary type
        public ASSET_TYPE AssetType_Enum { get; set; }

        // this is used for favoriting
        public FAVORITE_STATUS Favorite_Status { get; set; }

        public enum ASSET_TYPE
        {
            VIDEO,
            PHOTO,
            POWERPOINT,
            BACKGROUND,
            OTHER
        }

        public enum FAVORITE_STATUS
        {
            FAVORITED,
            NOT_FAVORITED
        }

        private void ConstructFromSingleAssetNode(string xmlString)
        {
            // declare the resulting xml
            XmlDocument xmlDoc = new XmlDocument();

            //load the xml into the object
            xmlDoc.LoadXml(xmlString);

            // create name space manager for XPath
            XmlNamespaceManager xmlMan = new XmlNamespaceManager(xmlDoc.NameTable);
            // The "def" prefix is mapped to the empty namespace so that XPath like "def:asset"
            // matches the reply's unqualified elements. XPath cannot match them without a prefix
            // here.
            xmlMan.AddNamespace("def", "");

            // select the node within the xml for the details
            // node which contains all asset information
            XmlNode thisNode = xmlDoc.DocumentElement.SelectSingleNode("def:asset", xmlMan);
            ConstructAssetObject(thisNode, xmlMan, xmlDoc);
        }

        public void ConstructAssetObject(XmlNode thisNode, XmlNamespaceManager xmlnsManager, XmlDocument XLoader)
        {
            // parse site
            Site = thisNode.SelectSingleNode("def:site", xmlnsManager).InnerText;
            // parse keywords
            Keywords = thisNode.SelectSingleNode("def:keywords", xmlnsManager).InnerText;
            // parse label
            Label = thisNode.SelectSingleNode("def:label", xmlnsManager).InnerText;
            // parse favorite count
            FavoriteCount = thisNode.SelectSingleNode("def:favorites", xmlnsManager).InnerText;
            // parse download count
            DownloadCount = thisNode.SelectSingleNode("def:downloads", xmlnsManager).InnerText;
            // parse ID
            ID = thisNode.SelectSingleNode("def:id", xmlnsManager).InnerText;
            // parse site link
            SiteLink = thisNode.SelectSingleNode("def:site_link", xmlnsManager).InnerText;
            // parse date
            CreateDate = thisNode.SelectSingleNode("def:create_date", xmlnsManager).InnerText;
            // parse description
            Description = thisNode.SelectSingleNode("def:description", xmlnsManager).InnerText;
            // the Asset type number
            AssetType_Number = thisNode.SelectSingleNode("def:asset_type", xmlnsManager).InnerText;
            // the Asset name
            Name = thisNode.SelectSingleNode("def:name", xmlnsManager).InnerText;
            // the asset rating
            Rating = thisNode.SelectSingleNode("def:rating", xmlnsManager).InnerText;
            // parse variants
            // create a node list for variant info
            XmlNodeList xVariantNodeList = thisNode.SelectNodes(".//def:variant", xmlnsManager);
            this.Variants = new ArrayList();
            // Only the variant elements under thisNode are read, so each asset in a list reply
            // keeps its own set.
            foreach (XmlNode variantNode in xVariantNodeList)
            {
                // A variant missing any of the four child elements throws when InnerText is read,
                // and is skipped without trace. The remaining variants are still added.
                try
                {
                    Variants thisVariant = new Variants(
                       variantNode.SelectSingleNode("def:v_id", xmlnsManager).InnerText.Trim(),
                       variantNode.SelectSingleNode("def:v_desc", xmlnsManager).InnerText.Trim(),
                       variantNode.SelectSingleNode("def:v_extension", xmlnsManager).InnerText.Trim(),
                       variantNode.SelectSingleNode("def:v_size", xmlnsManager).InnerText.Trim());

                    this.Variants.Add(thisVariant);
                }
                catch (Exception)
                {
                }
            }

            // parse categories
            // create a node list for categories
            XmlNodeList xCategoryNodeList = thisNode.SelectNodes(".//def:category", xmlnsManager);
            this.Categories = new ArrayList();
            foreach (XmlNode categoryNode in xCategoryNodeList)
            {
                try
                {
                    Categories thisCategory = new Categories(
                    categoryNode.SelectSingleNode("def:cat_id", xmlnsManager).InnerText.Trim(),
                    categoryNode.SelectSingleNode("def:cat_order", xmlnsManager).InnerText.Trim(),
                    categoryNode.SelectSingleNode("def:cat_name", xmlnsManager).InnerText.Trim(),
                    categoryNode.SelectSingleNode("def:cat_parent_id", xmlnsManager).InnerText.Trim(),
                    categoryNode.SelectSingleNode("def:cat_site_link", xmlnsManager).InnerText.Trim(),
                    categoryNode.SelectSingleNode("def:cat_current", xmlnsManager).InnerText.Trim());

                    this.Categories.Add(thisCategory);
                }
                catch (Exception)
                { }
            }

            // The raw text is compared with no trimming, so " 28" or an empty value falls through
            // to OTHER.
            switch (this.AssetType_Number)
            {
                case "28":
                    // Photos
                    this.AssetType_Enum = ASSET_TYPE.PHOTO;
                    break;
                case "8":
                    // Backgrounds
                    this.AssetType_Enum = ASSET_TYPE.BACKGROUND;
                    break;
                case "13":
                case "32":
                    // PowerPoints
                    this.AssetType_Enum = ASSET_TYPE.POWERPOINT;
                    break;
                case "15":
                case "17":
                case "18":
                case "31":
                    // wmv Videos and mp4
                    this.AssetType_Enum = ASSET_TYPE.VIDEO;
                    break;
                default:
                    this.AssetType_Enum = ASSET_TYPE.OTHER;
                    break;
            }

            // parse preview stuff
            // select the node within the xml for the details
            // node which contains preview stuff
            XmlNode assetUrlNode = thisNode.SelectSingleNode("def:asset_image_preview_urls", xmlnsManager);
            // A missing preview block or missing small or medium preview throws here. When called
            // from AssetResultList, that drops the whole asset.
            this.Preview_Small = assetUrlNode.SelectSingleNode("def:small_preview", xmlnsManager).InnerText;
            this.Preview_Medium = assetUrlNode.SelectSingleNode("def:medium_preview", xmlnsManager).InnerText;
            // OTHER fills no large, movie or slide previews, and those properties stay null.
            switch (this.AssetType_Enum)
            {
                case ASSET_TYPE.PHOTO:
                case ASSET_TYPE.BACKGROUND:
                    this.Preview_Large = assetUrlNode.SelectSingleNode("def:large_preview", xmlnsManager).InnerText;
                    break;
                case ASSET_TYPE.VIDEO:
                    this.Preview_Movie = assetUrlNode.SelectSingleNode("def:movie_preview", xmlnsManager).InnerText;
                    break;
                case ASSET_TYPE.POWERPOINT:
                    // get the image preview array
                    ArrayList asset_image_preview_urls_Array = Asset.CreateNodeArray(thisNode, xmlnsManager, "asset_image_preview_urls");
                    this.Preview_Small_PPSlides = new ArrayList();
                    this.Preview_Large_PPSlides = new ArrayList();
                    foreach (string thisURI in asset_image_preview_urls_Array)
                    {
                        // A slide URI goes to the small list only if it holds "/img_slide-" and to
                        // the large list only if it holds "/slide-". "/img_slide-" does not
                        // contain "/slide-", so ".../img_slide-1.jpg" lands only in the small list
                        // and ".../slide-1.jpg" only in the large list.
                        if (thisURI.Contains(@"/img_slide-"))
                        {
                            this.Preview_Small_PPSlides.Add(thisURI);
                        }
                        if (thisURI.Contains(@"/slide-"))
                        {
                            this.Preview_Large_PPSlides.Add(thisURI);
                        }
                    }
                    break;
            }
            // Parsing always starts an asset as not favorited, whatever the reply holds.
            this.Favorite_Status = FAVORITE_STATUS.NOT_FAVORITED;
        }

        public static string ProcessNodeStringArrays(XmlNode thisNode, XmlNamespaceManager xmlMan, string parentNode, string searchedNode, ArrayList thisArray)
        {
            string returnThis = "";
            bool firstBuilt = true;
            // create a node list for this parent which contains all asset information
            foreach (Object thisObj in thisNode.SelectNodes("def:" + parentNode, xmlMan))
            {
                // Enumerating an XmlNode walks its child nodes, so each child element of the
                // matched parent adds one entry. Text or comment children are added too.
                foreach (XmlNode subNode in (XmlNode)thisObj)
                {
                    thisArray.Add(subNode.InnerText);
                    if (firstBuilt)
                        returnThis += subNode.InnerText.Trim();
                    else
                        returnThis += ", " + subNode.InnerText.Trim();
                    // The list keeps untrimmed text while the string is trimmed. Children "a" and
                    // " b" give list entries "a" and " b" and the string "a, b".
                    firstBuilt = false;
                }
            }
            return returnThis;
        }

        /// <summary>
        /// The result holds the inner text of every child of every matching parent, in document
        /// order. It is empty when no parent matches.
        /// </summary>
        public static ArrayList CreateNodeArray(XmlNode thisNode, XmlNamespaceManager xmlMan, string parentNode)
        {
            ArrayList returnThis = new ArrayList();
            // create a node list for this parent which contains all asset information
            foreach (Object thisObj in thisNode.SelectNodes("def:" + parentNode, xmlMan))
            {
                foreach (XmlNode subNode in (XmlNode)thisObj)
                {
                    returnThis.Add(subNode.InnerText);
                }
            }
            return returnThis;
        }

        /// <summary>
        /// Child elements are compared by their qualified Name, which includes any prefix. The
        /// first match across all matching parents wins, and an empty string is returned when
        /// nothing matches.
        /// </summary>
        public static string GetNodeFromArray(XmlNode thisNode, XmlNamespaceManager xmlMan, string parentNode, string getThis)
        {
            // create a node list for this parent which contains all asset information
            foreach (Object thisObj in thisNode.SelectNodes("def:" + parentNode, xmlMan))
            {
                foreach (XmlNode subNode in (XmlNode)thisObj)
                {
                    if (subNode.Name.Equals(getThis))
                    {
                        return subNode.InnerText;
                    }
                }
            }
            return "";
        }
    }


    [Serializable]
    public class AssetResultList
    {
        public AssetResultList()
        {
            // The list starts empty so callers can enumerate it before any reply is parsed.
            this.FentaroResultObjects = new System.Collections.ArrayList();
        }
        // constructor does the work on whatever XMLString is passed
        public AssetResultList(string xmlResults)
        {
            this.FentaroResultObjects = this.ConstructResult_ObjectArray(xmlResults);
        }
        // holds a list of asset objects
        public System.Collections.ArrayList FentaroResultObjects { get; set; }

        private System.Collections.ArrayList ConstructResult_ObjectArray(string xmlString)
        {
            //declare the return object
            System.Collections.ArrayList ret_objects = new System.Collections.ArrayList();

            // declare the resulting xml
            XmlDocument xmlDoc = new XmlDocument();

            // create name space manager for XPath
            XmlNamespaceManager xmlMan = new XmlNamespaceManager(xmlDoc.NameTable);
            // The manager shares the document's NameTable, so it can be built before the XML is
            // loaded.
            xmlMan.AddNamespace("def", "");

            //load the xml into the object
            xmlDoc.LoadXml(xmlString);

            //this is the result list which contains all the return nodes
            XmlElement root = xmlDoc.DocumentElement;

            // create a node list for all asset information
            XmlNodeList nodeList = root.SelectNodes("//def:asset", xmlMan);

            // loop through the nodes and get the asset information
            foreach (XmlNode thisNode in nodeList)
            {
                // parse asset information
                try
                {
                    ret_objects.Add(new Asset(thisNode, xmlMan, xmlDoc));

                }
                catch (Exception e)
                {
                    // A failing asset is left out of the result with only its message written to
                    // the console. An empty reply gives an empty list, not an error.
                    Console.Write(e.Message);
                }

            } // end loop through asset information

            return ret_objects;

        }

    }

    [Serializable]
    public class Categories
    {
        public Categories()
        {
        }

        public Categories(string _id, string _order, string _name, string _parentId, string _catSiteLink, string _isCurrent)
        {
            try
            {
                // A missing or non-numeric value makes Int32.Parse throw, and the id becomes -1. A
                // null value also ends up as -1.
                this.Id = Int32.Parse(_id);
            }
            catch
            {
                this.Id = -1;
            }
            // Order is kept as text, so sorting on it compares strings. For example, "10" sorts
            // before "9".
            this.Order = _order;
            this.Name = _name;
            this.CategorySiteLink = _catSiteLink;
            try
            {
                // Same rule as Id: an unparsable or absent parent gives -1. A parent of -1 cannot
                // be told apart from a real parent id of -1.
                this.ParentId = Int32.Parse(_parentId);
            }
            catch
            {
                this.ParentId = -1;
            }
            try
            {
                // Boolean.Parse accepts only "true" or "false" in any letter case, with
                // surrounding spaces allowed. "1", "yes" or empty give false.
                this.IsCurrent = Boolean.Parse(_isCurrent);
            }
            catch
            {
                this.IsCurrent = false;
            }
        }
        public int Id { get; set; }
        public string Order { get; set; }
        public string Name { get; set; }
        public int ParentId { get; set; }
        public string CategorySiteLink { get; set; }
        public bool IsCurrent { get; set; }
    }

    [Serializable]
    public class Variants
    {

        public Variants()
        {
        }

        public const string BTN_PPT_SD = "PPT SD";
        public const string BTN_PPT_HD = "PPT HD";
        public const string BTN_PHOTO_SD = "JPG SD";
        public const string BTN_PHOTO_HD = "JPG HD";
        /// <summary>
        /// These hold the same text as the photo constants, so a value compare cannot tell a
        /// background button from a photo button.
        /// </summary>
        public const string BTN_BACKGROUND_SD = "JPG SD";
        public const string BTN_BACKGROUND_HD = "JPG HD";
        public const string BTN_VIDEO_WMV_SD = "WMV SD";
        public const string BTN_VIDEO_MP4_SD = "MP4 SD";
        public const string BTN_VIDEO_MP4_HD = "MP4 HD";
        /// <summary>
        /// Button labels are plain strings. Changing one changes what any code matching on that
        /// text will find.
        /// </summary>
        public const string BTN_VIDEO_MP4_NOTEXT = "MP4 HDNT";

        public Variants(string _id, string _description, string _extension, string _size)
        {
            try
            {
                // An unparsable id becomes -1 rather than throwing, so a variant with a bad id is
                // still built.
                this.Id = Int32.Parse(_id);
            }
            catch
            {
                this.Id = -1;
            }
            this.Description = _description;
            this.Extension = _extension;
            this.Size = _size;
            // A freshly parsed variant has no link yet. The link is filled only by the
            // five-argument constructor.
            this.DownloadURL = "";
            this.DownloadState = DOWNLOAD_STATE.NONE;
            // Extension must not be null or ToUpper throws. An extension of "mp4" gives the name
            // "MP4".
            this.VariantAppName = Extension.ToUpper();
        }

        public Variants(string _id, string _description, string _extension, string _size, string _downloadUrl)
        {
            try
            {
                this.Id = Int32.Parse(_id);
            }
            catch
            {
                this.Id = -1;
            }
            this.Description = _description;
            this.Extension = _extension;
            this.Size = _size;
            this.DownloadURL = _downloadUrl;
            this.DownloadState = DOWNLOAD_STATE.NONE;
            // The same upper-casing rule as the four-argument constructor applies here.
            this.VariantAppName = Extension.ToUpper();
        }
        public int Id { get; set; }
        public string Description { get; set; }
        public string Extension { get; set; }
        public string Size { get; set; }
        public string DownloadURL { get; set; }
        public string VariantAppName { get; set; }
        public DOWNLOAD_STATE DownloadState { get; set; }

        //
        // returns the Variants object holding the download
        // details from the passed xml
        //
        public static Variants GetVariantDownload(string xmlString)
        {
            // declare the resulting xml
            XmlDocument xmlDoc = new XmlDocument();

            //load the xml into the object
            xmlDoc.LoadXml(xmlString);

            // this is the result list which contains all the return nodes
            XmlElement root = xmlDoc.DocumentElement;

            // create name space manager for XPath
            XmlNamespaceManager xmlMan = new XmlNamespaceManager(xmlDoc.NameTable);
            xmlMan.AddNamespace("def", "");

            // select the node within the xml for the details
            // node which contains the download stuff
            XmlNode assetDownloadNode = root.SelectSingleNode("//def:variant_download", xmlMan);

            string download_url = assetDownloadNode.SelectSingleNode("def:v_download_url", xmlMan).InnerText;
            string returned_name = assetDownloadNode.SelectSingleNode("def:v_name", xmlMan).InnerText;
            string returned_size = assetDownloadNode.SelectSingleNode("def:v_size", xmlMan).InnerText;
            string returned_extension = assetDownloadNode.SelectSingleNode("def:v_extension", xmlMan).InnerText;

            // The description is left empty, and only the id, extension, size and link come from
            // the reply.
            return new Variants(assetDownloadNode.SelectSingleNode("def:v_id", xmlMan).InnerText,
            "",
            returned_extension,
            returned_size,
            download_url);
        }

        /// <summary>
        /// Each constructor starts a variant at NONE.
        /// </summary>
        public enum DOWNLOAD_STATE
        {
            DOWNLOADED,
            DOWNLOADING,
            NONE
        }

        // Helper Methods            

        // Returns the asset's variants that the downloads list holds, as listed there (with their
        // download state), each once.
        public static System.Collections.ArrayList GetVariants_ForThisAsset(AssetResultList currentDownloadsList, Asset rawAsset)
        {
            System.Collections.ArrayList returnThis = new System.Collections.ArrayList();
            // Matching is by ID string equality only, so assets with the same ID all match.
            foreach (Asset thisAssetResult in currentDownloadsList.FentaroResultObjects)
            {
                // find this asset
                if (thisAssetResult.ID == rawAsset.ID)
                {
                    // get the downloaded asset
                    foreach (Variants thisVariant in rawAsset.Variants)
                    {
                        if (thisAssetResult.SelectedDownloadVariant != null && thisAssetResult.SelectedDownloadVariant.Id == thisVariant.Id)
                            returnThis.Add(thisAssetResult.SelectedDownloadVariant);
                    }
                }
            }

            return returnThis;
        }


    }
}
