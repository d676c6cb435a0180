// Replaces the media library service and its client: search, what's new, asset and download info, presenter licence calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ShareFaithClient.Model;

namespace ShareFaithClient
{
    /// <summary>
    /// Answers the service calls from the local catalog, with no network. Replies are always XML
    /// whatever format is asked for. The four member calls need a token pair given out by
    /// OAuthClient; HelloWorld and GetPresenterAccess are the application's own calls and take
    /// any token.
    /// </summary>
    public class ApiClient
    {
        private const string TokenAdvice = "INVALID_ACCESS_TOKEN";
        private const string NotFoundAdvice = "NOT_FOUND";

        /// <summary>The url, keys and secret are kept for the caller's sake only; nothing is sent anywhere.</summary>
        public ApiClient(string apiUrl, string unused, string consumerKey, string consumerSecret)
        {
        }

        /// <summary>
        /// Assets whose name, keywords or description hold every word of the keywords (any case),
        /// of the given asset type (all types when empty), in catalog order. page is 1-based.
        /// </summary>
        public ApiResponse<string> GeneralSearch(AccessToken token, string format, string keywords, string page, string pageSize, string sort, string assetType, string searchType)
        {
            if (!ServiceData.IsIssued(token))
            {
                return ApiResponse<string>.Fail(ErrorTypes.TokenRejected, TokenAdvice);
            }
            string[] words = (keywords ?? "").Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            int pageNumber = Math.Max(1, ParseOr(page, 1));
            int size = Math.Max(1, ParseOr(pageSize, 32));
            IEnumerable<XElement> found = OfType(assetType).Where(a =>
            {
                string text = (string)a.Attribute("name") + " " + (string)a.Attribute("keywords") + " " + (string)a.Attribute("description");
                return words.All(w => text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0);
            });
            return ListReply(found.Skip((pageNumber - 1) * size).Take(size));
        }

        /// <summary>The newest assets of the type by create date, newest first, at most count.</summary>
        public ApiResponse<string> GetWhatsNew(AccessToken token, string format, string assetType, string category, string count)
        {
            if (!ServiceData.IsIssued(token))
            {
                return ApiResponse<string>.Fail(ErrorTypes.TokenRejected, TokenAdvice);
            }
            IEnumerable<XElement> found = OfType(assetType).OrderByDescending(a => (string)a.Attribute("date"), StringComparer.Ordinal)
                .ThenByDescending(a => ParseOr((string)a.Attribute("id"), 0));
            return ListReply(found.Take(Math.Max(0, ParseOr(count, 32))));
        }

        /// <summary>One asset with its variants and categories.</summary>
        public ApiResponse<string> GetAssetInfo(AccessToken token, string format, string assetId)
        {
            if (!ServiceData.IsIssued(token))
            {
                return ApiResponse<string>.Fail(ErrorTypes.TokenRejected, TokenAdvice);
            }
            string wanted = (assetId ?? "").Trim();
            XElement asset = ServiceData.Assets.FirstOrDefault(a => (string)a.Attribute("id") == wanted);
            if (asset == null)
            {
                return ApiResponse<string>.Fail(ErrorTypes.AssetNotFound, NotFoundAdvice);
            }
            XElement reply = AssetElement(asset);
            reply.Add(new XElement("variants", asset.Elements("variant").Select(v => new XElement("variant",
                new XElement("v_id", (string)v.Attribute("id")),
                new XElement("v_desc", (string)v.Attribute("desc")),
                new XElement("v_extension", (string)v.Attribute("ext")),
                new XElement("v_size", (string)v.Attribute("size"))))));
            reply.Add(new XElement("categories", asset.Elements("category").Select(c => new XElement("category",
                new XElement("cat_id", (string)c.Attribute("id")),
                new XElement("cat_order", (string)c.Attribute("order")),
                new XElement("cat_name", (string)c.Attribute("name")),
                new XElement("cat_parent_id", (string)c.Attribute("parent")),
                new XElement("cat_site_link", (string)c.Attribute("link")),
                new XElement("cat_current", (string)c.Attribute("current"))))));
            return Reply(new XElement("asset_info", reply));
        }

        /// <summary>Name, size, extension and a file:// download link of one variant.</summary>
        public ApiResponse<string> GetVariantDownloadInfo(AccessToken token, string format, int variantId)
        {
            if (!ServiceData.IsIssued(token))
            {
                return ApiResponse<string>.Fail(ErrorTypes.TokenRejected, TokenAdvice);
            }
            string wanted = variantId.ToString(CultureInfo.InvariantCulture);
            foreach (XElement asset in ServiceData.Assets)
            {
                XElement variant = asset.Elements("variant").FirstOrDefault(v => (string)v.Attribute("id") == wanted);
                if (variant != null)
                {
                    string extension = (string)variant.Attribute("ext");
                    return Reply(new XElement("variant_download_info", new XElement("variant_download",
                        new XElement("v_id", wanted),
                        new XElement("v_name", (string)asset.Attribute("id") + "_" + wanted + "." + extension),
                        new XElement("v_size", (string)variant.Attribute("size")),
                        new XElement("v_extension", extension),
                        new XElement("v_download_url", ServiceData.FileUri((string)variant.Attribute("file"))))));
                }
            }
            return ApiResponse<string>.Fail(ErrorTypes.AssetNotFound, NotFoundAdvice);
        }

        public ApiResponse<string> HelloWorld(AccessToken token, string format)
        {
            return Reply(new XElement("hello_world", new XElement("message", "Hello World")));
        }

        /// <summary>
        /// The presenter licence server, which never grants anything: "activation" and "upgrade"
        /// answer false, "info" gives the member's details. An unknown email or action is NOT_FOUND.
        /// </summary>
        public ApiResponse<string> GetPresenterAccess(AccessToken token, string email, string action, string paramData, string format)
        {
            XElement account = ServiceData.FindAccount(email);
            if (account == null)
            {
                return ApiResponse<string>.Fail(ErrorTypes.AssetNotFound, NotFoundAdvice);
            }
            switch (action)
            {
                case "activation":
                    return Reply(new XElement("presenter_service", new XElement("canActivate", "false")));
                case "upgrade":
                    return Reply(new XElement("presenter_service", new XElement("canUpgrade", "false")));
                case "info":
                    return Reply(new XElement("presenter_service", new XElement("member",
                        account.Attributes().Where(a => a.Name != "password").Select(a => new XElement(a.Name.LocalName, a.Value)))));
                default:
                    return ApiResponse<string>.Fail(ErrorTypes.AssetNotFound, NotFoundAdvice);
            }
        }

        private static IEnumerable<XElement> OfType(string assetType)
        {
            string wanted = (assetType ?? "").Trim();
            return ServiceData.Assets.Where(a => wanted.Length == 0 || (string)a.Attribute("type") == wanted);
        }

        private static ApiResponse<string> ListReply(IEnumerable<XElement> assets)
        {
            return Reply(new XElement("asset_list", assets.Select(AssetElement)));
        }

        private static ApiResponse<string> Reply(XElement reply)
        {
            string text = reply.ToString(SaveOptions.DisableFormatting);
            return ApiResponse<string>.Ok(text, text);
        }

        /// <summary>The asset's fields and preview links, without variants or categories.</summary>
        private static XElement AssetElement(XElement asset)
        {
            string id = (string)asset.Attribute("id");
            string type = (string)asset.Attribute("type");
            var previews = new XElement("asset_image_preview_urls",
                new XElement("small_preview", ServiceData.FileUri("previews/small.jpg")),
                new XElement("medium_preview", ServiceData.FileUri("previews/medium.jpg")));
            switch (type)
            {
                case "28":
                case "8":
                    previews.Add(new XElement("large_preview", ServiceData.FileUri("previews/large.jpg")));
                    break;
                case "15":
                case "17":
                case "18":
                case "31":
                    previews.Add(new XElement("movie_preview", ServiceData.FileUri("previews/movie.mp4")));
                    break;
                case "13":
                case "32":
                    // Slide previews: img_slide-N.jpg (small) and slide-N.jpg (large) in slides/<id>/.
                    string folder = Path.Combine(ServiceData.DataDir, "slides", id);
                    if (Directory.Exists(folder))
                    {
                        foreach (string file in Directory.GetFiles(folder, "img_slide-*.jpg").OrderBy(f => f, StringComparer.Ordinal))
                        {
                            previews.Add(new XElement("slide_small", new Uri(file).AbsoluteUri));
                        }
                        foreach (string file in Directory.GetFiles(folder, "slide-*.jpg").OrderBy(f => f, StringComparer.Ordinal))
                        {
                            previews.Add(new XElement("slide_large", new Uri(file).AbsoluteUri));
                        }
                    }
                    break;
            }
            return new XElement("asset",
                new XElement("id", id),
                new XElement("name", (string)asset.Attribute("name")),
                new XElement("asset_type", type),
                new XElement("create_date", (string)asset.Attribute("date")),
                new XElement("site", (string)asset.Attribute("site")),
                new XElement("site_link", (string)asset.Attribute("link")),
                new XElement("label", (string)asset.Attribute("label")),
                new XElement("keywords", (string)asset.Attribute("keywords")),
                new XElement("description", (string)asset.Attribute("description")),
                new XElement("favorites", (string)asset.Attribute("favorites")),
                new XElement("downloads", (string)asset.Attribute("downloads")),
                new XElement("rating", (string)asset.Attribute("rating")),
                previews);
        }

        private static int ParseOr(string text, int fallback)
        {
            int value;
            return int.TryParse((text ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : fallback;
        }
    }
}
