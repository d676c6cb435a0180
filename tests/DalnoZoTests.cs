/*
 * The DalnoZo parsers are fed hand-built service XML and their parsed fields are checked. Asset
 * reads a single asset reply, AssetResultList reads a list reply, and Variants.GetVariantDownload
 * reads a download reply. AssetXml and VariantXml build the element shapes the parsers expect, so
 * a change to the expected layout belongs in those two helpers.
 */
using System.Linq;
using DalnoZo;
using Xunit;
using Type = DalnoZo.Asset.ASSET_TYPE;

namespace GarvoVik.Tests
{
    public class DalnoZoTests
    {
        // One <asset> as the service writes it; extraPreviews go inside asset_image_preview_urls,
        // children (variants, categories) after it.
        private static string AssetXml(string id, string type, string extraPreviews, string children = "")
        {
            return "<asset><id>" + id + "</id><name>Asset " + id + "</name><asset_type>" + type + "</asset_type>"
                + "<create_date>2020</create_date><site>sf</site><site_link>s</site_link>"
                + "<label>L</label><keywords>k</keywords><description>D " + id + "</description><favorites>3</favorites><downloads>4</downloads><rating>5</rating>"
                + "<asset_image_preview_urls><small_preview>s.jpg</small_preview>"
                + "<medium_preview>m.jpg</medium_preview>" + extraPreviews + "</asset_image_preview_urls>" + children + "</asset>";
        }

        [Fact]
        public void ASingleAssetReplyGivesItsVariantsAndSlidePreviews()
        {
            string slides = "<slide_small>/9/img_slide-1.jpg</slide_small><slide_small>/9/img_slide-2.jpg</slide_small>"
                + "<slide_large>/9/slide-1.jpg</slide_large><slide_large>/9/slide-2.jpg</slide_large>";
            // A single reply wraps one asset of type 13 in asset_info. Its two small and two large
            // slide previews sit inside the preview element, and two variants follow it.
            string xml = "<asset_info>" + AssetXml("9", "13", slides, "<variants>" + VariantXml("91", "PPT SD", "ppt")
                + VariantXml("92", "PPT HD", "ppt") + "</variants>") + "</asset_info>";

            Asset asset = new Asset(xml);
            Assert.Equal(new[] { "9", "Asset 9", "D 9", "13" }, new[] { asset.ID, asset.Name, asset.Description, asset.AssetType_Number });
            // Type number 13 maps to POWERPOINT. Slide previews keep their document order in
            // separate small and large lists.
            Assert.Equal(Type.POWERPOINT, asset.AssetType_Enum);
            Assert.Equal(new[] { "/9/img_slide-1.jpg", "/9/img_slide-2.jpg" }, asset.Preview_Small_PPSlides.Cast<string>());
            Assert.Equal(new[] { "/9/slide-1.jpg", "/9/slide-2.jpg" }, asset.Preview_Large_PPSlides.Cast<string>());

            Variants hd = asset.Variants.Cast<Variants>().Last();
            Assert.Equal(2, asset.Variants.Count);
            // The v_id text "92" is parsed to the int 92. VariantAppName is the extension in
            // capitals, "ppt" giving "PPT". A freshly parsed variant starts in state NONE.
            Assert.Equal(new object[] { 92, "PPT HD", "ppt", "PPT", Variants.DOWNLOAD_STATE.NONE },
                new object[] { hd.Id, hd.Description, hd.Extension, hd.VariantAppName, hd.DownloadState });

            // The downloads list gives this asset's listed variant once, with its state.
            AssetResultList downloads = new AssetResultList();
            // The list holds two entries whose variant ids are "82" and "92". Only asset 9's entry
            // matches, so one variant comes back: 92, carrying the DOWNLOADING state from the list
            // rather than NONE.
            foreach (string id in new[] { "8", "9" })
                downloads.FentaroResultObjects.Add(new Asset { ID = id, SelectedDownloadVariant = new Variants(id + "2", "", "ppt", "") { DownloadState = Variants.DOWNLOAD_STATE.DOWNLOADING } });
            Variants listed = (Variants)Assert.Single(Variants.GetVariants_ForThisAsset(downloads, asset));
            Assert.Equal(new object[] { 92, Variants.DOWNLOAD_STATE.DOWNLOADING }, new object[] { listed.Id, listed.DownloadState });
        }

        private static string VariantXml(string id, string description, string extension)
        {
            return "<variant><v_id>" + id + "</v_id><v_desc>" + description + "</v_desc><v_extension>" + extension + "</v_extension><v_size>2 MB</v_size></variant>";
        }

        [Fact]
        public void AListReplyTypesEachAssetByItsNumberAndDropsABrokenOne()
        {
            // The list reply has types 28, 8, 13, 32, 17 and 99. A seventh asset has only an id
            // and is expected to be dropped.
            string xml = "<asset_list>"
                + AssetXml("1", "28", "<large_preview>l1.jpg</large_preview>", "<variants>" + VariantXml("11", "JPG", "jpg") + "</variants>")
                + AssetXml("2", "8", "<large_preview>l2</large_preview>", "<variants>" + VariantXml("21", "JPG SD", "jpg") + VariantXml("22", "JPG HD", "jpg") + "</variants>")
                + AssetXml("3", "13", "")
                + AssetXml("4", "32", "")
                + AssetXml("5", "17", "<movie_preview>m5.mp4</movie_preview>")
                + AssetXml("6", "99", "")
                + "<asset><id>7</id></asset></asset_list>";

            Asset[] assets = new AssetResultList(xml).FentaroResultObjects.Cast<Asset>().ToArray();
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, assets.Select(a => a.ID));
            // 28 is PHOTO, 8 is BACKGROUND, both 13 and 32 are POWERPOINT, 17 is VIDEO, and the
            // unknown 99 falls back to OTHER.
            Assert.Equal(new[] { Type.PHOTO, Type.BACKGROUND, Type.POWERPOINT,
                Type.POWERPOINT, Type.VIDEO, Type.OTHER }, assets.Select(a => a.AssetType_Enum).ToArray());
            Assert.Equal("l1.jpg", assets[0].Preview_Large);
            Assert.Equal("m5.mp4", assets[4].Preview_Movie);
            // Each asset keeps its own variants.
            Assert.Equal(new[] { "11" }, assets[0].Variants.Cast<Variants>().Select(v => v.Id.ToString()));
            Assert.Equal(new[] { "21", "22" }, assets[1].Variants.Cast<Variants>().Select(v => v.Id.ToString()));
            Assert.Empty(assets[2].Variants);
        }

        [Fact]
        public void AVariantDownloadReplyGivesTheLinkToFetch()
        {
            string xml = "<variant_download_info><variant_download><v_id>501</v_id><v_name>5_501.mp4</v_name>"
                + "<v_size>12 MB</v_size><v_extension>mp4</v_extension><v_download_url>file:///f/clip.mp4</v_download_url>"
                + "</variant_download></variant_download_info>";

            // The download reply gives the id 501 parsed from v_id, the size text as written, and
            // the download URL unchanged. VariantAppName is "MP4" from the "mp4" extension, and
            // the state starts at NONE.
            Variants variant = Variants.GetVariantDownload(xml);
            Assert.Equal(new object[] { 501, "mp4", "MP4", "12 MB", "file:///f/clip.mp4", Variants.DOWNLOAD_STATE.NONE },
                new object[] { variant.Id, variant.Extension, variant.VariantAppName, variant.Size, variant.DownloadURL, variant.DownloadState });
        }
    }
}
