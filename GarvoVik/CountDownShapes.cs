/*
 * Builds and reuses PowerPoint text shapes that show a countdown's minutes and seconds as separate
 * pieces on a slide. UpdateShapes looks each value up in two per-instance caches and copies the
 * template shape only when a value is missing. It then publishes the chosen pair through
 * Current_ShapeSeconds and Current_ShapeMins for the caller. The seconds piece is right-aligned to
 * the template, and the minutes piece sits directly to its left. CreateDefaultShapeFormat is a
 * separate static helper that styles and positions a single shape.
 */
using System;
using System.Collections.Generic;

namespace GarvoVik
{
    public class CountDownShapes
    {
        private Microsoft.Office.Interop.PowerPoint.Shape shapeMin;
        private Microsoft.Office.Interop.PowerPoint.Shape shapeSecond;
        public Microsoft.Office.Interop.PowerPoint.Shape Current_ShapeSeconds
        {
            get
            {
                return shapeSecond;
            }
            set
            {
                shapeSecond = value;
            }
        }
        public Microsoft.Office.Interop.PowerPoint.Shape Current_ShapeMins
        {
            get
            {
                return shapeMin;
            }
            set
            {
                shapeMin = value;
            }
        }
        /// <summary>
        /// Cache keyed by the minutes component plus ":M", so 3 minutes gives "3:M". Each cached
        /// shape is created once and reused on later calls.
        /// </summary>
        private Dictionary<string, Microsoft.Office.Interop.PowerPoint.Shape> minDictionary = new Dictionary<string, Microsoft.Office.Interop.PowerPoint.Shape>();
        /// <summary>
        /// Cache keyed by the seconds component as plain text, so 5 seconds gives "5". It holds at
        /// most 60 entries, because TimeSpan.Seconds runs from 0 to 59.
        /// </summary>
        private Dictionary<string, Microsoft.Office.Interop.PowerPoint.Shape> secondsDictionary = new Dictionary<string, Microsoft.Office.Interop.PowerPoint.Shape>();
        public CountDownShapes()
        {
            minDictionary.Clear();
            secondsDictionary.Clear();
        }


        /// <summary>
        /// Only the Minutes and Seconds components are read, so hours never appear: 1:05:07 shows
        /// the same pieces as 5:07.
        /// </summary>
        public void UpdateShapes(TimeSpan thisSpan, Microsoft.Office.Interop.PowerPoint.Slide thisSlide, Microsoft.Office.Interop.PowerPoint.Shape templateShape, bool useZeroMinPlaceHolder, Microsoft.Office.Interop.PowerPoint.Application currentApp)
        {
            Microsoft.Office.Interop.PowerPoint.Shape thisShape;
            secondsDictionary.TryGetValue(thisSpan.Seconds.ToString(), out thisShape);

            if (thisShape == null)
            {//a second shape was not found so copy the Template shape and set the seconds
                thisShape = Utility.CopyThisShape(thisShape, templateShape, thisSlide);
                // The "ss" format pads to two digits, so 7 seconds reads "07" while the cache key
                // stays "7".
                thisShape.TextFrame.TextRange.Text = thisSpan.ToString("ss");
                thisShape.AlternativeText = "CountDownTimer_DontDelete:" + thisSpan.Seconds.ToString();
                secondsDictionary.Add(thisSpan.Seconds.ToString(), thisShape);

                Current_ShapeSeconds = thisShape;
            }
            else
            {
                Current_ShapeSeconds = thisShape;//replace current seconds shape with the one found
            }

            if (thisSpan.Minutes < 1)
            {//we do not need to display any minutes shapes
                Current_ShapeMins = null;

            }
            //Now to deal with the minutes shape processing
            Microsoft.Office.Interop.PowerPoint.Shape _minShape;
            minDictionary.TryGetValue(thisSpan.Minutes.ToString() + ":M", out _minShape);

            // A zero-minute shape is created only when useZeroMinPlaceHolder is set. Otherwise a
            // miss leaves _minShape null, and the else branch stores null in Current_ShapeMins.
            if (_minShape == null && (thisSpan.Minutes > 0 || useZeroMinPlaceHolder) )
            {//Since we didn't find a shape to use we need to add it the minutes/seconds dictionary
                _minShape = Utility.CopyThisShape(_minShape, templateShape, thisSlide);
                _minShape.TextFrame.TextRange.Text = thisSpan.Minutes.ToString() + ":";
                _minShape.AlternativeText = "CountDownTimer_DontDelete:" + "M" + thisSpan.Minutes.ToString();
                minDictionary.Add(thisSpan.Minutes.ToString() + ":M", _minShape);
                Current_ShapeMins = _minShape;
            }
            else
            {//Was found so update the current Minsshape with the found one
                Current_ShapeMins = _minShape;
            }
            if (templateShape != null)
            {
                thisShape.TextFrame.WordWrap = Microsoft.Office.Core.MsoTriState.msoFalse;
                // Zeroing the seconds shape's left margin and the minutes shape's right margin
                // lets the two texts meet without a gap.
                thisShape.TextFrame.MarginLeft = 0f; 
                if (Current_ShapeMins != null)
                {
                    _minShape.TextFrame.WordWrap = Microsoft.Office.Core.MsoTriState.msoFalse;
                    _minShape.TextFrame.MarginRight = 0f;

                }

                // Matches the seconds shape's right edge to the template's. A template at Left 100
                // with Width 200 and an 80-wide seconds shape gives Left 220, and a 60-wide
                // minutes shape then gets Left 160.
                thisShape.Left = templateShape.Left + templateShape.Width - thisShape.Width;
                if (Current_ShapeMins != null)
                {
                   _minShape.Left = thisShape.Left - _minShape.Width;
                }

            }
        }
        /// <summary>
        /// Styles the shape as 96-point bold black Arial with a shadow and centred paragraphs, then
        /// positions it from the active presentation's slide size.
        /// </summary>
        public static void CreateDefaultShapeFormat(Microsoft.Office.Interop.PowerPoint.Shape thisShape, Microsoft.Office.Interop.PowerPoint.Application currentApp)
        {
            thisShape.TextFrame.TextRange.Font.Size = 96F;
            thisShape.TextFrame.TextRange.ParagraphFormat.Alignment = Microsoft.Office.Interop.PowerPoint.PpParagraphAlignment.ppAlignCenter;
            thisShape.TextFrame.TextRange.Font.Color.RGB = System.Drawing.Color.Black.ToArgb();
            thisShape.TextFrame.TextRange.Font.Shadow = Microsoft.Office.Core.MsoTriState.msoTrue;
            thisShape.TextFrame.TextRange.Font.Bold = Microsoft.Office.Core.MsoTriState.msoTrue;
            thisShape.TextFrame.TextRange.Font.Name = "Arial";
            // With a 540-point slide height this is 215, so Top becomes 145.
            float centredTop = (currentApp.ActivePresentation.PageSetup.SlideHeight - 110F) / 2F;

            thisShape.Top = centredTop - 10F - 60F;
            thisShape.TextFrame.WordWrap = Microsoft.Office.Core.MsoTriState.msoFalse;
            // Puts the shape's right edge at the slide's horizontal centre: a 720-wide slide and a
            // 300-wide shape give Left 60.
            thisShape.Left = (currentApp.ActivePresentation.PageSetup.SlideWidth / 2F) - thisShape.Width;

        }
    }
}
