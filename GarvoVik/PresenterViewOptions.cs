using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;
using System;
using System.Diagnostics;
using System.Linq;
namespace GarvoVik
{
	/// <summary>
	/// Jumps to numbered sub-slides in a running show, keeps marked videos playing, and writes the
	/// sub-slide shortcut preview into the slide notes.
	/// </summary>
	public class PresenterViewOptions
	{
		#region VirtualSlide_Members

		private const string MAP_SEPERATOR = "----------------------------------------------------------------";
		private const string MAP_TITLE = "ObbeTo Virtual Slide Preview";

		#endregion
		/// <summary>
		/// virtualNum is 1-based while GotoClick is 0-based, so virtualNum 3 moves to click 2; a
		/// number above the click count plus one leaves the view where it is.
		/// </summary>
		public static void GoToVirtualSlide(int virtualNum)
		{
			//moves the current virtualSlide # into view
			try
			{
				foreach (SlideShowWindow showWindow in Globals.ThisAddIn.Application.SlideShowWindows)
				{
					if (showWindow.View.State == PpSlideShowState.ppSlideShowRunning)
					{
						// Countdown slides are left alone entirely, and video playback is not
						// touched on them.
						if (Utility.IsCountDownSlide(showWindow.View.Slide)) return;
						// Only the first running show window is handled; a slide that is not
						// combined stops the search without moving.
						if (Utility.IsAllreadyCombined(showWindow.View.Slide) == false) break;
						// Playback is checked both before and after the jump, because changing the
						// click can stop a video.
						Video_EnsurePlayback(showWindow, "start");
						int curClicks = showWindow.View.GetClickCount();
						// Skips the jump rather than asking GotoClick for a click the slide does
						// not have.
						if (virtualNum - 1 <= curClicks)
						{
							showWindow.View.GotoClick(virtualNum - 1);
						}
						Video_EnsurePlayback(showWindow, "end");
						break;
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are swallowed during a show, and only debug mode reports them.
				if (Globals.ThisAddIn.IsDebugMode)
				{
					System.Windows.Forms.MessageBox.Show("ObbeTo Presenter View Virtual Slide Error \n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
				}
            }
		}
		/// <summary>
		/// Handles only the first shape whose alternative text holds the video marker; any later
		/// marked videos are ignored.
		/// </summary>
		public static void Video_EnsurePlayback(SlideShowWindow showWindow, string optionalTag)
		{
			//this is whould be a last-resort effort to make sure a video is playing at the beginning of the slide
			Shape checkShape = null;
			try
			{
				if (showWindow != null)
				{
					for (int i = 1; i <= showWindow.View.Slide.Shapes.Count; i++)
					{
						checkShape = showWindow.View.Slide.Shapes[i];
						//we just need to know if the video contains "VidMarker_DontDelete," so we can then try to play the video
						if (checkShape.AlternativeText.Contains("VidMarker_DontDelete"))
						{
							//at this point we know we need to play the video
							PpPlayerState playState = showWindow.View.Player(checkShape.Id).State;
							// A video that is already playing is left untouched, so its position
							// is not reset.
							if (playState == PpPlayerState.ppPlaying)
							{
								//video is already running
								break;
							}
							Microsoft.Office.Interop.PowerPoint.Player checkPlayer = showWindow.View.Player(checkShape.Id);
							// Play is tried twice, because the state read right after the first
							// call may not yet be playing.
							if (playState != PpPlayerState.ppNotReady)
							{
								checkPlayer.Play();
								playState = checkPlayer.State;
								if (playState != PpPlayerState.ppPlaying)
								{
									checkPlayer.Play();
									playState = checkPlayer.State;
								}
							}
							// A player that is still not ready is set to play on entry and loop,
							// then told to play once more.
							if (playState == PpPlayerState.ppNotReady)
							{
								checkShape.AnimationSettings.PlaySettings.PlayOnEntry = Microsoft.Office.Core.MsoTriState.msoTrue;
								checkShape.AnimationSettings.PlaySettings.LoopUntilStopped = Microsoft.Office.Core.MsoTriState.msoTrue;
								checkPlayer.Play();
							}
							checkPlayer = null;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (Globals.ThisAddIn.IsDebugMode)
				{
					System.Windows.Forms.MessageBox.Show("ObbeTo Presenter View Video Play Back Problem \n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
				}
			}
		}
		/// <summary>
		/// Replaces any earlier preview block with a new one listing up to 20 sub-slides and their
		/// shortcut keys; other slides are skipped.
		/// </summary>
		public static void Write_VirtualSlideNoteMapping(Slide thisSlide)
		{
			try
			{
				//make sure this is an allowed slide
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				if (Utility.IsAllreadyCombined(thisSlide) == true)
				{
					// Removing the earlier block first keeps repeated runs from piling copies into
					// the notes.
					Clear_VirtualSlideNoteMapping(thisSlide);
					sb.Append("\n" + MAP_SEPERATOR + "\n" + MAP_TITLE + "\n\n");
					//iterate the shapes in this slide
					int counter = 0;
                    string bestShape = string.Empty;
					Shape checkShape = null;
					int lastVirtualSlideNum = 1;
                    System.Collections.ArrayList shapeStrings = new System.Collections.ArrayList();
					for (int i = 1; i <= thisSlide.Shapes.Count; i++)
					{
						checkShape = thisSlide.Shapes[i];
						//find the installer shapes
						if(checkShape.AlternativeText.Contains('^'))
						{
							// Alternative text holding '^' contributes its part before the last
							// '^' as a header line above the listing.
							sb.Append(checkShape.AlternativeText.Substring(0, checkShape.AlternativeText.LastIndexOf('^')) + "\n");
						}
						int virtualItemNumber = -1;
						try
						{
							int outInt;
							// The sub-slide number is whatever follows the last ':'; text with no
							// ':' is parsed whole, and a parse failure leaves -1 so the shape is
							// ignored.
							if(int.TryParse(checkShape.AlternativeText.Remove(0, checkShape.AlternativeText.LastIndexOf(":") + 1), out outInt))
							{
								virtualItemNumber = outInt;
							}
						}
						catch { }
						if(virtualItemNumber != -1)
						{
							// Shapes are assumed to be grouped by number in shape order, and each
							// change of number closes off the previous group. Because
							// lastVirtualSlideNum starts at 1, the first group adds no entry until
							// a later number appears.
							if (lastVirtualSlideNum != virtualItemNumber)
							{
								counter += 1;
								lastVirtualSlideNum = virtualItemNumber;
							    // An empty group text ends up printed as "Non-Text Shape".
							    shapeStrings.Add(new VirtualSlideText(bestShape));
							    bestShape = "";
							}
						    // Each group is described by its longest text; licence text is reduced
						    // to "License".
						    var checkShapeText = GetShapeText(checkShape);
                            // if the found text is longer than the previous best, store it for this virtual item.
                            if (checkShapeText.Length > bestShape.Length)
						    {
						        bestShape = checkShapeText;
						    }
						}
					}
                    // Once all the shapes are found, there will be one more shape to add.
				    if (!string.IsNullOrEmpty(bestShape))
				    {
                        // The final group is never closed inside the loop, so it is added here. If
                        // its best text is empty, it is dropped.
                        shapeStrings.Add(new VirtualSlideText(bestShape));
				    }
					//now assemble the shape names we found into some instructions using best-card method
					counter = 1;
					
                    foreach (VirtualSlideText thisSlideText in shapeStrings)
				    {
				        // Entries 1 to 10 map to SHIFT 1 through SHIFT 9 and then SHIFT 0,
				        // following the keyboard digit row.
				        if (counter < 11)
				        {
							string shortcutDigit = counter.ToString();
							if(shortcutDigit == "10")
							{
								shortcutDigit = "0";
							}
							sb.Append("Slide " + counter + " (SHIFT " + shortcutDigit + "): ");
				            sb.Append(FormatSlideTextSnippet(thisSlideText.bestString) + "\n");
				        }
				        // Entries 11 to 20 map to CTRL 1 through CTRL 0. Entries from 21 on get no
				        // line.
				        if (counter > 10 && counter < 21)
				        {
							string shortcutDigit = (counter - 10).ToString();
							if (shortcutDigit == "10")
							{
								shortcutDigit = "0";
							}
							if(shortcutDigit == "1")
							{
								sb.Append("\n");//need line-break here
							}
							sb.Append("Slide " + counter + " (CTRL " + shortcutDigit + "): ");
				            sb.Append(FormatSlideTextSnippet(thisSlideText.bestString) + "\n");
				        }
				        counter += 1;
				    }
					sb.Append(MAP_SEPERATOR);
					// Placeholder 2 is treated as the notes body. The block is trimmed, which
					// removes its leading newline, and then appended after any existing notes.
					thisSlide.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text += sb.ToString().Trim();
				}
			}
			catch (Exception ex)
			{
				if (Globals.ThisAddIn.IsDebugMode)
				{
					System.Windows.Forms.MessageBox.Show("ObbeTo Presenter View Mapping Error \n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
				}
			}
		}
        /// <summary>
        /// Gets the text within a shape. Returns "License" if a copywrite statement is found.
        /// </summary>
        /// <param name="thisShape">Shape to search</param>
        /// <returns>Shape text or "License"</returns>
        private static string GetShapeText(Shape thisShape)
        {
            var returnString = "";
            // The text trimmed from the TextRange is used whether the TextRange or the TextEffect
            // reports text.
            if (thisShape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                if (thisShape.TextFrame.TextRange.Text != "")
                {
                    returnString = thisShape.TextFrame.TextRange.Text.Trim();
                }
                if (thisShape.TextEffect.Text != "")
                {
                    returnString = thisShape.TextFrame.TextRange.Text.Trim();
                }
                // Any text that contains "ccli" or "license" in any case is collapsed into the
                // single word "License".
                if (returnString.ToLower().Contains("ccli") | returnString.ToLower().Contains("license"))
                {
                    // don't add this text to the best card string
                    return "License";
                }
            }
            return returnString;
        }

	    struct VirtualSlideText
	    {
	        public VirtualSlideText(string _bestString)
	        {
	            bestString = _bestString;
	        }

	        public string bestString;
	   }

		/// <summary>
		/// applies some simple formatting for the Virtual Slide mapping for presenter's display
		/// </summary>
		/// <param name="thisText">Original text that will be formatted</param>
		/// <returns>Best description snippet based upon available text.  Non-Text shapes return "Non-Text Shape"</returns>
		private static string FormatSlideTextSnippet(string thisText)
		{
			string returnString = "Non-Text Shape";
			if (thisText != "")
			{
				returnString = thisText;
				returnString = returnString.Replace("\n", " ");
				returnString = returnString.Replace("\v", " ");
				returnString = returnString.Replace("\r", " ");
				// Snippets longer than 50 characters are cut to 50 and followed by "...", so the
				// longest is 53.
				returnString = ShortenName(returnString, 50);
			}
			return returnString;

		}
		/// <summary>
		/// puts ellipsis (...) on the end of names longer than the 'max'
		/// </summary>
		/// <param name="incName">Name to be examined</param>
		/// <param name="maxLegnth">Maximum length</param>
		/// <returns>Shortened name with ellispsis</returns>
		/// <remarks></remarks>
		private static string ShortenName(string incName, int maxLegnth)
		{
			string returnString = incName;
			if (incName.Length > maxLegnth)
			{
				returnString = incName.Substring(0, maxLegnth) + "...";
			}
			return returnString;

		}
		/// <summary>
		/// Removes everything from the first separator to the last one, so a single separator
		/// removes just itself.
		/// </summary>
		public static void Clear_VirtualSlideNoteMapping(Slide thisSlide)
		{
			try
			{
				if (thisSlide.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text.Contains(MAP_SEPERATOR))
				{
					string notesText = thisSlide.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text;
					int startIndex = thisSlide.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text.IndexOf(MAP_SEPERATOR);
					int endIndex = thisSlide.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text.LastIndexOf(MAP_SEPERATOR);
					// Text between two preview blocks, if there is any, is removed as well.
					thisSlide.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text = notesText.Remove(startIndex, ((endIndex + MAP_SEPERATOR.Length) - startIndex));
				}
			}
			catch (Exception ex)
			{
				//there probably isn't any slide text.  Just blow it away if it makes things work at least
				thisSlide.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text = "";
				if (Globals.ThisAddIn.IsDebugMode)
				{
					System.Windows.Forms.MessageBox.Show("ObbeTo Presenter View Clearing Mapping Issues \n\nMessage: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
				}
			}
		}


	}

}
