// Replaces the media library service and its client: reads the catalog and accounts from ShareFaithData.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using ShareFaithClient.Model;

namespace ShareFaithClient
{
    /// <summary>
    /// The service's data: catalog.xml and accounts.xml in the ShareFaithData folder beside this
    /// dll, loaded once. Tokens are derived from the account data, so nothing is stored.
    /// </summary>
    internal static class ServiceData
    {
        private const string Salt = "media-library-stand-in/2024";
        private static readonly object Gate = new object();
        private static List<XElement> assets;
        private static List<XElement> accounts;

        public static string DataDir
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(ApiClient).Assembly.Location), "ShareFaithData"); }
        }

        /// <summary>Catalog assets in catalog order, photo series expanded into single assets.</summary>
        public static List<XElement> Assets
        {
            get { Load(); return assets; }
        }

        public static List<XElement> Accounts
        {
            get { Load(); return accounts; }
        }

        private static void Load()
        {
            lock (Gate)
            {
                if (assets != null)
                {
                    return;
                }
                XElement catalog = XDocument.Load(Path.Combine(DataDir, "catalog.xml")).Root;
                var list = new List<XElement>();
                foreach (XElement entry in catalog.Elements())
                {
                    if (entry.Name == "asset")
                    {
                        list.Add(entry);
                    }
                    else if (entry.Name == "photoSeries")
                    {
                        list.AddRange(ExpandSeries(entry));
                    }
                }
                accounts = XDocument.Load(Path.Combine(DataDir, "accounts.xml")).Root.Elements("account").ToList();
                assets = list;
            }
        }

        /// <summary>One asset per n in 1..count: {n} and {id} filled in, the date moved on n - 1 days.</summary>
        private static IEnumerable<XElement> ExpandSeries(XElement series)
        {
            int count = (int)series.Attribute("count");
            int firstId = (int)series.Attribute("firstId");
            DateTime firstDate = DateTime.ParseExact((string)series.Attribute("firstDate"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            string template = series.ToString();
            for (int n = 1; n <= count; n++)
            {
                string id = (firstId + n - 1).ToString(CultureInfo.InvariantCulture);
                XElement asset = XElement.Parse(template.Replace("{n}", n.ToString(CultureInfo.InvariantCulture)).Replace("{id}", id));
                asset.Name = "asset";
                asset.SetAttributeValue("count", null);
                asset.SetAttributeValue("firstId", null);
                asset.SetAttributeValue("firstDate", null);
                asset.SetAttributeValue("id", id);
                asset.SetAttributeValue("date", firstDate.AddDays(n - 1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                yield return asset;
            }
        }

        /// <summary>An absolute file:// URI of a path relative to the data folder.</summary>
        public static string FileUri(string relativePath)
        {
            return new Uri(Path.GetFullPath(Path.Combine(DataDir, relativePath))).AbsoluteUri;
        }

        public static XElement FindAccount(string email)
        {
            string wanted = (email ?? "").Trim();
            return Accounts.FirstOrDefault(a => string.Equals((string)a.Attribute("email"), wanted, StringComparison.OrdinalIgnoreCase));
        }

        public static AccessToken TokenFor(XElement account)
        {
            string email = ((string)account.Attribute("email")).ToLowerInvariant();
            return new AccessToken
            {
                TokenValue = Hash("token|" + email),
                TokenSecret = Hash("secret|" + email + "|" + (string)account.Attribute("password") + "|" + Salt)
            };
        }

        /// <summary>True when the pair is the one TokenFor gives for a listed account.</summary>
        public static bool IsIssued(AccessToken token)
        {
            if (token == null || token.TokenValue == null || token.TokenSecret == null)
            {
                return false;
            }
            foreach (XElement account in Accounts)
            {
                AccessToken issued = TokenFor(account);
                if (issued.TokenValue == token.TokenValue && issued.TokenSecret == token.TokenSecret)
                {
                    return true;
                }
            }
            return false;
        }

        private static string Hash(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] digest = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(digest).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
