/*
 * Runs the presentation and table tools on the sample deck, by a ribbon click or by calling the
 * tool method directly, and checks names, fonts, positions and the slides and files produced.
 * Slide 1 is the cover, slide 2 holds shapes, and slide 3 a table whose first column reads Region,
 * North, South and East.
 */
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;

namespace Veldato.Tests
{
    /// <summary>The presentation and table tools of the ribbon, on the sample deck.</summary>
    public class PresentationToolsTests : AddInTest
    {
        [Fact]
        public void RemoveAnimationsClearsTransitionsAndShapeAnimations()
        {
            this.Click("RemoveAnimations");
            Assert.Equal(PpEntryEffect.ppEffectNone, this.Deck.Slides[2].SlideShowTransition.EntryEffect);
            Assert.Equal(MsoTriState.msoFalse, this.Shape(2, "Rectangle 2").AnimationSettings.Animate);
        }

        [Fact]
        public void FormatTitlesCopiesOneTitleToTheOthersButTheCover()
        {
            // Slide 2's title is the model: slide 3 takes its 36-point bold, while the cover on
            // slide 1 keeps its 40 points.
            PresentationTools.FormatTitles(this.Deck.Slides[2].Shapes.Title, this.Deck.Slides, true);
            Font font = this.Deck.Slides[3].Shapes.Title.TextFrame.TextRange.Font;
            Assert.Equal(new object[] { 36f, MsoTriState.msoTrue }, new object[] { font.Size, font.Bold });
            Assert.Equal(40, this.Deck.Slides[1].Shapes.Title.TextFrame.TextRange.Font.Size);
        }

        [Fact]
        public void MakeAgendaListsTheNextSlidesTitlesAndNumbers()
        {
            this.Select(this.Shape(1, "Title 1"));
            this.Click("MakeAgenda");
            // The first two shapes of slide 1 were there before; the agenda's titles box and
            // number box follow them.
            Shape[] added = this.Deck.Slides[1].Shapes.Cast<Shape>().Skip(2).ToArray();
            Assert.Equal(new[] { "Shapes\rA table\r", "2\r3\r" }, added.Select(s => s.TextFrame.TextRange.Text));
            // The number box starts 50 points to the right of the titles box's right edge.
            Assert.Equal(added[0].Left + 50 + added[0].Width, added[1].Left);
        }

        [Fact]
        public void SaveSelectedSlidesWritesACopyWithThemOnly()
        {
            string target = Path.Combine(this.Folder, "Chosen");
            this.Deck.Slides.Range(new[] { 2, 3 }).Select();
            // The first answer goes to the save dialog, with the path given without extension, the
            // second to a yes/no question.
            this.AnswerDialogs("Save|" + target, "No");
            this.Click("SaveSelectedSlides");
            // The open deck keeps its name and all three slides.
            Assert.Equal(new[] { "Sample_v01.pptx", "3" }, new[] { this.Deck.Name, this.Deck.Slides.Count.ToString() });

            Presentation copy = this.PowerPoint.Presentations.Open(target + ".pptx");
            // The copy keeps the IDs of slides 2 and 3 and holds a single section.
            Assert.Equal(new[] { 257, 258 }, copy.Slides.Cast<Slide>().Select(s => s.SlideID));
            Assert.Equal(1, copy.SectionProperties.Count);
        }

        [Fact]
        public void SaveNewVersionCountsTheVersionUp()
        {
            this.Click("SaveNewVersion");
            Assert.Equal("Sample_v02.pptx", this.Deck.Name);
            Assert.True(File.Exists(this.Folder + "\\Sample_v02.pptx"));
            Assert.Equal(true, this.Callback("SaveNewVersion", "getEnabled"));
        }

        [Fact]
        public void FitTableMovesTheRowsThatDoNotFitToACopyOfTheSlide()
        {
            this.Select(this.Shape(3, "Table 2"));
            // Slide 3 keeps the header and two rows; the row left over goes to a new slide 4 under
            // a copy of the header.
            TableTools.FitTable(this.Shape(3, "Table 2").Table, this.Deck.Slides[3], 2, true, 1);
            Assert.Equal(new[] { "Region", "North", "South" }, this.Shape(3, "Table 2").Table.Rows.Select(r => r.Cells[1].Shape.TextFrame.TextRange.Text));
            Assert.Equal(new[] { "Region", "East" }, this.Shape(4, "Table 2").Table.Rows.Select(r => r.Cells[1].Shape.TextFrame.TextRange.Text));
        }

        [Fact]
        public void ConvertTableMakesABoxACellInItsPlace()
        {
            this.Select(this.Shape(3, "Table 2"));
            this.Click("ConvertTable");
            // Skip(1) passes over the slide title; 3 columns by 4 rows give 12 boxes.
            Shape[] boxes = this.Deck.Slides[3].Shapes.Cast<Shape>().Skip(1).ToArray();
            Assert.Equal(12, boxes.Length);
            Shape north2025 = boxes.Single(b => b.TextFrame.TextRange.Text == "12");
            // A box takes its cell's place: the table sits at left 60 with a first column 200
            // wide, as the next test shows, so the second column starts at 260.
            Assert.Equal(new[] { 260f, 180f, 120f, 30f }, new[] { north2025.Left, north2025.Top, north2025.Width, north2025.Height });
            Assert.Equal(MsoTriState.msoTrue, boxes[0].TextFrame.TextRange.Font.Bold);
        }

        [Fact]
        public void FormatTableGivesTheNextSlidesTablesThisOnesLayout()
        {
            Shape origin = this.Shape(3, "Table 2");
            // The duplicate slide carries a copy of the table, which is then moved, narrowed and
            // unbolded.
            Shape next = this.Deck.Slides[3].Duplicate()[1].Shapes[2];
            next.Left = 10;
            next.Table.Columns[1].Width = 50;
            next.Table.Rows[1].Cells[1].Shape.TextFrame.TextRange.Font.Bold = MsoTriState.msoFalse;

            TableTools.FormatTable(origin, 3, this.Deck.Slides, 1, 1);
            // Restored from slide 3's table: left 60 and first column 200.
            Assert.Equal(new[] { 60f, 200f }, new[] { next.Left, next.Table.Columns[1].Width });
            Assert.Equal(MsoTriState.msoTrue, next.Table.Rows[1].Cells[1].Shape.TextFrame.TextRange.Font.Bold);
        }
    }
}
