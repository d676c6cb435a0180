/*
 * Hosts the task-pane interface that signs a user in to a remote asset service and lets them
 * search, favourite, download and insert assets into the active PowerPoint presentation. At
 * construction the control checks the stored credentials and shows either the login group or the
 * main panel with its three tabs. Each tab turns an asset list into image controls through one
 * rendering method: search results come from the API, and favourites and downloads come from the
 * local cache. Button events raised by those image controls call back into handlers here, which
 * call the API with one shared access token, update the cached lists and keep the same asset's
 * controls in step across all three result panels. The methods ending in _FromThread take calls
 * made off the UI thread and run them on it through Invoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using ShareFaithClient;
using ShareFaithClient.Model;
using System.Diagnostics;
using System.IO;
using Microsoft.Office.Core;
using System.Collections.Generic;
using GarvoVik.Properties;
using Ionic.Zip;
using System.Net;
namespace GarvoVik
{
    /// <summary>
    /// The login form and the main tabbed panel both sit inside pnlMaster, and the code keeps only
    /// one of pnlLogIn and pnlMain visible. pnlMaster's height switches between minPanelHeight and
    /// maxPanelHeight to match the view that is showing.
    /// </summary>
    public class SharefaithUI : UserControl
    {
        private IContainer components;
        private Panel pnlLogInInner;
        private Label label4;
        private Label label2;
        private TextBox txtPassword;
        private TextBox txtUserName;
        private Label label1;
        private MinoLin.UI_Button btnLogInCancel;
        private MinoLin.UI_Button btnLogInConnect;
        private CheckBox ckLogInAgree;
        private Label label5;
        private PictureBox SharefaithLogo;
        private TextBox txtSearchText;
        private LinkLabel termsOfUse;
        private Label label14;
        private Label label13;
        /// <summary>
        /// The token passed to every API call in this control. SetAccessToken fills it from
        /// persisted settings, and logout sets both parts to null, so the second test in
        /// CheckAuthentication no longer passes.
        /// </summary>
        private ShareFaithClient.Model.AccessToken AccessTokenT = new ShareFaithClient.Model.AccessToken();
        /// <summary>
        /// Holds the last search results. Page 1 replaces the list and later pages append to it.
        /// GetAssetByID reads it when a preview is opened from the search tab.
        /// </summary>
        private DalnoZo.AssetResultList current_SearchResults;
        /// <summary>
        /// The in-memory favourites list. DoFavorites("get") reloads it from the cache, and it is
        /// saved back after every add or remove.
        /// </summary>
        private DalnoZo.AssetResultList current_FavoriteResults;
        /// <summary>
        /// The download list taken from the local cache. LoadCurrentDownloadList reassigns it, and
        /// so does the list returned when an asynchronous download starts. BuildDownloadsList
        /// filters it by asset type.
        /// </summary>
        public  DalnoZo.AssetResultList current_DownloadsResults;
        /// <summary>
        /// Set while a search request is running, so a second call to DoSearch is ignored until the
        /// first one finishes. The scroll handler is one source of such a second call.
        /// </summary>
        private bool isSearching;
        private Label lblLogInError;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        private Panel panel8;
        private Panel panel9;
        private Panel panel10;
        private MinoLin.UI_Button btnSearch;
        private Panel tab_box_main_Downloads;
        private Panel tab_box_main_Favorites;
        private Panel tab_box_main_Search;
        private MinoLin.UI_Button tab_main_Downloads;
        private MinoLin.UI_Button tab_main_Favorites;
        private MinoLin.UI_Button tab_main_Browse;
        private MinoLin.UI_Button tab_downloads_Photo;
        private MinoLin.UI_Button tab_downloads_Backgrounds;
        private MinoLin.UI_Button tab_downloads_Videos;
        private MinoLin.UI_Button tab_favorites_Powerpoints;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Label label15;
        private LinkLabel lbLogOut;
        private MinoLin.UI_Button tab_downloads_Powerpoints;
        private Panel pnlMaster;
        private MinoLin.UI_Button tab_favorites_Photo;
        private MinoLin.UI_Button tab_favorites_Backgrounds;
        private MinoLin.UI_Button tab_favorites_Videos;
        private Label lblDebugMode;
        private LinkLabel sharefaithRegisterLink;
        private LinkLabel sharefaithForgotPassword;
        private Panel pnlMain;
        private GroupBox pnlLogIn;
        private Label lblSharefaithNoService_Search;
        private FlowLayoutPanel pnlResultsBox_Search;
        private Label lbl_d_noDownloads;
        private FlowLayoutPanel pnlResultsBox_Dowloads;
        private PictureBox imgDownloadImage;
        private Timer timer;
        private Label lbl_f_noFavorites;
        private FlowLayoutPanel pnlResultsBox_Favorites;
        private RadioButton rb_search_whatsnew;
        private RadioButton rb_search_general;
        private Label label3;
        private MinoLin.FentaroImageControl sharefaithImageControl1;
        private MinoLin.FentaroImageControl sharefaithImageControl2;
        private MinoLin.FentaroImageControl sharefaithImageControl3;
        /// <summary>
        /// Pane heights for the signed-in view (730) and the login view (475).
        /// </summary>
        private int maxPanelHeight = 730;
        private int minPanelHeight = 475;
        /// <summary>
        /// Applied to each even-indexed result control, which gives a wide right and bottom gap on
        /// alternating controls. Odd-indexed controls keep their default margin, or get a narrow
        /// one after a removal.
        /// </summary>
        private Padding IMG_CONTROL_MARGIN = new Padding(3,3,28,20);
        private ComboBox ddlSearchFilter;
        private Panel txtWrapper;
       
        /// <summary>
        /// These values are cast by number to the image control's own tab enum. The order SEARCH,
        /// FAVORITES, DOWNLOADS (0, 1, 2) must therefore stay aligned with that enum.
        /// </summary>
        public enum CURRENT_TAB_FUNCTION
        {
            SEARCH,
            FAVORITES,
            DOWNLOADS
        }

        /// <summary>
        /// Sets TLS 1.2 before the control builds its UI, so that any later API call from this
        /// control uses it. The setting is process-wide, and the assignment replaces any protocols
        /// that were enabled before instead of adding to them.
        /// </summary>
        public SharefaithUI()
        {
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            InitializeComponent();

            LoadPage();
        }

        /// <summary>
        /// Chooses the first view to show. With a valid session it opens the main panel on the
        /// Browse tab and preloads the cached download and favourite lists. Otherwise it shows the
        /// login form and puts focus in the username box. The debug state is applied first, so the
        /// debug label and the password box are correct in either view.
        /// </summary>
        private void LoadPage()
        {
            //load
            SetDebugMode();

            if (CheckAuthentication())
            {

                //loaded
                pnlMain.Visible = true;
                pnlLogIn.Visible = false;
                lbLogOut.Visible = true;
                pnlMaster.Height = maxPanelHeight;
                Tabs_ToggleMain("");
                // Both lists are loaded before the user opens a tab. This lets search rendering
                // mark favourites through IsFavorited, and gives download actions a current list.
                LoadCurrentDownloadList();
                DoFavorites("get", null);
                // Moves the downloads and favourites boxes onto the search box's position, because
                // the designer places them off to the right.
                Tabs_DesignStack();
            }
            else
            {
                pnlLogIn.Visible = true;
                lbLogOut.Visible = false;
                pnlMaster.Height = minPanelHeight;
                txtUserName.Focus();
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    txtPassword.PasswordChar = '\0';
                }
            }
            // Selects the first filter entry, so GetSearchFilterAssetType has a selection from the
            // start.
            ddlSearchFilter.SelectedIndex = 0;

            ToolTip t = new ToolTip();
            t.AutoPopDelay = 15000;
            t.InitialDelay = 500;
            t.IsBalloon = true;
            t.ShowAlways = true;
        }

        //Check Authentication of the user
        private bool CheckAuthentication()
        {
            // Returns true in three cases: the session is already authenticated, the in-memory
            // token already has a value, or the persisted token is longer than five characters.
            // The first and third cases also copy the stored token into AccessTokenT. Example:
            // after logout the stored token is "" (length 0) and the in-memory value is null, so
            // all three tests fail and the login form appears. Any exception shows a message and
            // yields false.
            try
            {

                if (Globals.ThisAddIn.IsSessionAuthenicated)
                {
                    SetAccessToken();
                    return true;
                }
                else if (AccessTokenT.TokenValue != null)// if session is not authenticated but API already has a token value then the user can be authenticated
                {
                    // Marks the session as authenticated so later checks take the first branch.
                    Globals.ThisAddIn.IsSessionAuthenicated = true;
                    return true;
                }
                else if (GarvoVikSettings.AccessToken_Sharefaith.Length > 5)
                {
                    SetAccessToken();
                    Globals.ThisAddIn.IsSessionAuthenicated = true;
                    return true;
                }
            }
            catch (Exception ex)
            {
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("SharefaithApi Check User Authentication Error (logging in)\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
                else
                {
                    MessageBox.Show("There was a general error connecting to Sharefaith.\n\nPlease ensure your internet connection is working.\n\nIf this problem persists contact our customer support.");
                }
            }
            return false;
        }
        /// <summary>
        /// Copies both persisted token parts into the shared AccessTokenT. Callers must have stored
        /// the parts before calling this.
        /// </summary>
        private void SetAccessToken()
        {
            AccessTokenT.TokenValue = GarvoVikSettings.AccessToken_Sharefaith;
            AccessTokenT.TokenSecret = GarvoVikSettings.AccessTokenSecret_Sharefaith;
        }

        //Authenticate User credentials
        private bool AuthenticateUser(string userName, string password)
        {
            // Exchanges the username and password for a token. On success, and only when the
            // secret is longer than five characters, both parts are persisted and loaded into
            // AccessTokenT. Rejected credentials return false without a dialog outside debug mode,
            // so the caller's inline message is the only feedback. Any other API error shows a
            // dialog and also returns false.
            try
            {
                ShareFaithClient.ApiResponse<ShareFaithClient.Model.AccessToken> response = Utility.GetOAuthClient_Sharefaith().ExchangeCredentialsForXAuthAccessToken(userName, password);

                if (response.ErrorType == ErrorTypes.Success)
                {
                            // A secret of five characters or fewer counts as a failed login, even
                            // though the call reported success.
                            if (response.Data.TokenSecret.Length > 5)
                            {
                                GarvoVikSettings.AccessToken_Sharefaith = response.Data.TokenValue;
                                GarvoVikSettings.AccessTokenSecret_Sharefaith = response.Data.TokenSecret;
                                SetAccessToken();
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                }
                else
                {
                    // Only rejected credentials outside debug mode skip the dialog. In debug mode
                    // every failure shows its details.
                    if (response.ErrorType  == ErrorTypes.MemberInvalidCredentials && !Globals.ThisAddIn.IsDebugMode)
                    {
                        return false;
                    }
                    else
                    {
                        ShowSharefaithAPIError(response.ErrorType.ToString(), response.ErrorAdvice, response.RawResponse);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("Sharefaith User Authentication Error (logging in)\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
                else
                {
                    MessageBox.Show("There was a general error connecting to Sharefaith.\n\nPlease ensure your internet connection is working.\n\nIf this problem persists contact our customer support.");
                }
                return false;
            }
        }

        /// <summary>
        /// GetDevEgg returns false when the username text is a debug command. Typing such a command
        /// in the username box therefore switches debug mode instead of logging in.
        /// </summary>
        private void btnLogInConnect_Click(object sender, EventArgs e)
        {
            if (GetDevEgg(txtUserName.Text.Trim(), "login"))
            {
                string errorMessage = "";

                // The button stays hidden until the end of this handler, so a second click cannot
                // start another login while this one runs.
                btnLogInConnect.Visible = false; //Disables the connect button

                //set the process to the linker panel and change the cursor to waiting type
                Cursor.Current = Cursors.WaitCursor;
                // The checks run in this order and each one overwrites the message, so the last
                // failing check wins. Example: with an empty username and the terms box unticked,
                // the user sees "Missing UserName".
                if (ckLogInAgree.Checked == false)
                {
                    errorMessage = "Please accept the terms";
                }
                if(txtPassword.Text.Trim() == "")
                {
                    errorMessage = "Missing Password";
                }
                if(txtUserName.Text.Trim() == "")
                {
                    errorMessage = "Missing UserName";
                }

                try
                {
                    // The API is contacted only when every local check passed.
                    if (errorMessage == "")
                    {
                        if (AuthenticateUser(txtUserName.Text.Trim(), txtPassword.Text.Trim()))
                        {
                            // On success this switches to the main view in the same steps LoadPage
                            // uses for a restored session.
                            pnlLogIn.Visible = false;
                            pnlMain.Visible = true;
                            pnlMaster.Height = maxPanelHeight;
                            lbLogOut.Visible = true;
                            Tabs_ToggleMain("");
                            LoadCurrentDownloadList();
                            DoFavorites("get", null);
                            Tabs_DesignStack();
                        }
                        else
                        {
                            errorMessage = "We could not authenticate your Sharefaith.com account.  Please try again";
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("Sharefaith Connection Error (logging in)\n\nMessage\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                    }
                    else
                    {
                        // The friendly message depends on the exception text, which gives a
                        // separate message when the host name could not be resolved.
                        if (ex.Message.Contains("The remote name could not be resolved"))
                        {
                             MessageBox.Show("We could not connect to Sharefaith.com.\n\nPlease ensure your internet connection is working.\n\nIf this problem persists contact our customer support.");
                        }
                        else
                        {
                            MessageBox.Show("There was a general error connecting to Sharefaith.com.\n\nPlease ensure your internet connection is working.\n\nIf this problem persists contact our customer support.");
                        }
                    }
                }

                // An exception that reaches the catch above leaves errorMessage empty, so that
                // failure gets only a dialog. Validation failures and failed authentication get
                // the inline label.
                if (errorMessage != "")
                {
                    lblLogInError.Visible = true;
                    lblLogInError.Text = errorMessage;
                }
                Cursor.Current = Cursors.Default;
                btnLogInConnect.Visible = true; //re-enable the connect button
            }
        }

        /// <summary>
        /// Closing the login view removes the whole task pane through the utility helper, passing
        /// the pane object the add-in holds.
        /// </summary>
        private void btnLogInCancel_Click(object sender, EventArgs e)
        {
            //close the addin
            Utility.TaskPanel_ForceRemove("Sharefaith", Globals.ThisAddIn.myMusicTaskPane);
        }
        
        /// <summary>
        /// Turns the API's error advice code into a user message. In debug mode every case shows
        /// the raw error type, advice and response instead. The default branch also looks at the
        /// error type, so a "TokenRejected" type with an advice code not listed here gets the
        /// logged-in-elsewhere message.
        /// </summary>
        private void ShowSharefaithAPIError(string ErrorType, string ErrorAdvice, string RawResponse)
        {
            switch(ErrorAdvice)
            {
                case "NOT_FOUND":
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("Item Not Found: ErrorType: \n"+ErrorType+"\n\nErrorAdvice: \n"+ErrorAdvice+"\n\nRawResponse: "+RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("That requested item was not found or may not be available to this account.");
                    }
                    break;
                // These three advice codes share one message saying the add-in cannot reach the
                // service.
                case "CONSUMER_BEHAVIOR":
                case "CONSUMER_ACCOUNT_NOT_ACTIVE":
                case "CONSUMER_RATE_LIMIT_EXCEEDED":
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("Sharefaith Presenter cannot access Sharefaith.com!\n\nIf this problem persist contact our customer support.");
                    }
                    break;
                // Rate limiting on the member side gets its own wait-and-retry message.
                case "MEMBER_RATE_LIMIT_EXCEEDED":
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("Oops! To many requests to Sharefaith.com has been made.  Please wait 30 seconds a try again.\n\nIf this problem persist contact our customer support.");
                        
                    }
                    break;
                case "MEMBER_DOWNLOAD_NOT_APPROVED":
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("The maximum number of downloads for today on this account been reached.\n\nPlease visit Sharefaith.com and upgrade your account to increase your max daily downloads limit\n\nIf you feel this is an error, please contact our customer support.");
                    }
                    break;
                case "MEMBER_FT_DOWNLOAD_NOT_APPROVED":
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("The maximum number of downloads for today on this free trial account been reached or you may have reached your free trial download limit.\n\nPlease visit Sharefaith.com and upgrade your account to increase your max daily downloads limit\n\nIf you feel this is an error, please contact our customer support.");
                    }
                    break;
                // Permission refusals from several endpoints share one message.
                case "MEMBER_MINE_DENIED":
                case "CONSUMER_SEARCH_DENIED":
                case "UNAPPROVED_PREVIEW_CALL":
                case "CONSUMER_ACTION_FAVORITES_DENIED":
                case "CONSUMER_ASSET_NOT_APPROVED":
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("Oops!\n\nSharefaith Presenter does not have permission to access this item.\n\nIf you feel this is an error, please contact our customer support.");
                    }
                    break;
                case "ASSET_NOT_APPROVED_HIDDEN":
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("Oops!\n\nThat item has not yet been fully approved by Sharefaith or may no longer be available.\n\nIf you feel this is an error, please contact our customer support.");
                    }
                    break;
                // Service-side failures from any endpoint, plus packaging and missing-parameter
                // errors, share one generic maintenance message.
                case "SERVICE_HELLO_WORLD":
                case "SERVICE_ASSET_INFO":
                case "SERVICE_FAVORITES":
                case "SERVICE_MEMBER_MINE":
                case "SERVICE_ASSET_SEARCH":
                case "SERVICE_WHATS_NEW":
                case "SERVICE_VARIANT_DOWNLOAD":
                case "SERVICE_CATEGORY":
                case "SERVICE_MEMBER_INFO":
                case "PACKAGING_ERROR":
                case "SERVICE_MISSING_PARAMETER":
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("A general error occurred with the Sharefaith servers.\n\nSharefaith may be doing routine maintenance, please try again or wait a bit.\n\nIf this problem persist contact our customer support.");
                    }
                    break;
                // Credential and authorisation refusals share the login-failure message.
                case "INVALID_XAUTH_CREDENTIALS":
                case "INVALID_MEMBER_CREDENTIALS":
                case "INVALID_MEMBER_ACCOUNT":
                case "REQUEST_TOKEN_DENIED_BY_USER":
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("We could not authenticate your Sharefaith.com account.\n\nPlease ensure your Login information is correct and try again.\n\nIf this problem persist contact our customer support.");
                    }
                    break;
                default:
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {

                        if (ErrorType == "TokenRejected")
                        {
                            MessageBox.Show("We could not authenticate your account.\n\nThis could be because you are currently logged in on another machine.\n\nPlease log out and try logging back in.");
                        }
                        else
                        {
                            MessageBox.Show("General Error:  If this keeps happening contact Sharefaith Presenter Customer Support.");
                        }
                    }
                    break;
            }
        }

        //HELPERS
        private void ProcessAndDisplayResults(CURRENT_TAB_FUNCTION functionCalled, string xmlResults)
        {
            // Parses the raw XML response into an asset list and passes it to the list overload. A
            // parse failure is reported only in debug mode, and the panel stays as it was.
            try
            {
                DalnoZo.AssetResultList theseResults = new DalnoZo.AssetResultList(xmlResults);
                ProcessAndDisplayResults(functionCalled, theseResults);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("There has been an error trying to display these results\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
            }
        }

        /// <summary>
        /// Paging state for general search: the current page number, the page size sent to the API,
        /// the filter code captured when the search started, and how many items the latest page
        /// returned.
        /// </summary>
        private int search_CurrentPage = 1;
        private int search_MaxPageItems = 32;
        /// <summary>
        /// Captured when a new search starts, so later pages keep the same filter even if the combo
        /// box changes in between.
        /// </summary>
        private string search_FilterTypeLock = "";
        private int search_TotalReturnedResults;
        /// <summary>
        /// Renders an asset list into the result panel for the given tab. Search page 1, favourites
        /// and downloads clear their panel first; later search pages append controls, and their
        /// items are added to current_SearchResults. Each asset becomes an image control whose
        /// handlers depend on the tab. The no-results label shows only when the panel ends up with
        /// no controls, so an empty later page keeps the earlier results visible.
        /// </summary>
        private void ProcessAndDisplayResults(CURRENT_TAB_FUNCTION functionCalled, DalnoZo.AssetResultList theseResults)
        {
            try
            {
                //Set the panels to empty
                FlowLayoutPanel targetResultsPanel = null;
                Label targetResultsPanel_NoResultsLabel = null;
                switch (functionCalled)
                {
                    case CURRENT_TAB_FUNCTION.SEARCH:
                        targetResultsPanel = pnlResultsBox_Search;
                        targetResultsPanel_NoResultsLabel = lblSharefaithNoService_Search;

                        //overwrite or build the saved current search list
                        if (search_CurrentPage == 1)
                        {
                            current_SearchResults = new DalnoZo.AssetResultList();
                            current_SearchResults = theseResults;

                            targetResultsPanel.Controls.Clear();
                            targetResultsPanel.Visible = false;
                        }
                        else
                        {
                            current_SearchResults.FentaroResultObjects.AddRange(theseResults.FentaroResultObjects);
                        }
                        // Feeds the scroll handler. Example: 32 items returned with a page size of
                        // 32 allows another page, while 20 items means the last page was reached.
                        search_TotalReturnedResults = theseResults.FentaroResultObjects.Count; //set count so we know how many results were returned, if it was less than the page limit then we can disable the scroll down event
                        break;

                    case CURRENT_TAB_FUNCTION.FAVORITES:
                        targetResultsPanel_NoResultsLabel = lbl_f_noFavorites;
                        targetResultsPanel = pnlResultsBox_Favorites;
                        targetResultsPanel.Controls.Clear();
                        targetResultsPanel.Visible = false;
                        break;

                    case CURRENT_TAB_FUNCTION.DOWNLOADS:
                        targetResultsPanel_NoResultsLabel = lbl_d_noDownloads;
                        targetResultsPanel = pnlResultsBox_Dowloads;
                        targetResultsPanel.Controls.Clear();
                        targetResultsPanel.Visible = false;
                        break;
                }

                //suspend the container so it doesnt redraw every one of these images is added in a loop
                targetResultsPanel.SuspendLayout();

                //loop the returned results, building a new image button to support each item
                int controlIndex = 0;
                foreach (DalnoZo.Asset thisAsset in theseResults.FentaroResultObjects)
                {

                    //force identifier that this asset has been favorited if the call is from search but has nothing to do with downloads
                    if (functionCalled == CURRENT_TAB_FUNCTION.SEARCH)
                    {
                        if (IsFavorited(thisAsset) == true)
                        {
                            thisAsset.Favorite_Status = DalnoZo.Asset.FAVORITE_STATUS.FAVORITED;
                        }
                    }

                    //create the new image control and wire up this panels click events
                
                    MinoLin.FentaroImageControl newSFImageControl = new MinoLin.FentaroImageControl(thisAsset, (MinoLin.FentaroImageControl.CURRENT_TAB_FUNCTION)functionCalled);
                    WireUpImageControlEvents(functionCalled, newSFImageControl);
                    // Alternates margins by position: indices 0, 2, 4 get IMG_CONTROL_MARGIN.
                    // controlIndex restarts at 0 on every call. Parity still matches the whole
                    // panel while pages hold an even count such as 32, because the first item of
                    // page 2 is overall index 32, which is also even.
                    if ((controlIndex++ % 2) == 0)
                    {
                        newSFImageControl.Margin = IMG_CONTROL_MARGIN;
                    }
                    targetResultsPanel.Controls.Add(newSFImageControl);
                }

                //resume the layout, the panel wont update its view with the images until it resumes
                targetResultsPanel.ResumeLayout();

                //remove the no results label if the panel holds any assets, counting earlier search pages
                if (targetResultsPanel.Controls.Count < 1)
                {
                    targetResultsPanel_NoResultsLabel.Visible = true;
                    targetResultsPanel.Visible = false;
                }
                else
                {
                    targetResultsPanel_NoResultsLabel.Visible = false;
                    targetResultsPanel.Visible = true;
                }
            }           
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("There has been an error trying to display these results\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
            }
        }


        //image button events
        private void WireUpImageControlEvents(CURRENT_TAB_FUNCTION functionCalled, MinoLin.FentaroImageControl newSFImageControl)
        {
            //remove event is on all control types
            newSFImageControl.RemoveBtnClicked += new EventHandler(newSFImageControl_RemoveBtnClicked);
            
            //wire up other events based on the type button is on
            switch (functionCalled)
            {
                // Remove is wired for every tab. Handlers are then chosen by tab: search and
                // favourites controls can preview, show variants, unfavourite and download a
                // variant, and only search controls also get favouriting. Download controls can
                // preview and insert.
                case CURRENT_TAB_FUNCTION.SEARCH:
                    newSFImageControl.PreviewBtnClicked += new EventHandler(newSFImageControl_PreviewBtnClicked);
                    newSFImageControl.ShowDownloadsBtnClicked += new EventHandler(newSFImageControl_ShowDownloadsBtnClicked);
                    newSFImageControl.FavoriteBtnClicked += new EventHandler(newSFImageControl_FavoriteBtnClicked);
					newSFImageControl.UnFavoriteBtnClicked += new EventHandler(newSFImageControl_UnFavoriteBtnClicked);
                    newSFImageControl.VariantDownloadBtnClicked += new EventHandler(newSfImageControl_VariantBtnClicked);
                    break;
                case CURRENT_TAB_FUNCTION.FAVORITES:
                    newSFImageControl.PreviewBtnClicked += new EventHandler(newSFImageControl_PreviewBtnClicked);
                    newSFImageControl.ShowDownloadsBtnClicked += new EventHandler(newSFImageControl_ShowDownloadsBtnClicked);
                    newSFImageControl.UnFavoriteBtnClicked += new EventHandler(newSFImageControl_UnFavoriteBtnClicked);
                    newSFImageControl.VariantDownloadBtnClicked += new EventHandler(newSfImageControl_VariantBtnClicked);
                    break;
                case CURRENT_TAB_FUNCTION.DOWNLOADS:
                    newSFImageControl.PreviewBtnClicked += new EventHandler(newSFImageControl_PreviewBtnClicked);
                    newSFImageControl.InsertBtnClicked += new EventHandler(newSFImageControl_InsertBtnClicked);
                    break;
            }
        }

        //DOWNLOADS
        private void tab_downloads_Click(object sender, EventArgs e)
        {
            // The clicked button's Name is the key, so the case strings in Tabs_ToggleDownloads
            // must match the designer names.
            Button clickedBtn = ((Button)sender);
            Tabs_ToggleDownloads(clickedBtn.Name);
        }
        /// <summary>
        /// Remembers the last download sub-tab, so returning to Downloads with an empty name
        /// reopens that sub-tab.
        /// </summary>
        string lastTab_Downloads = "tab_downloads_Photo";
        /// <summary>
        /// Renders the chosen download type from current_DownloadsResults, colours its button red
        /// and colours the other buttons light blue. An empty name falls back to the last sub-tab.
        /// A name matching no case leaves the panel and buttons unchanged. This method does not
        /// reload the list; Tabs_ToggleMain reloads it before calling here.
        /// </summary>
        private void Tabs_ToggleDownloads(string buttonClickedName)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (buttonClickedName == "" && lastTab_Downloads != "")
            {
                buttonClickedName = lastTab_Downloads;
            }

            if (buttonClickedName == "")
            {
                buttonClickedName = "tab_downloads_Photo";
            }
            
            try
            {
                switch (buttonClickedName)
                {
                    case "tab_downloads_Photo":
                        lastTab_Downloads = "tab_downloads_Photo";
                        ProcessAndDisplayResults(CURRENT_TAB_FUNCTION.DOWNLOADS, BuildDownloadsList(DalnoZo.Asset.ASSET_TYPE.PHOTO));
                        lbl_d_noDownloads.Text = "You have no stock photo downloads.";
                        tab_downloads_Photo.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.RED, true);
                        tab_downloads_Backgrounds.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_downloads_Powerpoints.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_downloads_Videos.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        break;
                    case "tab_downloads_Backgrounds":
                        lastTab_Downloads = "tab_downloads_Backgrounds";
                        ProcessAndDisplayResults(CURRENT_TAB_FUNCTION.DOWNLOADS, BuildDownloadsList(DalnoZo.Asset.ASSET_TYPE.BACKGROUND));
                        lbl_d_noDownloads.Text = "You have no background downloads.";
                        tab_downloads_Photo.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_downloads_Backgrounds.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.RED, true);
                        tab_downloads_Powerpoints.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_downloads_Videos.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        break;
                    case "tab_downloads_Powerpoints":
                        lastTab_Downloads = "tab_downloads_Powerpoints";
                        ProcessAndDisplayResults(CURRENT_TAB_FUNCTION.DOWNLOADS, BuildDownloadsList(DalnoZo.Asset.ASSET_TYPE.POWERPOINT));
                        lbl_d_noDownloads.Text = "You have no PowerPoint downloads.";
                        tab_downloads_Photo.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_downloads_Backgrounds.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_downloads_Powerpoints.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.RED, true);
                        tab_downloads_Videos.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        break;
                    case "tab_downloads_Videos":
                        lastTab_Downloads = "tab_downloads_Videos";
                        ProcessAndDisplayResults(CURRENT_TAB_FUNCTION.DOWNLOADS, BuildDownloadsList(DalnoZo.Asset.ASSET_TYPE.VIDEO));
                        lbl_d_noDownloads.Text = "You have no video downloads.";
                        tab_downloads_Photo.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_downloads_Backgrounds.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_downloads_Powerpoints.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_downloads_Videos.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.RED, true);
                        break;
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("Sharefaith Downloads GET Error\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
                else
                {
                    MessageBox.Show("There was a problem loading your downloads tab, please try again");
                }
            }
            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Opens an image control's variant box, using a freshly fetched asset and the current
        /// download list. Nothing happens if the box is already open.
        /// </summary>
        private void newSFImageControl_ShowDownloadsBtnClicked(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                MinoLin.FentaroImageControl thisControl = (MinoLin.FentaroImageControl)sender;

                if (!thisControl.IsVariantsBoxOpen())
                {
                    // ReloadFullAsset returns the passed asset unchanged when the API call fails,
                    // and returns null only for a null input.
                    DalnoZo.Asset thisAsset = ReloadFullAsset(thisControl.ThisAsset);
                    if (thisAsset == null)
                    {
                        MessageBox.Show("There was a problem getting this items downloads.  Please try again.");
                    }
                    thisControl.ThisAsset = thisAsset;
                    thisControl.ShowVariantDownloads(LoadCurrentDownloadList());
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("Sharefaith Download Variant Show Error (newSFImageControl_DownloadBtnClicked)\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
                else
                {
                    MessageBox.Show("There was a problem dispalying the available downloads for that item, please try again");
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Filters the cached downloads to one asset type. It keeps only entries that have a
        /// selected variant whose state is DOWNLOADED or DOWNLOADING, so finished and in-progress
        /// downloads both appear. Every case applies the same test, and OTHER shares the PHOTO
        /// branch but still matches only OTHER assets. An empty cache gives an empty list.
        /// </summary>
        public  DalnoZo.AssetResultList BuildDownloadsList(DalnoZo.Asset.ASSET_TYPE thisDownloadType)
        {
            DalnoZo.AssetResultList newList = new DalnoZo.AssetResultList();
            foreach (DalnoZo.Asset a in current_DownloadsResults.FentaroResultObjects)
            {
                //make sure the selected variant was set and it was downloaded - DOWNLOADED
                if (a.SelectedDownloadVariant != null)
                {
                    switch (thisDownloadType)
                    {
                        case DalnoZo.Asset.ASSET_TYPE.VIDEO:
                            if (a.AssetType_Enum == thisDownloadType && (a.SelectedDownloadVariant.DownloadState == DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADED || a.SelectedDownloadVariant.DownloadState == DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADING))
                            {
                                newList.FentaroResultObjects.Add(a);
                            }
                            break;
                        case DalnoZo.Asset.ASSET_TYPE.PHOTO:
                        case DalnoZo.Asset.ASSET_TYPE.OTHER:
                            if (a.AssetType_Enum == thisDownloadType && (a.SelectedDownloadVariant.DownloadState == DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADED || a.SelectedDownloadVariant.DownloadState == DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADING))
                            {
                                newList.FentaroResultObjects.Add(a);
                            }
                            break;
                        case DalnoZo.Asset.ASSET_TYPE.POWERPOINT:
                            if (a.AssetType_Enum == thisDownloadType && (a.SelectedDownloadVariant.DownloadState == DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADED || a.SelectedDownloadVariant.DownloadState == DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADING))
                            {
                                newList.FentaroResultObjects.Add(a);
                            }
                            break;
                        case DalnoZo.Asset.ASSET_TYPE.BACKGROUND:
                            if (a.AssetType_Enum == thisDownloadType && (a.SelectedDownloadVariant.DownloadState == DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADED || a.SelectedDownloadVariant.DownloadState == DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADING))
                            {
                                newList.FentaroResultObjects.Add(a);
                            }
                            break;
                    }
                }
            }

            return (newList);
        }

        /// <summary>
        /// Starts a download of the variant chosen on an image control. The control switches to
        /// DOWNLOADING first. If the cache reports the variant as not downloaded, the handler
        /// fetches the variant's info and begins an asynchronous download; otherwise it sets the
        /// control straight to DOWNLOADED. Exceptions caught by the outer catch set isError, and
        /// the end of the method then reverts the control and removes the cache entry.
        /// </summary>
        private void newSfImageControl_VariantBtnClicked(object sender, EventArgs e)
        {
            bool isError = false;
            Cursor.Current = Cursors.WaitCursor;
           
            MinoLin.FentaroImageControl thisControl = (MinoLin.FentaroImageControl)sender;

            try
            {
                thisControl.ToggleDownloading(DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADING, thisControl.FunctionType);
                // The state check receives a freshly reloaded download list rather than the
                // field's current contents.
                if (Cache.GetDownloadState(thisControl.ThisAsset, thisControl.VariantDownloadId, LoadCurrentDownloadList(), true) == DalnoZo.Variants.DOWNLOAD_STATE.NONE)
                {
                    // int.Parse throws on a non-numeric id. The outer catch then handles it, and
                    // the control is reverted at the end.
                    int _variantid = int.Parse(thisControl.VariantDownloadId);
                    DalnoZo.Variants thisVariant = null;
                    try
                    {
                        ShareFaithClient.ApiResponse<string> response = Utility.GetApiClient_Sharefaith().GetVariantDownloadInfo(AccessTokenT, "xml", _variantid);

                        if (response.ErrorType == ErrorTypes.Success)
                        {
                            thisVariant = DalnoZo.Variants.GetVariantDownload(response.Data);
                        }
                        else
                        {
                            ShowSharefaithAPIError(response.ErrorType.ToString(), response.ErrorAdvice, response.RawResponse);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (Globals.ThisAddIn.IsDebugMode)
                        {
                            MessageBox.Show("Sharefaith Variant Download Error\n\nMessage\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                        }
                        else
                        {
                            if (ex.Message.Contains("The remote name could not be resolved"))
                            {
                                MessageBox.Show("We could not connect to the Sharefaith download server.\n\nPlease ensure your internet connection is working.\n\nIf this problem persists contact our customer support.");
                            }
                            else
                            {
                                MessageBox.Show("There was a general error connecting to the Sharefaith download server.\n\nPlease ensure your internet connection is working.\n\nIf this problem persists contact our customer support.");
                            }
                        }
                        isError = true;
                    }


                    // Covers both an API error and an exception from the inner block, because both
                    // leave thisVariant null. The control is reverted and the method returns here,
                    // before the isError handling at the end.
                    if (thisVariant == null)
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Oops, that item could not be downloaded.  Please contact customer service if you feel this is an error");
                        thisControl.ToggleDownloading(DalnoZo.Variants.DOWNLOAD_STATE.NONE, thisControl.FunctionType);
                        return;
                    }

                    // The list the cache returns replaces current_DownloadsResults, so later
                    // filters and lookups read that list.
                    current_DownloadsResults = Cache.BeginAsynchDownload(thisControl.ThisAsset, thisVariant, thisControl.VariantsDownloadName, this, thisControl);
                }
                else //Image is downloaded
                { 
                    // The variant is already in the cache in some state, so no request is made and
                    // the control shows it as downloaded.
                    thisControl.ToggleDownloading(DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADED, thisControl.FunctionType);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("Sharefaith Variant Downloading Error (newSFImageControl_DownloadBtnClicked)\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
                else
                {
                    MessageBox.Show("There was a problem downloading that item, please try again");
                }
                isError = true;
            }
            Cursor.Current = Cursors.Default;

            //if there was a general download error of any kind then rever the state
            if (isError == true)
            {
                // Reached only from the outer catch. Besides reverting the control, it removes the
                // asset from the cached download list.
                thisControl.ToggleDownloading(DalnoZo.Variants.DOWNLOAD_STATE.NONE, thisControl.FunctionType);
                Cache.RemoveThisDownload(thisControl.ThisAsset, current_DownloadsResults);
                return;
            }
        }
      
        /// <summary>
        /// After confirmation, removes the asset from the cached downloads, reloads the list, and
        /// resets the download state of every matching control to NONE. When the click came from
        /// the downloads tab, that panel's control is also removed by variant id.
        /// </summary>
        private void newSFImageControl_RemoveBtnClicked(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure?", "Remove This Download", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    MinoLin.FentaroImageControl thisControl = (MinoLin.FentaroImageControl)sender;
                    DalnoZo.Asset thisAsset = thisControl.ThisAsset;

                    //remove this row from the cache XMl object
                    Cache.RemoveThisDownload(thisAsset, current_DownloadsResults);

                    //refresh the temp list so we have the most up to date perspective of the download state
                    LoadCurrentDownloadList();

                    //Sync the images that are visable on the users screen
                    Sync_All_ImageButtonDownloadState(thisAsset, (CURRENT_TAB_FUNCTION)thisControl.FunctionType, DalnoZo.Variants.DOWNLOAD_STATE.NONE, false);

                }
                catch (Exception ex)
                {
                    Cursor.Current = Cursors.Default;
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("Sharefaith Downloading Removal Error\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                    }
                    else
                    {
                        MessageBox.Show("There was a problem removing this download, please try again");
                    }
                }
            }
        }

        //Load Download list from cache
        private DalnoZo.AssetResultList LoadCurrentDownloadList()
        {
            // Replaces the field with the cached list and returns it, so callers can pass a fresh
            // list inline.
            current_DownloadsResults = Cache.GetDownloadList_FromCache();
            return  current_DownloadsResults;
        }

        /// <summary>
        /// Copies the selected download variant from the first downloaded asset with the same ID
        /// onto sourceAsset, and returns that same instance. With no match the asset is returned
        /// unchanged.
        /// </summary>
        public DalnoZo.Asset CopyDownloadedAssetToThis(DalnoZo.Asset sourceAsset)
        {
            foreach (DalnoZo.Asset thisAsset in current_DownloadsResults.FentaroResultObjects)
            {
                if (thisAsset.ID == sourceAsset.ID)
                {
                    sourceAsset.SelectedDownloadVariant = thisAsset.SelectedDownloadVariant;
                    break;
                }
            }
            return sourceAsset;
        }

        /// <summary>
        /// When called off the UI thread, Invoke calls this method again on the UI thread and
        /// blocks until the removal is done. On the UI thread the control is removed directly.
        /// </summary>
        public void RemoveImageControl_FromThread(MinoLin.FentaroImageControl imgControl, FlowLayoutPanel thisPanel)
        {
            if (this.InvokeRequired)
            {
                RemoveImageControl_CrossThread d = new RemoveImageControl_CrossThread(RemoveImageControl_FromThread);
                this.Invoke(d, new object[] { imgControl, thisPanel });
            }
            else
            {
                thisPanel.Controls.Remove(imgControl);
            }
        }

        /// <summary>
        /// Shown with this control as owner, and moved onto the UI thread the same way as the other
        /// _FromThread helpers.
        /// </summary>
        public void ShowMessageBox_FromThread(string message)
        {
            if (this.InvokeRequired)
            {
                ShowMessageBox_CrossThread d = new ShowMessageBox_CrossThread(ShowMessageBox_FromThread);
                this.Invoke(d, new object[] { message });
            }
            else
            {
                MessageBox.Show(this, message);
            }
        }

        /// <summary>
        /// Lets background code start the download-finished fade, which must run on the UI thread
        /// because it drives the form timer and picture box.
        /// </summary>
        public void DownloadAnimation_FromThread()
        {
            if (this.InvokeRequired)
            {
                DownloadAnimation_CrossThread d = new DownloadAnimation_CrossThread(DownloadAnimation_FromThread);
                this.Invoke(d);
            }
            else
            {
                Animation_DownloadFinished();
            }
        }


        //FAVORITES
        private void tab_favorites_Click(object sender, EventArgs e)
        {
            // As with downloads, the button Name must match a case string in Tabs_ToggleFavorites.
            Button clickedBtn = ((Button)sender);
            Tabs_ToggleFavorites(clickedBtn.Name);
        }
        string lastTab_Favorites = "tab_favorites_Photo";
        /// <summary>
        /// Unlike the downloads tab, favourites are reloaded from the cache on every call before
        /// filtering, so the view follows the saved list. An empty name falls back to the last
        /// sub-tab, and each case sets the empty-list text before rendering.
        /// </summary>
        private void Tabs_ToggleFavorites(string buttonClickedName)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (buttonClickedName == "" && lastTab_Favorites != "")
            {
                buttonClickedName = lastTab_Favorites;
            }

            if (buttonClickedName == "")
            {
                buttonClickedName = "tab_favorites_Photo";
            }

            try
            {
                DoFavorites("get", null);

                switch (buttonClickedName)
                {
                    case "tab_favorites_Photo":
                        lastTab_Favorites = "tab_favorites_Photo";
                        lbl_f_noFavorites.Text = "You have no stock photo favorites.";
                        ProcessAndDisplayResults(CURRENT_TAB_FUNCTION.FAVORITES, BuildFavoritesList(DalnoZo.Asset.ASSET_TYPE.PHOTO));
                        tab_favorites_Photo.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.RED, true);
                        tab_favorites_Backgrounds.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_favorites_Powerpoints.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_favorites_Videos.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        break;
                    case "tab_favorites_Backgrounds":
                        lastTab_Favorites = "tab_favorites_Backgrounds";
                        lbl_f_noFavorites.Text = "You have no background favorites.";
                        ProcessAndDisplayResults(CURRENT_TAB_FUNCTION.FAVORITES, BuildFavoritesList(DalnoZo.Asset.ASSET_TYPE.BACKGROUND));
                        tab_favorites_Photo.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_favorites_Backgrounds.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.RED, true);
                        tab_favorites_Powerpoints.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_favorites_Videos.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        break;
                    case "tab_favorites_Powerpoints":
                        lastTab_Favorites = "tab_favorites_Powerpoints";
                        lbl_f_noFavorites.Text = "You have no PowerPoint favorites.";
                        ProcessAndDisplayResults(CURRENT_TAB_FUNCTION.FAVORITES, BuildFavoritesList(DalnoZo.Asset.ASSET_TYPE.POWERPOINT));
                        tab_favorites_Photo.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_favorites_Backgrounds.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_favorites_Powerpoints.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.RED, true);
                        tab_favorites_Videos.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        break;
                    case "tab_favorites_Videos":
                        lastTab_Favorites = "tab_favorites_Videos";
                        lbl_f_noFavorites.Text = "You have no video favorites.";
                        ProcessAndDisplayResults(CURRENT_TAB_FUNCTION.FAVORITES, BuildFavoritesList(DalnoZo.Asset.ASSET_TYPE.VIDEO));
                        tab_favorites_Photo.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_favorites_Backgrounds.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_favorites_Powerpoints.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                        tab_favorites_Videos.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.RED, true);
                        break;
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("Sharefaith Favorites GET Error\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
                else
                {
                    MessageBox.Show("There was a problem loading your favorites tab, please try again");
                }
            }
            Cursor.Current = Cursors.Default;
        }
       

        /// <summary>
        /// Keeps the favourites whose type equals the requested one. Unlike downloads, no download
        /// state is required. Every case runs the same test.
        /// </summary>
        public DalnoZo.AssetResultList BuildFavoritesList(DalnoZo.Asset.ASSET_TYPE thisFavoriteType)
        {
            DalnoZo.AssetResultList newList = new DalnoZo.AssetResultList();
            foreach (DalnoZo.Asset a in current_FavoriteResults.FentaroResultObjects)
            {
                switch (thisFavoriteType)
                {
                    case DalnoZo.Asset.ASSET_TYPE.VIDEO:
                        if (a.AssetType_Enum == thisFavoriteType)
                        {
                            newList.FentaroResultObjects.Add(a);
                        }
                        break;
                    case DalnoZo.Asset.ASSET_TYPE.PHOTO:
                    case DalnoZo.Asset.ASSET_TYPE.OTHER:
                        if (a.AssetType_Enum == thisFavoriteType)
                        {
                            newList.FentaroResultObjects.Add(a);
                        }
                        break;
                    case DalnoZo.Asset.ASSET_TYPE.POWERPOINT:
                        if (a.AssetType_Enum == thisFavoriteType)
                        {
                            newList.FentaroResultObjects.Add(a);
                        }
                        break;
                    case DalnoZo.Asset.ASSET_TYPE.BACKGROUND:
                        if (a.AssetType_Enum == thisFavoriteType)
                        {
                            newList.FentaroResultObjects.Add(a);
                        }
                        break;
                }
            }

            return (newList);
        }

        /// <summary>
        /// Removes the favourite from the saved list and drops its control from the favourites
        /// panel. It then clears the favourite mark on the first matching search control, so both
        /// tabs agree.
        /// </summary>
        private void newSFImageControl_UnFavoriteBtnClicked(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                MinoLin.FentaroImageControl thisControl = (MinoLin.FentaroImageControl)sender;
                DalnoZo.Asset thisAsset = thisControl.ThisAsset;
                DoFavorites("remove", thisAsset);

                //remove it from the favorites panel
                RemoveImageButtonFromPanel(pnlResultsBox_Favorites, thisAsset.ID, "asset", false);

                //toggle the on the gray button
                foreach (MinoLin.FentaroImageControl control in pnlResultsBox_Search.Controls)
                {
                    //Sync the images that are visable on the users screen       
                    if (control.ThisAsset.ID == thisAsset.ID)
                    {
                        control.ToggleFavoriteStatus(DalnoZo.Asset.FAVORITE_STATUS.NOT_FAVORITED);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("Sharefaith Remove Favorites Error \n\nMessage\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
                else
                {
                    MessageBox.Show("There was a general error removing that item from your favorites collection.\n\nIf this problem persists contact our customer support.");
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Adds the asset to the saved favourites and marks this control. DoFavorites ignores an
        /// asset that is already a favourite, but the control is still marked.
        /// </summary>
        private void newSFImageControl_FavoriteBtnClicked(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                MinoLin.FentaroImageControl thisControl = (MinoLin.FentaroImageControl)sender;
                DalnoZo.Asset thisAsset = thisControl.ThisAsset;
                DoFavorites("add", thisAsset);
                thisControl.ToggleFavoriteStatus(DalnoZo.Asset.FAVORITE_STATUS.FAVORITED);
            }
            catch (Exception ex)
            {
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("Sharefaith New Favorites Error \n\nMessage\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
                else
                {
                    MessageBox.Show("There was a general error adding that item to your favorites collection.\n\nIf this problem persists contact our customer support.");
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// "get" reloads the list from the cache. "add" appends the asset unless its ID is already
        /// present, and returns without saving on a duplicate. "remove" removes the list entry with
        /// the asset's ID. Only add and remove write the list back to the cache, and any other
        /// action does nothing. Add and remove expect current_FavoriteResults to have been loaded
        /// already.
        /// </summary>
        private void DoFavorites(string action, DalnoZo.Asset thisAsset)
        {
            bool doSave = false;
                switch (action)
                {
                    case "get":
                        current_FavoriteResults = Cache.GetFavoritesList_FromCache();
                        break;
                    case "add":
                        if (IsFavorited(thisAsset) == false)
                        {
                            current_FavoriteResults.FentaroResultObjects.Add(thisAsset);
                            doSave = true;
                        }
                        else
                        {
                            return;
                        }
                        break;

                    case "remove":
                        current_FavoriteResults.FentaroResultObjects.Remove(GetAssetFromList(current_FavoriteResults, thisAsset.ID));
                        doSave = true;
                        break;
                }

                if (doSave == true)
                {
                    Cache.SaveFavoritesList_ToCache(current_FavoriteResults);
                }
        }

        //Verifies if asset is favorite or not
        public bool IsFavorited(DalnoZo.Asset thisAsset)
        {
            // Compares by ID, not by reference. A null asset or a list that has not been loaded
            // gives false.
            if (thisAsset != null)
            {
                if (current_FavoriteResults != null)
                {
                    foreach (DalnoZo.Asset fav in current_FavoriteResults.FentaroResultObjects)
                    {
                        if (fav.ID == thisAsset.ID)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        //SEARCH
        private void ResetSearchParameters()
        {
            // Returns paging to page 1 and clears the last page count. The scroll handler does not
            // page again until a search returns a full page.
            search_CurrentPage = 1;
            search_MaxPageItems = 32;
            search_TotalReturnedResults = 0;
        }
        /// <summary>
        /// Runs when Browse is selected. It captures the filter and resets paging but leaves the
        /// existing results on screen.
        /// </summary>
        private void LoadSearchTab()
        {
            search_FilterTypeLock = GetSearchFilterAssetType();
            ResetSearchParameters();
        }

        /// <summary>
        /// Runs a What's New search or a general search and renders the response in the search
        /// panel. A general search needs more than two characters after trimming ("abc" passes,
        /// "ab" does not) and text that GetDevEgg does not treat as a command. The conditions are
        /// joined with non-short-circuit &amp;, so GetDevEgg runs even when another condition
        /// fails. While the request runs, the search button is hidden and isSearching is set.
        /// </summary>
        public void DoSearch(string sText)
        {
            SEARCH_TYPE searchType = SEARCH_TYPE.GENERAL;

            if (rb_search_whatsnew.Checked == true)
            {
                searchType = SEARCH_TYPE.WHATS_NEW;
            }

            bool processSearch = false;
            switch (searchType)
            {
                case SEARCH_TYPE.WHATS_NEW:
                    processSearch = !isSearching;
                    break;
                case SEARCH_TYPE.GENERAL:
                    if (isSearching == false & sText.Trim().Length > 2 & GetDevEgg(sText.Trim(), "search"))
                    {
                        processSearch = true;
                    }
                    break;
            }

            if (processSearch == true)
            {
                isSearching = true;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    btnSearch.Visible = false;

                    ShareFaithClient.ApiClient _apiClient = Utility.GetApiClient_Sharefaith();

                    ShareFaithClient.ApiResponse<string> response  = null;
                    switch (searchType)
                    {
                        case SEARCH_TYPE.WHATS_NEW:
                            // What's New uses the filter selected now rather than the locked one,
                            // and always asks for 32 items without paging.
                            response = _apiClient.GetWhatsNew(AccessTokenT, "xml", GetSearchFilterAssetType(), "", "32");
                            break;
                        case SEARCH_TYPE.GENERAL:
                            // Sends the text box content as typed; sText only decided whether a
                            // search runs. The locked filter and current page number make later
                            // pages continue the first.
                            response = _apiClient.GeneralSearch(AccessTokenT, "xml", txtSearchText.Text, search_CurrentPage.ToString(), search_MaxPageItems.ToString(), "relevance", search_FilterTypeLock, "keyword");
                            break;
                    }
                    if (response.ErrorType == ErrorTypes.Success)
                    {
                        ProcessAndDisplayResults(CURRENT_TAB_FUNCTION.SEARCH, response.Data.ToString());
                    }
                    else
                    {
                        ShowSharefaithAPIError(response.ErrorType.ToString(), response.ErrorAdvice, response.RawResponse);
                    }
                }
                catch (Exception ex)
                {
                    if (Globals.ThisAddIn.IsDebugMode)
                    {
                        MessageBox.Show("Sharefaith Search Error\n\nMessage\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                    }
                    else
                    {
                        if(ex.Message.Contains("The remote name could not be resolved"))
                        {
                            MessageBox.Show("We could not connect to Sharefaith.\n\nPlease ensure your internet connection is working.\n\nIf this problem persists contact our customer support.");
                        }
                        else
                        {
                            MessageBox.Show("There was a general error connecting to Sharefaith.\n\nPlease ensure your internet connection is working.\n\nIf this problem persists contact our customer support.");
                        }
                    }
                }
                // Runs after a success, an API error or a caught exception alike, so the button
                // and the re-entry guard are restored each time.
                Cursor.Current = Cursors.Default;
                btnSearch.Visible = true;
                isSearching = false;
            }
        }

        /// <summary>
        /// Loads the next page when all of these hold: general search is active, the new scroll
        /// position is within 504 of the maximum, and the previous page came back full and
        /// non-empty. Example: with Maximum 3000, a NewValue of 2500 qualifies, and after a full
        /// page of 32 the page number moves from 1 to 2. A short or empty page stops further
        /// paging.
        /// </summary>
        private void pnlResultsBox_Search_Scroll(object sender, ScrollEventArgs e)
        {
            if (rb_search_general.Checked == true && e.NewValue >= (pnlResultsBox_Search.VerticalScroll.Maximum - 504) && search_TotalReturnedResults == search_MaxPageItems && search_TotalReturnedResults != 0)
            {
                search_CurrentPage = (search_CurrentPage + 1);
                DoSearch(txtSearchText.Text.Trim());
            }
        }

        /// <summary>
        /// Resets paging before locking the selected filter, so a new search starts at page 1 with
        /// the filter shown in the combo box.
        /// </summary>
        private void btnSearch_Click_1(object sender, EventArgs e)
        {
            ResetSearchParameters();
            search_FilterTypeLock = GetSearchFilterAssetType();
            DoSearch(txtSearchText.Text.Trim());
        }

        /// <summary>
        /// Enter starts a fresh search in the same way as the button. Ctrl+Shift+D turns debug mode
        /// on.
        /// </summary>
        private void txtSearchText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ResetSearchParameters();
                search_FilterTypeLock = GetSearchFilterAssetType();
                DoSearch(txtSearchText.Text.Trim());
            }

            if (e.KeyCode == Keys.D && ((e.Modifiers & Keys.Shift) != 0 && (e.Modifiers & Keys.Control) != 0))
            {
                GetDevEgg("debugmode:on", "");
            }
        }

        /// <summary>
        /// Previews by asset ID, using the list of the tab the control belongs to.
        /// </summary>
        private void newSFImageControl_PreviewBtnClicked(object sender, EventArgs e)
        {
            MinoLin.FentaroImageControl thisControl = (MinoLin.FentaroImageControl)sender;
            ShowPreviewForm((CURRENT_TAB_FUNCTION)thisControl.FunctionType, thisControl.ThisAsset.ID);
        }

        /// <summary>
        /// Looks the asset up in the tab's cached list and falls back to the API. Videos open in an
        /// external player; other types open in a modeless preview form centred on screen.
        /// </summary>
        private void ShowPreviewForm(CURRENT_TAB_FUNCTION calledFrom, string assetId)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DalnoZo.Asset thisAsset = GetAssetByID(calledFrom, assetId, false);

                if (thisAsset == null)
                {
                    MessageBox.Show("That items preview could not be loaded, please try again.");
                }
                else if(thisAsset.AssetType_Enum == DalnoZo.Asset.ASSET_TYPE.VIDEO)
                {
                    showVideoPreview(thisAsset);
                }
                else
                {
                    AssetPreview previewForm = new AssetPreview(thisAsset, calledFrom);
                    previewForm.classKey = "fromclasskey";
                    previewForm.StartPosition = FormStartPosition.CenterScreen;
                    previewForm.BringToFront();
                    previewForm.Show();
                    previewForm.Focus();
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("Sharefaith Preview Error\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
                else
                {
                    MessageBox.Show("There was a problem previewing that item, please try again");
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Opens the preview movie in the executable registered for .mp4 files. Any failure, such
        /// as having no registered player, falls back to doLastResortPreview.
        /// </summary>
        private void showVideoPreview(DalnoZo.Asset thisAsset)
        {
            string url = "";
            string playerPath = "";
            try
            {
                // The preview URL has .flv replaced with .mp4 before it is handed to the player.
                url = thisAsset.Preview_Movie.Replace(".flv", ".mp4");
                playerPath = "Command - Player Path: " + Utility.FileExtentionInfo(Utility.AssocStr.Command, ".MP4") + "\nExecutable - Player Path: " + Utility.FileExtentionInfo(Utility.AssocStr.Executable, ".mp4");
                System.Diagnostics.Debug.WriteLine(playerPath);
                Process.Start(Utility.FileExtentionInfo(Utility.AssocStr.Executable, ".mp4"), url);
            }
            catch (Exception ex)
            {
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("GarvoVik Preview VIDEO Failed to find a video player on this users system, defaulting, error\n\n" + playerPath + "\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }

                doLastResortPreview(thisAsset);
            }
        }

        /// <summary>
        /// Tries two fixed media player paths in turn. If neither exists, the shell opens the URL
        /// with its default handler.
        /// </summary>
        private void doLastResortPreview(DalnoZo.Asset thisAsset)
        {
            string url = thisAsset.Preview_Movie.Replace(".flv", ".mp4");
            if (File.Exists(@"C:\Program Files (x86)\Windows Media Player\wmplayer.exe"))
            {
                Process.Start(@"C:\Program Files (x86)\Windows Media Player\wmplayer.exe", url);
            }
            else if (File.Exists(@"C:\Program Files\Windows Media Player\wmplayer.exe"))
            {
                Process.Start(@"C:\Program Files\Windows Media Player\wmplayer.exe", url);
            }
            else
            {
                Process.Start(url);           
            }
        }
        
        private void newSFImageControl_InsertBtnClicked(object sender, EventArgs e)
        {
            MinoLin.FentaroImageControl thisControl = (MinoLin.FentaroImageControl)sender;
            InsertIntoPresentation(thisControl.ThisAsset);
        }

        /// <summary>
        /// Inserts a downloaded asset into the active presentation. It first finds the selected
        /// slide and a layout for new slides, builds the cached file path from the asset type's
        /// folder and the variant, and checks that the file exists. It then handles each type: a
        /// photo becomes a centred picture, a background becomes a slide fill, a deck is copied
        /// slide by slide as pictures, and a video goes through the video insert helper. Each early
        /// exit shows a message and leaves the presentation unchanged.
        /// </summary>
        private  void InsertIntoPresentation(DalnoZo.Asset thisAsset)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Microsoft.Office.Interop.PowerPoint.Application pptApplication = Globals.ThisAddIn.Application;
                string imagePath = "";
                int newSlideIndex = -1;
                Slide thisSlide = null;

                //To find if a slide is selected
                Slide aSlide;
                // Starts at the slide count and drops to the lowest selected slide index, so
                // selecting slides 4 and 2 gives 2. With no usable selection the catch keeps the
                // count, which points at the last slide.
                dynamic targetSlideIndex = pptApplication.ActivePresentation.Slides.Count;

                try
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in pptApplication.ActiveWindow.Selection.SlideRange)
                    {
                        if (slide.SlideIndex < targetSlideIndex)
                        { targetSlideIndex = slide.SlideIndex; }
                    }
                }
                catch { }

                aSlide = null;

                // An empty presentation leaves aSlide null.
                if (pptApplication.ActivePresentation.Slides.Count > 0)
                {
                    aSlide = ((Slide)(pptApplication.ActivePresentation.Slides[targetSlideIndex]));
                }

                //Global Slide Objective to support all the insertions
                thisSlide = aSlide;

                //Slide Layout
                CustomLayout clayout = null;

                try
                {
                    // Layout index 7 is tried first. A master with fewer layouts throws, and index
                    // 1 is used instead.
                    clayout = pptApplication.ActivePresentation.SlideMaster.CustomLayouts[7];
                }
                catch
                {
                    clayout = pptApplication.ActivePresentation.SlideMaster.CustomLayouts[1];
                }

                newSlideIndex = -1;

                try
                {
                    // Stays -1 whenever reading the selection's slide index throws. The branches
                    // below treat -1 as "no slide selected".
                    newSlideIndex = pptApplication.ActiveWindow.Selection.SlideRange.SlideIndex;
                }
                catch { }

                if (Utility.CheckVersionActivation(pptApplication))
                {
                    // Checked before the type switch, because every path builds a file name from
                    // the selected variant.
                    if(thisAsset.SelectedDownloadVariant == null)
                    {
                        MessageBox.Show("This item is corrupt or may not have loaded correctly.  Please reload this Sharefaith tab.\n\nIf this issue continues, please contact Customer Service.");
                        return;
                    }

                    //check asset type and insert into presentation based on suffix
                    switch (thisAsset.AssetType_Enum)
                    {
                        case DalnoZo.Asset.ASSET_TYPE.PHOTO:
                            // A photo needs a selected slide to be placed on.
                            if (newSlideIndex == -1)
                            {
                                MessageBox.Show("Please select a slide");
                                return;
                            }
                            if (Utility.IsAllreadyCombined(thisSlide, false) == true)
                            {
                                MessageBox.Show("Please clean or ungroup the current grouped slide first.");
                                return;
                            }
                            // Example path: type number N, variant id 123 and extension jpg give
                            // the photos folder followed by /N_123.jpg. The other types follow the
                            // same pattern with their own folders.
                            imagePath = Cache.getAppDataPath(Cache.APPDATA_FOLDER.PHOTOS) + "/" + thisAsset.AssetType_Number + "_" + thisAsset.SelectedDownloadVariant.Id + "." + thisAsset.SelectedDownloadVariant.Extension;
                            break;
                        case DalnoZo.Asset.ASSET_TYPE.BACKGROUND:
                            // Backgrounds and videos check for a grouped slide only when a slide
                            // is selected.
                            if (newSlideIndex != -1 && Utility.IsAllreadyCombined(thisSlide, false) == true)
                            {
                                MessageBox.Show("Please clean or ungroup the current grouped slide first.");
                                return;
                            }
                            imagePath = Cache.getAppDataPath(Cache.APPDATA_FOLDER.BACKGROUNDS) + "/" + thisAsset.AssetType_Number + "_" + thisAsset.SelectedDownloadVariant.Id + "." + thisAsset.SelectedDownloadVariant.Extension;
                            break;
                        case DalnoZo.Asset.ASSET_TYPE.VIDEO:   
                            if (newSlideIndex != -1 && Utility.IsAllreadyCombined(thisSlide, false) == true)
                            {
                                MessageBox.Show("Please clean or ungroup the current grouped slide first.");
                                return;
                            }
                            imagePath = Cache.getAppDataPath(Cache.APPDATA_FOLDER.VIDEOS) + "/" + thisAsset.AssetType_Number + "_" + thisAsset.SelectedDownloadVariant.Id + "." + thisAsset.SelectedDownloadVariant.Extension;
                            break;
                        case DalnoZo.Asset.ASSET_TYPE.POWERPOINT:                           
                            imagePath = Cache.getAppDataPath(Cache.APPDATA_FOLDER.POWERPOINTS) + "/" + thisAsset.AssetType_Number + "_" + thisAsset.SelectedDownloadVariant.Id + "." + thisAsset.SelectedDownloadVariant.Extension;
                            break;
                        case DalnoZo.Asset.ASSET_TYPE.OTHER:                           
                            MessageBox.Show("Sorry, that item cannot be inserted");
                            return;
                    }

                    //lets do the insert
                    if (!Cache.IsFileExist(imagePath))
                    {
                        MessageBox.Show("This item is corrupt or may not longer exist on this computer.  Please re-download this item.\n\nIf this issue continues, please contact Customer Service.");
                        return;
                    }

                    switch (thisAsset.AssetType_Enum)
                    {
                        case DalnoZo.Asset.ASSET_TYPE.PHOTO:
                            // The size comes from the image and the slide dimensions. The picture
                            // is embedded rather than linked (LinkToFile false, SaveWithDocument
                            // true) at 0,0, then centred on one axis: a tall image horizontally, a
                            // wide one vertically. Example: on a 960-wide slide, a 400-wide
                            // portrait picture gets Left = 480 - 200 = 280.
                            System.Drawing.Rectangle newSizes = Utility.GetProportionalSize(imagePath, pptApplication.ActivePresentation.PageSetup.SlideWidth, pptApplication.ActivePresentation.PageSetup.SlideHeight);
                            Shape newShape = thisSlide.Shapes.AddPicture(imagePath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0, 0, newSizes.Width, newSizes.Height);
                            if (newSizes.Height > newSizes.Width)
                            {
                                newShape.Left = pptApplication.ActivePresentation.PageSetup.SlideWidth / 2 - newShape.Width / 2;
                            }
                            else
                            {
                                newShape.Top = pptApplication.ActivePresentation.PageSetup.SlideHeight / 2 - newShape.Height / 2;
                            }
                            break;
                        case DalnoZo.Asset.ASSET_TYPE.BACKGROUND:
                            
                            //Check if the selected slide is null or less than 1
                            if (newSlideIndex == -1)
                            {
                                // With no selection, a new slide is appended with the chosen
                                // layout to carry the background.
                                thisSlide = pptApplication.ActivePresentation.Slides.AddSlide(pptApplication.ActivePresentation.Slides.Count + 1, clayout);
                            } 
                            // The master background must be turned off for the slide's own picture
                            // fill to show.
                            thisSlide.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                            thisSlide.Background.Fill.UserPicture(imagePath);
                            break;
                        case DalnoZo.Asset.ASSET_TYPE.POWERPOINT:
                            Presentation origionalPowerPoint = null;

                            try
                            {
                                //Check if the selected slide is null or less than 1
                                if (newSlideIndex == -1)
                                {
                                    // New slides go after the selected slide, or at the end.
                                    // Example: with slide 3 selected and a five-slide source deck,
                                    // the copies fill positions 4 to 8.
                                    newSlideIndex = pptApplication.ActivePresentation.Slides.Count + 1;
                                }
                                else
                                {
                                    newSlideIndex += 1;
                                }

                                //Open the downloaded powerpoint file that holds all the slides
                                origionalPowerPoint = pptApplication.Presentations.Open(imagePath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);

                                //Looping thru all the slides in the storePowerPoint
                                int storePowerPointSlideNumber = 1;
                                // The source deck is opened without a window. Each source slide is
                                // exported to a temporary PNG, set as the new slide's background
                                // with its design and colour scheme copied, and then the PNG is
                                // deleted. The copied slides therefore show a picture of the
                                // content rather than editable shapes. The counter numbers the
                                // temp files, and the index advances to keep the slide order.
                                foreach (Slide fromSlide in origionalPowerPoint.Slides)
                                {
                                    //Adding a slide
                                    thisSlide = pptApplication.ActivePresentation.Slides.AddSlide(newSlideIndex, clayout);
                                    //Generating a name to save it in the temp folder as a Image
                                    string pic = Cache.getAppDataPath(Cache.APPDATA_FOLDER.TEMP) + "\\Slide" + storePowerPointSlideNumber + ".png";
                                    //Saving it
                                    fromSlide.Export(pic, "png", 0, 0);
                                    //Adding the Image as a Background
                                    thisSlide.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                                    thisSlide.Background.Fill.UserPicture(pic);
                                    //Copy the design to the newly added slide
                                    thisSlide.Design = fromSlide.Design;
                                    //Copy the color Scheme to the newly added slide
                                    thisSlide.ColorScheme = fromSlide.ColorScheme;
                                    //Deleting the Image after using it as a background
                                    Cache.DeleteFile(pic);

                                    storePowerPointSlideNumber++;
                                    newSlideIndex++;                   
                                }
                            }
                            catch (Exception ex)
                            {
                                Cursor.Current = Cursors.Default;
                                if (Globals.ThisAddIn.IsDebugMode)
                                {
                                    MessageBox.Show("Sharefaith PP Insert Error\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                                }
                                else
                                {
                                    MessageBox.Show("There was a problem inserting this PowerPoint, please try again");
                                }

                            }

                            // Closed after the catch, so the source deck is released whether or
                            // not copying failed.
                            if (origionalPowerPoint != null)
                                origionalPowerPoint.Close();

                            break;
                        case DalnoZo.Asset.ASSET_TYPE.VIDEO:
                            //in ZIP files use the first mp4 entry
                            if (thisAsset.SelectedDownloadVariant.Extension == "zip")
                            {
                                //Unzip the Video file
                                string unzipPath = Cache.getAppDataPath(Cache.APPDATA_FOLDER.TEMP);
                                // Takes the first entry whose name contains .mp4 and whose
                                // combined path resolves inside the temp folder. An entry whose
                                // path escapes that folder, such as one starting with ../, is
                                // skipped. After extraction, imagePath points at the extracted
                                // file.
                                using (ZipFile zipFile = ZipFile.Read(imagePath))
                                {
                                    foreach (ZipEntry zipEntry in zipFile)
                                    {
                                        if (zipEntry.FileName.Contains(".mp4"))
                                        {
                                            string entryPath = Path.GetFullPath(Path.Combine(unzipPath, zipEntry.FileName));
                                            if (!IsPathInsideFolder(entryPath, unzipPath))
                                            {
                                                continue;
                                            }
                                            zipEntry.Extract(unzipPath, ExtractExistingFileAction.OverwriteSilently);
                                            imagePath = entryPath;
                                            break;
                                        }
                                    }
                                }
                            }

                            //Inserting the Video file
                            Utility.AddGarvoVikVideoInsert(pptApplication, newSlideIndex, imagePath).Select();

                            //deleting it.
                            if (thisAsset.SelectedDownloadVariant.Extension == "zip")
                            {
                                // For zip variants the file at imagePath is removed after
                                // insertion. After a successful extraction, that file is the
                                // extracted copy in the temp folder.
                                Cache.DeleteFile(imagePath);
                            }


                            break;

                    }

                    Cursor.Current = Cursors.Default;

                    //Resizing the Sharefaith Task Pane by taking remove and Add 
                    Utility.TaskPanel_HideShow("Sharefaith", false);
                    Utility.TaskPanel_HideShow("Sharefaith", true);
                }  
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("Sharefaith Insert Error\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
                else
                {
                    MessageBox.Show("There was a problem inserting that item, please try again");
                }
            }
        }


        
        /// <summary>
        /// Normalises the folder and appends a separator before the prefix test, so a sibling
        /// folder with a longer name does not match. With folder C:\temp the root becomes C:\temp\,
        /// and C:\temp2\a.mp4 fails. The comparison ignores case. fullPath must already be
        /// normalised, which the caller does with Path.GetFullPath.
        /// </summary>
        private static bool IsPathInsideFolder(string fullPath, string folder)
        {
            string root = Path.GetFullPath(folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        //panel post actions
        public void Sync_All_ImageButtonDownloadState(DalnoZo.Asset thisAsset, CURRENT_TAB_FUNCTION thisTab, DalnoZo.Variants.DOWNLOAD_STATE downloadState, bool outsideThreadCall)
        {
            //All tabs update their state except for the download tabs - regardless of the state
            SetImageButtonDownloadStateFromPanel(pnlResultsBox_Search, thisAsset.ID, downloadState, outsideThreadCall);
            // Search and favourites controls are matched by asset ID. outsideThreadCall selects
            // the control's cross-thread setter instead of the direct toggle.
            SetImageButtonDownloadStateFromPanel(pnlResultsBox_Favorites, thisAsset.ID, downloadState, outsideThreadCall);

            // Search and favourites controls are updated whatever the source tab; the downloads
            // panel only when the action came from it. There, NONE removes the control
            // by variant id, and any other state updates it.
            if (thisTab == CURRENT_TAB_FUNCTION.DOWNLOADS)
            {
                //Remove this id from the downloads screen - but NOT if it completed the download and was sent through the auto-after-download method
                if (downloadState == DalnoZo.Variants.DOWNLOAD_STATE.NONE)
                {
                    // Removal uses the variant id, so the asset must have a selected download
                    // variant at this point.
                    RemoveImageButtonFromPanel(pnlResultsBox_Dowloads, thisAsset.SelectedDownloadVariant.Id.ToString(), "variant", outsideThreadCall);
                }
                else
                {
                    SetImageButtonDownloadStateFromPanel(pnlResultsBox_Dowloads, thisAsset.ID, downloadState, outsideThreadCall);
                }
            }
        }

        /// <summary>
        /// All three panels, downloads included, receive the progress. Controls are matched by
        /// variant id rather than asset ID.
        /// </summary>
        public void Sync_All_ImageButtonDownloadPercents(DalnoZo.Asset thisAsset, ProgressChangedEventArgs e)
        {
            //All tabs update their state except for the download tabs - regardless of the state
            setImageDownloadPercent_ByPanel(pnlResultsBox_Search, thisAsset, e);
            setImageDownloadPercent_ByPanel(pnlResultsBox_Favorites, thisAsset, e);
            setImageDownloadPercent_ByPanel(pnlResultsBox_Dowloads, thisAsset, e);
        }

        /// <summary>
        /// Each control whose variant id equals the asset's selected variant id receives the
        /// percentage through its thread-safe setter. thisAsset.SelectedDownloadVariant must be
        /// set.
        /// </summary>
        private void setImageDownloadPercent_ByPanel(FlowLayoutPanel thisPanel, DalnoZo.Asset thisAsset, ProgressChangedEventArgs e)
        {
            foreach (MinoLin.FentaroImageControl control in thisPanel.Controls)
            {
                if (control.VariantDownloadId == thisAsset.SelectedDownloadVariant.Id.ToString())
                {
                    control.SetDownloadPercent_FromThread(e);
                }
            }
        }

        /// <summary>
        /// "asset" removes controls by asset ID on the current thread. "variant" removes them by
        /// variant id, going through RemoveImageControl_FromThread when outsideThreadCall is set.
        /// Any other removalType removes nothing and only re-applies the margins. Errors are shown
        /// only in debug mode.
        /// </summary>
        private void RemoveImageButtonFromPanel(FlowLayoutPanel thisPanel, string nID, string removalType, bool outsideThreadCall)
        {
            try
            {
                foreach (MinoLin.FentaroImageControl control in thisPanel.Controls)
                {
                    if (removalType == "asset")
                    {
                        //Sync the images that are visable on the users screen       
                        if (control.ThisAsset.ID == nID)
                        {
                            thisPanel.Controls.Remove(control);
                        }
                    }
                    else if (removalType == "variant")
                    {
                        //Sync the images that are visable on the users screen          
                        if (control.VariantDownloadId == nID)
                        {
                            if (outsideThreadCall)
                            {
                                RemoveImageControl_FromThread(control, thisPanel);
                            }
                            else
                            {
                                thisPanel.Controls.Remove(control);
                            }
                        }
                    }
                }

                //re-draw margin lines
                int j = 0;
                // Re-applies alternating margins so the remaining controls keep the pattern. After
                // removing the second of four controls, the remaining three get wide, narrow,
                // wide.
                foreach (MinoLin.FentaroImageControl control in thisPanel.Controls)
                {
                    if ((j++ % 2) == 0)
                    {
                        control.Margin = IMG_CONTROL_MARGIN;
                    }
                    else
                    {
                        control.Margin = new Padding(0, 3, 0, 3);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("RemoveImageButtonFromPanel() Error \n\nMessage\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
            }
        }
        
        /// <summary>
        /// Updates every control that carries the asset ID, not only the first one found, choosing
        /// the thread-safe setter when the call comes from outside the UI thread.
        /// </summary>
        private void SetImageButtonDownloadStateFromPanel(FlowLayoutPanel thisPanel, string assetId, DalnoZo.Variants.DOWNLOAD_STATE downloadState, bool outsideThreadCall)
        {
            foreach (MinoLin.FentaroImageControl control in thisPanel.Controls)
            {
                if (control.ThisAsset.ID == assetId)
                {
                    if (outsideThreadCall)
                    {
                        control.SetControlDownloadState_FromThread(downloadState);
                    }
                    else
                    {
                        control.ToggleDownloading(downloadState, control.FunctionType);
                    }
                }
            }
        }

        //Get Asset from API using the asset ID
        public DalnoZo.Asset ReloadFullAsset(DalnoZo.Asset _thisAsset)
        {
            // Fetches a fresh copy of the asset by ID. A null input returns null, a successful
            // call returns a newly parsed asset, and a failed call returns the passed asset, with
            // the error shown only in debug mode.
            if (_thisAsset == null)
            {
                return null;
            }
            ShareFaithClient.ApiResponse<string> response = Utility.GetApiClient_Sharefaith().GetAssetInfo(AccessTokenT, "xml", _thisAsset.ID);
            if (response.ErrorType == ErrorTypes.Success)
            {
                return new DalnoZo.Asset(response.Data.ToString());
            }
            else
            {
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    ShowSharefaithAPIError(response.ErrorType.ToString(), response.ErrorAdvice, response.RawResponse);
                }
                return _thisAsset;
            }
        }


       /// <summary>
       /// With getFullAsset false, it first searches the cached list for the tab. A miss, or
       /// getFullAsset true, fetches the asset from the API. It returns null when the API call
       /// fails, and the error is shown only in debug mode.
       /// </summary>
       public DalnoZo.Asset GetAssetByID(CURRENT_TAB_FUNCTION currentFunction, string assetId, bool getFullAsset)
        {
            DalnoZo.Asset thisAsset = null;
            if(getFullAsset == false)
            {
                switch(currentFunction)
                {
                    case CURRENT_TAB_FUNCTION.SEARCH:
                        thisAsset = GetAssetFromList(current_SearchResults, assetId);
                        break;
                    case CURRENT_TAB_FUNCTION.FAVORITES:
                        thisAsset = GetAssetFromList(current_FavoriteResults, assetId);
                        break;
                    case CURRENT_TAB_FUNCTION.DOWNLOADS:
                        thisAsset = GetAssetFromList(current_DownloadsResults, assetId);
                        break;
               }

                if(thisAsset != null)
                {
                    return thisAsset;
                }
            }

            //if empty grab full from connection
            ShareFaithClient.ApiResponse<string> response = Utility.GetApiClient_Sharefaith().GetAssetInfo(AccessTokenT, "xml", assetId);
            if (response.ErrorType == ErrorTypes.Success)
            {
                return new DalnoZo.Asset(response.Data.ToString());
            }
            else
            {
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    ShowSharefaithAPIError(response.ErrorType.ToString(), response.ErrorAdvice, response.RawResponse);
                }
            }
            return null;
        }
        /// <summary>
        /// Linear search by ID that returns the first match, or null when none matches.
        /// </summary>
        private DalnoZo.Asset GetAssetFromList(DalnoZo.AssetResultList thisList, string assetId)
        {
            DalnoZo.Asset thisAsset = null;
            foreach (DalnoZo.Asset _tempAsset in thisList.FentaroResultObjects)
            {
                if (_tempAsset.ID == assetId)
                {
                    thisAsset = _tempAsset;
                    break;
                }
            }
            return thisAsset;
        }
        
        /// <summary>
        /// Maps the selected filter text to the code string sent to the API. No selection, a
        /// separator entry, or text matching no case gives the default "13".
        /// </summary>
        public string GetSearchFilterAssetType()
        {
            string filterType = "13"; //default - PowerPoints
            if (ddlSearchFilter.SelectedItem == null)
            {
                return filterType;
            }
            switch (ddlSearchFilter.SelectedItem.ToString())
            {
                case "-------":
                    return filterType; //defualt selection
                case "Powerpoints":
                    filterType = "13";
                    break;
                case "Kids Powerpoints":
                    filterType = "32";
                    break;
                case "Stock Photos":
                    filterType = "28";
                    break;
                case "Worship Loops":
                    filterType = "17";
                    break;
                case "Welcome Loops":
                    filterType = "18";
                    break;
                case "Kids Videos":
                    filterType = "31";
                    break;
                case "Backgrounds":
                    filterType = "8";
                    break;
            }
            return filterType;
        }
        
        //SEARCH TYPE
        private void rb_search_whatsnew_CheckedChanged(object sender, EventArgs e)
        {
            ToggleSearchRB();
        }
        private void rb_search_general_CheckedChanged(object sender, EventArgs e)
        {
            ToggleSearchRB();
        }
        /// <summary>
        /// Keeps the two radio buttons exclusive. Choosing What's New clears and disables the text
        /// box, because that search ignores the text.
        /// </summary>
        private void ToggleSearchRB()
        {
            if (rb_search_general.Checked == true)
            {
                rb_search_whatsnew.Checked = false;
                txtSearchText.Enabled = true;
            }
            else
            {
                rb_search_general.Checked = false;
                txtSearchText.Text = "";
                txtSearchText.Enabled = false;
            }
        }
        
        //LOGIN PAGE EVENTS
        private void termsOfUse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed page in the default browser through the shell, as do the two link
            // handlers that follow.
            System.Diagnostics.Process.Start("http://www.sharefaith.com/faith/usagePolicy/view.do");
        }

        private void sharefaithRegisterLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.sharefaith.com/faith/planSelection.do");
        }

        private void sharefaithForgotPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.sharefaith.com/faith/forgotPassword.do");
        }

        /// <summary>
        /// Clears the persisted token, the in-memory token and the session flag, so the next
        /// CheckAuthentication fails all three tests. It then returns to the login view at its
        /// smaller height.
        /// </summary>
        private void lbLogOut_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GarvoVikSettings.AccessToken_Sharefaith = "";
            GarvoVikSettings.AccessTokenSecret_Sharefaith = "";
            AccessTokenT.TokenValue = null;
            AccessTokenT.TokenSecret = null;
            Globals.ThisAddIn.IsSessionAuthenicated = false;
            pnlMain.Visible = false;
            pnlMaster.Height = minPanelHeight;
            pnlLogIn.Visible = true;
            if (Globals.ThisAddIn.IsDebugMode)
            {
                txtPassword.PasswordChar = '\0';
            }
            lbLogOut.Visible = false;
            txtUserName.Focus();
        }

        //EASTER EGGS
        private bool GetDevEgg(string incT, string src)
        {
            try
            {
                incT = incT.ToLower();
                if (incT == "debugmode:on")
                {
                    Globals.ThisAddIn.IsDebugMode = true;
                    SetDebugMode();
                    MessageBox.Show("You have entered Debug Mode!\n\nIf an error occurs you will be presented with additional error information that can help us troubleshoot a problem.\n\nWhen the error message box opens (like this one), press ‘Ctrl-C’ to copy its message.  Press ‘Ctrl-V’ to paste.");
                    return false;
                }
                else if (incT == "debugmode:off")
                {
                    Globals.ThisAddIn.IsDebugMode = false;
                    SetDebugMode();
                    return false;
                }
                else if (incT.Contains("color:") && src == "search")
                {
                    try
                    {
                        pnlMain.BackColor = System.Drawing.ColorTranslator.FromHtml(incT.Split(':')[1]);
                    }
                    catch { }
                    return false;
                }
                else if (incT.Contains(".com") && !incT.Contains("@") && src == "search")
                {
                    try
                    {
                        bool urlOpened = false;

                        if (incT.Contains("http://www"))
                        {
                            Process.Start(incT);
                            urlOpened = true;
                        }

                        if (incT.Contains("www") && urlOpened == false)
                        {
                            Process.Start("http://" + incT);
                            urlOpened = true;
                        }

                        if (urlOpened == false)
                        {
                            Process.Start("http://www." + incT);
                        }
                    }
                    catch { }
                    return false;
                }
            }
            catch{}
            // Also reached when an exception escapes the checks above, so the caller then goes on
            // as for ordinary text.
            return true;
        }

        /// <summary>
        /// Ctrl+Shift+D in the username box turns debug mode on, the same as in the search box.
        /// </summary>
        private void txtUserName_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.D && ((e.Modifiers & Keys.Shift) != 0 && (e.Modifiers & Keys.Control) != 0))
            {
                GetDevEgg("debugmode:on","");
            }
        }
        /// <summary>
        /// Clicking the debug label turns debug mode off and refreshes the label and the password
        /// box.
        /// </summary>
        private void lblDebugMode_Click(object sender, EventArgs e)
        {
            Globals.ThisAddIn.IsDebugMode = false;
            SetDebugMode();
        }

        /// <summary>
        /// Applies the current debug flag to the debug label's visibility and to the password box's
        /// masking character.
        /// </summary>
        private void SetDebugMode()
        {
            if (Globals.ThisAddIn.IsDebugMode)
            {
                lblDebugMode.Visible = true;
                txtPassword.PasswordChar = '\0';
            }
            else
            {
                lblDebugMode.Visible = false;
                txtPassword.PasswordChar = '*';
            }
        }

        //download animations
        int alpha=0;
        /// <summary>
        /// Stops any running fade, reloads the arrow image, brings it to the front, and restarts
        /// the fade from alpha 0.
        /// </summary>
        private void Animation_DownloadFinished()
        {
            timer.Stop();
            imgDownloadImage.Image = global::GarvoVik.Properties.Resources.backArrow1;
            imgDownloadImage.BringToFront();
            imgDownloadImage.Visible = true;
            alpha = 0;
            timer.Start();
        }

        /// <summary>
        /// Each tick raises alpha by 1 up to 15 and by 2 after that, then lays a translucent white
        /// stroke as wide as the image over it. Once alpha reaches 40 or more, the timer stops and
        /// the image is hidden. Traced from 0: 15 ticks reach 15, twelve more reach 39, and the
        /// 28th tick gives 41 and stops, about one second at the 35 ms interval. Any drawing error
        /// hides the image.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {                        
            try
            {
                if (alpha < 15)
                {
                    alpha = alpha + 1;
                }
                else
                {
                    alpha = alpha + 2;
                }

                if (alpha < 40)
                {

                    Image img = imgDownloadImage.Image;

                    using (Graphics grf = Graphics.FromImage(img))
                    {
                        using (Pen p = new Pen(System.Drawing.Color.FromArgb(alpha, 255, 255, 255), (float)img.Width))
                            grf.DrawLine(p, -1, -1, img.Width, img.Height);
                        grf.Save();
                    }
                    imgDownloadImage.Image = img;
                }
                else
                {
                    timer.Stop();
                    imgDownloadImage.Visible = false;
                }
            }
            catch { imgDownloadImage.Visible = false; }
        }
        /// <summary>
        /// These delegate signatures are used with Invoke by the matching _FromThread methods.
        /// </summary>
        private delegate void RemoveImageControl_CrossThread(MinoLin.FentaroImageControl imgControl, FlowLayoutPanel thisPanel);
        private delegate void ShowMessageBox_CrossThread(string message);
        private delegate void DownloadAnimation_CrossThread();


        /// <summary>
        /// Only the search box's position matters. Visibility set in Tabs_ToggleMain decides which
        /// of the stacked boxes shows.
        /// </summary>
        private void Tabs_DesignStack()
        {
            tab_box_main_Downloads.Location = tab_box_main_Search.Location;
            tab_box_main_Favorites.Location = tab_box_main_Search.Location;
        }

        //MENU EVENTS
        private void tab_main_Click(object sender, EventArgs e)
        {
            // The clicked button's Name must match a case in Tabs_ToggleMain.
            Button clickedBtn = ((Button)sender);
            Tabs_ToggleMain(clickedBtn.Name);
        }

        /// <summary>
        /// Switches the main tab, and defaults to Browse for an empty name. Browse only resets
        /// paging and the filter lock, so earlier results stay on screen. Downloads reloads the
        /// cache and then its sub-tab. Favorites reloads through its sub-tab.
        /// </summary>
        private void Tabs_ToggleMain(string buttonClickedName)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (buttonClickedName == "")
            {
                buttonClickedName = "tab_main_Browse";
            }

            switch (buttonClickedName)
            {
                case "tab_main_Browse":
                    LoadSearchTab();
                    tab_box_main_Downloads.Visible = false;
                    tab_box_main_Favorites.Visible = false;
                    tab_box_main_Search.Visible = true; //must be last
                    tab_main_Browse.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.RED, true);
                    tab_main_Favorites.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                    tab_main_Downloads.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                    break;
                case "tab_main_Downloads":
                    LoadCurrentDownloadList();
                    Tabs_ToggleDownloads("");
                    tab_box_main_Downloads.Visible = true; //must be last
                    tab_box_main_Favorites.Visible = false;
                    tab_box_main_Search.Visible = false;
                    tab_main_Browse.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                    tab_main_Favorites.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                    tab_main_Downloads.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.RED, true);
                    break;
                case "tab_main_Favorites":
                    Tabs_ToggleFavorites("");
                    tab_box_main_Downloads.Visible = false;
                    tab_box_main_Favorites.Visible = true; //must be last
                    tab_box_main_Search.Visible = false;
                    tab_main_Browse.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                    tab_main_Favorites.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.RED, true);
                    tab_main_Downloads.ToggleButtonColor(MinoLin.UI_Button.BUTTON_COLOR_STATE.LIGHT_BLUE, false);
                    break;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// DoSearch picks WHATS_NEW when the What's New radio button is checked and GENERAL
        /// otherwise.
        /// </summary>
        private enum SEARCH_TYPE
        {
            WHATS_NEW,
            GENERAL
        }

        /// <summary>
        /// Disposes the designer container, which owns the timer, and then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer control tree. Layout is suspended on each container while its
        /// children are created and configured, and resumed at the end. The downloads and
        /// favourites boxes start off to the right and hidden until Tabs_DesignStack moves them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlLogInInner = new System.Windows.Forms.Panel();
            this.sharefaithForgotPassword = new System.Windows.Forms.LinkLabel();
            this.sharefaithRegisterLink = new System.Windows.Forms.LinkLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.termsOfUse = new System.Windows.Forms.LinkLabel();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblLogInError = new System.Windows.Forms.Label();
            this.ckLogInAgree = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbLogOut = new System.Windows.Forms.LinkLabel();
            this.rb_search_whatsnew = new System.Windows.Forms.RadioButton();
            this.rb_search_general = new System.Windows.Forms.RadioButton();
            this.lblDebugMode = new System.Windows.Forms.Label();
            this.pnlMaster = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tab_box_main_Favorites = new System.Windows.Forms.Panel();
            this.pnlResultsBox_Favorites = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl_f_noFavorites = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.tab_favorites_Powerpoints = new MinoLin.UI_Button();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.tab_favorites_Photo = new MinoLin.UI_Button();
            this.tab_favorites_Backgrounds = new MinoLin.UI_Button();
            this.tab_favorites_Videos = new MinoLin.UI_Button();
            this.tab_box_main_Downloads = new System.Windows.Forms.Panel();
            this.pnlResultsBox_Dowloads = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl_d_noDownloads = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.tab_downloads_Powerpoints = new MinoLin.UI_Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tab_downloads_Photo = new MinoLin.UI_Button();
            this.tab_downloads_Backgrounds = new MinoLin.UI_Button();
            this.tab_downloads_Videos = new MinoLin.UI_Button();
            this.tab_box_main_Search = new System.Windows.Forms.Panel();
            this.ddlSearchFilter = new System.Windows.Forms.ComboBox();
            this.btnSearch = new MinoLin.UI_Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlResultsBox_Search = new System.Windows.Forms.FlowLayoutPanel();
            this.txtWrapper = new System.Windows.Forms.Panel();
            this.txtSearchText = new System.Windows.Forms.TextBox();
            this.lblSharefaithNoService_Search = new System.Windows.Forms.Label();
            this.tab_main_Downloads = new MinoLin.UI_Button();
            this.tab_main_Browse = new MinoLin.UI_Button();
            this.imgDownloadImage = new System.Windows.Forms.PictureBox();
            this.tab_main_Favorites = new MinoLin.UI_Button();
            this.pnlLogIn = new System.Windows.Forms.GroupBox();
            this.btnLogInCancel = new MinoLin.UI_Button();
            this.btnLogInConnect = new MinoLin.UI_Button();
            this.SharefaithLogo = new System.Windows.Forms.PictureBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.sharefaithImageControl1 = new MinoLin.FentaroImageControl();
            this.sharefaithImageControl2 = new MinoLin.FentaroImageControl();
            this.sharefaithImageControl3 = new MinoLin.FentaroImageControl();
            this.pnlLogInInner.SuspendLayout();
            this.pnlMaster.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.tab_box_main_Favorites.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tab_box_main_Downloads.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tab_box_main_Search.SuspendLayout();
            this.txtWrapper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDownloadImage)).BeginInit();
            this.pnlLogIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SharefaithLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLogInInner
            // 
            this.pnlLogInInner.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlLogInInner.Controls.Add(this.sharefaithForgotPassword);
            this.pnlLogInInner.Controls.Add(this.sharefaithRegisterLink);
            this.pnlLogInInner.Controls.Add(this.label15);
            this.pnlLogInInner.Controls.Add(this.label5);
            this.pnlLogInInner.Controls.Add(this.termsOfUse);
            this.pnlLogInInner.Controls.Add(this.label14);
            this.pnlLogInInner.Controls.Add(this.label13);
            this.pnlLogInInner.Controls.Add(this.lblLogInError);
            this.pnlLogInInner.Controls.Add(this.ckLogInAgree);
            this.pnlLogInInner.Controls.Add(this.label4);
            this.pnlLogInInner.Controls.Add(this.label2);
            this.pnlLogInInner.Controls.Add(this.btnLogInCancel);
            this.pnlLogInInner.Controls.Add(this.btnLogInConnect);
            this.pnlLogInInner.Controls.Add(this.txtPassword);
            this.pnlLogInInner.Controls.Add(this.txtUserName);
            this.pnlLogInInner.Controls.Add(this.label1);
            this.pnlLogInInner.Font = new System.Drawing.Font("Arial", 8.25F);
            this.pnlLogInInner.Location = new System.Drawing.Point(6, 30);
            this.pnlLogInInner.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.pnlLogInInner.Name = "pnlLogInInner";
            this.pnlLogInInner.Size = new System.Drawing.Size(420, 343);
            this.pnlLogInInner.TabIndex = 0;
            // 
            // sharefaithForgotPassword
            // 
            this.sharefaithForgotPassword.AutoSize = true;
            this.sharefaithForgotPassword.Font = new System.Drawing.Font("Arial", 8F);
            this.sharefaithForgotPassword.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.sharefaithForgotPassword.Location = new System.Drawing.Point(301, 168);
            this.sharefaithForgotPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sharefaithForgotPassword.Name = "sharefaithForgotPassword";
            this.sharefaithForgotPassword.Size = new System.Drawing.Size(114, 14);
            this.sharefaithForgotPassword.TabIndex = 19;
            this.sharefaithForgotPassword.TabStop = true;
            this.sharefaithForgotPassword.Text = "I forgot my password.";
            this.sharefaithForgotPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.sharefaithForgotPassword_LinkClicked);
            // 
            // sharefaithRegisterLink
            // 
            this.sharefaithRegisterLink.AutoSize = true;
            this.sharefaithRegisterLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.sharefaithRegisterLink.Location = new System.Drawing.Point(5, 315);
            this.sharefaithRegisterLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sharefaithRegisterLink.Name = "sharefaithRegisterLink";
            this.sharefaithRegisterLink.Size = new System.Drawing.Size(189, 14);
            this.sharefaithRegisterLink.TabIndex = 18;
            this.sharefaithRegisterLink.TabStop = true;
            this.sharefaithRegisterLink.Text = "Dont have a Sharefaith.com account?";
            this.sharefaithRegisterLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.sharefaithRegisterLink_LinkClicked);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(34, 216);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(267, 14);
            this.label15.TabIndex = 17;
            this.label15.Text = "authority to act on  behalf of this Sharefaith account.  ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 302);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(284, 14);
            this.label5.TabIndex = 10;
            this.label5.Text = "Need Help?  Contact our Customer Service 888-555-0100";
            // 
            // termsOfUse
            // 
            this.termsOfUse.AutoSize = true;
            this.termsOfUse.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.termsOfUse.Location = new System.Drawing.Point(192, 202);
            this.termsOfUse.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.termsOfUse.Name = "termsOfUse";
            this.termsOfUse.Size = new System.Drawing.Size(31, 14);
            this.termsOfUse.TabIndex = 16;
            this.termsOfUse.TabStop = true;
            this.termsOfUse.Text = "TOU.";
            this.termsOfUse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.termsOfUse_LinkClicked);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(225, 202);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(176, 28);
            this.label14.TabIndex = 15;
            this.label14.Text = "I am also confirming that I have the \r\n\r\n";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(34, 189);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(371, 28);
            this.label13.TabIndex = 14;
            this.label13.Text = "I agree to allow Sharefaith Presenter to connect to my Sharefaith account.  \r\nI w" +
    "ill also abide by Sharefaith\'s ";
            // 
            // lblLogInError
            // 
            this.lblLogInError.AutoSize = true;
            this.lblLogInError.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogInError.ForeColor = System.Drawing.Color.Red;
            this.lblLogInError.Location = new System.Drawing.Point(9, 235);
            this.lblLogInError.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLogInError.Name = "lblLogInError";
            this.lblLogInError.Size = new System.Drawing.Size(35, 14);
            this.lblLogInError.TabIndex = 11;
            this.lblLogInError.Text = "Error";
            this.lblLogInError.Visible = false;
            // 
            // ckLogInAgree
            // 
            this.ckLogInAgree.AutoSize = true;
            this.ckLogInAgree.Location = new System.Drawing.Point(11, 203);
            this.ckLogInAgree.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.ckLogInAgree.Name = "ckLogInAgree";
            this.ckLogInAgree.Size = new System.Drawing.Size(15, 14);
            this.ckLogInAgree.TabIndex = 4;
            this.ckLogInAgree.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 10F);
            this.label4.Location = new System.Drawing.Point(4, 2);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(394, 32);
            this.label4.TabIndex = 7;
            this.label4.Text = "Please help us find your account by entering your Sharefaith \r\nusername and passw" +
    "ord.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(5, 114);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.txtPassword.Location = new System.Drawing.Point(7, 136);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(408, 30);
            this.txtPassword.TabIndex = 2;
            // 
            // txtUserName
            // 
            this.txtUserName.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.txtUserName.Location = new System.Drawing.Point(7, 68);
            this.txtUserName.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(408, 30);
            this.txtUserName.TabIndex = 1;
            this.txtUserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUserName_KeyDown_1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 49);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Username";
            // 
            // lbLogOut
            // 
            this.lbLogOut.AutoSize = true;
            this.lbLogOut.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.lbLogOut.Location = new System.Drawing.Point(339, 13);
            this.lbLogOut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbLogOut.Name = "lbLogOut";
            this.lbLogOut.Size = new System.Drawing.Size(52, 13);
            this.lbLogOut.TabIndex = 3;
            this.lbLogOut.TabStop = true;
            this.lbLogOut.Text = "Log out   ";
            this.lbLogOut.Visible = false;
            this.lbLogOut.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbLogOut_LinkClicked);
            // 
            // rb_search_whatsnew
            // 
            this.rb_search_whatsnew.AutoSize = true;
            this.rb_search_whatsnew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rb_search_whatsnew.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.rb_search_whatsnew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.rb_search_whatsnew.Location = new System.Drawing.Point(274, 12);
            this.rb_search_whatsnew.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.rb_search_whatsnew.Name = "rb_search_whatsnew";
            this.rb_search_whatsnew.Size = new System.Drawing.Size(92, 19);
            this.rb_search_whatsnew.TabIndex = 5;
            this.rb_search_whatsnew.TabStop = true;
            this.rb_search_whatsnew.Text = "What\'s New";
            this.rb_search_whatsnew.UseVisualStyleBackColor = true;
            this.rb_search_whatsnew.CheckedChanged += new System.EventHandler(this.rb_search_whatsnew_CheckedChanged);
            // 
            // rb_search_general
            // 
            this.rb_search_general.AutoSize = true;
            this.rb_search_general.Checked = true;
            this.rb_search_general.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rb_search_general.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.rb_search_general.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.rb_search_general.Location = new System.Drawing.Point(203, 12);
            this.rb_search_general.Name = "rb_search_general";
            this.rb_search_general.Size = new System.Drawing.Size(68, 19);
            this.rb_search_general.TabIndex = 4;
            this.rb_search_general.TabStop = true;
            this.rb_search_general.Text = "General";
            this.rb_search_general.UseVisualStyleBackColor = true;
            this.rb_search_general.CheckedChanged += new System.EventHandler(this.rb_search_general_CheckedChanged);
            // 
            // lblDebugMode
            // 
            this.lblDebugMode.AutoSize = true;
            this.lblDebugMode.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblDebugMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDebugMode.Font = new System.Drawing.Font("Arial", 6F);
            this.lblDebugMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblDebugMode.Location = new System.Drawing.Point(318, 26);
            this.lblDebugMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDebugMode.Name = "lblDebugMode";
            this.lblDebugMode.Size = new System.Drawing.Size(99, 20);
            this.lblDebugMode.TabIndex = 3;
            this.lblDebugMode.Text = "Debugging is enabled!\r\nClick to disable Debugging.";
            this.lblDebugMode.Visible = false;
            this.lblDebugMode.Click += new System.EventHandler(this.lblDebugMode_Click);
            // 
            // pnlMaster
            // 
            this.pnlMaster.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlMaster.Controls.Add(this.pnlMain);
            this.pnlMaster.Controls.Add(this.pnlLogIn);
            this.pnlMaster.Controls.Add(this.lbLogOut);
            this.pnlMaster.Controls.Add(this.SharefaithLogo);
            this.pnlMaster.Controls.Add(this.lblDebugMode);
            this.pnlMaster.Location = new System.Drawing.Point(0, 0);
            this.pnlMaster.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.pnlMaster.Name = "pnlMaster";
            this.pnlMaster.Size = new System.Drawing.Size(452, 723);
            this.pnlMaster.TabIndex = 4;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlMain.Controls.Add(this.tab_box_main_Favorites);
            this.pnlMain.Controls.Add(this.tab_box_main_Downloads);
            this.pnlMain.Controls.Add(this.tab_box_main_Search);
            this.pnlMain.Controls.Add(this.tab_main_Downloads);
            this.pnlMain.Controls.Add(this.tab_main_Browse);
            this.pnlMain.Controls.Add(this.imgDownloadImage);
            this.pnlMain.Controls.Add(this.tab_main_Favorites);
            this.pnlMain.Location = new System.Drawing.Point(9, 57);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(429, 659);
            this.pnlMain.TabIndex = 10;
            this.pnlMain.Visible = false;
            // 
            // tab_box_main_Favorites
            // 
            this.tab_box_main_Favorites.Controls.Add(this.pnlResultsBox_Favorites);
            this.tab_box_main_Favorites.Controls.Add(this.lbl_f_noFavorites);
            this.tab_box_main_Favorites.Controls.Add(this.panel4);
            this.tab_box_main_Favorites.Font = new System.Drawing.Font("Arial", 10F);
            this.tab_box_main_Favorites.Location = new System.Drawing.Point(858, 54);
            this.tab_box_main_Favorites.Name = "tab_box_main_Favorites";
            this.tab_box_main_Favorites.Size = new System.Drawing.Size(411, 596);
            this.tab_box_main_Favorites.TabIndex = 16;
            this.tab_box_main_Favorites.Visible = false;
            // 
            // pnlResultsBox_Favorites
            // 
            this.pnlResultsBox_Favorites.AutoScroll = true;
            this.pnlResultsBox_Favorites.Font = new System.Drawing.Font("Arial", 8.25F);
            this.pnlResultsBox_Favorites.Location = new System.Drawing.Point(3, 38);
            this.pnlResultsBox_Favorites.Name = "pnlResultsBox_Favorites";
            this.pnlResultsBox_Favorites.Size = new System.Drawing.Size(400, 555);
            this.pnlResultsBox_Favorites.TabIndex = 19;
            // 
            // lbl_f_noFavorites
            // 
            this.lbl_f_noFavorites.AutoSize = true;
            this.lbl_f_noFavorites.Font = new System.Drawing.Font("Arial", 13F);
            this.lbl_f_noFavorites.ForeColor = System.Drawing.Color.Navy;
            this.lbl_f_noFavorites.Location = new System.Drawing.Point(62, 87);
            this.lbl_f_noFavorites.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_f_noFavorites.Name = "lbl_f_noFavorites";
            this.lbl_f_noFavorites.Size = new System.Drawing.Size(187, 21);
            this.lbl_f_noFavorites.TabIndex = 20;
            this.lbl_f_noFavorites.Text = "You have no favroites.";
            this.lbl_f_noFavorites.Visible = false;
            // 
            // panel4
            // 
            this.panel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.panel4.Controls.Add(this.panel8);
            this.panel4.Controls.Add(this.tab_favorites_Powerpoints);
            this.panel4.Controls.Add(this.panel9);
            this.panel4.Controls.Add(this.panel10);
            this.panel4.Controls.Add(this.tab_favorites_Photo);
            this.panel4.Controls.Add(this.tab_favorites_Backgrounds);
            this.panel4.Controls.Add(this.tab_favorites_Videos);
            this.panel4.Location = new System.Drawing.Point(5, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(364, 22);
            this.panel4.TabIndex = 24;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.White;
            this.panel8.Location = new System.Drawing.Point(294, 4);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1, 15);
            this.panel8.TabIndex = 23;
            // 
            // tab_favorites_Powerpoints
            // 
            this.tab_favorites_Powerpoints.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.tab_favorites_Powerpoints.FlatAppearance.BorderSize = 0;
            this.tab_favorites_Powerpoints.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tab_favorites_Powerpoints.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tab_favorites_Powerpoints.ForeColor = System.Drawing.Color.White;
            this.tab_favorites_Powerpoints.Location = new System.Drawing.Point(209, 0);
            this.tab_favorites_Powerpoints.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tab_favorites_Powerpoints.Name = "tab_favorites_Powerpoints";
            this.tab_favorites_Powerpoints.Size = new System.Drawing.Size(70, 22);
            this.tab_favorites_Powerpoints.TabIndex = 17;
            this.tab_favorites_Powerpoints.Text = "PowerPoints";
            this.tab_favorites_Powerpoints.UseVisualStyleBackColor = false;
            this.tab_favorites_Powerpoints.Click += new System.EventHandler(this.tab_favorites_Click);
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.White;
            this.panel9.Location = new System.Drawing.Point(197, 4);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1, 15);
            this.panel9.TabIndex = 22;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.White;
            this.panel10.Location = new System.Drawing.Point(97, 4);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(1, 15);
            this.panel10.TabIndex = 21;
            // 
            // tab_favorites_Photo
            // 
            this.tab_favorites_Photo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.tab_favorites_Photo.FlatAppearance.BorderSize = 0;
            this.tab_favorites_Photo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tab_favorites_Photo.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tab_favorites_Photo.ForeColor = System.Drawing.Color.White;
            this.tab_favorites_Photo.Location = new System.Drawing.Point(0, 0);
            this.tab_favorites_Photo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tab_favorites_Photo.Name = "tab_favorites_Photo";
            this.tab_favorites_Photo.Size = new System.Drawing.Size(87, 22);
            this.tab_favorites_Photo.TabIndex = 15;
            this.tab_favorites_Photo.Text = "Stock Photos";
            this.tab_favorites_Photo.UseVisualStyleBackColor = false;
            this.tab_favorites_Photo.Click += new System.EventHandler(this.tab_favorites_Click);
            // 
            // tab_favorites_Backgrounds
            // 
            this.tab_favorites_Backgrounds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.tab_favorites_Backgrounds.FlatAppearance.BorderSize = 0;
            this.tab_favorites_Backgrounds.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tab_favorites_Backgrounds.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tab_favorites_Backgrounds.ForeColor = System.Drawing.Color.White;
            this.tab_favorites_Backgrounds.Location = new System.Drawing.Point(108, 0);
            this.tab_favorites_Backgrounds.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tab_favorites_Backgrounds.Name = "tab_favorites_Backgrounds";
            this.tab_favorites_Backgrounds.Size = new System.Drawing.Size(78, 22);
            this.tab_favorites_Backgrounds.TabIndex = 16;
            this.tab_favorites_Backgrounds.Text = "Backgrounds";
            this.tab_favorites_Backgrounds.UseVisualStyleBackColor = false;
            this.tab_favorites_Backgrounds.Click += new System.EventHandler(this.tab_favorites_Click);
            // 
            // tab_favorites_Videos
            // 
            this.tab_favorites_Videos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.tab_favorites_Videos.FlatAppearance.BorderSize = 0;
            this.tab_favorites_Videos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tab_favorites_Videos.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tab_favorites_Videos.ForeColor = System.Drawing.Color.White;
            this.tab_favorites_Videos.Location = new System.Drawing.Point(310, 0);
            this.tab_favorites_Videos.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tab_favorites_Videos.Name = "tab_favorites_Videos";
            this.tab_favorites_Videos.Size = new System.Drawing.Size(54, 22);
            this.tab_favorites_Videos.TabIndex = 18;
            this.tab_favorites_Videos.Text = "Videos";
            this.tab_favorites_Videos.UseVisualStyleBackColor = false;
            this.tab_favorites_Videos.Click += new System.EventHandler(this.tab_favorites_Click);
            // 
            // tab_box_main_Downloads
            // 
            this.tab_box_main_Downloads.Controls.Add(this.pnlResultsBox_Dowloads);
            this.tab_box_main_Downloads.Controls.Add(this.lbl_d_noDownloads);
            this.tab_box_main_Downloads.Controls.Add(this.panel3);
            this.tab_box_main_Downloads.Font = new System.Drawing.Font("Arial", 10F);
            this.tab_box_main_Downloads.Location = new System.Drawing.Point(427, 54);
            this.tab_box_main_Downloads.Name = "tab_box_main_Downloads";
            this.tab_box_main_Downloads.Size = new System.Drawing.Size(411, 596);
            this.tab_box_main_Downloads.TabIndex = 16;
            this.tab_box_main_Downloads.Visible = false;
            // 
            // pnlResultsBox_Dowloads
            // 
            this.pnlResultsBox_Dowloads.AutoScroll = true;
            this.pnlResultsBox_Dowloads.Font = new System.Drawing.Font("Arial", 8.25F);
            this.pnlResultsBox_Dowloads.Location = new System.Drawing.Point(3, 38);
            this.pnlResultsBox_Dowloads.Name = "pnlResultsBox_Dowloads";
            this.pnlResultsBox_Dowloads.Size = new System.Drawing.Size(400, 555);
            this.pnlResultsBox_Dowloads.TabIndex = 19;
            // 
            // lbl_d_noDownloads
            // 
            this.lbl_d_noDownloads.AutoSize = true;
            this.lbl_d_noDownloads.Font = new System.Drawing.Font("Arial", 13F);
            this.lbl_d_noDownloads.ForeColor = System.Drawing.Color.Navy;
            this.lbl_d_noDownloads.Location = new System.Drawing.Point(62, 87);
            this.lbl_d_noDownloads.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_d_noDownloads.Name = "lbl_d_noDownloads";
            this.lbl_d_noDownloads.Size = new System.Drawing.Size(205, 21);
            this.lbl_d_noDownloads.TabIndex = 20;
            this.lbl_d_noDownloads.Text = "You have no downloads.";
            this.lbl_d_noDownloads.Visible = false;
            // 
            // panel3
            // 
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Controls.Add(this.tab_downloads_Powerpoints);
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.tab_downloads_Photo);
            this.panel3.Controls.Add(this.tab_downloads_Backgrounds);
            this.panel3.Controls.Add(this.tab_downloads_Videos);
            this.panel3.Location = new System.Drawing.Point(5, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(364, 22);
            this.panel3.TabIndex = 19;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.Location = new System.Drawing.Point(294, 4);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1, 15);
            this.panel7.TabIndex = 23;
            // 
            // tab_downloads_Powerpoints
            // 
            this.tab_downloads_Powerpoints.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.tab_downloads_Powerpoints.FlatAppearance.BorderSize = 0;
            this.tab_downloads_Powerpoints.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tab_downloads_Powerpoints.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tab_downloads_Powerpoints.ForeColor = System.Drawing.Color.White;
            this.tab_downloads_Powerpoints.Location = new System.Drawing.Point(209, 0);
            this.tab_downloads_Powerpoints.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tab_downloads_Powerpoints.Name = "tab_downloads_Powerpoints";
            this.tab_downloads_Powerpoints.Size = new System.Drawing.Size(70, 22);
            this.tab_downloads_Powerpoints.TabIndex = 17;
            this.tab_downloads_Powerpoints.Text = "PowerPoints";
            this.tab_downloads_Powerpoints.UseVisualStyleBackColor = false;
            this.tab_downloads_Powerpoints.Click += new System.EventHandler(this.tab_downloads_Click);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.Location = new System.Drawing.Point(197, 4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1, 15);
            this.panel6.TabIndex = 22;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Location = new System.Drawing.Point(97, 4);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1, 15);
            this.panel5.TabIndex = 21;
            // 
            // tab_downloads_Photo
            // 
            this.tab_downloads_Photo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.tab_downloads_Photo.FlatAppearance.BorderSize = 0;
            this.tab_downloads_Photo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tab_downloads_Photo.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tab_downloads_Photo.ForeColor = System.Drawing.Color.White;
            this.tab_downloads_Photo.Location = new System.Drawing.Point(0, 0);
            this.tab_downloads_Photo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tab_downloads_Photo.Name = "tab_downloads_Photo";
            this.tab_downloads_Photo.Size = new System.Drawing.Size(87, 22);
            this.tab_downloads_Photo.TabIndex = 15;
            this.tab_downloads_Photo.Text = "Stock Photos";
            this.tab_downloads_Photo.UseVisualStyleBackColor = false;
            this.tab_downloads_Photo.Click += new System.EventHandler(this.tab_downloads_Click);
            // 
            // tab_downloads_Backgrounds
            // 
            this.tab_downloads_Backgrounds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.tab_downloads_Backgrounds.FlatAppearance.BorderSize = 0;
            this.tab_downloads_Backgrounds.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tab_downloads_Backgrounds.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tab_downloads_Backgrounds.ForeColor = System.Drawing.Color.White;
            this.tab_downloads_Backgrounds.Location = new System.Drawing.Point(108, 0);
            this.tab_downloads_Backgrounds.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tab_downloads_Backgrounds.Name = "tab_downloads_Backgrounds";
            this.tab_downloads_Backgrounds.Size = new System.Drawing.Size(78, 22);
            this.tab_downloads_Backgrounds.TabIndex = 16;
            this.tab_downloads_Backgrounds.Text = "Backgrounds";
            this.tab_downloads_Backgrounds.UseVisualStyleBackColor = false;
            this.tab_downloads_Backgrounds.Click += new System.EventHandler(this.tab_downloads_Click);
            // 
            // tab_downloads_Videos
            // 
            this.tab_downloads_Videos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.tab_downloads_Videos.FlatAppearance.BorderSize = 0;
            this.tab_downloads_Videos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tab_downloads_Videos.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tab_downloads_Videos.ForeColor = System.Drawing.Color.White;
            this.tab_downloads_Videos.Location = new System.Drawing.Point(310, 0);
            this.tab_downloads_Videos.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tab_downloads_Videos.Name = "tab_downloads_Videos";
            this.tab_downloads_Videos.Size = new System.Drawing.Size(54, 22);
            this.tab_downloads_Videos.TabIndex = 18;
            this.tab_downloads_Videos.Text = "Videos";
            this.tab_downloads_Videos.UseVisualStyleBackColor = false;
            this.tab_downloads_Videos.Click += new System.EventHandler(this.tab_downloads_Click);
            // 
            // tab_box_main_Search
            // 
            this.tab_box_main_Search.Controls.Add(this.ddlSearchFilter);
            this.tab_box_main_Search.Controls.Add(this.btnSearch);
            this.tab_box_main_Search.Controls.Add(this.panel2);
            this.tab_box_main_Search.Controls.Add(this.label3);
            this.tab_box_main_Search.Controls.Add(this.pnlResultsBox_Search);
            this.tab_box_main_Search.Controls.Add(this.txtWrapper);
            this.tab_box_main_Search.Controls.Add(this.rb_search_general);
            this.tab_box_main_Search.Controls.Add(this.lblSharefaithNoService_Search);
            this.tab_box_main_Search.Controls.Add(this.rb_search_whatsnew);
            this.tab_box_main_Search.Font = new System.Drawing.Font("Arial", 10F);
            this.tab_box_main_Search.Location = new System.Drawing.Point(8, 57);
            this.tab_box_main_Search.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tab_box_main_Search.Name = "tab_box_main_Search";
            this.tab_box_main_Search.Size = new System.Drawing.Size(411, 596);
            this.tab_box_main_Search.TabIndex = 15;
            this.tab_box_main_Search.Visible = false;
            // 
            // ddlSearchFilter
            // 
            this.ddlSearchFilter.BackColor = System.Drawing.Color.White;
            this.ddlSearchFilter.DropDownWidth = 141;
            this.ddlSearchFilter.Font = new System.Drawing.Font("Arial", 10F);
            this.ddlSearchFilter.FormattingEnabled = true;
            this.ddlSearchFilter.ItemHeight = 16;
            this.ddlSearchFilter.Items.AddRange(new object[] {
            "PowerPoints",
            "Kids Powerpoints",
            "-------",
            "Stock Photos",
            "Backgrounds",
            "-------",
            "Worship Loops",
            "Welcome Loops",
            "Kids Videos"});
            this.ddlSearchFilter.Location = new System.Drawing.Point(157, 40);
            this.ddlSearchFilter.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.ddlSearchFilter.Name = "ddlSearchFilter";
            this.ddlSearchFilter.Size = new System.Drawing.Size(114, 24);
            this.ddlSearchFilter.TabIndex = 2;
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.btnSearch.FlatAppearance.BorderSize = 0;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("Arial", 11F);
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Location = new System.Drawing.Point(278, 36);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(91, 31);
            this.btnSearch.TabIndex = 22;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click_1);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panel2.Location = new System.Drawing.Point(0, 81);
            this.panel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(411, 1);
            this.panel2.TabIndex = 23;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label3.Location = new System.Drawing.Point(3, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(132, 15);
            this.label3.TabIndex = 19;
            this.label3.Text = "Search by keywords...";
            // 
            // pnlResultsBox_Search
            // 
            this.pnlResultsBox_Search.AutoScroll = true;
            this.pnlResultsBox_Search.Font = new System.Drawing.Font("Arial", 8.25F);
            this.pnlResultsBox_Search.Location = new System.Drawing.Point(3, 101);
            this.pnlResultsBox_Search.Name = "pnlResultsBox_Search";
            this.pnlResultsBox_Search.Size = new System.Drawing.Size(400, 492);
            this.pnlResultsBox_Search.TabIndex = 6;
            this.pnlResultsBox_Search.Scroll += new System.Windows.Forms.ScrollEventHandler(this.pnlResultsBox_Search_Scroll);
            // 
            // txtWrapper
            // 
            this.txtWrapper.BackgroundImage = global::GarvoVik.Properties.Resources.ui_txtbox;
            this.txtWrapper.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.txtWrapper.Controls.Add(this.txtSearchText);
            this.txtWrapper.Location = new System.Drawing.Point(0, 32);
            this.txtWrapper.Name = "txtWrapper";
            this.txtWrapper.Size = new System.Drawing.Size(151, 38);
            this.txtWrapper.TabIndex = 20;
            // 
            // txtSearchText
            // 
            this.txtSearchText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSearchText.Font = new System.Drawing.Font("Arial", 16.5F);
            this.txtSearchText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.txtSearchText.Location = new System.Drawing.Point(6, 6);
            this.txtSearchText.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.Size = new System.Drawing.Size(138, 26);
            this.txtSearchText.TabIndex = 2;
            this.txtSearchText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchText_KeyDown);
            // 
            // lblSharefaithNoService_Search
            // 
            this.lblSharefaithNoService_Search.AutoSize = true;
            this.lblSharefaithNoService_Search.Font = new System.Drawing.Font("Arial", 13F);
            this.lblSharefaithNoService_Search.ForeColor = System.Drawing.Color.Navy;
            this.lblSharefaithNoService_Search.Location = new System.Drawing.Point(66, 135);
            this.lblSharefaithNoService_Search.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSharefaithNoService_Search.Name = "lblSharefaithNoService_Search";
            this.lblSharefaithNoService_Search.Size = new System.Drawing.Size(266, 63);
            this.lblSharefaithNoService_Search.TabIndex = 18;
            this.lblSharefaithNoService_Search.Text = "No results found for that search.\r\n\r\nPlease try again.";
            this.lblSharefaithNoService_Search.Visible = false;
            // 
            // tab_main_Downloads
            // 
            this.tab_main_Downloads.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.tab_main_Downloads.FlatAppearance.BorderSize = 0;
            this.tab_main_Downloads.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tab_main_Downloads.Font = new System.Drawing.Font("Arial", 11F);
            this.tab_main_Downloads.ForeColor = System.Drawing.Color.White;
            this.tab_main_Downloads.Location = new System.Drawing.Point(277, 21);
            this.tab_main_Downloads.Name = "tab_main_Downloads";
            this.tab_main_Downloads.Size = new System.Drawing.Size(100, 35);
            this.tab_main_Downloads.TabIndex = 14;
            this.tab_main_Downloads.Text = "Downloads";
            this.tab_main_Downloads.UseVisualStyleBackColor = false;
            this.tab_main_Downloads.Click += new System.EventHandler(this.tab_main_Click);
            // 
            // tab_main_Browse
            // 
            this.tab_main_Browse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.tab_main_Browse.FlatAppearance.BorderSize = 0;
            this.tab_main_Browse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tab_main_Browse.Font = new System.Drawing.Font("Arial", 11F);
            this.tab_main_Browse.ForeColor = System.Drawing.Color.White;
            this.tab_main_Browse.Location = new System.Drawing.Point(11, 21);
            this.tab_main_Browse.Name = "tab_main_Browse";
            this.tab_main_Browse.Size = new System.Drawing.Size(100, 35);
            this.tab_main_Browse.TabIndex = 12;
            this.tab_main_Browse.Text = "Browse";
            this.tab_main_Browse.UseVisualStyleBackColor = false;
            this.tab_main_Browse.Click += new System.EventHandler(this.tab_main_Click);
            // 
            // imgDownloadImage
            // 
            this.imgDownloadImage.Image = global::GarvoVik.Properties.Resources.backArrow1;
            this.imgDownloadImage.InitialImage = null;
            this.imgDownloadImage.Location = new System.Drawing.Point(377, 2);
            this.imgDownloadImage.Name = "imgDownloadImage";
            this.imgDownloadImage.Size = new System.Drawing.Size(49, 38);
            this.imgDownloadImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgDownloadImage.TabIndex = 11;
            this.imgDownloadImage.TabStop = false;
            this.imgDownloadImage.Visible = false;
            // 
            // tab_main_Favorites
            // 
            this.tab_main_Favorites.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.tab_main_Favorites.FlatAppearance.BorderSize = 0;
            this.tab_main_Favorites.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tab_main_Favorites.Font = new System.Drawing.Font("Arial", 11F);
            this.tab_main_Favorites.ForeColor = System.Drawing.Color.White;
            this.tab_main_Favorites.Location = new System.Drawing.Point(145, 21);
            this.tab_main_Favorites.Name = "tab_main_Favorites";
            this.tab_main_Favorites.Size = new System.Drawing.Size(100, 35);
            this.tab_main_Favorites.TabIndex = 13;
            this.tab_main_Favorites.Text = "Favorites";
            this.tab_main_Favorites.UseVisualStyleBackColor = false;
            this.tab_main_Favorites.Click += new System.EventHandler(this.tab_main_Click);
            // 
            // pnlLogIn
            // 
            this.pnlLogIn.Controls.Add(this.pnlLogInInner);
            this.pnlLogIn.Font = new System.Drawing.Font("Arial", 12F);
            this.pnlLogIn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pnlLogIn.Location = new System.Drawing.Point(12, 83);
            this.pnlLogIn.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.pnlLogIn.Name = "pnlLogIn";
            this.pnlLogIn.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.pnlLogIn.Size = new System.Drawing.Size(434, 382);
            this.pnlLogIn.TabIndex = 4;
            this.pnlLogIn.TabStop = false;
            this.pnlLogIn.Text = "Connect Sharefaith Presenter To Your Sharefaith Account";
            // 
            // btnLogInCancel
            // 
            this.btnLogInCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.btnLogInCancel.FlatAppearance.BorderSize = 0;
            this.btnLogInCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogInCancel.Font = new System.Drawing.Font("Arial", 11F);
            this.btnLogInCancel.ForeColor = System.Drawing.Color.White;
            this.btnLogInCancel.Location = new System.Drawing.Point(324, 255);
            this.btnLogInCancel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.btnLogInCancel.Name = "btnLogInCancel";
            this.btnLogInCancel.Size = new System.Drawing.Size(91, 31);
            this.btnLogInCancel.TabIndex = 4;
            this.btnLogInCancel.Text = "Cancel";
            this.btnLogInCancel.UseVisualStyleBackColor = true;
            this.btnLogInCancel.Click += new System.EventHandler(this.btnLogInCancel_Click);
            // 
            // btnLogInConnect
            // 
            this.btnLogInConnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.btnLogInConnect.FlatAppearance.BorderSize = 0;
            this.btnLogInConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogInConnect.Font = new System.Drawing.Font("Arial", 11F);
            this.btnLogInConnect.ForeColor = System.Drawing.Color.White;
            this.btnLogInConnect.Location = new System.Drawing.Point(7, 255);
            this.btnLogInConnect.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.btnLogInConnect.Name = "btnLogInConnect";
            this.btnLogInConnect.Size = new System.Drawing.Size(91, 31);
            this.btnLogInConnect.TabIndex = 5;
            this.btnLogInConnect.Text = "Connect";
            this.btnLogInConnect.UseVisualStyleBackColor = true;
            this.btnLogInConnect.Click += new System.EventHandler(this.btnLogInConnect_Click);
            // 
            // SharefaithLogo
            // 
            this.SharefaithLogo.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.SharefaithLogo.Image = global::GarvoVik.Properties.Resources.sharefaith_logo_233;
            this.SharefaithLogo.Location = new System.Drawing.Point(77, 9);
            this.SharefaithLogo.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.SharefaithLogo.Name = "SharefaithLogo";
            this.SharefaithLogo.Size = new System.Drawing.Size(233, 46);
            this.SharefaithLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.SharefaithLogo.TabIndex = 2;
            this.SharefaithLogo.TabStop = false;
            // 
            // timer
            // 
            this.timer.Interval = 35;
            this.timer.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // sharefaithImageControl1
            // 
            this.sharefaithImageControl1.AutoSize = true;
            this.sharefaithImageControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sharefaithImageControl1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.sharefaithImageControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sharefaithImageControl1.FunctionType = MinoLin.FentaroImageControl.CURRENT_TAB_FUNCTION.SEARCH;
            this.sharefaithImageControl1.Location = new System.Drawing.Point(0, 0);
            this.sharefaithImageControl1.Name = "sharefaithImageControl1";
            this.sharefaithImageControl1.Size = new System.Drawing.Size(173, 373);
            this.sharefaithImageControl1.TabIndex = 0;
            this.sharefaithImageControl1.ThisAsset = null;
            this.sharefaithImageControl1.VariantDownloadId = null;
            this.sharefaithImageControl1.VariantsDownloadName = null;
            // 
            // sharefaithImageControl2
            // 
            this.sharefaithImageControl2.AutoSize = true;
            this.sharefaithImageControl2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sharefaithImageControl2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.sharefaithImageControl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sharefaithImageControl2.FunctionType = MinoLin.FentaroImageControl.CURRENT_TAB_FUNCTION.SEARCH;
            this.sharefaithImageControl2.Location = new System.Drawing.Point(0, 0);
            this.sharefaithImageControl2.Name = "sharefaithImageControl2";
            this.sharefaithImageControl2.Size = new System.Drawing.Size(173, 373);
            this.sharefaithImageControl2.TabIndex = 0;
            this.sharefaithImageControl2.ThisAsset = null;
            this.sharefaithImageControl2.VariantDownloadId = null;
            this.sharefaithImageControl2.VariantsDownloadName = null;
            // 
            // sharefaithImageControl3
            // 
            this.sharefaithImageControl3.AutoSize = true;
            this.sharefaithImageControl3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sharefaithImageControl3.BackColor = System.Drawing.SystemColors.ControlDark;
            this.sharefaithImageControl3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sharefaithImageControl3.FunctionType = MinoLin.FentaroImageControl.CURRENT_TAB_FUNCTION.SEARCH;
            this.sharefaithImageControl3.Location = new System.Drawing.Point(0, 0);
            this.sharefaithImageControl3.Name = "sharefaithImageControl3";
            this.sharefaithImageControl3.Size = new System.Drawing.Size(173, 373);
            this.sharefaithImageControl3.TabIndex = 0;
            this.sharefaithImageControl3.ThisAsset = null;
            this.sharefaithImageControl3.VariantDownloadId = null;
            this.sharefaithImageControl3.VariantsDownloadName = null;
            // 
            // SharefaithUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMaster);
            this.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.Name = "SharefaithUI";
            this.Size = new System.Drawing.Size(471, 754);
            this.pnlLogInInner.ResumeLayout(false);
            this.pnlLogInInner.PerformLayout();
            this.pnlMaster.ResumeLayout(false);
            this.pnlMaster.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.tab_box_main_Favorites.ResumeLayout(false);
            this.tab_box_main_Favorites.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.tab_box_main_Downloads.ResumeLayout(false);
            this.tab_box_main_Downloads.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.tab_box_main_Search.ResumeLayout(false);
            this.tab_box_main_Search.PerformLayout();
            this.txtWrapper.ResumeLayout(false);
            this.txtWrapper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDownloadImage)).EndInit();
            this.pnlLogIn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SharefaithLogo)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
