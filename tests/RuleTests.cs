/*
 * Calls the add-in's helpers directly with chosen input: shape sorting, the save-as file type
 * lookup, slide ID differences, version naming, and picking and setting shape properties.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;

namespace Veldato.Tests
{
    /// <summary>The rules the jobs rest on.</summary>
    public class RuleTests : AddInTest
    {
        [Theory]
        [InlineData((int)CommonTools.SortOrderType.SortTop, new[] { 2, 3, 1 })]
        [InlineData((int)CommonTools.SortOrderType.SortBottom, new[] { 1, 3, 2 })]
        [InlineData((int)CommonTools.SortOrderType.SortLeft, new[] { 3, 1, 2 })]
        [InlineData((int)CommonTools.SortOrderType.SortRight, new[] { 2, 1, 3 })]
        public void SortShapesByPositionGivesTheRangeIndexesInOrder(int order, int[] expected)
        {
            // Box 1 sits at 200, 300, box 2 at 400, 10, box 3 at 20, 150, all 10 by 10. By top,
            // 10, 150 and 300 give 2, 3, 1; by left, 20, 200 and 400 give 3, 1, 2; bottom and
            // right run from the largest down.
            this.Select(this.AddBox(200, 300, 10, 10), this.AddBox(400, 10, 10, 10), this.AddBox(20, 150, 10, 10));
            Assert.Equal(expected, CommonTools.SortShapesByPosition(this.Deck.Windows[1].Selection.ShapeRange, (CommonTools.SortOrderType)order));
        }

        [Theory]
        [InlineData(1, PpSaveAsFileType.ppSaveAsOpenXMLPresentation)]
        [InlineData(4, PpSaveAsFileType.ppSaveAsPDF)]
        [InlineData(26, PpSaveAsFileType.ppSaveAsOpenXMLPicturePresentation)]
        [InlineData(28, PpSaveAsFileType.ppSaveAsOpenDocumentPresentation)]
        [InlineData(5, PpSaveAsFileType.ppSaveAsExternalConverter)]
        public void SaveAsIndexesMapToFileTypesAndTheRestToUnsupported(int index, PpSaveAsFileType expected)
        {
            // Index 5 has no type of its own and comes back as the external converter type.
            Assert.Equal(expected, PresentationTools.GetFileTypeBySaveAsIndex(index));
        }

        [Fact]
        public void SlidesDiffListKeepsTheIdsOfTheSlidesNotSelected()
        {
            this.Deck.Slides.Range(new[] { 1, 3 }).Select();
            // Slides 1 and 3 are selected, leaving slide 2, whose ID is 257; both helpers must
            // give the same list.
            Assert.Equal(new[] { 257 }, PresentationTools.GetSlidesDiffList(this.Deck.Slides, this.Deck.Windows[1].Selection.SlideRange));
            Assert.Equal(new[] { 257 }, CommonTools.SlidesDiffList(this.Deck.Slides, this.Deck.Windows[1].Selection.SlideRange));
        }

        [Fact]
        public void NewVersionCarriesTheVersionNumberOverTenAndWarnsWithoutOne()
        {
            // The two-digit number carries from 09 to 10, keeping the V and the rest of the name.
            this.Deck.SaveAs(Path.Combine(this.Folder, "Budget V09 final.pptx"));
            Assert.Equal(true, this.Callback("SaveNewVersion", "getEnabled"));
            PresentationTools.SaveNewVersion(this.PowerPoint);
            Assert.Equal("Budget V10 final.pptx", this.Deck.Name);

            this.Deck.SaveAs(Path.Combine(this.Folder, "Budget.pptx"));
            Assert.Equal(false, this.Callback("SaveNewVersion", "getEnabled"));
            // Without a version number the button is disabled, and a click brings up a message
            // whose OK leaves the deck name unchanged.
            this.AnswerDialogs("OK");
            this.Click("SaveNewVersion");
            Assert.Equal("Budget.pptx", this.Deck.Name);
        }

        [Fact]
        public void ShapePropertiesSetOnlyWhatWasPickedAndChecked()
        {
            Shape model = this.Shape(2, "Rectangle 3");
            Shape target = this.Shape(2, "Rectangle 2");
            model.TextFrame.TextRange.Font.Size = 30;
            model.TextFrame.MarginLeft = 20;
            // Fill and margins are picked and set; text style and position are not.
            Dictionary<string, bool> parameters = new Dictionary<string, bool> { { "fillColor", true }, { "textStyle", false }, { "margins", true }, { "shapePosition", false } };
            ShapeProperties properties = new ShapeProperties();
            properties.PickParameters(model, parameters);
            properties.SetParameters(target, parameters);
            // The target takes the fill and the 20-point left margin but keeps its 18-point font
            // and its left of 60.
            Assert.Equal(new object[] { model.Fill.ForeColor.RGB, 20f, 18f, 60f }, new object[] { target.Fill.ForeColor.RGB, target.TextFrame.MarginLeft, target.TextFrame.TextRange.Font.Size, target.Left });

            // Ticking text style only when setting has no effect, since no font was picked: the
            // size stays 18.
            parameters["textStyle"] = true;
            properties.SetParameters(target, parameters);
            Assert.Equal(18f, target.TextFrame.TextRange.Font.Size);
        }
    }
}
