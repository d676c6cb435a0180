/*
 * Tests the asset tile control: which button boxes each tab shows, which variant buttons are
 * enabled for each asset type, and how a download goes from picking a variant through progress to
 * finished. Helpers build assets and variants, a downloads list shaped as the pane keeps it, and a
 * shown form so Visible can read true. Progress and state changes arrive from other threads, and
 * the test pumps the message loop until the tile shows them.
 */
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DalnoZo;
using MinoLin;
using Xunit;
using State = DalnoZo.Variants.DOWNLOAD_STATE;
using Tab = MinoLin.FentaroImageControl.CURRENT_TAB_FUNCTION;
using Type = DalnoZo.Asset.ASSET_TYPE;

namespace GarvoVik.Tests
{
    public class TileTests
    {
        private static Asset NewAsset(string id, Type type, params Variants[] variants)
        {
            // Starts not favorited. The variants keep their order, which is the order of the
            // variant buttons.
            return new Asset { ID = id, AssetType_Enum = type, Favorite_Status = Asset.FAVORITE_STATUS.NOT_FAVORITED, Variants = new ArrayList(variants) };
        }

        private static Variants V(int id, string description, string extension, State state = State.NONE)
        {
            // Every variant has the same size text, and its state is NONE unless given.
            return new Variants(id.ToString(), description, extension, "1 MB") { DownloadState = state };
        }

        // The downloads list as the pane keeps it: one asset per download, with its variant.
        private static AssetResultList Downloads(string id, params Variants[] variants)
        {
            AssetResultList list = new AssetResultList();
            foreach (Variants variant in variants)
                list.FentaroResultObjects.Add(new Asset { ID = id, SelectedDownloadVariant = variant });
            return list;
        }

        // Visible is only true under a shown parent.
        private static Form Show(params Control[] tiles)
        {
            Form form = new Form();
            form.Controls.AddRange(tiles);
            form.Show();
            return form;
        }

        private static Control Find(Control tile, string name)
        {
            return tile.Controls.Find(name, true).Single();
        }

        private static bool[] Shown(Control tile, params string[] names)
        {
            return names.Select(n => Find(tile, n).Visible).ToArray();
        }

        private static bool[] VariantsEnabled(Control tile)
        {
            // The tile has four variant buttons, numbered 1 to 4 in their names.
            return new[] { 1, 2, 3, 4 }.Select(n => Find(tile, "btn_v_Variant" + n).Enabled).ToArray();
        }

        [Fact]
        public void EachTabShowsItsButtons()
        {
            Asset favorited = NewAsset("2", Type.PHOTO);
            favorited.Favorite_Status = Asset.FAVORITE_STATUS.FAVORITED;
            Asset downloaded = NewAsset("4", Type.VIDEO);
            downloaded.SelectedDownloadVariant = V(41, "", "mp4", State.DOWNLOADED);
            var tiles = new[] { new FentaroImageControl(NewAsset("1", Type.PHOTO), Tab.SEARCH), new FentaroImageControl(favorited, Tab.SEARCH),
                new FentaroImageControl(NewAsset("3", Type.PHOTO), Tab.FAVORITES), new FentaroImageControl(downloaded, Tab.DOWNLOADS) };
            using (Show(tiles))
            {
                string[] searchBox = { "box_search_buttons", "btn_c_favorite", "btn_fav_unfavorite", "box_downloaded_buttons" };
                Assert.Equal(new[] { true, true, false, false }, Shown(tiles[0], searchBox));
                // The favorited tile swaps the favorite button for unfavorite.
                Assert.Equal(new[] { true, false, true, false }, Shown(tiles[1], searchBox));
                // On the favorites tab, unfavorite shows even though the asset's status is not
                // favorited.
                Assert.Equal(new[] { true, false, true, false }, Shown(tiles[2], searchBox));
                Assert.Equal(new[] { true, true, true, false }, Shown(tiles[3], "box_downloaded_buttons", "btn_download_insert", "btnRemoveDownload", "box_search_buttons"));
                // The downloaded variant's extension is shown in capitals.
                Assert.Equal("MP4", Find(tiles[3], "lblVariantDownloadType").Text);
            }
        }

        [Fact]
        public void VariantButtonsFollowTheTypeAndSkipWhatIsDownloaded()
        {
            var video = new FentaroImageControl(NewAsset("1", Type.VIDEO,
                V(11, "SD", "wmv"), V(12, "SD", "mp4"), V(13, "HD", "zip"), V(14, "HD Text", "zip")), Tab.SEARCH);
            var powerPoint = new FentaroImageControl(NewAsset("2", Type.POWERPOINT, V(21, "SD", "ppt"), V(22, "HD", "ppt")), Tab.FAVORITES);
            var photo = new FentaroImageControl(NewAsset("4", Type.PHOTO, V(41, "", "jpg")), Tab.SEARCH);
            using (Show(video, powerPoint, photo))
            {
                video.ShowVariantDownloads(Downloads("1", V(12, "", "mp4", State.DOWNLOADED)));
                powerPoint.ShowVariantDownloads(Downloads("2"));
                photo.ShowVariantDownloads(Downloads("4"));
                // Showing variants hides the search buttons, and a video with four variants shows
                // all four buttons.
                Assert.Equal(new[] { true, false, true, true }, Shown(video, "box_variantdownloads", "box_search_buttons", "btn_v_Variant3", "btn_v_Variant4"));
                // Variant 12 is the video's second, and the downloads list has it as downloaded,
                // so only the second button is off.
                Assert.Equal(new[] { true, false, true, true }, VariantsEnabled(video));
                // Two PowerPoint variants enable the first two buttons.
                Assert.Equal(new[] { true, true, false, false }, VariantsEnabled(powerPoint));
                // A photo with one variant enables only the second button.
                Assert.Equal(new[] { false, true, false, false }, VariantsEnabled(photo));
            }
        }

        [Fact]
        public void ADownloadShowsItsProgressAndFinishes()
        {
            var tile = new FentaroImageControl(NewAsset("1", Type.VIDEO, V(11, "SD", "wmv"), V(12, "SD", "mp4")), Tab.SEARCH);
            using (Show(tile))
            {
                tile.ShowVariantDownloads(Downloads("1"));
                ((Button)Find(tile, "btn_v_Variant2")).PerformClick();
                // Clicking the second button picks the second variant, whose id is 12.
                Assert.Equal("12", tile.VariantDownloadId);
                // Entering DOWNLOADING swaps the variant and search boxes for the downloading box.
                tile.ToggleDownloading(State.DOWNLOADING, tile.FunctionType);
                Assert.Equal(new[] { true, false, false }, Shown(tile, "box_downloading", "box_variantdownloads", "box_search_buttons"));
                // The extension in capitals, then the description, so mp4 and SD give "MP4 SD".
                Assert.Equal("MP4 SD", Find(tile, "lbl_downloading").Text);

                Control percent = Find(tile, "lblDownloadPercent");
                // The update comes from a new thread, so the test pumps messages until the label
                // shows it, for up to 10 s.
                new Thread(() => tile.SetDownloadPercent_FromThread(new ProgressChangedEventArgs(42, null))).Start();
                Assert.True(Ui.PumpUntil(() => percent.Text == "42%"));
                Assert.True(percent.Visible);
                // The same 42 sets the bar's value, while the label adds a percent sign.
                Assert.Equal(42, ((ProgressBar)Find(tile, "progressBar")).Value);

                // Reporting DOWNLOADED from another thread hides the downloading box and brings
                // back the search buttons.
                new Thread(() => tile.SetControlDownloadState_FromThread(State.DOWNLOADED)).Start();
                Assert.True(Ui.PumpUntil(() => !Find(tile, "box_downloading").Visible));
                Assert.True(Find(tile, "box_search_buttons").Visible);
            }
        }
    }
}
