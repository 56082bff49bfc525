/*
 * Drives the ribbon's text buttons by selecting shapes and clicking button ids, then reads the
 * results back from the boxes on slide 2 and the table on slide 3. The results checked are
 * vertical anchors, internal margins, paragraph spacing, collapsed double blanks, one box per
 * paragraph, merged boxes and emptied text.
 */
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;

namespace Veldato.Tests
{
    /// <summary>The text tools of the ribbon, on the boxes of slide 2 and the table of slide 3.</summary>
    public class TextToolsTests : AddInTest
    {
        private readonly Shape box;
        private readonly Shape table;

        /// <summary>
        /// xUnit makes a new instance for every test, so these shapes are looked up again before
        /// each one.
        /// </summary>
        public TextToolsTests()
        {
            this.box = this.Shape(2, "Rectangle 2");
            this.table = this.Shape(3, "Table 2");
        }

        [Theory]
        [InlineData("TextAlignTop", MsoVerticalAnchor.msoAnchorTop)]
        [InlineData("TextAlignMiddle", MsoVerticalAnchor.msoAnchorMiddle)]
        [InlineData("TextAlignBottom", MsoVerticalAnchor.msoAnchorBottom)]
        public void TextAlignSetsTheAnchorOfShapesAndTableCells(string id, MsoVerticalAnchor anchor)
        {
            // The anchor is first set away from the target (top when the target is bottom, bottom
            // otherwise), so the assertion proves the click changed it.
            this.box.TextFrame.VerticalAnchor = MsoVerticalAnchor.msoAnchorBottom == anchor ? MsoVerticalAnchor.msoAnchorTop : MsoVerticalAnchor.msoAnchorBottom;
            this.Select(this.box);
            this.Click(id);
            Assert.Equal(anchor, this.box.TextFrame.VerticalAnchor);

            this.Select(this.table);
            this.Click(id);
            // For the table, only the cells of row 4 are checked.
            Assert.All(this.table.Table.Rows[4].Cells, c => Assert.Equal(anchor, c.Shape.TextFrame.VerticalAnchor));
        }

        [Fact]
        public void InternalMarginsAreRemovedThenIncreasedOnTheSidesTheSettingsName()
        {
            this.Select(this.box);
            this.Click("RemoveInternalMargins");
            this.AddIn.ShapesFunctionsSettings.IncreaseMarginLeft = false;
            // Removing sets every margin to 0, so the increase shows as 1 on each side it touches.
            // With IncreaseMarginLeft off, the left margin stays at 0.
            this.Click("IncreaseInternalMargins");
            TextFrame frame = this.box.TextFrame;
            Assert.Equal(new[] { 1f, 0f, 1f, 1f }, new[] { frame.MarginTop, frame.MarginLeft, frame.MarginBottom, frame.MarginRight });
        }

        [Fact]
        public void ParagraphSpaceGrowsAndShrinksToZero()
        {
            this.Select(this.box);
            this.Click("IncreaseSpace");
            Assert.Equal(1, this.box.TextFrame.TextRange.ParagraphFormat.SpaceAfter);
            this.Click("DecreaseSpace");
            // Two decreases from 1 end at 0, not below.
            this.Click("DecreaseSpace");
            Assert.Equal(0, this.box.TextFrame.TextRange.ParagraphFormat.SpaceAfter);
        }

        [Fact]
        public void DoubleBlanksGoOnThisSlideOrOnAllSlides()
        {
            Shape cell = this.table.Table.Rows[2].Cells[1].Shape;
            cell.TextFrame.TextRange.Text = "North  and   south\r\rEast \vwest";

            // The slide overload reaches only slide 2. Its boxes lose their double blanks, while
            // the cell on slide 3 keeps them.
            PresentationTools.RemoveDoubleBlank(this.Deck.Slides[2]);
            Assert.Equal("First box\rwith two paragraphs", this.box.TextFrame.TextRange.Text);
            Assert.Equal("Too many blanks\rSecond paragraph\rThird paragraph", this.Shape(2, "TextBox 5").TextFrame.TextRange.Text);
            Assert.Equal("North  and   south\r\rEast \vwest", cell.TextFrame.TextRange.Text);

            // The whole-deck overload also reaches table cells. It collapses runs of spaces to one
            // but keeps the doubled paragraph break and the space before the vertical tab.
            PresentationTools.RemoveDoubleBlank(this.Deck.Slides);
            Assert.Equal("North and south\r\rEast \vwest", cell.TextFrame.TextRange.Text);
        }

        [Fact]
        public void SplitInBoxesMakesOneStackedTextboxAParagraph()
        {
            Shape source = this.Shape(2, "TextBox 5");
            this.Select(source);
            this.Click("SplitInBoxes");
            Assert.Equal(false, this.Callback("SplitInBoxes", "getEnabled"));

            Shape[] boxes = this.Deck.Slides[2].Shapes.Cast<Shape>().Where(s => s.Type == MsoShapeType.msoTextBox).ToArray();
            // No blank cleanup runs here, so the first box keeps the doubled spaces. Each
            // paragraph becomes one text box, in order.
            Assert.Equal(new[] { "Too  many   blanks", "Second paragraph", "Third paragraph" }, boxes.Select(b => b.TextFrame.TextRange.Text));
            Assert.Equal(380, boxes[0].Top);
            // The boxes are stacked with no gap, each starting where the one above ends.
            Assert.Equal(boxes[0].Top + boxes[0].Height, boxes[1].Top);
            Assert.All(boxes, b => Assert.Equal(400, b.Width));
        }

        [Fact]
        public void MergeBoxesJoinsTheTextsFromTheTopIntoTheFirstBoxPlace()
        {
            Shape lower = this.Shape(2, "Rectangle 3");
            // Rectangle 3 is selected first, yet its text comes last, because the merge takes the
            // texts from the top down rather than in selection order.
            this.Select(lower, this.box);
            this.Click("MergeBoxes");

            // The merged box is taken as the last shape on the slide.
            Shape merged = this.Deck.Slides[2].Shapes[this.Deck.Slides[2].Shapes.Count];
            Assert.Equal("First  box\rwith two paragraphs\rSecond box", merged.TextFrame.TextRange.Text);
            Assert.Equal(new[] { 60f, 150f, 180f }, new[] { merged.Left, merged.Top, merged.Width });
            Assert.DoesNotContain(this.box, this.Deck.Slides[2].Shapes.Cast<Shape>());
            Assert.DoesNotContain(lower, this.Deck.Slides[2].Shapes.Cast<Shape>());
        }

        [Fact]
        public void EmptyTextClearsEverySelectedShape()
        {
            Shape other = this.Shape(2, "Rectangle 3");
            this.Select(this.box, other);
            this.Click("EmptyText");
            Assert.Equal(MsoTriState.msoFalse, this.box.TextFrame.HasText);
            Assert.Equal(MsoTriState.msoFalse, other.TextFrame.HasText);
        }
    }
}
