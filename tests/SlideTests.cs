/*
 * Runs the add-in's slide helpers against a live PowerPoint application through the interop types.
 * Each test gets a new presentation with two slides, a ThisAddIn created on that application and a
 * small clip file in the temp folder. The tests cover the countdown timer's shapes, jumping to
 * sub-slides in a running show, writing and clearing the note mapping, inserting videos and sizing
 * pictures, copying a shape, and telling countdown slides from combined ones.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools;
using Xunit;

namespace GarvoVik.Tests
{
    public class SlideTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test has its own application object
        /// and presentation.
        /// </summary>
        private readonly Application app = new Application();
        private readonly Slides slides;
        private readonly string clip = Path.Combine(Path.GetTempPath(), "slides_clip.mp4");

        // PowerPoint's part: a presentation of two slides, and the add-in made (not started).
        public SlideTests()
        {
            slides = app.Presentations.Add().Slides;
            slides.AddSlide(1, app.ActivePresentation.SlideMaster.CustomLayouts[1]);
            slides.AddSlide(2, app.ActivePresentation.SlideMaster.CustomLayouts[1]);
            new ThisAddIn(app, new CustomTaskPaneCollection());
            // The clip is just a file of 16 zero bytes.
            File.WriteAllBytes(clip, new byte[16]);
        }

        /// <summary>
        /// Adds a 200 by 120 textbox at top 80 with the given alt text and text; animate turns its
        /// animation on, which the virtual-slide test counts on.
        /// </summary>
        private static Shape Box(Slide slide, string altText, string text = "", bool animate = false, float left = 10)
        {
            Shape shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, left, 80, 200, 120);
            shape.AlternativeText = altText;
            shape.TextFrame.TextRange.Text = text;
            shape.AnimationSettings.Animate = animate ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            return shape;
        }

        private static string Text(Shape shape)
        {
            return shape.TextFrame.TextRange.Text;
        }

        [Fact]
        public void CountDownShapesReuseOneShapePerValueRightAlignedToTheTemplate()
        {
            Slide slide = slides[1];
            Shape template = Box(slide, "");
            // Sets the template to 96pt bold, centered text and moves it to top 145 and left 280.
            CountDownShapes.CreateDefaultShapeFormat(template, app);
            TextRange format = template.TextFrame.TextRange;
            Assert.Equal(new object[] { 96f, MsoTriState.msoTrue, PpParagraphAlignment.ppAlignCenter, 145f, 280f },
                new object[] { format.Font.Size, format.Font.Bold, format.ParagraphFormat.Alignment, template.Top, template.Left });

            CountDownShapes timer = new CountDownShapes();
            // At 1:05 the timer makes two shapes: seconds "05" and minutes "1:".
            timer.UpdateShapes(new TimeSpan(0, 1, 5), slide, template, false, app);
            Shape seconds = timer.Current_ShapeSeconds, minutes = timer.Current_ShapeMins;
            Assert.Equal(new[] { "05", "1:" }, new[] { Text(seconds), Text(minutes) });
            // Widths are set so the right alignment below has known numbers.
            seconds.Width = 80;
            minutes.Width = 60;
            // At 0:05 the seconds shape is reused and no minutes shape is current, and the slide
            // holds three shapes.
            timer.UpdateShapes(new TimeSpan(0, 0, 5), slide, template, false, app);
            Assert.Same(seconds, timer.Current_ShapeSeconds);
            Assert.Null(timer.Current_ShapeMins);
            Assert.Equal(3, slide.Shapes.Count);
            // The seconds shape is right-aligned to the template: 280 + 200 - 80 = 400.
            Assert.Equal(280f + 200f - 80f, seconds.Left);
            timer.UpdateShapes(new TimeSpan(0, 1, 5), slide, template, false, app);
            Assert.Same(minutes, timer.Current_ShapeMins);
            // The minutes shape comes back and sits left of the seconds shape: 400 - 60 = 340.
            Assert.Equal(400f - 60f, minutes.Left);

            // With the flag set to true, a zero minute still shows "0:" and ends exactly where the
            // seconds shape starts.
            timer.UpdateShapes(new TimeSpan(0, 0, 4), slide, template, true, app);
            Shape zero = timer.Current_ShapeMins;
            Assert.Equal(new[] { "04", "0:" }, new[] { Text(timer.Current_ShapeSeconds), Text(zero) });
            Assert.Equal(timer.Current_ShapeSeconds.Left, zero.Left + zero.Width);
        }

        [Fact]
        public void GoToVirtualSlideJumpsToTheSubSlideAndLeavesCountdownSlidesAlone()
        {
            // Each slide gets three song boxes, with only the second and third animated, plus a
            // marked video.
            Shape[] videos = new Shape[2];
            for (int s = 0; s < 2; s++)
            {
                for (int n = 1; n <= 3; n++)
                    Box(slides[s + 1], "Song:" + n, "Verse " + n, n > 1);
                videos[s] = slides[s + 1].Shapes.AddMediaObject2(clip, MsoTriState.msoFalse, MsoTriState.msoTrue, 0, 0, 480, 270);
                videos[s].AlternativeText = "VidMarker_DontDelete";
            }
            // Only slide 2 gets a countdown box.
            Box(slides[2], "CountDownTimer_DontDelete:5", "05");
            SlideShowView view = app.ActivePresentation.SlideShowSettings.Run().View;

            // Virtual slide 3 on slide 1 is click index 2, one click per animated box after the
            // first, and the slide's video starts playing.
            PresenterViewOptions.GoToVirtualSlide(3);
            Assert.Equal(2, view.GetClickIndex());
            Assert.Equal(PpPlayerState.ppPlaying, view.Player(videos[0].Id).State);
            PresenterViewOptions.GoToVirtualSlide(2);
            Assert.Equal(1, view.GetClickIndex());
            // 5 is past the three sub-slides, so the click index stays at 1.
            PresenterViewOptions.GoToVirtualSlide(5);
            Assert.Equal(1, view.GetClickIndex());

            view.GotoSlide(2);
            // On slide 2, which holds a countdown box, the jump does nothing: the click index
            // stays 0 and the video stays stopped.
            PresenterViewOptions.GoToVirtualSlide(3);
            Assert.Equal(0, view.GetClickIndex());
            Assert.Equal(PpPlayerState.ppStopped, view.Player(videos[1].Id).State);
        }

        [Fact]
        public void NoteMappingIsWrittenOnceWithItsShortcutsAndCleared()
        {
            Slide slide = slides[1];
            // Placeholders[2] on the notes page is the notes body.
            TextRange notes = slide.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange;
            notes.Text = "My notes";
            // Eleven song boxes; the third holds a CCLI line.
            for (int n = 1; n <= 11; n++)
                Box(slide, "Song:" + n, n == 3 ? "CCLI 1234" : "Line " + n);

            PresenterViewOptions.Write_VirtualSlideNoteMapping(slide);
            // Written twice to show that the header appears only once.
            PresenterViewOptions.Write_VirtualSlideNoteMapping(slide);
            Assert.Single(notes.Text.Split('\n'), l => l == "ObbeTo Virtual Slide Preview");
            // Slides 1 to 9 get SHIFT 1 to 9 and slide 10 gets SHIFT 0; slide 11 starts CTRL 1
            // after a blank line, and the CCLI line is shown as License.
            Assert.Contains("Slide 1 (SHIFT 1): Line 1\nSlide 2 (SHIFT 2): Line 2\nSlide 3 (SHIFT 3): License\n", notes.Text);
            Assert.Contains("Slide 10 (SHIFT 0): Line 10\n\nSlide 11 (CTRL 1): Line 11\n", notes.Text);

            PresenterViewOptions.Clear_VirtualSlideNoteMapping(slide);
            // Clearing restores the user's own notes exactly.
            Assert.Equal("My notes", notes.Text);
        }

        [Fact]
        public void InsertedVideosFillTheirSlideAndPicturesFitItKeepingProportions()
        {
            // Position 1 inserts on the first slide; -1 adds a new slide at the end, here the
            // third.
            Shape onFirst = Utility.AddGarvoVikVideoInsert(app, 1, clip);
            Shape onNew = Utility.AddGarvoVikVideoInsert(app, -1, clip);
            Assert.Contains(onFirst, slides[1].Shapes);
            Assert.Equal(3, slides.Count);
            Assert.Contains(onNew, slides[3].Shapes);
            foreach (Shape video in new[] { onFirst, onNew })
            {
                PlaySettings play = video.AnimationSettings.PlaySettings;
                // Each video fills the 960 by 540 slide, carries the marker, plays on entry and
                // loops.
                Assert.Equal(new object[] { 0f, 0f, 960f, 540f, "VidMarker_DontDelete", MsoTriState.msoTrue, MsoTriState.msoTrue },
                    new object[] { video.Left, video.Top, video.Width, video.Height, video.AlternativeText, play.PlayOnEntry, play.LoopUntilStopped });
            }

            string path = Path.Combine(Path.GetTempPath(), "slides_picture.png");
            // Each pair is a picture size and its fit in 960 by 540: 800 by 1200 scales by 0.45 to
            // 360 by 540, and 1920 by 800 scales by 0.5 to 960 by 400.
            foreach (Size[] size in new[] { new[] { new Size(800, 1200), new Size(360, 540) }, new[] { new Size(1920, 800), new Size(960, 400) } })
            {
                using (Bitmap picture = new Bitmap(size[0].Width, size[0].Height))
                    picture.Save(path);
                Assert.Equal(size[1], Utility.GetProportionalSize(path, 960, 540).Size);
            }
        }

        [Fact]
        public void ACopiedShapeLandsOnTheTargetSlideAtTheTemplatesPlace()
        {
            Shape template = Box(slides[1], "", "10", false, 120);
            // The copy is the only shape on slide 2 and keeps the template's text, its left of 120
            // and its top of 80.
            Shape copy = Utility.CopyThisShape(null, template, slides[2]);
            Assert.Equal(new[] { copy }, slides[2].Shapes.ToArray());
            Assert.Equal(new object[] { "10", 120f, 80f }, new object[] { Text(copy), copy.Left, copy.Top });
        }

        [Fact]
        public void CountdownShapesMarkACountdownSlideButNotACombinedOne()
        {
            Slide slide = slides[1];
            // An empty slide is not a countdown slide.
            Assert.False(Utility.IsCountDownSlide(slide));
            Box(slide, "CountDownTimer_DontDelete:5");
            Box(slide, "CountDownTimer_DontDelete:M1");
            // Two countdown boxes mark the slide, but on their own they do not make it combined.
            Assert.True(Utility.IsCountDownSlide(slide));
            Assert.False(Utility.IsAllreadyCombined(slide));
            // Adding a Song box makes the slide combined; with true the message is shown, and
            // Distinct counts it once however often it appears.
            Box(slide, "Song:2");
            bool combined = false;
            Assert.Equal(new[] { "This slide has already been grouped." }, Ui.AnswerMessageBoxes(() => combined = Utility.IsAllreadyCombined(slide, true)).Distinct());
            Assert.True(combined);
        }
    }
}
