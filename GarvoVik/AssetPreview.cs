/*
 * Shows a topmost preview window for an asset, with a layout chosen by the asset's type. The
 * constructor builds the controls, centres the form, sets the heading and calls one loader. Photo,
 * background and other assets download one medium preview image into a single picture box and size
 * the form around it. PowerPoint assets show a panel that steps through sorted slide image
 * locations and wraps at both ends. The form closes on the Close button, on Escape or when it
 * loses activation, and disposes itself once closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using GarvoVik.Properties;
using DalnoZo;

namespace GarvoVik
{
	public class AssetPreview : Form
	{
		public string classKey = "";

        //Common
		public Asset thisAsset;
		public SharefaithUI.CURRENT_TAB_FUNCTION calledFrom;
		public bool IsOk;

        /// <summary>
        /// Slide count captured by LoadPowerPointPreview; AdvancePPSlide wraps against it.
        /// </summary>
        int totalPP_Previews;
        /// <summary>
        /// Index of the slide shown; it starts at 0, which matches the slide LoadPowerPointPreview
        /// loads first.
        /// </summary>
        int currentPP_PreviewSpot;

		public AssetPreview(Asset _thisAsset, SharefaithUI.CURRENT_TAB_FUNCTION _calledFrom)
		{
			try
			{
				InitializeComponent();

				this.CenterToScreen();
				this.BringToFront();
				this.Focus();

				thisAsset = _thisAsset;
				calledFrom = _calledFrom;

				// Each case sets the heading and then calls one loader; PHOTO, BACKGROUND and
				// OTHER all share the image loader.
				switch (thisAsset.AssetType_Enum)
				{
					case Asset.ASSET_TYPE.VIDEO:
                    lblHeading.Text = "Video Preview";
                    LoadVideoPreview();
						break;

					case Asset.ASSET_TYPE.PHOTO:
                        lblHeading.Text = "Stock Photo Preview";
						LoadImagePnlPreview();
						break;

					case Asset.ASSET_TYPE.POWERPOINT:
                        lblHeading.Text = "PowerPoint Preview";
						LoadPowerPointPreview();
						break;

					case Asset.ASSET_TYPE.BACKGROUND:
                        lblHeading.Text = "Background Preview";
						LoadImagePnlPreview();
						break;

                    case Asset.ASSET_TYPE.OTHER:
                        lblHeading.Text = "Preview";
                        LoadImagePnlPreview();
                        break;
				}
			}
			catch (System.Exception ex)
			{
				// Debug mode shows the exception's message, stack trace and inner exception;
				// otherwise the user sees a generic message.
				if(Globals.ThisAddIn.IsDebugMode)
                    MessageBox.Show("GarvoVik Preview Popup Error, error" + "\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                else
                    MessageBox.Show("A problem occurred trying to preview that item.  If this issue persist contact Customer Support.");
			}
		}

		#region Image Functions
		private void LoadImagePnlPreview()
		{
			imgAssetPreview.Visible = true;

			System.Drawing.Image inImg = null;

			try
			{
				// Downloads the image from the asset's medium preview URL and decodes it from the
				// response stream.
				using (WebResponse webResponse = WebRequest.Create(thisAsset.Preview_Medium).GetResponse())
				{
					using (Stream st = webResponse.GetResponseStream())
					{
						inImg = System.Drawing.Image.FromStream(st);
						st.Close();
					}
				}

				imgAssetPreview.Image = inImg;
				// Sizes the picture box to the image's own pixel size, so the auto-sizing form
				// grows or shrinks around it.
				imgAssetPreview.Height = inImg.Height;
				imgAssetPreview.Width = inImg.Width;

				//Make sure Image Fits
				if (inImg.Width < 300)
				{
					this.AutoSize = false;
					// Narrow images get a fixed 400-pixel form. For example, a 200-pixel image is
					// placed at 400/2 - 200/2 - 10 = 90.
					this.Width = 400;

					imgAssetPreview.Left = ((this.Width / 2) - (inImg.Width / 2)) - 10;
				}
			}
			catch (System.Exception ex)
			{
				if (Globals.ThisAddIn.IsDebugMode)
					MessageBox.Show("Preview Image Loading Error " + "\n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
				else
					MessageBox.Show("A problem occurred trying to preview that item.  If this issue persist contact Customer Support.");
			}

			// Runs after the catch block, so the Close button is placed even when the download
			// fails. Integer division centres it: on a 400-wide form, 200 - 91/2 = 155.
			btnClose.Top = (imgAssetPreview.Bottom + 10);
			btnClose.Left = (this.Width / 2) - (btnClose.Width / 2);
        }

        //POWERPOINT
        #region Power Point Functions
        private void LoadPowerPointPreview()
        {
            powerPointSlider.Visible = true;

            // The list is sorted before counting, so index 0 and the stepping order follow the
            // sorted order.
            thisAsset.Preview_Large_PPSlides.Sort();
            totalPP_Previews = thisAsset.Preview_Large_PPSlides.Count;

            imgPP_Preview.ImageLocation = (string)thisAsset.Preview_Large_PPSlides[0];

            btnClose.Top = (powerPointSlider.Bottom + 10);
            btnClose.Left = (this.Width / 2) - (btnClose.Width / 2);
        }

        private void btnPP_Forward_Click(object sender, EventArgs e)
        {
            AdvancePPSlide(true);
        }

        private void btnPP_Back_Click(object sender, EventArgs e)
        {
            AdvancePPSlide(false);
        }

        private void imgPP_Preview_Click(object sender, EventArgs e)
        {
            AdvancePPSlide(true);
        }

        private void AdvancePPSlide(bool goFoward)
        {
            //1. Advance The slide Preview Position
            if (goFoward)
                currentPP_PreviewSpot++;
            else
                currentPP_PreviewSpot--;

            //2. Reset if needed
            if (goFoward && (currentPP_PreviewSpot >= totalPP_Previews))
                currentPP_PreviewSpot = 0;

            // Wraps in both directions. With 3 slides, moving forward from index 2 gives 3, which
            // resets to 0; moving back from 0 gives -1, which becomes 2.
            if (!goFoward && (currentPP_PreviewSpot < 0))
                currentPP_PreviewSpot = (totalPP_Previews - 1);

            imgPP_Preview.ImageLocation = (string)thisAsset.Preview_Large_PPSlides[currentPP_PreviewSpot];
        }
        #endregion

        //VIDEO FUNCTIONS
		[Obsolete("Deprecated, please see the direct video preview calls within FentaroUI.cs")]
		private void LoadVideoPreview()
		{
			// Only switches the cursor to the wait cursor; this preview shows no content here.
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
		}
		#endregion

        #region Form Controls
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SongSelect_KeyDown(object sender, KeyEventArgs e)
        {
            // Catches Escape even when a child control has focus, because KeyPreview is set on the
            // form.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
        #endregion

        #region MISC Form EVENTS etc
        private void AssetPreview_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposes the form as soon as it has closed, so it cannot be shown again.
            this.Dispose();
        }

        private void AssetPreview_Deactivate(object sender, EventArgs e)
        {
            // Losing focus to any other window closes the preview.
            this.Close();
        }
        #endregion

        #region Windows Form Designer-Controls
#pragma warning disable IDE0069 // Disposable fields should be disposed
        private System.ComponentModel.IContainer components = null;
#pragma warning restore IDE0069 // Disposable fields should be disposed

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components only on an explicit dispose, then lets the base
            // form release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetPreview));
            this.SongSelectLogo = new System.Windows.Forms.PictureBox();
            this.lblHeading = new System.Windows.Forms.Label();
            this.imgAssetPreview = new System.Windows.Forms.PictureBox();
            this.powerPointSlider = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.imgPP_Preview = new System.Windows.Forms.PictureBox();
            this.btnPP_Back = new System.Windows.Forms.Button();
            this.btnPP_Forward = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.SongSelectLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAssetPreview)).BeginInit();
            this.powerPointSlider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPP_Preview)).BeginInit();
            this.SuspendLayout();
            // 
            // SongSelectLogo
            // 
            this.SongSelectLogo.Image = global::GarvoVik.Properties.Resources.GarvoVikLogo_Big;
            this.SongSelectLogo.Location = new System.Drawing.Point(12, 12);
            this.SongSelectLogo.Name = "SongSelectLogo";
            this.SongSelectLogo.Size = new System.Drawing.Size(95, 50);
            this.SongSelectLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.SongSelectLogo.TabIndex = 21;
            this.SongSelectLogo.TabStop = false;
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.Font = new System.Drawing.Font("Arial", 22F);
            this.lblHeading.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblHeading.Location = new System.Drawing.Point(113, 18);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(288, 35);
            this.lblHeading.TabIndex = 20;
            this.lblHeading.Text = "Background Preview";
            // 
            // imgAssetPreview
            // 
            this.imgAssetPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.imgAssetPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.imgAssetPreview.Location = new System.Drawing.Point(12, 68);
            this.imgAssetPreview.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.imgAssetPreview.Name = "imgAssetPreview";
            this.imgAssetPreview.Size = new System.Drawing.Size(392, 262);
            this.imgAssetPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgAssetPreview.TabIndex = 0;
            this.imgAssetPreview.TabStop = false;
            this.imgAssetPreview.Visible = false;
            // 
            // powerPointSlider
            // 
            this.powerPointSlider.Controls.Add(this.label2);
            this.powerPointSlider.Controls.Add(this.label1);
            this.powerPointSlider.Controls.Add(this.imgPP_Preview);
            this.powerPointSlider.Controls.Add(this.btnPP_Back);
            this.powerPointSlider.Controls.Add(this.btnPP_Forward);
            this.powerPointSlider.Location = new System.Drawing.Point(12, 68);
            this.powerPointSlider.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.powerPointSlider.Name = "powerPointSlider";
            this.powerPointSlider.Size = new System.Drawing.Size(669, 409);
            this.powerPointSlider.TabIndex = 62;
            this.powerPointSlider.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8F);
            this.label2.Location = new System.Drawing.Point(606, 242);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "Next Slide";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8F);
            this.label1.Location = new System.Drawing.Point(6, 242);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "Prev Slide";
            // 
            // imgPP_Preview
            // 
            this.imgPP_Preview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.imgPP_Preview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgPP_Preview.Location = new System.Drawing.Point(67, 3);
            this.imgPP_Preview.Name = "imgPP_Preview";
            this.imgPP_Preview.Size = new System.Drawing.Size(533, 400);
            this.imgPP_Preview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgPP_Preview.TabIndex = 2;
            this.imgPP_Preview.TabStop = false;
            this.imgPP_Preview.Click += new System.EventHandler(this.imgPP_Preview_Click);
            // 
            // btnPP_Back
            // 
            this.btnPP_Back.AutoSize = true;
            this.btnPP_Back.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPP_Back.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPP_Back.Font = new System.Drawing.Font("Arial", 18F);
            this.btnPP_Back.Image = global::GarvoVik.Properties.Resources.backArrow1;
            this.btnPP_Back.Location = new System.Drawing.Point(5, 193);
            this.btnPP_Back.Name = "btnPP_Back";
            this.btnPP_Back.Size = new System.Drawing.Size(59, 46);
            this.btnPP_Back.TabIndex = 1;
            this.btnPP_Back.UseVisualStyleBackColor = true;
            this.btnPP_Back.Click += new System.EventHandler(this.btnPP_Back_Click);
            // 
            // btnPP_Forward
            // 
            this.btnPP_Forward.AutoSize = true;
            this.btnPP_Forward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPP_Forward.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPP_Forward.Font = new System.Drawing.Font("Arial", 18F);
            this.btnPP_Forward.Image = global::GarvoVik.Properties.Resources.forwardArrow1;
            this.btnPP_Forward.Location = new System.Drawing.Point(603, 195);
            this.btnPP_Forward.Name = "btnPP_Forward";
            this.btnPP_Forward.Size = new System.Drawing.Size(59, 44);
            this.btnPP_Forward.TabIndex = 0;
            this.btnPP_Forward.UseVisualStyleBackColor = true;
            this.btnPP_Forward.Click += new System.EventHandler(this.btnPP_Forward_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(169)))), ((int)(((byte)(193)))));
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Arial", 11F);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(306, 483);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(91, 31);
            this.btnClose.TabIndex = 63;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // AssetPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(707, 527);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.powerPointSlider);
            this.Controls.Add(this.imgAssetPreview);
            this.Controls.Add(this.SongSelectLogo);
            this.Controls.Add(this.lblHeading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "AssetPreview";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Preview";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.AssetPreview_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AssetPreview_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SongSelect_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.SongSelectLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAssetPreview)).EndInit();
            this.powerPointSlider.ResumeLayout(false);
            this.powerPointSlider.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPP_Preview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private PictureBox SongSelectLogo;
        private Label lblHeading;
        private PictureBox imgAssetPreview;
        private Panel powerPointSlider;
        private Button btnPP_Back;
        private Button btnPP_Forward;
        private PictureBox imgPP_Preview;
        private Label label2;
        private Label label1;
        private Button btnClose;
    }
}
