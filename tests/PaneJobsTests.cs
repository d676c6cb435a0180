/*
 * Drives the media pane through an AddInHost the way a user would: sign-in and log-out, searching
 * and paging, preview, favorites, downloads, insert and typed commands, then checks the visible
 * controls and, where it matters, the cache and files on disk. Controls are reached by their
 * designer names through host.Get and Find, and private handlers are fired with host.Raise where a
 * test needs a path a public click doesn't give. The helpers at the end chain together: Search
 * fills the filter and text and then clicks, ScrollToEnd raises the results panel's scroll
 * handler, and DownloadFirstPhoto runs a search plus a variant download that the download and
 * insert tests build on. Tests that need a restart dispose one host and open another with fresh:
 * false, so they rely on what the first host stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;
using Tile = MinoLin.FentaroImageControl;

namespace GarvoVik.Tests
{
    /// <summary>
    /// The media library pane's jobs, each driven as a user does. Video preview
    /// and the web links are left out: Mono 6.8's Process.Start(url) throws "Cannot find the
    /// specified file" without running xdg-open (mono/mono#19836), so nothing can record them.
    /// </summary>
    public class PaneJobsTests
    {
        /// <summary>
        /// Designer names of the three result panels; Tiles and Ids take one of these to choose
        /// which panel's tiles to read.
        /// </summary>
        private const string Results = "pnlResultsBox_Search";
        private const string Favorites = "pnlResultsBox_Favorites";
        private const string Downloads = "pnlResultsBox_Dowloads";

        [Fact]
        public void ReopensSignedInAndLogOutReturnsToSignIn()
        {
            // The first host only signs in and is disposed; the second is built with fresh: false
            // and must open already signed in.
            using (AddInHost first = new AddInHost())
                first.SignIn("demo@example.com", "demo1234");
            using (AddInHost host = new AddInHost(fresh: false))
            {
                Assert.True(host.Get<Panel>("pnlMain").Visible);
                Assert.False(host.Get<GroupBox>("pnlLogIn").Visible);
                // The log-out handler is raised directly, with a null link in its event data.
                host.Raise("lbLogOut_LinkClicked", host.Get<LinkLabel>("lbLogOut"), new LinkLabelLinkClickedEventArgs(null));
                Assert.True(host.Get<GroupBox>("pnlLogIn").Visible);
                Assert.False(host.Get<Panel>("pnlMain").Visible);
                // Log-out must also clear the stored access token, not only swap the panels.
                Assert.Equal("", GarvoVikSettings.AccessToken_Sharefaith);
            }
        }

        [Fact]
        public void CancelClosesThePane()
        {
            using (AddInHost host = new AddInHost())
            {
                // The window is captured before cancel so its disposal can still be checked
                // afterwards.
                Form window = (Form)host.AddIn.myMusicTaskPane.Window;
                host.Click("btnLogInCancel");
                Assert.True(window.IsDisposed);
                // Cancel must both dispose the window and remove the pane from the add-in's
                // collection.
                Assert.Equal(0, host.AddIn.CustomTaskPanes.Count);
            }
        }

        [Fact]
        public void KeywordSearchWithTheTypeFilterLoadsTheNextPageOnScrolling()
        {
            using (AddInHost host = new AddInHost(signedIn: true))
            {
                Search(host, "Stock Photos", "sunrise");
                // The first page of a search holds 32 tiles.
                Assert.Equal(32, host.Tiles(Results).Count);
                ScrollToEnd(host);
                // One scroll to the end appends the next page: the ids run in order from 2801 to
                // 2842, 42 tiles, so the second page held the other 10.
                Assert.Equal(Enumerable.Range(2801, 42).Select(i => i.ToString()), Ids(host, Results));
                ScrollToEnd(host);
                // A second scroll finds no further page and leaves the 42 tiles as they are.
                Assert.Equal(42, host.Tiles(Results).Count);
                Assert.True(host.Get<FlowLayoutPanel>(Results).Visible);
                Assert.False(host.Get<Label>("lblSharefaithNoService_Search").Visible);
                // 32 wheat photos: the page after the first comes back empty and the first stays shown.
                Search(host, "Stock Photos", "wheat");
                ScrollToEnd(host);
                Assert.Equal(32, host.Tiles(Results).Count);
                Assert.True(host.Get<FlowLayoutPanel>(Results).Visible);
                Assert.False(host.Get<Label>("lblSharefaithNoService_Search").Visible);
            }
        }

        [Fact]
        public void SearchNeedsThreeLettersAndLaterPagesKeepTheFilterOfTheSearch()
        {
            using (AddInHost host = new AddInHost(signedIn: true))
            {
                // Two letters are below the minimum, so no tiles appear.
                Search(host, "Stock Photos", "su");
                Assert.Empty(host.Tiles(Results));
                Search(host, "Stock Photos", "sunrise");
                // The filter is changed only after the search; since all 42 tiles are still
                // photos, the next page used the filter the search was made with.
                host.Get<ComboBox>("ddlSearchFilter").SelectedItem = "Backgrounds";
                ScrollToEnd(host);
                Assert.Equal(42, host.Tiles(Results).Count(t => t.ThisAsset.AssetType_Enum == DalnoZo.Asset.ASSET_TYPE.PHOTO));
            }
        }

        [Fact]
        public void WhatsNewShowsTheChosenTypeNewestFirstAndDoesNotPage()
        {
            using (AddInHost host = new AddInHost(signedIn: true))
            {
                // What's new is chosen by its radio button and needs no search text.
                host.Get<RadioButton>("rb_search_whatsnew").Checked = true;
                host.Get<ComboBox>("ddlSearchFilter").SelectedItem = "Stock Photos";
                host.Click("btnSearch");
                // The first four ids fix the order in which the what's-new list is shown.
                Assert.Equal(new[] { "2901", "2902", "2842", "2841" }, Ids(host, Results).Take(4));
                Assert.Equal(32, host.Tiles(Results).Count);
                // Scrolling adds no page for what's new: the count stays at 32.
                ScrollToEnd(host);
                Assert.Equal(32, host.Tiles(Results).Count);
            }
        }

        [Fact]
        public void PreviewShowsThePhotoAndPagesPowerPointSlidesBothWays()
        {
            using (AddInHost host = new AddInHost(signedIn: true))
            {
                Search(host, "Stock Photos", "sunrise");
                // Opening the first photo's preview must give its preview picture box an image.
                using (Form photo = OpenPreview(host.Tiles(Results)[0]))
                    Assert.NotNull(((PictureBox)Find(photo, "imgAssetPreview")).Image);
                // The easter search must return exactly one deck, as Single requires.
                Search(host, "PowerPoints", "easter");
                using (Form deck = OpenPreview(host.Tiles(Results).Single()))
                {
                    // Mono's PictureBox throws if a slide is set while the last one still loads.
                    PictureBox slide = (PictureBox)Find(deck, "imgPP_Preview");
                    List<string> shown = new List<string>();
                    // The empty entry reads the first slide without pressing; then come three
                    // forwards and one back.
                    foreach (string button in new[] { "", "btnPP_Forward", "btnPP_Forward", "btnPP_Forward", "btnPP_Back" })
                    {
                        if (button != "")
                            Press(deck, button);
                        // PumpUntil waits until the box no longer shows its InitialImage, so each
                        // slide has finished loading before the next press.
                        Assert.True(Ui.PumpUntil(() => slide.Image != slide.InitialImage));
                        shown.Add(slide.ImageLocation);
                    }
                    // Paging wraps both ways: three forwards from slide 1 go to 2, 3, then 1
                    // again, and back from 1 goes to 3, so the deck has three slides.
                    Assert.Equal(new[] { "slide-1", "slide-2", "slide-3", "slide-1", "slide-3" }, shown.Select(Path.GetFileNameWithoutExtension));
                }
            }
        }

        [Fact]
        public void FavoriteShowsUnderItsTypeTabIsKeptAcrossARestartAndUnfavorites()
        {
            using (AddInHost host = new AddInHost(signedIn: true))
            {
                Search(host, "Stock Photos", "sunrise");
                Tile tile = host.Tiles(Results)[0];
                Press(tile, "btn_c_favorite");
                // Favoriting switches the tile's button from favorite to unfavorite.
                Assert.True(Find(tile, "btn_fav_unfavorite").Visible);
            }
            // After the restart the favorite can only come from what was stored before.
            using (AddInHost host = new AddInHost(fresh: false))
            {
                host.Click("tab_main_Favorites");
                // Photo 2801 is the only favorite.
                Assert.Equal(new[] { "2801" }, Ids(host, Favorites));
                host.Click("tab_favorites_Backgrounds");
                Assert.Empty(host.Tiles(Favorites));
                // The Backgrounds tab is empty and shows its own no-favorites text.
                Assert.Equal("You have no background favorites.", host.Get<Label>("lbl_f_noFavorites").Text);
                host.Click("tab_favorites_Photo");
                Press(host.Tiles(Favorites).Single(), "btn_fav_unfavorite");
                Assert.Empty(host.Tiles(Favorites));
                // Unfavoriting removes the tile from the pane and the entry from the cached
                // favorites list.
                Assert.Empty(Cache.GetFavoritesList_FromCache().FentaroResultObjects);
            }
        }

        [Fact]
        public void UnfavoriteOnASearchTileAfterARestartDropsTheFavorite()
        {
            using (AddInHost host = new AddInHost(signedIn: true))
            {
                Search(host, "Stock Photos", "sunrise");
                Press(host.Tiles(Results)[0], "btn_c_favorite");
            }
            using (AddInHost host = new AddInHost(fresh: false))
            {
                Search(host, "Stock Photos", "sunrise");
                Tile tile = host.Tiles(Results)[0];
                // After the restart the search tile for 2801 already carries the unfavorite
                // button; pressing it brings back the favorite button and empties the cache.
                Press(tile, "btn_fav_unfavorite");
                Assert.True(Find(tile, "btn_c_favorite").Visible);
                Assert.Empty(Cache.GetFavoritesList_FromCache().FentaroResultObjects);
            }
        }

        [Fact]
        public void DownloadAVariantListItUnderDownloadsAndRemoveIt()
        {
            using (AddInHost host = new AddInHost(signedIn: true))
            {
                // Leaves photo 2801's JPG on disk and returns its path for the check at the end.
                string file = DownloadFirstPhoto(host);
                host.Click("tab_main_Downloads");
                host.Click("tab_downloads_Backgrounds");
                // The download is a photo, so the Backgrounds tab lists nothing.
                Assert.Empty(host.Tiles(Downloads));
                host.Click("tab_downloads_Photo");
                Tile tile = host.Tiles(Downloads).Single();
                Assert.Equal("2801", tile.ThisAsset.ID);
                // A downloaded tile offers insert and remove.
                Assert.True(Find(tile, "btn_download_insert").Visible);
                Assert.True(Find(tile, "btnRemoveDownload").Visible);
                // Removal asks for confirmation, answered Yes; the returned box texts show that
                // exactly one question was asked.
                List<string> boxes = Ui.AnswerMessageBoxes(() => Press(tile, "btnRemoveDownload"), DialogResult.Yes);
                Assert.Equal(new[] { "Are you sure?" }, boxes);
                Assert.Empty(host.Tiles(Downloads));
                Assert.Empty(Cache.GetDownloadList_FromCache().FentaroResultObjects);
                // Removal deletes the file as well as the tile and the cache entry.
                Assert.False(File.Exists(file));
            }
        }

        [Fact]
        public void AVariantTheServiceDoesNotHaveIsNotLeftDownloading()
        {
            using (AddInHost host = new AddInHost(signedIn: true))
            {
                Search(host, "Stock Photos", "sunrise");
                Tile tile = host.Tiles(Results)[0];
                // A variant id the service does not have, so the download must fail.
                tile.VariantDownloadId = "999";
                // The variant handler is raised directly with the tile as sender, which skips the
                // variant buttons.
                List<string> boxes = Ui.AnswerMessageBoxes(() => host.Raise("newSfImageControl_VariantBtnClicked", tile, EventArgs.Empty));
                // Only the last box shown is checked, and it must be the failure message.
                Assert.Equal("Oops, that item could not be downloaded.  Please contact customer service if you feel this is an error", boxes.Last());
                // On failure the tile leaves its downloading state and shows its search buttons
                // again, and nothing reaches the download list.
                Assert.False(Find(tile, "box_downloading").Visible);
                Assert.True(Find(tile, "box_search_buttons").Visible);
                Assert.Empty(Cache.GetDownloadList_FromCache().FentaroResultObjects);
            }
        }

        [Fact]
        public void InsertOnTheUnactivatedAddInStopsAtTheActivationCheck()
        {
            using (AddInHost host = new AddInHost(signedIn: true))
            {
                DownloadFirstPhoto(host);
                host.Click("tab_main_Downloads");
                // Slide 1 is selected so the insert has a target, and its shape count is taken so
                // that any added shape would show.
                Slide slide = host.App.ActivePresentation.Slides[1];
                slide.Select();
                int shapes = slide.Shapes.Count;
                List<string> boxes = Ui.AnswerMessageBoxes(() => Press(host.Tiles(Downloads).Single(), "btn_download_insert"));
                // The add-in is not activated, so the only box is the activation message.
                Assert.Equal(new[] { "This copy of GarvoVik has not been activated.\n\nPlease activate it to insert items into your presentation." }, boxes);
                // No slide and no shape were added.
                Assert.Equal(1, host.App.ActivePresentation.Slides.Count);
                Assert.Equal(shapes, slide.Shapes.Count);
            }
        }

        [Fact]
        public void TypedCommandsToggleDebugModeAndColorThePane()
        {
            using (AddInHost host = new AddInHost())
            {
                Label debug = host.Get<Label>("lblDebugMode");
                TextBox password = host.Get<TextBox>("txtPassword");
                // Debug mode is switched on by signing in with a command as the user name and an
                // empty password.
                List<string> boxes = Ui.AnswerMessageBoxes(() => host.SignIn("debugmode:on", ""));
                Assert.StartsWith("You have entered Debug Mode!", boxes.Single());
                Assert.True(debug.Visible);
                // In debug mode the password shows its text, since PasswordChar is the null
                // character; turning it off brings back '*'.
                Assert.Equal('\0', password.PasswordChar);
                host.SignIn("debugmode:off", "");
                Assert.False(debug.Visible);
                Assert.Equal('*', password.PasswordChar);
                TextBox user = host.Get<TextBox>("txtUserName");
                // Ctrl+Shift+D in the user-name box also turns debug mode on.
                Ui.AnswerMessageBoxes(() => host.Raise("txtUserName_KeyDown_1", user, new KeyEventArgs(Keys.D | Keys.Control | Keys.Shift)));
                Assert.True(debug.Visible);
                // Clicking the debug label turns it off again.
                host.Raise("lblDebugMode_Click", debug, EventArgs.Empty);
                Assert.False(debug.Visible);
                host.SignIn("demo@example.com", "demo1234");
                Search(host, "Stock Photos", "sunrise");
                // A color: command typed as a search sets the main panel's back color, here
                // #ff0000, which matches Color.Red; the earlier 32 sunrise tiles stay.
                Search(host, "Stock Photos", "color:#ff0000");
                Assert.Equal(Color.Red.ToArgb(), host.Get<Panel>("pnlMain").BackColor.ToArgb());
                Assert.Equal(32, host.Tiles(Results).Count);
            }
        }

        /// <summary>
        /// Sets the filter, then the text, then clicks search, in the order a user fills the form.
        /// </summary>
        private static void Search(AddInHost host, string filter, string text)
        {
            host.Get<ComboBox>("ddlSearchFilter").SelectedItem = filter;
            host.Get<TextBox>("txtSearchText").Text = text;
            host.Click("btnSearch");
        }

        private static void ScrollToEnd(AddInHost host)
        {
            FlowLayoutPanel panel = host.Get<FlowLayoutPanel>(Results);
            // A small increment whose new value is the scroll maximum; the tests rely on this
            // counting as reaching the bottom, which loads the next page.
            host.Raise("pnlResultsBox_Search_Scroll", panel, new ScrollEventArgs(ScrollEventType.SmallIncrement, panel.VerticalScroll.Maximum));
        }

        private static IEnumerable<string> Ids(AddInHost host, string panel)
        {
            // ToList takes a snapshot, so later changes to the panel don't alter a list already
            // read.
            return host.Tiles(panel).Select(t => t.ThisAsset.ID).ToList();
        }

        private static Control Find(Control root, string name)
        {
            // Searches all descendants; Single throws if the name is missing or found more than
            // once.
            return root.Controls.Find(name, true).Single();
        }

        private static void Press(Control root, string button)
        {
            ((Button)Find(root, button)).PerformClick();
            // DoEvents lets work queued by the click run before the caller's asserts.
            Application.DoEvents();
        }

        /// <summary>Clicks the tile's picture as the user does; returns the preview form it opens.</summary>
        private static Form OpenPreview(Tile tile)
        {
            // OnClick is protected on Control, so reflection is used to click the picture as a
            // user does.
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            // No message box may come up while the preview opens.
            Assert.Empty(Ui.AnswerMessageBoxes(() => onClick.Invoke(Find(tile, "c_img"), new object[] { EventArgs.Empty })));
            // Exactly one AssetPreview form must be open.
            return Application.OpenForms.OfType<AssetPreview>().Single();
        }

        /// <summary>Downloads photo 2801's JPG from a search tile; returns the file it is saved to.</summary>
        private static string DownloadFirstPhoto(AddInHost host)
        {
            // The file is deleted first, so the File.Exists check at the end proves that this
            // download wrote it.
            string file = Path.Combine(Cache.getAppDataPath(Cache.APPDATA_FOLDER.PHOTOS), "28_28011.jpg");
            File.Delete(file);
            Search(host, "Stock Photos", "sunrise");
            Tile tile = host.Tiles(Results)[0];
            Press(tile, "btn_c_download");
            // Download opens the variant box; Variant1 is disabled for this photo, so Variant2 is
            // used.
            Assert.True(Find(tile, "box_variantdownloads").Visible);
            Assert.False(Find(tile, "btn_v_Variant1").Enabled);
            Assert.True(Find(tile, "btn_v_Variant2").Enabled);
            ((Button)Find(tile, "btn_v_Variant2")).PerformClick();
            Assert.True(Find(tile, "box_downloading").Visible);
            // Pumps until the downloading box hides, and no message box may appear in the
            // meantime.
            Assert.Empty(Ui.AnswerMessageBoxes(() => Assert.True(Ui.PumpUntil(() => !Find(tile, "box_downloading").Visible))));
            Assert.True(File.Exists(file));
            return file;
        }
    }
}
