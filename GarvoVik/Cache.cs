using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace GarvoVik
{
    /// <summary>
    /// The add-in's files on this computer: its install folder, the download folders under the
    /// user's application data, and the favorites and downloads lists kept in the settings.
    /// </summary>
    public static class Cache
    {
        public enum APPDATA_FOLDER
        {
            PHOTOS,
            BACKGROUNDS,
            VIDEOS,
            POWERPOINTS,
            TEMP
        }

        private static readonly object listLock = new object();

        #region Folders and Files
        /// <summary>
        /// The folder is made on first use.
        /// </summary>
        public static string getAppDataPath(APPDATA_FOLDER thisFolder)
        {
            string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GarvoVik", thisFolder.ToString());
            Directory.CreateDirectory(folderPath);
            return folderPath;
        }

        /// <summary>
        /// The add-in's own folder, which holds includes\.
        /// </summary>
        public static string getAppInstallPath()
        {
            return Path.GetDirectoryName(typeof(Cache).Assembly.Location);
        }

        public static bool IsFileExist(string filePath)
        {
            return File.Exists(filePath);
        }

        public static void DeleteFile(string filePath)
        {
            try
            {
                File.Delete(filePath);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Could not delete " + filePath + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Where a variant is saved, the name InsertIntoPresentation reads:
        /// AssetType_Number_variantId.extension in the folder of the asset's type.
        /// </summary>
        private static string GetDownloadPath(DalnoZo.Asset thisAsset)
        {
            APPDATA_FOLDER thisFolder = APPDATA_FOLDER.TEMP;
            switch (thisAsset.AssetType_Enum)
            {
                case DalnoZo.Asset.ASSET_TYPE.PHOTO:
                    thisFolder = APPDATA_FOLDER.PHOTOS;
                    break;
                case DalnoZo.Asset.ASSET_TYPE.BACKGROUND:
                    thisFolder = APPDATA_FOLDER.BACKGROUNDS;
                    break;
                case DalnoZo.Asset.ASSET_TYPE.VIDEO:
                    thisFolder = APPDATA_FOLDER.VIDEOS;
                    break;
                case DalnoZo.Asset.ASSET_TYPE.POWERPOINT:
                    thisFolder = APPDATA_FOLDER.POWERPOINTS;
                    break;
            }
            return getAppDataPath(thisFolder) + "/" + thisAsset.AssetType_Number + "_" + thisAsset.SelectedDownloadVariant.Id + "." + thisAsset.SelectedDownloadVariant.Extension;
        }
        #endregion

        #region Favorites and Downloads Lists
        public static DalnoZo.AssetResultList GetFavoritesList_FromCache()
        {
            return LoadList(GarvoVikSettings.Cache_Favorites);
        }

        public static void SaveFavoritesList_ToCache(DalnoZo.AssetResultList favorites)
        {
            GarvoVikSettings.Cache_Favorites = SaveList(favorites);
        }

        public static DalnoZo.AssetResultList GetDownloadList_FromCache()
        {
            return LoadList(GarvoVikSettings.Cache_Downloads);
        }

        /// <summary>
        /// The lists are kept as Base64 BinaryFormatter text, like the other settings blobs. An
        /// empty setting is an empty list.
        /// </summary>
        private static DalnoZo.AssetResultList LoadList(string blob)
        {
            if (blob == "")
                return new DalnoZo.AssetResultList();

            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(blob)))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new CacheBinder();
                return (DalnoZo.AssetResultList)formatter.Deserialize(ms);
            }
        }

        private static string SaveList(DalnoZo.AssetResultList thisList)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, thisList);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// A variant is DOWNLOADING or DOWNLOADED as its entry in the list says; with checkFile, a
        /// DOWNLOADED entry whose file is gone counts as NONE. No entry is NONE.
        /// </summary>
        public static DalnoZo.Variants.DOWNLOAD_STATE GetDownloadState(DalnoZo.Asset thisAsset, string variantId, DalnoZo.AssetResultList downloads, bool checkFile)
        {
            foreach (DalnoZo.Asset entry in downloads.FentaroResultObjects)
            {
                if (entry.ID == thisAsset.ID && entry.SelectedDownloadVariant != null && entry.SelectedDownloadVariant.Id.ToString() == variantId)
                {
                    if (entry.SelectedDownloadVariant.DownloadState == DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADED && checkFile && !IsFileExist(GetDownloadPath(entry)))
                        return DalnoZo.Variants.DOWNLOAD_STATE.NONE;
                    return entry.SelectedDownloadVariant.DownloadState;
                }
            }
            return DalnoZo.Variants.DOWNLOAD_STATE.NONE;
        }

        /// <summary>
        /// Loads the saved downloads list, lets change alter it and saves it, all under one lock
        /// so the download thread and the pane do not overwrite each other. Returns the list saved.
        /// </summary>
        private static DalnoZo.AssetResultList ChangeSavedDownloads(Action<DalnoZo.AssetResultList> change)
        {
            lock (listLock)
            {
                DalnoZo.AssetResultList downloads = GetDownloadList_FromCache();
                change(downloads);
                GarvoVikSettings.Cache_Downloads = SaveList(downloads);
                return downloads;
            }
        }

        private static bool IsSameDownload(DalnoZo.Asset entry, DalnoZo.Asset thisAsset)
        {
            return entry.ID == thisAsset.ID && entry.SelectedDownloadVariant != null && thisAsset.SelectedDownloadVariant != null && entry.SelectedDownloadVariant.Id == thisAsset.SelectedDownloadVariant.Id;
        }

        private static void RemoveFromList(DalnoZo.AssetResultList downloads, DalnoZo.Asset thisAsset)
        {
            foreach (DalnoZo.Asset entry in downloads.FentaroResultObjects.ToArray())
            {
                if (IsSameDownload(entry, thisAsset))
                    downloads.FentaroResultObjects.Remove(entry);
            }
        }

        /// <summary>
        /// Takes the asset's selected download out of the saved list and the given one, and
        /// deletes its file.
        /// </summary>
        public static void RemoveThisDownload(DalnoZo.Asset thisAsset, DalnoZo.AssetResultList currentDownloads)
        {
            if (thisAsset.SelectedDownloadVariant == null)
                return;

            ChangeSavedDownloads(downloads => RemoveFromList(downloads, thisAsset));
            if (currentDownloads != null)
                RemoveFromList(currentDownloads, thisAsset);
            DeleteFile(GetDownloadPath(thisAsset));
        }
        #endregion

        #region Downloading
        /// <summary>
        /// Lists the variant as DOWNLOADING, then fetches its link in the background. Progress,
        /// the finish and a failure are reported to the pane; when done the entry is DOWNLOADED,
        /// on failure it is taken out again. The pane updates the tiles of every tab, so the
        /// downloads tab is named as the source. Returns the list as saved at the start.
        /// </summary>
        public static DalnoZo.AssetResultList BeginAsynchDownload(DalnoZo.Asset thisAsset, DalnoZo.Variants thisVariant, string variantName, SharefaithUI thisPane, MinoLin.FentaroImageControl thisControl)
        {
            thisVariant.VariantAppName = variantName;
            thisVariant.DownloadState = DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADING;
            thisAsset.SelectedDownloadVariant = thisVariant;

            DalnoZo.AssetResultList downloads = ChangeSavedDownloads(saved => saved.FentaroResultObjects.Add(thisAsset));

            string downloadPath = GetDownloadPath(thisAsset);
            WebClient client = new WebClient();
            client.DownloadProgressChanged += delegate (object sender, DownloadProgressChangedEventArgs e)
            {
                thisPane.Sync_All_ImageButtonDownloadPercents(thisAsset, e);
            };
            client.DownloadFileCompleted += delegate (object sender, AsyncCompletedEventArgs e)
            {
                client.Dispose();
                if (e.Error != null || e.Cancelled)
                {
                    RemoveThisDownload(thisAsset, null);
                    thisPane.Sync_All_ImageButtonDownloadState(thisAsset, SharefaithUI.CURRENT_TAB_FUNCTION.DOWNLOADS, DalnoZo.Variants.DOWNLOAD_STATE.NONE, true);
                    thisPane.ShowMessageBox_FromThread("Oops, that item could not be downloaded.  Please try again.");
                    return;
                }

                ChangeSavedDownloads(saved =>
                {
                    foreach (DalnoZo.Asset entry in saved.FentaroResultObjects)
                    {
                        if (IsSameDownload(entry, thisAsset))
                            entry.SelectedDownloadVariant.DownloadState = DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADED;
                    }
                });
                thisVariant.DownloadState = DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADED;
                thisPane.Sync_All_ImageButtonDownloadState(thisAsset, SharefaithUI.CURRENT_TAB_FUNCTION.DOWNLOADS, DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADED, true);
                thisPane.DownloadAnimation_FromThread();
            };
            client.DownloadFileAsync(new Uri(thisVariant.DownloadURL), downloadPath);

            return downloads;
        }
        #endregion

        /// <summary>
        /// Lets only the list's own types be read back from the settings.
        /// </summary>
        private sealed class CacheBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type thisType = typeof(DalnoZo.Asset).Assembly.GetType(typeName);
                if (thisType != null)
                    return thisType;
                if (typeName == typeof(ArrayList).FullName)
                    return typeof(ArrayList);
                throw new SerializationException("Unexpected type in the cache: " + typeName);
            }
        }
    }
}
