using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace MinoLin
{
    /// <summary>
    /// One tile per asset: a preview image with one strip of buttons below it, chosen by tab and
    /// download state. Actions are raised as events with this control as the sender.
    /// </summary>
    public class FentaroImageControl : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn_c_favorite;
        public enum CURRENT_TAB_FUNCTION { SEARCH, FAVORITES, DOWNLOADS };
        public DalnoZo.Asset ThisAsset { get; set; }
        public CURRENT_TAB_FUNCTION FunctionType { get; set; }
        private System.Windows.Forms.PictureBox c_img;
        private System.Windows.Forms.Panel box_search_buttons;
        private System.Windows.Forms.Button btn_fav_unfavorite;
        private System.Windows.Forms.Panel box_downloaded_buttons;
        private System.Windows.Forms.Button btn_download_insert;
        private System.Windows.Forms.Label lbl_downloading;
        private System.Windows.Forms.Panel box_downloading;
        private System.Windows.Forms.Button btnRemoveDownload;
        private System.Windows.Forms.Button btnRemoveDownload2;
        private System.Windows.Forms.Panel box_variantdownloads;
        private System.Windows.Forms.Button btn_v_Variant2;
        private System.Windows.Forms.Button btn_v_Variant1;
        private System.Windows.Forms.Label lblVariantDownloadType;
        private System.Windows.Forms.Button btn_v_Variant4;
        private System.Windows.Forms.Button btn_v_Variant3;
        private System.Windows.Forms.Label lblDownloadPercent;
        private System.Windows.Forms.ProgressBar progressBar;
        private UI_Button btn_c_download;
        public string VariantDownloadId { get; set; }
        public string VariantsDownloadName { get; set; }
        /// <summary>
        /// Ids of the variants behind buttons 1–4, as strings. They are null until
        /// ShowVariantDownloads finds a matching variant.
        /// </summary>
        private string variant_1_Id { get; set; }
        private string variant_2_Id { get; set; }
        private string variant_3_Id { get; set; }
        private string variant_4_Id { get; set; }

        private System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();

        public FentaroImageControl(DalnoZo.Asset _thisAsset, CURRENT_TAB_FUNCTION _thisFunction)
        {
            InitializeComponent();

            ThisAsset = _thisAsset;
            FunctionType = _thisFunction;

            // The image loads from this location, and the designer's InitialImage is shown until
            // it arrives. The constructor requires a non-null asset.
            c_img.ImageLocation = ThisAsset.Preview_Small;

            // Without a selected variant both properties stay null until a variant button is
            // clicked.
            if (_thisAsset.SelectedDownloadVariant != null)
            {
                VariantDownloadId = _thisAsset.SelectedDownloadVariant.Id.ToString();
                VariantsDownloadName = _thisAsset.SelectedDownloadVariant.VariantAppName;
            }

            // Tooltips stay up for 15 000 ms (15 s) and appear after 500 ms.
            tip.AutoPopDelay = 15000;
            tip.InitialDelay = 500;
            tip.IsBalloon = true;
            tip.ShowAlways = true;

            SetToolTip(btnRemoveDownload, "Remove this download?");
            SetToolTip(btnRemoveDownload2, "Remove this download?");
            SetToolTip(btn_c_favorite, "Add this item to your favorites collection?");
            SetToolTip(btn_fav_unfavorite, "Remove this item from your favorites collection?");

            AdjustBoxToAsset();
        }
        /// <summary>
        /// Parameterless constructor for the designer. ThisAsset stays null, so AdjustBoxToAsset,
        /// SetButtonType and ShowVariantDownloads must not be called on an instance built this way.
        /// </summary>
        public FentaroImageControl()
        {
            InitializeComponent();
        }

        public void AdjustBoxToAsset()
        {
            //Image sizes and nothing more
            switch (ThisAsset.AssetType_Enum)
            {
                case DalnoZo.Asset.ASSET_TYPE.VIDEO:
                    c_img.Height = 109;
                    break;

                case DalnoZo.Asset.ASSET_TYPE.POWERPOINT:
                case DalnoZo.Asset.ASSET_TYPE.BACKGROUND:
                    c_img.Height = 123;
                    break;

                case DalnoZo.Asset.ASSET_TYPE.PHOTO:
                case DalnoZo.Asset.ASSET_TYPE.OTHER:
                    c_img.Height = 165;
                    break;

                // Unknown types keep the full 165-pixel image, like photos.
                default:
                    c_img.Height = 165;
                    break;
            }

            // c_img starts at its designer height of 165, so the control shrinks by the height the
            // image lost. For example, VIDEO gives 165 - 109 = 56 pixels less. A second call
            // subtracts the same amount again, so this runs once, from the constructor.
            this.Height -= (165 - c_img.Height);
            SetButtonType();
        }
        public void SetButtonType()
        {
            //By default all to invisible
            box_search_buttons.Visible = false;

            // Each strip is placed right under the image, whose height depends on the asset type.
            switch (FunctionType)
            {
                case CURRENT_TAB_FUNCTION.SEARCH:
                    box_search_buttons.Visible = true;
                    box_search_buttons.Top = c_img.Bottom;

                    ToggleFavoriteStatus(ThisAsset.Favorite_Status);
                    break;

                case CURRENT_TAB_FUNCTION.FAVORITES:
                    box_search_buttons.Visible = true;
                    box_search_buttons.Top = c_img.Bottom;
                    // The favorites tab always shows the unfavorite button, whatever status the
                    // asset itself reports.
                    ToggleFavoriteStatus(DalnoZo.Asset.FAVORITE_STATUS.FAVORITED);
                    break;

                //Downloaded tab buttons set to visible within method "ShowVariantDownloads"
                case CURRENT_TAB_FUNCTION.DOWNLOADS:
                    // On the downloads tab SelectedDownloadVariant is read without a null check,
                    // so an asset shown there must already have a selected variant.
                    VariantsDownloadName = ThisAsset.SelectedDownloadVariant.VariantAppName;
                    ToggleDownloading(ThisAsset.SelectedDownloadVariant.DownloadState, FunctionType);
                    break;
            }
        }
        public void ToggleFavoriteStatus(DalnoZo.Asset.FAVORITE_STATUS thisState)
        {
            switch (thisState)
            {
                case DalnoZo.Asset.FAVORITE_STATUS.FAVORITED:
                    btn_fav_unfavorite.Visible = true;
                    btn_c_favorite.Visible = false;
                    break;

                case DalnoZo.Asset.FAVORITE_STATUS.NOT_FAVORITED:
                    btn_fav_unfavorite.Visible = false;
                    btn_c_favorite.Visible = true;
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// All three lower strips are hidden first so that only the one matching the new state ends
        /// up visible. The search strip is handled per case.
        /// </summary>
        public void ToggleDownloading(DalnoZo.Variants.DOWNLOAD_STATE thisState, CURRENT_TAB_FUNCTION thisTab)
        {
            //Ensure everything is hidden first
            box_variantdownloads.Visible = false;
            box_downloading.Visible = false;
            box_downloaded_buttons.Visible = false;

            switch (thisState)
            {
                case DalnoZo.Variants.DOWNLOAD_STATE.NONE:
                    switch (thisTab)
                    {
                        case CURRENT_TAB_FUNCTION.SEARCH:
                        case CURRENT_TAB_FUNCTION.FAVORITES:
                            // String equality treats two nulls as equal. If no variant was
                            // selected and ShowVariantDownloads never stored an id, every one of
                            // these tests matches and all four buttons are disabled.
                            if (VariantDownloadId == variant_1_Id)
                                btn_v_Variant1.Enabled = false;

                            if (VariantDownloadId == variant_2_Id)
                                btn_v_Variant2.Enabled = false;

                            if (VariantDownloadId == variant_3_Id)
                                btn_v_Variant3.Enabled = false;

                            if (VariantDownloadId == variant_4_Id)
                                btn_v_Variant4.Enabled = false;

                            //Variant download might already be open
                            //And reset the download view of it already being open
                            if (box_variantdownloads.Visible)
                                box_variantdownloads.Visible = true;

                            box_search_buttons.Visible = true;
                            box_search_buttons.Top = c_img.Bottom;
                            break;

                        case CURRENT_TAB_FUNCTION.DOWNLOADS:
                            box_downloaded_buttons.Visible = true;
                            box_downloaded_buttons.Top = c_img.Bottom;
                            // With no selected variant the label keeps its previous text.
                            if (ThisAsset.SelectedDownloadVariant != null)
                                lblVariantDownloadType.Text = ThisAsset.SelectedDownloadVariant.VariantAppName;
                            else
                                return;
                            break;
                    }
                    break;

                case DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADING:
                    //Hide the variant download
                    box_variantdownloads.Visible = false;

                    //Toggle Downloading on and set Variant Download name
                    box_downloading.Visible = true;
                    // The name comes from the constructor, from a variant click or from
                    // ShowVariantDownloads, whichever ran last.
                    lbl_downloading.Text = VariantsDownloadName;
                    box_downloading.Top = c_img.Bottom;
                    break;

                case DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADED:
                    //Hide both regardless assuming that prior setting had 1 open
                    box_variantdownloads.Visible = false;
                    box_downloading.Visible = false;

                    if (thisTab == CURRENT_TAB_FUNCTION.DOWNLOADS)
                    {
                        box_downloaded_buttons.Visible = true;
                        box_downloaded_buttons.Top = c_img.Bottom;
                        lblVariantDownloadType.Text = VariantsDownloadName;
                    }
                    else
                        box_search_buttons.Visible = true;

                    //Must not unhide any previous boxes as the item has downloaded full
                    break;
                default:
                    break;
            }

        }


        /// <summary>
        /// If any variant of this asset in the user's list is still downloading, only the progress
        /// strip is shown and the variant picker is never built. Otherwise the picker replaces the
        /// search strip.
        /// </summary>
        public void ShowVariantDownloads(DalnoZo.AssetResultList currentDownloadsList)
        {
            //Check whether there is a currently downloading variant
            ArrayList userCurrentDownloadList = DalnoZo.Variants.GetVariants_ForThisAsset(currentDownloadsList, ThisAsset);
            foreach (DalnoZo.Variants thisVariant in userCurrentDownloadList)
            {
                // The first downloading variant found supplies the name shown beside the progress
                // bar.
                if (thisVariant.DownloadState ==DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADING)
                {
                    //Download is happening - so show that there is a download happening
                    VariantsDownloadName = thisVariant.VariantAppName;
                    ToggleDownloading(DalnoZo.Variants.DOWNLOAD_STATE.DOWNLOADING, FunctionType);
                    return;
                }
            }

            //Look at the user's current list of downloads and compare with this asset variants and ensure that it isn't selectable
            box_variantdownloads.Visible = true;
            switch (FunctionType)
            {
                case CURRENT_TAB_FUNCTION.SEARCH:
                case CURRENT_TAB_FUNCTION.FAVORITES:
                    //Change up button placement to force switch
                    box_search_buttons.Visible = false;
                    box_variantdownloads.Top = c_img.Bottom;
                    break;

                case CURRENT_TAB_FUNCTION.DOWNLOADS:
                    break;

                default:
                    break;
            }

            // The control grows or shrinks to fit the picker box.
            AutoSize = true;

            //Cross referencing user downloaded variants with all variants
            //Disable both the button and the variant if the download is happening - 
            ToggleEnabledState_ThisButton(btn_v_Variant1, false);
            ToggleEnabledState_ThisButton(btn_v_Variant2, false);
            ToggleEnabledState_ThisButton(btn_v_Variant3, false);
            ToggleEnabledState_ThisButton(btn_v_Variant4, false);
            SetToolTip(btn_v_Variant1, "This variant has been downloaded or may not exist for this item");
            SetToolTip(btn_v_Variant2, "This variant has been downloaded or may not exist for this item");
            SetToolTip(btn_v_Variant3, "This variant has been downloaded or may not exist for this item");
            SetToolTip(btn_v_Variant4, "This variant has been downloaded or may not exist for this item");

            switch (ThisAsset.AssetType_Enum)
            {
                case DalnoZo.Asset.ASSET_TYPE.VIDEO:
                    // Only videos use buttons 3 and 4. The designer leaves them hidden for every
                    // other type.
                    btn_v_Variant3.Visible = true;
                    btn_v_Variant4.Visible = true;

                    btn_v_Variant1.Text = "WMV SD";
                    btn_v_Variant2.Text = "MP4 SD";
                    btn_v_Variant3.Text = "MP4 HD";
                    btn_v_Variant4.Text = "MP4 HDNT";

                    //Get IDs of each variant and their type - videos have four variants
                    foreach (DalnoZo.Variants thisVariant in this.ThisAsset.Variants)
                    {
                        if (thisVariant.Extension == "wmv")
                        {
                            if (!IsVariantInList(userCurrentDownloadList, thisVariant))
                            {
                                ToggleEnabledState_ThisButton(btn_v_Variant1, true);
                                SetToolTip(btn_v_Variant1, "Download this item!");
                            }
                            // The id is stored even when the variant is already in the user's
                            // list, so ToggleDownloading can still match it against
                            // VariantDownloadId.
                            variant_1_Id = thisVariant.Id.ToString();
                        }

                        // Matching uses exact, case-sensitive extension text. When several
                        // variants match, the last one in the list supplies the id.
                        if (thisVariant.Extension == "mp4")
                        {
                            if (!IsVariantInList(userCurrentDownloadList, thisVariant))
                            {
                                ToggleEnabledState_ThisButton(btn_v_Variant2, true);
                                SetToolTip(btn_v_Variant2, "Download this item!");
                            }
                            variant_2_Id = thisVariant.Id.ToString();
                        }

                        //HD has zip, text cannot
                        if (thisVariant.Extension == "zip" & thisVariant.Description.Contains("HD") & !thisVariant.Description.Contains("Text"))
                        {
                            if (!IsVariantInList(userCurrentDownloadList, thisVariant))
                            {
                                ToggleEnabledState_ThisButton(btn_v_Variant3, true);
                                SetToolTip(btn_v_Variant3, "Download this item!");
                            }
                            variant_3_Id = thisVariant.Id.ToString();
                        }

                        // HD zips with "Text" in the description go to button 4 and those without
                        // go to button 3. The Contains checks are case-sensitive.
                        if (thisVariant.Extension == "zip" & thisVariant.Description.Contains("HD") & thisVariant.Description.Contains("Text"))
                        {
                            if (!IsVariantInList(userCurrentDownloadList, thisVariant))
                            {
                                ToggleEnabledState_ThisButton(btn_v_Variant4, true);
                                SetToolTip(btn_v_Variant4, "Download this item!");
                            }
                            variant_4_Id = thisVariant.Id.ToString();
                        }
                    }

                    break;
                case DalnoZo.Asset.ASSET_TYPE.POWERPOINT:
                    //Only 2 variants from the get go
                    btn_v_Variant1.Text = "PPT SD";
                    btn_v_Variant2.Text = "PPT HD";

                    //Variant 1 should go to the Non-HD variant without changing the buttons text itself
                    foreach (DalnoZo.Variants thisVariant in this.ThisAsset.Variants)
                    {
                        // The same non-short-circuit & applies here, so Description must be
                        // non-null for every variant of a PowerPoint asset.
                        if (thisVariant.Extension == "ppt" & !thisVariant.Description.Contains("HD"))
                        {
                            if (!IsVariantInList(userCurrentDownloadList, thisVariant))
                            {
                                ToggleEnabledState_ThisButton(btn_v_Variant1, true);
                                SetToolTip(btn_v_Variant1, "Download this item!");
                            }
                            variant_1_Id = thisVariant.Id.ToString();
                        }
                        if (thisVariant.Extension == "ppt" & thisVariant.Description.Contains("HD"))
                        {
                            if (!IsVariantInList(userCurrentDownloadList, thisVariant))
                            {
                                ToggleEnabledState_ThisButton(btn_v_Variant2, true);
                                SetToolTip(btn_v_Variant2, "Download this item!");
                            }
                            variant_2_Id = thisVariant.Id.ToString();
                        }
                    }
                    break;
                case DalnoZo.Asset.ASSET_TYPE.BACKGROUND:
                case DalnoZo.Asset.ASSET_TYPE.OTHER:
                    //Only 2 variants from the get go
                    btn_v_Variant1.Text = "JPG SD";
                    btn_v_Variant2.Text = "JPG HD";


                    //Variant 1 should go to the Non-HD variant without changing the buttons text itself
                    foreach (DalnoZo.Variants thisVariant in this.ThisAsset.Variants)
                    {
                        // The two jpg conditions exclude each other, so the continue only skips a
                        // test that could not match.
                        if (thisVariant.Extension == "jpg" & !thisVariant.Description.Contains("HD"))
                        {
                            if (!IsVariantInList(userCurrentDownloadList, thisVariant))
                            {
                                ToggleEnabledState_ThisButton(btn_v_Variant1, true);
                                SetToolTip(btn_v_Variant1, "Download this item!");
                            }
                            variant_1_Id = thisVariant.Id.ToString();
                            continue;
                        }
                        if (thisVariant.Extension == "jpg" & thisVariant.Description.Contains("HD"))
                        {
                            if (!IsVariantInList(userCurrentDownloadList, thisVariant))
                            {
                                ToggleEnabledState_ThisButton(btn_v_Variant2, true);
                                SetToolTip(btn_v_Variant2, "Download this item!");
                            }
                            variant_2_Id = thisVariant.Id.ToString();
                        }
                    }

                    break;
                case DalnoZo.Asset.ASSET_TYPE.PHOTO:

                    btn_v_Variant1.Text = "JPG SD";
                    btn_v_Variant2.Text = "JPG HD";

                    // Only the first jpg variant is used, whatever its Description. It always goes
                    // to the "JPG HD" button, and the loop stops there, so button 1 stays disabled
                    // for photos.
                    foreach (DalnoZo.Variants thisVariant in this.ThisAsset.Variants)
                    {
                        if (thisVariant.Extension == "jpg")
                        {
                            if (!IsVariantInList(userCurrentDownloadList, thisVariant))
                            {
                                ToggleEnabledState_ThisButton(btn_v_Variant2, true);

                                SetToolTip(btn_v_Variant2, "Download this item!");
                            }

                            variant_2_Id = thisVariant.Id.ToString();
                            break;
                        }
                    }

                    break;

                default:
                    break;
            }

        }

        #region Toggling enable button state
        /// <summary>
        /// Colours come from UI_Button so disabled buttons look the same in the normal, hover and
        /// pressed states.
        /// </summary>
        void ToggleEnabledState_ThisButton(Button thisButton, bool enable)
        {
            if (enable)
            {
                thisButton.Enabled = true;
                thisButton.BackColor = UI_Button.DEFAULT_NORMAL;
                thisButton.FlatAppearance.MouseOverBackColor = UI_Button.DEFAULT_HOVER;
                thisButton.FlatAppearance.MouseDownBackColor = UI_Button.DEFAULT_PRESSED;
            }
            else
            {
                thisButton.Enabled = false;
                // Disabling forces white text. Enabling does not reset ForeColor, which the
                // designer already sets to white on every variant button.
                thisButton.ForeColor = Color.White;
                thisButton.BackColor = UI_Button.DEFAULT_DISABLED;
                thisButton.FlatAppearance.MouseOverBackColor = UI_Button.DEFAULT_DISABLED;
                thisButton.FlatAppearance.MouseDownBackColor = UI_Button.DEFAULT_DISABLED;
            }
            
        }

        /// <summary>
        /// Matching is by Id only. An empty list returns false, and every element must be a
        /// DalnoZo.Variants or the foreach cast throws.
        /// </summary>
        bool IsVariantInList(ArrayList variantList, DalnoZo.Variants thisVariant)
        {
            foreach (DalnoZo.Variants iterateVariant in variantList)
            {
                if (iterateVariant.Id == thisVariant.Id)
                    return true;
            }

            return false;
        }
        #endregion



        #region Custom Events
        public event EventHandler PreviewBtnClicked;
        public event System.EventHandler FavoriteBtnClicked;
        public event System.EventHandler ShowDownloadsBtnClicked;
        public event System.EventHandler UnFavoriteBtnClicked;
        public event System.EventHandler InsertBtnClicked;
        public event System.EventHandler RemoveBtnClicked;
        public event EventHandler VariantDownloadBtnClicked;

        /// <summary>
        /// The button caption, not the variant's own name, becomes VariantsDownloadName.
        /// Subscribers read both properties from the sender.
        /// </summary>
        private void btn_v_Variant1_Click(object sender, EventArgs e)
        {
            VariantDownloadId = variant_1_Id;
            VariantsDownloadName = btn_v_Variant1.Text;
            // With no subscriber the click only updates the two properties.
            if (VariantDownloadBtnClicked != null)
                VariantDownloadBtnClicked.Invoke(this, e);
        }

        private void btn_v_Variant2_Click(object sender, EventArgs e)
        {
            VariantDownloadId = variant_2_Id;
            VariantsDownloadName = btn_v_Variant2.Text;
            if (VariantDownloadBtnClicked != null)
                VariantDownloadBtnClicked.Invoke(this, e);
        }

        private void btn_v_Variant3_Click(object sender, EventArgs e)
        {
            VariantDownloadId = variant_3_Id;
            VariantsDownloadName = btn_v_Variant3.Text;
            if (VariantDownloadBtnClicked != null)
                VariantDownloadBtnClicked.Invoke(this, e);
        }

        private void btn_v_Variant4_Click(object sender, EventArgs e)
        {
            VariantDownloadId = variant_4_Id;
            VariantsDownloadName = btn_v_Variant4.Text;
            if (VariantDownloadBtnClicked != null)
                VariantDownloadBtnClicked.Invoke(this, e);
        }

        private void btn_c_favorite_Click(object sender, System.EventArgs e)
        {
            if (FavoriteBtnClicked != null)
                FavoriteBtnClicked.Invoke(this, e);
        }

        private void btn_c_download_Click_1(object sender, System.EventArgs e)
        {
            if (ShowDownloadsBtnClicked != null)
                ShowDownloadsBtnClicked.Invoke(this, e);
        }

        private void btn_fav_download_Click(object sender, System.EventArgs e)
        {
            if (ShowDownloadsBtnClicked != null)
                ShowDownloadsBtnClicked.Invoke(this, e);
        }

        private void btn_fav_unfavorite_Click(object sender, System.EventArgs e)
        {
            if (UnFavoriteBtnClicked != null)
                UnFavoriteBtnClicked.Invoke(this, e);
        }

        private void btn_download_insert_Click(object sender, System.EventArgs e)
        {
            if (InsertBtnClicked != null)
                InsertBtnClicked.Invoke(this, e);
        }

        private void btnRemoveDownload_Click(object sender, EventArgs e)
        {
            if (RemoveBtnClicked != null)
                RemoveBtnClicked.Invoke(this, e);
        }

        private void btnRemoveDownload2_Click(object sender, EventArgs e)
        {
            if (RemoveBtnClicked != null)
                RemoveBtnClicked.Invoke(this, e);
        }

        private void c_img_Click(object sender, EventArgs e)
        {
            if (PreviewBtnClicked != null)
                PreviewBtnClicked.Invoke(this, e);
        }


        delegate void SetControlDownloadState_CrossThread(DalnoZo.Variants.DOWNLOAD_STATE thisState);

        //Download event needs it's status updated
        public void SetControlDownloadState_FromThread(DalnoZo.Variants.DOWNLOAD_STATE thisState)
        {
            // Download progress arrives off the UI thread, and controls may only be touched from
            // the thread that created them.
            if (this.InvokeRequired)
            {
                try
                {
                    SetControlDownloadState_CrossThread d = new SetControlDownloadState_CrossThread(SetControlDownloadState_FromThread);
                    // BeginInvoke posts the call to the UI thread and returns without waiting. It
                    // throws when the control has no window handle, for example after disposal
                    // while a download is still reporting. In that case the update is dropped and
                    // only traced.
                    this.BeginInvoke(d, new object[] { thisState });
                }
                catch
                {
                    Trace.WriteLine("trying to kill self : Setting Control Download State");
                }
            }
            else
            {
                ToggleDownloading(thisState, FunctionType);
            }
        }

        delegate void SetDownloadPercent_CrossThread(ProgressChangedEventArgs e);

        //Download event needs it's percentage completion status updated
        public void SetDownloadPercent_FromThread(ProgressChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    SetDownloadPercent_CrossThread d = new SetDownloadPercent_CrossThread(SetDownloadPercent_FromThread);
                    // Same marshalling as the state update. A failed post loses this percentage
                    // and only writes a trace line.
                    this.BeginInvoke(d, new object[] { e });
                }
                catch
                {
                    Trace.WriteLine("trying to kill self : Percent Update");
                }
            }
            else
            {
                // The designer starts the bar as a Marquee. It switches to Blocks only when the
                // first real percentage arrives.
                progressBar.Style = ProgressBarStyle.Blocks;
                lblDownloadPercent.Visible = true;
                // ProgressBar.Value must lie between Minimum and Maximum (0 and 100 unless
                // changed), or the setter throws. The percentage from the event has to stay in
                // that range.
                progressBar.Value = e.ProgressPercentage;
                lblDownloadPercent.Text = $"{e.ProgressPercentage}%";
            }
        }

        void SetToolTip(Control thisControl, string thisText)
        {
            this.tip.SetToolTip(thisControl, thisText);
            this.tip.ShowAlways = true;
        }
        #endregion

        /// <summary>
        /// Lets callers check whether the variant picker is currently showing.
        /// </summary>
        public bool IsVariantsBoxOpen()
        {
            return box_variantdownloads.Visible;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The tooltip is created in a field rather than added to components, so it needs its
            // own Dispose.
            if (disposing)
                tip.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.box_search_buttons = new System.Windows.Forms.Panel();
            this.btn_c_favorite = new System.Windows.Forms.Button();
            this.btn_fav_unfavorite = new System.Windows.Forms.Button();
            this.box_downloaded_buttons = new System.Windows.Forms.Panel();
            this.lblVariantDownloadType = new System.Windows.Forms.Label();
            this.btnRemoveDownload = new System.Windows.Forms.Button();
            this.btn_download_insert = new System.Windows.Forms.Button();
            this.lbl_downloading = new System.Windows.Forms.Label();
            this.box_downloading = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblDownloadPercent = new System.Windows.Forms.Label();
            this.btnRemoveDownload2 = new System.Windows.Forms.Button();
            this.box_variantdownloads = new System.Windows.Forms.Panel();
            this.btn_v_Variant4 = new System.Windows.Forms.Button();
            this.btn_v_Variant3 = new System.Windows.Forms.Button();
            this.btn_v_Variant2 = new System.Windows.Forms.Button();
            this.btn_v_Variant1 = new System.Windows.Forms.Button();
            this.c_img = new System.Windows.Forms.PictureBox();
            this.btn_c_download = new UI_Button();
            this.box_search_buttons.SuspendLayout();
            this.box_downloaded_buttons.SuspendLayout();
            this.box_downloading.SuspendLayout();
            this.box_variantdownloads.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c_img)).BeginInit();
            this.SuspendLayout();
            // 
            // box_search_buttons
            // 
            this.box_search_buttons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.box_search_buttons.Controls.Add(this.btn_c_download);
            this.box_search_buttons.Controls.Add(this.btn_c_favorite);
            this.box_search_buttons.Controls.Add(this.btn_fav_unfavorite);
            this.box_search_buttons.Location = new System.Drawing.Point(2, 175);
            this.box_search_buttons.Margin = new System.Windows.Forms.Padding(0);
            this.box_search_buttons.Name = "box_search_buttons";
            this.box_search_buttons.Size = new System.Drawing.Size(160, 49);
            this.box_search_buttons.TabIndex = 3;
            this.box_search_buttons.Visible = false;
            // 
            // btn_c_favorite
            // 
            this.btn_c_favorite.BackgroundImage = MinoLin.Properties.Resources.ui_favorited;
            this.btn_c_favorite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_c_favorite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_c_favorite.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(13, 72, 82);
            this.btn_c_favorite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_c_favorite.ForeColor = System.Drawing.Color.FromArgb(13, 72, 82);
            this.btn_c_favorite.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btn_c_favorite.Location = new System.Drawing.Point(127, 13);
            this.btn_c_favorite.Name = "btn_c_favorite";
            this.btn_c_favorite.Size = new System.Drawing.Size(26, 23);
            this.btn_c_favorite.TabIndex = 1;
            this.btn_c_favorite.UseVisualStyleBackColor = true;
            this.btn_c_favorite.Visible = false;
            this.btn_c_favorite.Click += new System.EventHandler(this.btn_c_favorite_Click);
            // 
            // btn_fav_unfavorite
            // 
            this.btn_fav_unfavorite.BackgroundImage = MinoLin.Properties.Resources.ui_favorite;
            this.btn_fav_unfavorite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_fav_unfavorite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_fav_unfavorite.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(13, 72, 82);
            this.btn_fav_unfavorite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_fav_unfavorite.ForeColor = System.Drawing.Color.FromArgb(13, 72, 82);
            this.btn_fav_unfavorite.Location = new System.Drawing.Point(127, 13);
            this.btn_fav_unfavorite.Name = "btn_fav_unfavorite";
            this.btn_fav_unfavorite.Size = new System.Drawing.Size(26, 23);
            this.btn_fav_unfavorite.TabIndex = 1;
            this.btn_fav_unfavorite.UseVisualStyleBackColor = true;
            this.btn_fav_unfavorite.Visible = false;
            this.btn_fav_unfavorite.Click += new System.EventHandler(this.btn_fav_unfavorite_Click);
            // 
            // box_downloaded_buttons
            // 
            this.box_downloaded_buttons.Controls.Add(this.lblVariantDownloadType);
            this.box_downloaded_buttons.Controls.Add(this.btnRemoveDownload);
            this.box_downloaded_buttons.Controls.Add(this.btn_download_insert);
            this.box_downloaded_buttons.Location = new System.Drawing.Point(2, 233);
            this.box_downloaded_buttons.Margin = new System.Windows.Forms.Padding(0);
            this.box_downloaded_buttons.Name = "box_downloaded_buttons";
            this.box_downloaded_buttons.Size = new System.Drawing.Size(160, 49);
            this.box_downloaded_buttons.TabIndex = 4;
            this.box_downloaded_buttons.Visible = false;
            // 
            // lblVariantDownloadType
            // 
            this.lblVariantDownloadType.AutoSize = true;
            this.lblVariantDownloadType.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblVariantDownloadType.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblVariantDownloadType.Location = new System.Drawing.Point(98, 18);
            this.lblVariantDownloadType.Name = "lblVariantDownloadType";
            this.lblVariantDownloadType.Size = new System.Drawing.Size(57, 14);
            this.lblVariantDownloadType.TabIndex = 3;
            this.lblVariantDownloadType.Text = "MP4 HDNT";
            // 
            // btnRemoveDownload
            // 
            this.btnRemoveDownload.BackColor = System.Drawing.Color.FromArgb(34, 169, 193);
            this.btnRemoveDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemoveDownload.FlatAppearance.BorderSize = 0;
            this.btnRemoveDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveDownload.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnRemoveDownload.ForeColor = System.Drawing.Color.White;
            this.btnRemoveDownload.Location = new System.Drawing.Point(3, 13);
            this.btnRemoveDownload.Name = "btnRemoveDownload";
            this.btnRemoveDownload.Size = new System.Drawing.Size(27, 23);
            this.btnRemoveDownload.TabIndex = 3;
            this.btnRemoveDownload.Text = "X";
            this.btnRemoveDownload.UseVisualStyleBackColor = false;
            this.btnRemoveDownload.Click += new System.EventHandler(this.btnRemoveDownload_Click);
            // 
            // btn_download_insert
            // 
            this.btn_download_insert.BackColor = System.Drawing.Color.FromArgb(34, 169, 193);
            this.btn_download_insert.FlatAppearance.BorderSize = 0;
            this.btn_download_insert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_download_insert.Font = new System.Drawing.Font("Arial", 9F);
            this.btn_download_insert.ForeColor = System.Drawing.Color.White;
            this.btn_download_insert.Location = new System.Drawing.Point(36, 13);
            this.btn_download_insert.Name = "btn_download_insert";
            this.btn_download_insert.Size = new System.Drawing.Size(56, 23);
            this.btn_download_insert.TabIndex = 2;
            this.btn_download_insert.Text = "Insert";
            this.btn_download_insert.UseVisualStyleBackColor = false;
            this.btn_download_insert.Click += new System.EventHandler(this.btn_download_insert_Click);
            // 
            // lbl_downloading
            // 
            this.lbl_downloading.AutoSize = true;
            this.lbl_downloading.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_downloading.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_downloading.Location = new System.Drawing.Point(34, 29);
            this.lbl_downloading.Name = "lbl_downloading";
            this.lbl_downloading.Size = new System.Drawing.Size(77, 14);
            this.lbl_downloading.TabIndex = 5;
            this.lbl_downloading.Text = " MP4 (No Text)";
            // 
            // box_downloading
            // 
            this.box_downloading.Controls.Add(this.progressBar);
            this.box_downloading.Controls.Add(this.lblDownloadPercent);
            this.box_downloading.Controls.Add(this.btnRemoveDownload2);
            this.box_downloading.Controls.Add(this.lbl_downloading);
            this.box_downloading.Location = new System.Drawing.Point(2, 282);
            this.box_downloading.Margin = new System.Windows.Forms.Padding(0);
            this.box_downloading.Name = "box_downloading";
            this.box_downloading.Size = new System.Drawing.Size(160, 53);
            this.box_downloading.TabIndex = 7;
            this.box_downloading.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(34, 13);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(92, 13);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 9;
            // 
            // lblDownloadPercent
            // 
            this.lblDownloadPercent.AutoSize = true;
            this.lblDownloadPercent.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDownloadPercent.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblDownloadPercent.Location = new System.Drawing.Point(127, 13);
            this.lblDownloadPercent.Name = "lblDownloadPercent";
            this.lblDownloadPercent.Size = new System.Drawing.Size(22, 14);
            this.lblDownloadPercent.TabIndex = 8;
            this.lblDownloadPercent.Text = "0%";
            this.lblDownloadPercent.Visible = false;
            // 
            // btnRemoveDownload2
            // 
            this.btnRemoveDownload2.BackColor = System.Drawing.Color.FromArgb(34, 169, 193);
            this.btnRemoveDownload2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemoveDownload2.FlatAppearance.BorderSize = 0;
            this.btnRemoveDownload2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveDownload2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnRemoveDownload2.ForeColor = System.Drawing.Color.White;
            this.btnRemoveDownload2.Location = new System.Drawing.Point(3, 13);
            this.btnRemoveDownload2.Name = "btnRemoveDownload2";
            this.btnRemoveDownload2.Size = new System.Drawing.Size(27, 23);
            this.btnRemoveDownload2.TabIndex = 7;
            this.btnRemoveDownload2.Text = "X";
            this.btnRemoveDownload2.UseVisualStyleBackColor = false;
            this.btnRemoveDownload2.Click += new System.EventHandler(this.btnRemoveDownload2_Click);
            // 
            // box_variantdownloads
            // 
            this.box_variantdownloads.AutoSize = true;
            this.box_variantdownloads.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.box_variantdownloads.Controls.Add(this.btn_v_Variant4);
            this.box_variantdownloads.Controls.Add(this.btn_v_Variant3);
            this.box_variantdownloads.Controls.Add(this.btn_v_Variant2);
            this.box_variantdownloads.Controls.Add(this.btn_v_Variant1);
            this.box_variantdownloads.Location = new System.Drawing.Point(3, 347);
            this.box_variantdownloads.Margin = new System.Windows.Forms.Padding(0);
            this.box_variantdownloads.Name = "box_variantdownloads";
            this.box_variantdownloads.Size = new System.Drawing.Size(159, 80);
            this.box_variantdownloads.TabIndex = 8;
            this.box_variantdownloads.Visible = false;
            // 
            // btn_v_Variant4
            // 
            this.btn_v_Variant4.BackColor = System.Drawing.Color.FromArgb(34, 169, 193);
            this.btn_v_Variant4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_v_Variant4.Enabled = false;
            this.btn_v_Variant4.FlatAppearance.BorderSize = 0;
            this.btn_v_Variant4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_v_Variant4.Font = new System.Drawing.Font("Arial", 8.1F);
            this.btn_v_Variant4.ForeColor = System.Drawing.Color.White;
            this.btn_v_Variant4.Location = new System.Drawing.Point(82, 42);
            this.btn_v_Variant4.Name = "btn_v_Variant4";
            this.btn_v_Variant4.Size = new System.Drawing.Size(74, 23);
            this.btn_v_Variant4.TabIndex = 4;
            this.btn_v_Variant4.Text = "v4";
            this.btn_v_Variant4.UseVisualStyleBackColor = false;
            this.btn_v_Variant4.Visible = false;
            this.btn_v_Variant4.Click += new System.EventHandler(this.btn_v_Variant4_Click);
            // 
            // btn_v_Variant3
            // 
            this.btn_v_Variant3.BackColor = System.Drawing.Color.FromArgb(34, 169, 193);
            this.btn_v_Variant3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_v_Variant3.Enabled = false;
            this.btn_v_Variant3.FlatAppearance.BorderSize = 0;
            this.btn_v_Variant3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_v_Variant3.Font = new System.Drawing.Font("Arial", 9F);
            this.btn_v_Variant3.ForeColor = System.Drawing.Color.White;
            this.btn_v_Variant3.Location = new System.Drawing.Point(2, 42);
            this.btn_v_Variant3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.btn_v_Variant3.Name = "btn_v_Variant3";
            this.btn_v_Variant3.Size = new System.Drawing.Size(74, 23);
            this.btn_v_Variant3.TabIndex = 3;
            this.btn_v_Variant3.Text = "v3";
            this.btn_v_Variant3.UseVisualStyleBackColor = false;
            this.btn_v_Variant3.Visible = false;
            this.btn_v_Variant3.Click += new System.EventHandler(this.btn_v_Variant3_Click);
            // 
            // btn_v_Variant2
            // 
            this.btn_v_Variant2.BackColor = System.Drawing.Color.FromArgb(34, 169, 193);
            this.btn_v_Variant2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_v_Variant2.Enabled = false;
            this.btn_v_Variant2.FlatAppearance.BorderSize = 0;
            this.btn_v_Variant2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_v_Variant2.Font = new System.Drawing.Font("Arial", 9F);
            this.btn_v_Variant2.ForeColor = System.Drawing.Color.White;
            this.btn_v_Variant2.Location = new System.Drawing.Point(82, 13);
            this.btn_v_Variant2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.btn_v_Variant2.Name = "btn_v_Variant2";
            this.btn_v_Variant2.Size = new System.Drawing.Size(74, 23);
            this.btn_v_Variant2.TabIndex = 1;
            this.btn_v_Variant2.Text = "v2";
            this.btn_v_Variant2.UseVisualStyleBackColor = false;
            this.btn_v_Variant2.Click += new System.EventHandler(this.btn_v_Variant2_Click);
            // 
            // btn_v_Variant1
            // 
            this.btn_v_Variant1.BackColor = System.Drawing.Color.FromArgb(34, 169, 193);
            this.btn_v_Variant1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_v_Variant1.Enabled = false;
            this.btn_v_Variant1.FlatAppearance.BorderSize = 0;
            this.btn_v_Variant1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_v_Variant1.Font = new System.Drawing.Font("Arial", 9F);
            this.btn_v_Variant1.ForeColor = System.Drawing.Color.White;
            this.btn_v_Variant1.Location = new System.Drawing.Point(2, 13);
            this.btn_v_Variant1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.btn_v_Variant1.Name = "btn_v_Variant1";
            this.btn_v_Variant1.Size = new System.Drawing.Size(74, 23);
            this.btn_v_Variant1.TabIndex = 0;
            this.btn_v_Variant1.Text = "v1";
            this.btn_v_Variant1.UseVisualStyleBackColor = false;
            this.btn_v_Variant1.Click += new System.EventHandler(this.btn_v_Variant1_Click);
            // 
            // c_img
            // 
            this.c_img.Cursor = System.Windows.Forms.Cursors.Hand;
            this.c_img.ErrorImage = MinoLin.Properties.Resources.n_SFLogoAPIICON;
            this.c_img.InitialImage = MinoLin.Properties.Resources.n_SFLogoAPIICON;
            this.c_img.Location = new System.Drawing.Point(-1, -4);
            this.c_img.Margin = new System.Windows.Forms.Padding(0);
            this.c_img.Name = "c_img";
            this.c_img.Size = new System.Drawing.Size(165, 165);
            this.c_img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.c_img.TabIndex = 0;
            this.c_img.TabStop = false;
            this.c_img.Click += new System.EventHandler(this.c_img_Click);
            // 
            // btn_c_download
            // 
            this.btn_c_download.BackColor = System.Drawing.Color.FromArgb(34, 169, 193);
            this.btn_c_download.FlatAppearance.BorderSize = 0;
            this.btn_c_download.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_c_download.Font = new System.Drawing.Font("Arial", 9F);
            this.btn_c_download.ForeColor = System.Drawing.Color.White;
            this.btn_c_download.Location = new System.Drawing.Point(8, 13);
            this.btn_c_download.Margin = new System.Windows.Forms.Padding(0);
            this.btn_c_download.Name = "btn_c_download";
            this.btn_c_download.Size = new System.Drawing.Size(82, 23);
            this.btn_c_download.TabIndex = 9;
            this.btn_c_download.Text = "Download";
            this.btn_c_download.UseVisualStyleBackColor = false;
            this.btn_c_download.Click += new System.EventHandler(this.btn_c_download_Click_1);
            // 
            // FentaroImageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(13, 72, 82);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.box_variantdownloads);
            this.Controls.Add(this.box_downloading);
            this.Controls.Add(this.box_downloaded_buttons);
            this.Controls.Add(this.box_search_buttons);
            this.Controls.Add(this.c_img);
            this.Name = "FentaroImageControl";
            this.Size = new System.Drawing.Size(164, 427);
            this.box_search_buttons.ResumeLayout(false);
            this.box_downloaded_buttons.ResumeLayout(false);
            this.box_downloaded_buttons.PerformLayout();
            this.box_downloading.ResumeLayout(false);
            this.box_downloading.PerformLayout();
            this.box_variantdownloads.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c_img)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
