// Stands in for PowerPoint (the host): a plain in-memory object model with only the members the
// add-in calls. Nothing is drawn; exported slide images are blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpParagraphAlignment
    {
        ppAlignLeft = 1,
        ppAlignCenter = 2
    }

    public enum PpSlideShowState
    {
        ppSlideShowRunning = 1
    }

    public enum PpPlayerState
    {
        ppPlaying = 0,
        ppStopped = 2,
        ppNotReady = 3
    }

    internal static class Tri
    {
        public static bool IsTrue(MsoTriState value)
        {
            return value == MsoTriState.msoTrue;
        }

        public static MsoTriState From(bool value)
        {
            return value ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        }

        // Checks a 1-based index the way every collection here does.
        public static void CheckIndex(int index, int count)
        {
            if (index < 1 || index > count)
            {
                throw new ArgumentOutOfRangeException("index", index, "Index out of bounds (1 to " + count + ").");
            }
        }
    }

    // Every collection here counts from 1, and enumerates over a copy so that it may change
    // inside a foreach.
    public abstract class OneBasedList<T> : IEnumerable<T>
    {
        internal readonly List<T> Items = new List<T>();

        public int Count
        {
            get { return Items.Count; }
        }

        public T this[int index]
        {
            get
            {
                Tri.CheckIndex(index, Items.Count);
                return Items[index - 1];
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new List<T>(Items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Application
    {
        private int lastShapeId;

        public Application()
        {
            Presentations = new Presentations(this);
            ActiveWindow = new DocumentWindow();
            SlideShowWindows = new SlideShowWindows();
        }

        public Presentations Presentations { get; private set; }

        public Presentation ActivePresentation { get; internal set; }

        public DocumentWindow ActiveWindow { get; private set; }

        public SlideShowWindows SlideShowWindows { get; private set; }

        internal int NextShapeId()
        {
            lastShapeId++;
            return lastShapeId;
        }
    }

    public class Presentations : OneBasedList<Presentation>
    {
        private readonly Application application;

        internal Presentations(Application application)
        {
            this.application = application;
        }

        public Presentation Add()
        {
            return Adopt(new Presentation(application), MsoTriState.msoTrue);
        }

        // The stand-in's deck file is plain UTF-8 text: each line becomes a slide holding one
        // text box with that line as its text.
        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            // ReadOnly, Untitled and WithWindow's window are not acted on here beyond choosing the
            // active presentation, and a missing file raises the FileNotFoundException of
            // File.ReadAllLines, whereas PowerPoint through interop raises a COMException.
            string[] lines = File.ReadAllLines(FileName, Encoding.UTF8);
            Presentation presentation = new Presentation(application);
            CustomLayout layout = presentation.SlideMaster.CustomLayouts[1];
            foreach (string line in lines)
            {
                Slide slide = presentation.Slides.AddSlide(presentation.Slides.Count + 1, layout);
                Shape box = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
                    48f, 48f, presentation.PageSetup.SlideWidth - 96f, presentation.PageSetup.SlideHeight - 96f);
                box.TextFrame.TextRange.Text = line;
            }
            return Adopt(presentation, WithWindow);
        }

        // A presentation opened with a window becomes the active one.
        private Presentation Adopt(Presentation presentation, MsoTriState WithWindow)
        {
            Items.Add(presentation);
            if (Tri.IsTrue(WithWindow))
            {
                application.ActivePresentation = presentation;
            }
            return presentation;
        }

        internal void Remove(Presentation presentation)
        {
            Items.Remove(presentation);
            if (application.ActivePresentation == presentation)
            {
                application.ActivePresentation = Items.Count > 0 ? Items[Items.Count - 1] : null;
            }
        }
    }

    public class Presentation
    {
        internal Presentation(Application application)
        {
            Application = application;
            Slides = new Slides(this);
            SlideMaster = new Master();
            PageSetup = new PageSetup();
            SlideShowSettings = new SlideShowSettings(this);
            DefaultDesign = new Design();
            DefaultColorScheme = new ColorScheme();
        }

        internal Application Application { get; private set; }

        internal Design DefaultDesign { get; private set; }

        internal ColorScheme DefaultColorScheme { get; private set; }

        public Slides Slides { get; private set; }

        public Master SlideMaster { get; private set; }

        public PageSetup PageSetup { get; private set; }

        public SlideShowSettings SlideShowSettings { get; private set; }

        public void Close()
        {
            Application.Presentations.Remove(this);
        }
    }

    public class PageSetup
    {
        internal PageSetup()
        {
            SlideWidth = 960f;
            SlideHeight = 540f;
        }

        public float SlideWidth { get; private set; }

        public float SlideHeight { get; private set; }
    }

    public class Master
    {
        internal Master()
        {
            CustomLayouts = new CustomLayouts();
        }

        public CustomLayouts CustomLayouts { get; private set; }
    }

    public class CustomLayouts : OneBasedList<CustomLayout>
    {
        // As many layouts as PowerPoint's default master holds.
        internal CustomLayouts()
        {
            for (int i = 0; i < 11; i++)
            {
                Items.Add(new CustomLayout());
            }
        }
    }

    public class CustomLayout
    {
        internal CustomLayout()
        {
        }
    }

    public class Design
    {
        internal Design()
        {
        }
    }

    public class ColorScheme
    {
        internal ColorScheme()
        {
        }
    }

    public class Slides : OneBasedList<Slide>
    {
        private readonly Presentation presentation;

        internal Slides(Presentation presentation)
        {
            this.presentation = presentation;
        }

        public Slide AddSlide(int Index, CustomLayout pCustomLayout)
        {
            if (pCustomLayout == null)
            {
                throw new ArgumentNullException("pCustomLayout");
            }
            Tri.CheckIndex(Index, Items.Count + 1);
            Slide slide = new Slide(presentation);
            Items.Insert(Index - 1, slide);
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].SlideIndex = i + 1;
            }
            return slide;
        }
    }

    public class Slide
    {
        private readonly ShapeRange background;

        internal Slide(Presentation presentation)
        {
            Presentation = presentation;
            Shapes = new Shapes(this);
            FollowMasterBackground = MsoTriState.msoTrue;
            background = new ShapeRange(new List<Shape>());
            Design = presentation.DefaultDesign;
            ColorScheme = presentation.DefaultColorScheme;
            NotesPage = new NotesPage(this);
        }

        internal Presentation Presentation { get; private set; }

        public int SlideIndex { get; internal set; }

        public Shapes Shapes { get; private set; }

        public MsoTriState FollowMasterBackground { get; set; }

        // Holds no shapes; only its Fill is used.
        public ShapeRange Background
        {
            get { return background; }
        }

        public Design Design { get; set; }

        public ColorScheme ColorScheme { get; set; }

        public NotesPage NotesPage { get; private set; }

        // Writes a small blank PNG whatever the filter name says.
        public void Export(string FileName, string FilterName, int ScaleWidth, int ScaleHeight)
        {
            int width = ScaleWidth > 0 ? ScaleWidth : 96;
            int height = ScaleHeight > 0 ? ScaleHeight : 54;
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                }
                bitmap.Save(FileName, ImageFormat.Png);
            }
        }

        public void Select()
        {
            Presentation.Application.ActiveWindow.Selection.SelectSlide(this);
        }
    }

    public class NotesPage
    {
        internal NotesPage(Slide slide)
        {
            Shapes = new Shapes(slide);
            // The slide image, then the notes.
            Shapes.AddPlaceholder(48f, 72f, 432f, 243f);
            Shapes.AddPlaceholder(48f, 340f, 432f, 280f);
        }

        public Shapes Shapes { get; private set; }
    }

    public class SlideRange : OneBasedList<Slide>
    {
        internal SlideRange(List<Slide> slides)
        {
            Items.AddRange(slides);
        }

        public int SlideIndex
        {
            get { return Items[0].SlideIndex; }
        }
    }

    public class DocumentWindow
    {
        internal DocumentWindow()
        {
            Selection = new Selection();
        }

        public Selection Selection { get; private set; }
    }

    public class Selection
    {
        private readonly List<Slide> slides = new List<Slide>();

        internal Selection()
        {
        }

        // Reading it with nothing selected fails, as it does in PowerPoint.
        public SlideRange SlideRange
        {
            get
            {
                if (slides.Count == 0)
                {
                    throw new COMException("Nothing selected");
                }
                return new SlideRange(slides);
            }
        }

        internal void SelectSlide(Slide slide)
        {
            slides.Clear();
            slides.Add(slide);
        }
    }

    public class Shapes : OneBasedList<Shape>
    {
        // The one shape last copied by Shape.Copy, shared by the whole process.
        internal static Shape Clipboard;

        internal Shapes(Slide slide)
        {
            Slide = slide;
            Placeholders = new Placeholders();
        }

        internal Slide Slide { get; private set; }

        public Placeholders Placeholders { get; private set; }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            // Orientation is ignored in this stub, so every text box is laid out the same way,
            // unlike PowerPoint, which uses it to set the text direction.
            Shape shape = NewShape(ShapeKind.TextBox);
            shape.SetBounds(Left, Top, Width, Height);
            return shape;
        }

        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument,
            float Left, float Top, float Width, float Height)
        {
            // LinkToFile and SaveWithDocument are ignored here, and a width or height of -1 is
            // stored as -1 in this stub, whereas PowerPoint takes -1 to mean the picture's own
            // size.
            return AddFileShape(ShapeKind.Picture, "picture", FileName, Left, Top, Width, Height);
        }

        public Shape AddMediaObject2(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument,
            float Left, float Top, float Width, float Height)
        {
            // As with pictures, the link and save flags are ignored here and -1 sizes are kept as
            // given, whereas PowerPoint sizes the media frame from the file; the shape only
            // records the file name.
            return AddFileShape(ShapeKind.Media, "media", FileName, Left, Top, Width, Height);
        }

        public ShapeRange Paste()
        {
            if (Clipboard == null)
            {
                throw new COMException("Clipboard is empty or contains data which may not be pasted here.");
            }
            Shape shape = NewShape(Clipboard.Kind);
            shape.CopyFrom(Clipboard);
            return new ShapeRange(new List<Shape> { shape });
        }

        internal void AddPlaceholder(float left, float top, float width, float height)
        {
            Shape shape = NewShape(ShapeKind.Placeholder);
            shape.SetBounds(left, top, width, height);
            Placeholders.Items.Add(shape);
        }

        // A picture or media shape showing the file, which must exist.
        private Shape AddFileShape(ShapeKind kind, string what, string fileName, float left, float top, float width, float height)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("The " + what + " file was not found.", fileName);
            }
            Shape shape = NewShape(kind);
            shape.FileName = fileName;
            shape.SetBounds(left, top, width, height);
            return shape;
        }

        private Shape NewShape(ShapeKind kind)
        {
            int id = Slide.Presentation.Application.NextShapeId();
            Shape shape = new Shape(this, kind, id);
            Items.Add(shape);
            return shape;
        }
    }

    public class Placeholders : OneBasedList<Shape>
    {
        internal Placeholders()
        {
        }
    }

    public class ShapeRange : OneBasedList<Shape>
    {
        internal ShapeRange(List<Shape> shapes)
        {
            Items.AddRange(shapes);
            Fill = new FillFormat();
        }

        public FillFormat Fill { get; private set; }
    }

    public class FillFormat
    {
        internal FillFormat()
        {
        }

        public void UserPicture(string PictureFile)
        {
            // In this stub the call only checks that the file exists and leaves the fill
            // unchanged, unlike PowerPoint, which fills the shape or background with the picture.
            if (!File.Exists(PictureFile))
            {
                throw new FileNotFoundException("The picture file was not found.", PictureFile);
            }
        }
    }

    internal enum ShapeKind
    {
        TextBox,
        Picture,
        Media,
        Placeholder
    }

    public class Shape
    {
        private readonly Shapes parent;
        private Player player;

        // A shape on a slide.
        internal Shape(Shapes parent, ShapeKind kind, int id)
        {
            this.parent = parent;
            Kind = kind;
            Id = id;
            AlternativeText = "";
            TextFrame = new TextFrame();
            TextEffect = new TextEffectFormat(TextFrame.TextRange);
            AnimationSettings = new AnimationSettings();
        }

        // A detached copy kept on the clipboard.
        private Shape(Shape source)
            : this(null, source.Kind, source.Id)
        {
            CopyFrom(source);
        }

        internal ShapeKind Kind { get; private set; }

        // The picture or media file, for those kinds.
        internal string FileName { get; set; }

        public int Id { get; private set; }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public string AlternativeText { get; set; }

        public TextFrame TextFrame { get; private set; }

        public TextEffectFormat TextEffect { get; private set; }

        public AnimationSettings AnimationSettings { get; private set; }

        // Selecting a shape selects its slide.
        public void Select(MsoTriState Replace = MsoTriState.msoTrue)
        {
            // Replace is ignored and only the slide is recorded as selected, unlike PowerPoint,
            // which selects the shape itself and, when Replace is false, adds it to the current
            // selection.
            parent.Slide.Select();
        }

        public void Copy()
        {
            // The copy goes to a static field and never to the Windows clipboard, unlike
            // PowerPoint, so a later Paste here ignores whatever other programs put on the system
            // clipboard.
            Shapes.Clipboard = new Shape(this);
        }

        internal Player Player
        {
            get
            {
                if (player == null)
                {
                    player = new Player(this);
                }
                return player;
            }
        }

        internal void SetBounds(float left, float top, float width, float height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        // Copies everything but the id and slide.
        internal void CopyFrom(Shape source)
        {
            FileName = source.FileName;
            SetBounds(source.Left, source.Top, source.Width, source.Height);
            AlternativeText = source.AlternativeText;
            TextFrame.CopyFrom(source.TextFrame);
            AnimationSettings.CopyFrom(source.AnimationSettings);
        }
    }

    public class TextFrame
    {
        internal TextFrame()
        {
            TextRange = new TextRange();
            WordWrap = MsoTriState.msoTrue;
            MarginLeft = 7.2f;
            MarginRight = 7.2f;
        }

        public TextRange TextRange { get; private set; }

        public MsoTriState WordWrap { get; set; }

        public float MarginLeft { get; set; }

        public float MarginRight { get; set; }

        public MsoTriState HasText
        {
            get { return Tri.From(TextRange.Text.Length > 0); }
        }

        internal void CopyFrom(TextFrame source)
        {
            WordWrap = source.WordWrap;
            MarginLeft = source.MarginLeft;
            MarginRight = source.MarginRight;
            TextRange.CopyFrom(source.TextRange);
        }
    }

    public class TextRange
    {
        private string text = "";

        internal TextRange()
        {
            Font = new Font();
            ParagraphFormat = new ParagraphFormat();
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; }
        }

        public Font Font { get; private set; }

        public ParagraphFormat ParagraphFormat { get; private set; }

        internal void CopyFrom(TextRange source)
        {
            Text = source.Text;
            Font.CopyFrom(source.Font);
            ParagraphFormat.Alignment = source.ParagraphFormat.Alignment;
        }
    }

    public class Font
    {
        internal Font()
        {
            Size = 18f;
            Name = "Calibri";
            Bold = MsoTriState.msoFalse;
            Shadow = MsoTriState.msoFalse;
            Color = new ColorFormat();
        }

        public float Size { get; set; }

        public string Name { get; set; }

        public MsoTriState Bold { get; set; }

        public MsoTriState Shadow { get; set; }

        public ColorFormat Color { get; private set; }

        internal void CopyFrom(Font source)
        {
            Size = source.Size;
            Name = source.Name;
            Bold = source.Bold;
            Shadow = source.Shadow;
            Color.RGB = source.Color.RGB;
        }
    }

    public class ColorFormat
    {
        internal ColorFormat()
        {
        }

        public int RGB { get; set; }
    }

    public class ParagraphFormat
    {
        internal ParagraphFormat()
        {
            Alignment = PpParagraphAlignment.ppAlignLeft;
        }

        public PpParagraphAlignment Alignment { get; set; }
    }

    // The same text as the shape's TextFrame.TextRange.
    public class TextEffectFormat
    {
        private readonly TextRange range;

        internal TextEffectFormat(TextRange range)
        {
            this.range = range;
        }

        public string Text
        {
            get { return range.Text; }
        }
    }

    public class AnimationSettings
    {
        internal AnimationSettings()
        {
            Animate = MsoTriState.msoFalse;
            PlaySettings = new PlaySettings();
        }

        public MsoTriState Animate { get; set; }

        public PlaySettings PlaySettings { get; private set; }

        internal void CopyFrom(AnimationSettings source)
        {
            Animate = source.Animate;
            PlaySettings.PlayOnEntry = source.PlaySettings.PlayOnEntry;
            PlaySettings.LoopUntilStopped = source.PlaySettings.LoopUntilStopped;
        }
    }

    public class PlaySettings
    {
        internal PlaySettings()
        {
            PlayOnEntry = MsoTriState.msoFalse;
            LoopUntilStopped = MsoTriState.msoFalse;
        }

        public MsoTriState PlayOnEntry { get; set; }

        public MsoTriState LoopUntilStopped { get; set; }
    }

    // One per media shape, so its state lasts between calls to SlideShowView.Player.
    public class Player
    {
        private readonly Shape shape;
        private PpPlayerState state = PpPlayerState.ppStopped;

        internal Player(Shape shape)
        {
            this.shape = shape;
        }

        // A media file that no longer exists cannot be played.
        public PpPlayerState State
        {
            // Only the file's existence is checked: there is no real playback, so State reports
            // ppPlaying from the first successful Play onward and never returns to ppStopped by
            // itself, unlike PowerPoint.
            get { return File.Exists(shape.FileName) ? state : PpPlayerState.ppNotReady; }
        }

        public void Play()
        {
            // Nothing is played in this stub; Play only flips the stored state, and silently does
            // nothing when the file is missing, where PowerPoint would play the media.
            if (File.Exists(shape.FileName))
            {
                state = PpPlayerState.ppPlaying;
            }
        }
    }

    public class SlideShowSettings
    {
        private readonly Presentation presentation;

        internal SlideShowSettings(Presentation presentation)
        {
            this.presentation = presentation;
        }

        // What pressing F5 does: starts a show on slide 1.
        public SlideShowWindow Run()
        {
            if (presentation.Slides.Count == 0)
            {
                throw new COMException("The presentation has no slides to show.");
            }
            SlideShowWindow window = new SlideShowWindow(presentation);
            presentation.Application.SlideShowWindows.Add(window);
            return window;
        }
    }

    public class SlideShowWindows : OneBasedList<SlideShowWindow>
    {
        internal SlideShowWindows()
        {
        }

        internal void Add(SlideShowWindow window)
        {
            Items.Add(window);
        }
    }

    public class SlideShowWindow
    {
        internal SlideShowWindow(Presentation presentation)
        {
            Presentation = presentation;
            View = new SlideShowView(this);
        }

        public SlideShowView View { get; private set; }

        public Presentation Presentation { get; private set; }
    }

    public class SlideShowView
    {
        private readonly SlideShowWindow window;
        private int clickIndex;

        internal SlideShowView(SlideShowWindow window)
        {
            this.window = window;
            State = PpSlideShowState.ppSlideShowRunning;
            Slide = window.Presentation.Slides[1];
        }

        public PpSlideShowState State { get; private set; }

        public Slide Slide { get; private set; }

        public void GotoSlide(int index)
        {
            Slide = window.Presentation.Slides[index];
            clickIndex = 0;
        }

        // Each animated shape on the slide is one click.
        public int GetClickCount()
        {
            int count = 0;
            foreach (Shape shape in Slide.Shapes)
            {
                if (Tri.IsTrue(shape.AnimationSettings.Animate))
                {
                    count++;
                }
            }
            return count;
        }

        public int GetClickIndex()
        {
            return clickIndex;
        }

        public void GotoClick(int Index)
        {
            int count = GetClickCount();
            if (Index < 0 || Index > count)
            {
                throw new ArgumentOutOfRangeException("Index", Index, "Click index out of range (0 to " + count + ").");
            }
            clickIndex = Index;
        }

        public Player Player(int ShapeId)
        {
            foreach (Shape shape in Slide.Shapes)
            {
                if (shape.Id == ShapeId)
                {
                    if (shape.Kind != ShapeKind.Media)
                    {
                        throw new COMException("Shape " + ShapeId + " is not a media shape.");
                    }
                    return shape.Player;
                }
            }
            throw new COMException("No shape with id " + ShapeId + " on the current slide.");
        }
    }
}
