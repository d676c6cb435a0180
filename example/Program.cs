using System;
using System.Windows.Forms;
using Microsoft.Office.Tools;

namespace Example
{
    /// <summary>
    /// Does PowerPoint's part and no more: makes the stand-in Application with a presentation,
    /// starts the add-in and runs the message loop until its pane is closed.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Microsoft.Office.Interop.PowerPoint.Application application = new Microsoft.Office.Interop.PowerPoint.Application();
            Microsoft.Office.Interop.PowerPoint.Presentation presentation = application.Presentations.Add();
            presentation.Slides.AddSlide(1, presentation.SlideMaster.CustomLayouts[1]);

            GarvoVik.ThisAddIn addIn = new GarvoVik.ThisAddIn(application, new CustomTaskPaneCollection());
            addIn.ThisAddIn_Startup(application, EventArgs.Empty);

            System.Windows.Forms.Application.Run((Form)addIn.myMusicTaskPane.Window);
        }
    }
}
