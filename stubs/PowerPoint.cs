// Stand-in for PowerPoint (Microsoft.Office.Interop.PowerPoint), which these machines lack: an in-memory
// presentation model with the members that Veldato calls. A deck is kept in a plain file format of the
// stand-in's own (JSON of this model); every save format writes that same file, as there is no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSelectionType { ppSelectionNone = 0, ppSelectionSlides = 1, ppSelectionShapes = 2 }

    public enum PpSaveAsFileType
    {
        ppSaveAsPresentation = 1, ppSaveAsDefault = 11, ppSaveAsOpenXMLPresentation = 24, ppSaveAsOpenXMLPresentationMacroEnabled = 25,
        ppSaveAsOpenXMLTemplate = 26, ppSaveAsPDF = 32, ppSaveAsOpenDocumentPresentation = 35, ppSaveAsOpenXMLPicturePresentation = 36,
        ppSaveAsExternalConverter = 64000
    }

    public enum PpSlideLayout { ppLayoutText = 2 }

    public enum PpEntryEffect { ppEffectNone = 0 }

    public delegate void EApplication_WindowSelectionChangeEventHandler(Selection Sel);

    public delegate void EApplication_AfterNewPresentationEventHandler(Presentation Pres);

    public delegate void EApplication_AfterPresentationOpenEventHandler(Presentation Pres);

    public delegate void EApplication_PresentationCloseEventHandler(Presentation Pres);

    public class Application
    {
        internal readonly List<Presentation> OpenPresentations = new List<Presentation>();
        internal List<Shape> Clipboard = new List<Shape>();
        internal int NewPresentations;

        public Application()
        {
            this.Presentations = new Presentations(this);
            this.FileDialog = new FileDialogs();
        }

        public event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;

        public event EApplication_AfterNewPresentationEventHandler AfterNewPresentation;

        public event EApplication_AfterPresentationOpenEventHandler AfterPresentationOpen;

        public event EApplication_PresentationCloseEventHandler PresentationClose;

        public string Version
        {
            // This stub always returns "16.0", whereas PowerPoint returns the version of the
            // running program, so code that checks the version always sees the same value here.
            get { return "16.0"; }
        }

        public Presentations Presentations { get; private set; }

        public FileDialogs FileDialog { get; private set; }

        public Presentation ActivePresentation
        {
            get
            {
                // The presentation opened last that has a window counts as active. PowerPoint uses
                // the window that has focus, so with two decks open this stub can name a different
                // one.
                Presentation active = this.OpenPresentations.LastOrDefault(p => p.Windows.Count > 0);
                if (active == null)
                {
                    throw new COMException("No presentation is open in a window.");
                }
                return active;
            }
        }

        public DocumentWindow ActiveWindow
        {
            get { return this.ActivePresentation.Windows[1]; }
        }

        public Core.FileDialog get_FileDialog(MsoFileDialogType Type)
        {
            return new Core.FileDialog(Type);
        }

        internal void OnWindowSelectionChange(Selection selection)
        {
            if (this.WindowSelectionChange != null)
            {
                this.WindowSelectionChange(selection);
            }
        }

        internal void OnOpened(Presentation presentation, bool isNew)
        {
            if (isNew && this.AfterNewPresentation != null)
            {
                this.AfterNewPresentation(presentation);
            }
            if (!isNew && this.AfterPresentationOpen != null)
            {
                this.AfterPresentationOpen(presentation);
            }
        }

        internal void OnClose(Presentation presentation)
        {
            if (this.PresentationClose != null)
            {
                this.PresentationClose(presentation);
            }
        }
    }

    public class FileDialogs
    {
        public Core.FileDialog this[MsoFileDialogType Type]
        {
            get { return new Core.FileDialog(Type); }
        }
    }

    public class Presentations
    {
        private readonly Application application;

        internal Presentations(Application application)
        {
            this.application = application;
        }

        public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            if (!File.Exists(FileName))
            {
                throw new COMException("PowerPoint can't open " + FileName + ".");
            }
            DeckFile deck = JsonSerializer.Deserialize<DeckFile>(File.ReadAllText(FileName), DeckFile.Options);
            Presentation presentation = new Presentation(this.application, deck, Untitled == MsoTriState.msoTrue ? null : FileName);
            presentation.ReadOnly = ReadOnly;
            return this.Show(presentation, WithWindow, false);
        }

        public Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            return this.Show(new Presentation(this.application, new DeckFile(), null), WithWindow, true);
        }

        private Presentation Show(Presentation presentation, MsoTriState withWindow, bool isNew)
        {
            if (withWindow == MsoTriState.msoTrue)
            {
                presentation.Windows.Add(new DocumentWindow(presentation));
            }
            this.application.OpenPresentations.Add(presentation);
            this.application.OnOpened(presentation, isNew);
            return presentation;
        }
    }

    /// <summary>What a deck file holds.</summary>
    internal class DeckFile
    {
        internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            WriteIndented = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            Converters = { new JsonStringEnumConverter() }
        };

        public List<string> Sections { get; set; } = new List<string>();

        public List<Slide> Slides { get; set; } = new List<Slide>();

        public int LastSlideId { get; set; } = 255;

        internal static T Copy<T>(T value)
        {
            return JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(value, Options), Options);
        }
    }

    public class Presentation
    {
        internal readonly Application Application;
        internal readonly DeckFile Deck;
        private readonly string untitledName;

        internal Presentation(Application application, DeckFile deck, string fullName)
        {
            this.Application = application;
            this.Deck = deck;
            this.FullName = fullName;
            this.untitledName = "Presentation" + (++application.NewPresentations);
            this.Windows = new DocumentWindows();
            foreach (Slide slide in deck.Slides)
            {
                slide.Link(this);
            }
        }

        public string FullName { get; private set; }

        // PowerPoint, a Windows program, takes "\\" as a folder separator too.
        public string Name
        {
            get { return this.FullName == null ? this.untitledName : this.FullName.Substring(this.FullName.LastIndexOfAny(new[] { '/', '\\' }) + 1); }
        }

        public string Path
        {
            get { return this.FullName == null ? string.Empty : this.FullName.Substring(0, Math.Max(this.FullName.LastIndexOfAny(new[] { '/', '\\' }), 0)); }
        }

        public MsoTriState ReadOnly { get; internal set; }

        public Slides Slides
        {
            get { return new Slides(this); }
        }

        public SectionProperties SectionProperties
        {
            get { return new SectionProperties(this); }
        }

        public Master SlideMaster
        {
            get { return new Master(); }
        }

        public DocumentWindows Windows { get; private set; }

        public void Save()
        {
            if (this.FullName == null || this.ReadOnly == MsoTriState.msoTrue)
            {
                throw new COMException(this.Name + " is read-only or has never been saved.");
            }
            this.SaveCopyAs(this.FullName);
        }

        public void SaveAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed)
        {
            this.SaveCopyAs(FileName, FileFormat, EmbedTrueTypeFonts);
            this.FullName = FileName;
            this.ReadOnly = MsoTriState.msoFalse;
        }

        public void SaveCopyAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed)
        {
            // EmbedTrueTypeFonts is ignored as well.
            File.WriteAllText(FileName, JsonSerializer.Serialize(this.Deck, DeckFile.Options));
        }

        public void Close()
        {
            this.Application.OnClose(this);
            this.Application.OpenPresentations.Remove(this);
            this.Windows.Clear();
        }
    }

    public class DocumentWindows : List<DocumentWindow>
    {
        public new DocumentWindow this[int Index]
        {
            get { return base[Index - 1]; }
        }
    }

    public class DocumentWindow
    {
        internal readonly Presentation Presentation;
        internal Slide CurrentSlide;

        internal DocumentWindow(Presentation presentation)
        {
            this.Presentation = presentation;
            this.Selection = new Selection(this);
            this.View = new View(this);
        }

        public Selection Selection { get; private set; }

        public View View { get; private set; }
    }

    public class View
    {
        private readonly DocumentWindow window;

        internal View(DocumentWindow window)
        {
            this.window = window;
        }

        public Slide Slide
        {
            get
            {
                List<Slide> slides = this.window.Presentation.Deck.Slides;
                if (slides.Count == 0)
                {
                    throw new COMException("The presentation has no slides.");
                }
                return slides.Contains(this.window.CurrentSlide) ? this.window.CurrentSlide : slides[0];
            }
        }

        public void GotoSlide(int Index)
        {
            this.window.CurrentSlide = this.window.Presentation.Slides[Index];
            this.window.Selection.Change(new List<Shape>(), new List<Slide>());
        }
    }

    public class Selection
    {
        private readonly DocumentWindow window;
        private List<Shape> shapes = new List<Shape>();
        private List<Slide> slides = new List<Slide>();

        internal Selection(DocumentWindow window)
        {
            this.window = window;
        }

        public PpSelectionType Type
        {
            get
            {
                if (this.LiveShapes().Count > 0)
                {
                    return PpSelectionType.ppSelectionShapes;
                }
                return this.slides.Count > 0 ? PpSelectionType.ppSelectionSlides : PpSelectionType.ppSelectionNone;
            }
        }

        public ShapeRange ShapeRange
        {
            get { return new ShapeRange(this.LiveShapes()); }
        }

        /// <summary>The selected slides or, when no slide is selected, the slide in view.</summary>
        public SlideRange SlideRange
        {
            get
            {
                List<Slide> selected = this.slides.Where(s => this.window.Presentation.Deck.Slides.Contains(s)).ToList();
                return new SlideRange(selected.Count > 0 ? selected : new List<Slide> { this.window.View.Slide });
            }
        }

        public void Unselect()
        {
            this.Change(new List<Shape>(), new List<Slide>());
        }

        public void Copy()
        {
            // The copies go to a list held by this Application object, not to the Windows
            // clipboard as in PowerPoint, so other programs cannot paste them.
            this.window.Presentation.Application.Clipboard = this.LiveShapes().Select(DeckFile.Copy).ToList();
        }

        internal void Select(Shape shape, bool replace)
        {
            List<Shape> selected = (replace || shape.Slide != this.window.CurrentSlide) ? new List<Shape>() : this.LiveShapes();
            this.window.CurrentSlide = shape.Slide;
            if (!selected.Contains(shape))
            {
                selected.Add(shape);
            }
            this.Change(selected, new List<Slide>());
        }

        /// <summary>As PowerPoint does, a selected shape that is deleted leaves the selection with a selection change.</summary>
        internal void Drop(Shape shape)
        {
            if (this.shapes.Contains(shape))
            {
                this.Change(this.LiveShapes(), this.slides);
            }
        }

        internal void Change(List<Shape> shapes, List<Slide> slides)
        {
            this.shapes = shapes;
            this.slides = slides;
            this.window.Presentation.Application.OnWindowSelectionChange(this);
        }

        private List<Shape> LiveShapes()
        {
            return this.shapes.Where(s => s.Slide != null && s.Slide == this.window.CurrentSlide && s.Slide.Items.Contains(s)).ToList();
        }
    }

    public class SectionProperties
    {
        private readonly Presentation presentation;

        internal SectionProperties(Presentation presentation)
        {
            this.presentation = presentation;
        }

        public int Count
        {
            get { return this.presentation.Deck.Sections.Count; }
        }

        public int SlidesCount(int sectionIndex)
        {
            // Sections are kept by name only, so two sections with the same name share their
            // slides in this count, whereas PowerPoint counts each section separately.
            return this.presentation.Deck.Slides.Count(s => s.Section == this.presentation.Deck.Sections[sectionIndex - 1]);
        }

        public void Delete(int sectionIndex, bool deleteSlides)
        {
            string section = this.presentation.Deck.Sections[sectionIndex - 1];
            if (deleteSlides)
            {
                this.presentation.Deck.Slides.Where(s => s.Section == section).ToList().ForEach(s => s.Delete());
            }
            this.presentation.Deck.Sections.RemoveAt(sectionIndex - 1);
        }
    }

    public class Master
    {
        public CustomLayouts CustomLayouts
        {
            get { return new CustomLayouts(); }
        }
    }

    public class CustomLayouts
    {
        /// <summary>
        /// The index is ignored and a new layout is returned each time, so any index, even one past
        /// the end, gives the same layout, whereas PowerPoint returns the layout at that index or
        /// fails.
        /// </summary>
        public CustomLayout this[object Index]
        {
            get { return new CustomLayout(); }
        }
    }

    /// <summary>Every layout gives a title and a body placeholder.</summary>
    public class CustomLayout
    {
    }

    public class Slides : IEnumerable<Slide>
    {
        private readonly Presentation presentation;

        internal Slides(Presentation presentation)
        {
            this.presentation = presentation;
        }

        public int Count
        {
            get { return this.presentation.Deck.Slides.Count; }
        }

        public Slide this[int Index]
        {
            get { return this.presentation.Deck.Slides[Index - 1]; }
        }

        public Slide FindBySlideID(int SlideID)
        {
            Slide slide = this.presentation.Deck.Slides.FirstOrDefault(s => s.SlideID == SlideID);
            if (slide == null)
            {
                throw new COMException("No slide has the id " + SlideID + ".");
            }
            return slide;
        }

        /// <summary>
        /// pCustomLayout is ignored: every added slide gets the same title and content
        /// placeholders, whereas PowerPoint takes the placeholders from the given layout.
        /// </summary>
        public Slide AddSlide(int Index, CustomLayout pCustomLayout)
        {
            DeckFile deck = this.presentation.Deck;
            Slide slide = new Slide { SlideID = ++deck.LastSlideId };
            slide.Section = Index > 1 ? deck.Slides[Index - 2].Section : deck.Sections.FirstOrDefault();
            slide.Link(this.presentation);
            slide.Shapes.AddPlaceholder("Title", 48, 30, 864, 90, 40, true);
            slide.Shapes.AddPlaceholder("Content Placeholder", 48, 135, 864, 360, 28, false);
            deck.Slides.Insert(Index - 1, slide);
            return slide;
        }

        /// <summary>The slides at the given positions; the host selects slides through it.</summary>
        public SlideRange Range(int[] Index)
        {
            // Only an int array is accepted here; PowerPoint's Range also takes a single index, a
            // slide name, or no argument for all slides.
            return new SlideRange(Index.Select(i => this[i]).ToList());
        }

        public IEnumerator<Slide> GetEnumerator()
        {
            return this.presentation.Deck.Slides.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class SlideRange : IEnumerable<Slide>
    {
        private readonly List<Slide> slides;

        internal SlideRange(List<Slide> slides)
        {
            this.slides = slides;
        }

        public int Count
        {
            get { return this.slides.Count; }
        }

        public Slide this[int Index]
        {
            get { return this.slides[Index - 1]; }
        }

        public int SlideID
        {
            get { return this.slides[0].SlideID; }
        }

        public Shapes Shapes
        {
            get { return this.slides[0].Shapes; }
        }

        public void Select()
        {
            DocumentWindow window = this.slides[0].Presentation.Windows[1];
            window.CurrentSlide = this.slides[0];
            window.Selection.Change(new List<Shape>(), this.slides);
        }

        public IEnumerator<Slide> GetEnumerator()
        {
            return this.slides.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class Slide
    {
        internal Presentation Presentation;

        public int SlideID { get; set; }

        [JsonInclude]
        internal string Section { get; set; }

        [JsonInclude]
        internal int LastShapeId { get; set; }

        [JsonInclude]
        [JsonPropertyName("Shapes")]
        internal List<Shape> Items { get; set; } = new List<Shape>();

        public SlideShowTransition SlideShowTransition { get; set; } = new SlideShowTransition();

        [JsonIgnore]
        public Shapes Shapes
        {
            get { return new Shapes(this); }
        }

        [JsonIgnore]
        public int SlideNumber
        {
            get { return this.Presentation.Deck.Slides.IndexOf(this) + 1; }
        }

        public SlideRange Duplicate()
        {
            Slide copy = DeckFile.Copy(this);
            copy.SlideID = ++this.Presentation.Deck.LastSlideId;
            copy.Link(this.Presentation);
            this.Presentation.Deck.Slides.Insert(this.SlideNumber, copy);
            return new SlideRange(new List<Slide> { copy });
        }

        public void Delete()
        {
            this.Presentation.Deck.Slides.Remove(this);
        }

        internal void Link(Presentation presentation)
        {
            this.Presentation = presentation;
            foreach (Shape shape in this.Items)
            {
                shape.Link(this);
            }
        }
    }

    public class SlideShowTransition
    {
        public PpEntryEffect EntryEffect { get; set; }
    }
}
