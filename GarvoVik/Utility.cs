using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools;

namespace GarvoVik
{
    /// <summary>
    /// Helpers shared by the pane and the slide tools: service clients, task panes, the
    /// activation check and the slide markers kept in AlternativeText.
    /// </summary>
    public static class Utility
    {
        public static ShareFaithClient.ApiClient GetApiClient_Sharefaith()
        {
            return new ShareFaithClient.ApiClient(GarvoVikSettings.API_URL_SHAREFAITH, "", GarvoVikSettings.CONSUMER_KEY_SHAREFAITH, GarvoVikSettings.CONSUMBER_SECRET_SHAREFAITH);
        }

        public static ShareFaithClient.OAuthClient GetOAuthClient_Sharefaith()
        {
            return new ShareFaithClient.OAuthClient(GarvoVikSettings.API_URL_SHAREFAITH, GarvoVikSettings.CONSUMER_KEY_SHAREFAITH, GarvoVikSettings.CONSUMBER_SECRET_SHAREFAITH);
        }

        #region Task Panes
        /// <summary>
        /// Removes the given pane and every other pane with this title.
        /// </summary>
        public static void TaskPanel_ForceRemove(string title, CustomTaskPane thisPane)
        {
            foreach (CustomTaskPane pane in Globals.ThisAddIn.CustomTaskPanes.ToList())
            {
                if (pane.Title == title || pane == thisPane)
                    Globals.ThisAddIn.CustomTaskPanes.Remove(pane);
            }
        }

        public static void TaskPanel_HideShow(string title, bool show)
        {
            foreach (CustomTaskPane pane in Globals.ThisAddIn.CustomTaskPanes)
            {
                if (pane.Title == title)
                    pane.Visible = show;
            }
        }
        #endregion

        /// <summary>
        /// The activation check: passes for an activated copy, or during an enabled free trial.
        /// Otherwise it tells the user and refuses.
        /// </summary>
        public static bool CheckVersionActivation(Microsoft.Office.Interop.PowerPoint.Application pptApplication)
        {
            if (GarvoVikSettings.IsActivated)
                return true;

            if (GarvoVikSettings.IS_FREE_TRIAL_ENABLED && GarvoVikSettings.GetFreeTrialStatus(DateTime.Now) == GarvoVikSettings.FREE_TRIAL_STATUS.ACTIVE)
                return true;

            MessageBox.Show("This copy of GarvoVik has not been activated.\n\nPlease activate it to insert items into your presentation.");
            return false;
        }

        #region Slide Markers
        /// <summary>
        /// A grouped slide tags the shapes of each sub-slide with its number after the last ':' of
        /// the alternative text, as PresenterViewOptions reads it. Countdown shapes do not count.
        /// </summary>
        public static bool IsAllreadyCombined(Slide thisSlide, bool showMessage = false)
        {
            foreach (Shape checkShape in thisSlide.Shapes)
            {
                string altText = checkShape.AlternativeText;
                int virtualItemNumber;
                if (!altText.Contains("CountDownTimer_DontDelete") && altText.Contains(":") && int.TryParse(altText.Substring(altText.LastIndexOf(':') + 1), out virtualItemNumber))
                {
                    if (showMessage)
                        MessageBox.Show("This slide has already been grouped.");
                    return true;
                }
            }
            return false;
        }

        public static bool IsCountDownSlide(Slide thisSlide)
        {
            foreach (Shape checkShape in thisSlide.Shapes)
            {
                if (checkShape.AlternativeText.Contains("CountDownTimer_DontDelete"))
                    return true;
            }
            return false;
        }
        #endregion

        #region Shapes
        /// <summary>
        /// Puts a copy of the template onto the slide at the template's place. Without a template a
        /// plain text box is added.
        /// </summary>
        public static Shape CopyThisShape(Shape thisShape, Shape templateShape, Slide thisSlide)
        {
            if (templateShape == null)
                return thisSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 200, 120);

            templateShape.Copy();
            thisShape = thisSlide.Shapes.Paste()[1];
            thisShape.Left = templateShape.Left;
            thisShape.Top = templateShape.Top;
            return thisShape;
        }

        /// <summary>
        /// Scales the image up or down to the largest size that fits the slide, keeping its
        /// proportions. Example: 800 x 1200 on a 960 x 540 slide gives 360 x 540.
        /// </summary>
        public static Rectangle GetProportionalSize(string imagePath, float slideWidth, float slideHeight)
        {
            using (Image thisImage = Image.FromFile(imagePath))
            {
                float scale = Math.Min(slideWidth / thisImage.Width, slideHeight / thisImage.Height);
                return new Rectangle(0, 0, (int)(thisImage.Width * scale), (int)(thisImage.Height * scale));
            }
        }

        /// <summary>
        /// Puts the movie over the whole of the given slide, or of a new last slide when slideIndex
        /// is -1. The shape carries the video marker and plays on entry in a loop.
        /// </summary>
        public static Shape AddGarvoVikVideoInsert(Microsoft.Office.Interop.PowerPoint.Application pptApplication, int slideIndex, string videoPath)
        {
            Presentation thisPresentation = pptApplication.ActivePresentation;
            Slide thisSlide;
            if (slideIndex == -1)
            {
                CustomLayout clayout;
                try
                {
                    clayout = thisPresentation.SlideMaster.CustomLayouts[7];
                }
                catch
                {
                    clayout = thisPresentation.SlideMaster.CustomLayouts[1];
                }
                thisSlide = thisPresentation.Slides.AddSlide(thisPresentation.Slides.Count + 1, clayout);
            }
            else
            {
                thisSlide = thisPresentation.Slides[slideIndex];
            }

            Shape videoShape = thisSlide.Shapes.AddMediaObject2(videoPath, MsoTriState.msoFalse, MsoTriState.msoTrue, 0, 0, thisPresentation.PageSetup.SlideWidth, thisPresentation.PageSetup.SlideHeight);
            videoShape.AlternativeText = "VidMarker_DontDelete";
            videoShape.AnimationSettings.PlaySettings.PlayOnEntry = MsoTriState.msoTrue;
            videoShape.AnimationSettings.PlaySettings.LoopUntilStopped = MsoTriState.msoTrue;
            return videoShape;
        }
        #endregion

        #region File Associations
        [Flags]
        public enum AssocF
        {
            Verify = 0x40
        }

        public enum AssocStr
        {
            Command = 1,
            Executable
        }

        [DllImport("Shlwapi.dll", CharSet = CharSet.Unicode)]
        private static extern uint AssocQueryString(AssocF flags, AssocStr str, string pszAssoc, string pszExtra, [Out] StringBuilder pszOut, ref uint pcchOut);

        /// <summary>
        /// Asks Windows which program opens the file type. Where Windows is not there, the call
        /// throws and callers fall back.
        /// </summary>
        public static string FileExtentionInfo(AssocStr assocStr, string docType)
        {
            uint pcchOut = 0;
            AssocQueryString(AssocF.Verify, assocStr, docType, null, null, ref pcchOut);
            StringBuilder pszOut = new StringBuilder((int)pcchOut);
            AssocQueryString(AssocF.Verify, assocStr, docType, null, pszOut, ref pcchOut);
            return pszOut.ToString();
        }
        #endregion
    }
}
