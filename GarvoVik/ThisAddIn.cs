using System;
using Microsoft.Office.Tools;

namespace GarvoVik
{
    /// <summary>
    /// The add-in itself. The host hands in its Application and the task pane collection, then
    /// calls ThisAddIn_Startup, which opens the media library pane.
    /// </summary>
    public partial class ThisAddIn
    {
        public Microsoft.Office.Interop.PowerPoint.Application Application { get; private set; }
        public CustomTaskPaneCollection CustomTaskPanes { get; private set; }
        public CustomTaskPane myMusicTaskPane;
        public bool IsDebugMode;
        public bool IsSessionAuthenicated;

        public ThisAddIn(Microsoft.Office.Interop.PowerPoint.Application application, CustomTaskPaneCollection customTaskPanes)
        {
            Application = application;
            CustomTaskPanes = customTaskPanes;
            Globals.ThisAddIn = this;
        }

        public void ThisAddIn_Startup(object sender, EventArgs e)
        {
            myMusicTaskPane = CustomTaskPanes.Add(new SharefaithUI(), "Sharefaith");
            myMusicTaskPane.Visible = true;
        }
    }

    internal static class Globals
    {
        public static ThisAddIn ThisAddIn { get; set; }
    }
}
