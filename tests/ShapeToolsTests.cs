/*
 * Runs each shape tool on the sample's slide 2 and checks the resulting positions, sizes and
 * formats against worked numbers; some tests add boxes or clear the slide first. xUnit builds a
 * new instance for each test, so the constructor fetches the two rectangles afresh every time. The
 * SelectSame tests take their cases from Criteria, each pairing a ribbon id with an action that
 * makes one shape match another in that respect only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;

namespace Veldato.Tests
{
    /// <summary>The shape tools of the ribbon, on slide 2: Rectangle 2 at 60, 150 (180 x 90), Rectangle 3 at 300, 200 (150 x 120).</summary>
    public class ShapeToolsTests : AddInTest
    {
        private readonly Shape first;
        private readonly Shape second;

        public ShapeToolsTests()
        {
            this.first = this.Shape(2, "Rectangle 2");
            this.second = this.Shape(2, "Rectangle 3");
        }

        [Fact]
        public void SameHeightAndWidthTakeTheLastSelectedShapes()
        {
            this.Select(this.first, this.second);
            // The last selected shape, Rectangle 3 at 150 by 120, is the reference: Rectangle 2
            // takes height 120 and keeps width 180.
            this.Click("SameHeight");
            Assert.Equal(new[] { 120f, 180f }, new[] { this.first.Height, this.first.Width });
            this.Click("SameWidth");
            // SameWidth then gives it width 150, so both end at 150 by 120.
            Assert.Equal(new[] { 120f, 150f }, new[] { this.first.Height, this.first.Width });
            Assert.Equal(new[] { 120f, 150f }, new[] { this.second.Height, this.second.Width });
        }

        [Theory]
        [InlineData("TouchUp", "Rectangle 3", 300, 240)]
        [InlineData("TouchDown", "Rectangle 2", 60, 110)]
        [InlineData("TouchLeft", "Rectangle 3", 240, 200)]
        [InlineData("TouchRight", "Rectangle 2", 120, 150)]
        [InlineData("TouchUp", "Rectangle 3", 300, 290, 170)]
        public void TouchStacksTheShapesAgainstTheFirstInThatDirection(string id, string moved, float left, float top, float overlappingBoxTop = 0)
        {
            // The shape farthest in the touch direction stays and the other closes up against it.
            // TouchUp brings Rectangle 3 to top 240, the bottom of Rectangle 2 (150 + 90), and
            // TouchLeft to left 240 (60 + 180). TouchDown and TouchRight move Rectangle 2 instead,
            // to top 110 (200 - 90) and left 120 (300 - 180). With the extra box, tops sort 150,
            // 170, 200: the box moves to 240, and its height of 50 puts Rectangle 3 at 290.
            this.Select(this.first, this.second);
            if (overlappingBoxTop > 0)
            {
                // A third box, 50 high, sorted between the two and overlapping both: each still touches the one before it
                this.AddBox(100, overlappingBoxTop, 100, 50).Select(MsoTriState.msoFalse);
            }
            this.Click(id);
            Assert.Equal(new[] { left, top }, new[] { this.Shape(2, moved).Left, this.Shape(2, moved).Top });
        }

        [Theory]
        [InlineData("IncreaseShapesVerticalSpace", 300, 203)]
        [InlineData("DecreaseShapesVerticalSpace", 300, 197)]
        [InlineData("IncreaseShapesHorizontalSpace", 303, 200)]
        [InlineData("DecreaseShapesHorizontalSpace", 297, 200)]
        public void SpaceBetweenShapesMovesAllButTheFirst(string id, float left, float top)
        {
            // The shapes are selected in reverse, yet Rectangle 2 stays put. The fixed shape is
            // the upper-left one, not the first selected, and the other moves by 3 points.
            this.Select(this.second, this.first);
            this.Click(id);
            Assert.Equal(new[] { 60f, 150f }, new[] { this.first.Left, this.first.Top });
            Assert.Equal(new[] { left, top }, new[] { this.second.Left, this.second.Top });
        }

        [Fact]
        public void SwapExchangesPositionsAroundTheSettingsHandles()
        {
            this.Select(this.first, this.second);
            // With the default handles the centres trade places: Rectangle 2's (150, 195) and
            // Rectangle 3's (375, 260). Rectangle 2 lands at 375 - 90 = 285 and 260 - 45 = 215.
            this.Click("Swap");
            Assert.Equal(new[] { 285f, 215f }, new[] { this.first.Left, this.first.Top });
            Assert.Equal(new[] { 75f, 135f }, new[] { this.second.Left, this.second.Top });

            this.AddIn.ShapesFunctionsSettings.SwapPositionHandleHorizontal = ShapesFunctionsSettings.HandleValues.Left;
            this.AddIn.ShapesFunctionsSettings.SwapPositionHandleVertical = ShapesFunctionsSettings.HandleValues.Bottom;
            // Now left edges and bottoms trade: lefts 285 and 75 swap, and bottoms 305 and 255
            // give tops 255 - 90 = 165 and 305 - 120 = 185.
            this.Click("Swap");
            Assert.Equal(new[] { 75f, 165f }, new[] { this.first.Left, this.first.Top });
            Assert.Equal(new[] { 285f, 185f }, new[] { this.second.Left, this.second.Top });
        }

        [Fact]
        public void OpacityStepsByATenthWithinBounds()
        {
            this.Select(this.second);
            // One step lowers the transparency by a tenth, to 0.4.
            this.Click("IncreaseOpacity");
            Assert.Equal(0.4f, this.second.Fill.Transparency, 3);
            // Eight steps up would reach 1.2, but the transparency stops at 1.
            for (int i = 0; i < 8; i++)
            {
                this.Click("DecreaseOpacity");
            }
            Assert.Equal(1f, this.second.Fill.Transparency, 3);
        }

        [Fact]
        public void RemoveOutlineHidesTheLines()
        {
            this.Select(this.first, this.second);
            this.Click("RemoveOutline");
            Assert.Equal(MsoTriState.msoFalse, this.first.Line.Visible);
            Assert.Equal(MsoTriState.msoFalse, this.second.Line.Visible);
        }

        [Fact]
        public void HiddenShapesComeBackSelectedWithShowAll()
        {
            this.Select(this.first, this.second);
            this.Click("HideShapes");
            Assert.Equal(MsoTriState.msoFalse, this.first.Visible);
            // Clearing the selection shows that ShowAll makes its own selection.
            this.Deck.Windows[1].Selection.Unselect();

            this.Click("ShowAllShapes");
            Assert.Equal(MsoTriState.msoTrue, this.first.Visible);
            // Only the shapes that had been hidden end up selected, not the rest of the slide.
            Assert.Equal(new[] { this.first, this.second }, this.Deck.Windows[1].Selection.ShapeRange.Cast<Shape>());
        }

        [Fact]
        public void RoundShapesUsesTheSettingsLevel()
        {
            this.Select(this.first);
            // The default level gives a corner adjustment of 0.2, and High below gives 0.3.
            this.Click("RoundShapes");
            Assert.Equal(MsoAutoShapeType.msoShapeRoundedRectangle, this.first.AutoShapeType);
            Assert.Equal(0.2f, this.first.Adjustments[1], 3);

            this.AddIn.ShapesFunctionsSettings.RoundedCornersLevel = ShapesFunctionsSettings.RoundedCornersLevelValues.High;
            this.Click("RoundShapes");
            Assert.Equal(0.3f, this.first.Adjustments[1], 3);
        }

        [Theory]
        [InlineData("ToggleAutoFit")]
        [InlineData("ToggleWordWrap")]
        [InlineData("ToggleLockRatio")]
        public void TogglesFlipFromTheFirstShape(string id)
        {
            Func<Shape, object> state = s => id == "ToggleAutoFit" ? (object)s.TextFrame.AutoSize : id == "ToggleWordWrap" ? (object)s.TextFrame.WordWrap : s.LockAspectRatio;
            this.first.LockAspectRatio = MsoTriState.msoTrue;
            this.first.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
            this.first.TextFrame.WordWrap = MsoTriState.msoFalse;
            // Known start values make the flip checkable whatever the sample held.
            object before = state(this.first);
            this.Select(this.first, this.second);

            this.Click(id);
            // The first shape's state flips and the second is given that same value; the second
            // click flips both back.
            Assert.NotEqual(before, state(this.first));
            Assert.Equal(state(this.first), state(this.second));
            this.Click(id);
            Assert.Equal(before, state(this.first));
        }

        [Fact]
        public void RemoveShapeEffectsTakesAllShapesOfTheSlideWithoutSelection()
        {
            Shape oval = this.Shape(2, "Oval 4");
            // With nothing selected the tool works on every shape of the slide in view, so slide 2
            // is brought into view.
            this.Deck.Windows[1].View.GotoSlide(2);
            this.Click("RemoveShapeEffects");
            Assert.Equal(MsoTriState.msoFalse, oval.Effects.Shadow);
            Assert.Equal(0, oval.Effects.Glow);
        }

        [Fact]
        public void CopyToAllSlidesPastesOnEveryOtherSlide()
        {
            this.Select(this.first);
            PresentationTools.CopyToAllSlides(this.Deck.Windows[1].Selection, this.Deck.Slides, true);
            // The test expects slide 1 to keep its two shapes and slide 3 to go from title and
            // table to three, with the copy at the original left of 60.
            Assert.Equal(new[] { 2, 6, 3 }, this.Deck.Slides.Cast<Slide>().Select(s => s.Shapes.Count));
            Assert.Equal(60, this.Shape(3, "Rectangle 2").Left);
        }

        [Fact]
        public void ProgressIndicatorsDrawHarveyBallsAndBars()
        {
            this.Select(this.first);
            this.Click("HalfHB");
            // The new indicator is the last shape on the slide.
            Shape ball = this.Deck.Slides[2].Shapes[this.Deck.Slides[2].Shapes.Count];
            Assert.Equal(MsoShapeType.msoGroup, ball.Type);
            Assert.Equal(MsoAutoShapeType.msoShapePie, ball.GroupItems[2].AutoShapeType);
            // The pie's angles of 270 and 450 are half a turn apart, for a half ball.
            Assert.Equal(new[] { 270f, 450f }, new[] { ball.GroupItems[2].Adjustments[1], ball.GroupItems[2].Adjustments[2] });

            this.Click("FullPB");
            Shape bar = this.Deck.Slides[2].Shapes[this.Deck.Slides[2].Shapes.Count];
            Assert.Equal(MsoTriState.msoTrue, bar.Fill.Visible);
            Assert.Equal(50, bar.Width);

            DrawingTools.ProgressIndicator(this.Deck.Slides[2], 30, DrawingTools.ProgressType.ProgressBar);
            Shape custom = this.Deck.Slides[2].Shapes[this.Deck.Slides[2].Shapes.Count];
            // At 30 percent the inner bar is 15 wide, three tenths of the full 50.
            Assert.Equal(15, custom.GroupItems[2].Width);
        }

        public static IEnumerable<object[]> Criteria()
        {
            Action<Shape, Shape> font = (from, to) => to.TextFrame.TextRange.Font.Name = from.TextFrame.TextRange.Font.Name;
            yield return new object[] { "AutoShapeType", (Action<Shape, Shape>)((from, to) => to.AutoShapeType = from.AutoShapeType) };
            yield return new object[] { "ShapeSize", (Action<Shape, Shape>)((from, to) => { to.Width = from.Width; to.Height = from.Height; }) };
            yield return new object[] { "ShapeHeight", (Action<Shape, Shape>)((from, to) => to.Height = from.Height) };
            yield return new object[] { "ShapeWidth", (Action<Shape, Shape>)((from, to) => to.Width = from.Width) };
            yield return new object[] { "FillColor", (Action<Shape, Shape>)((from, to) => to.Fill.ForeColor.RGB = from.Fill.ForeColor.RGB) };
            yield return new object[] { "FontType", font };
            yield return new object[] { "FontSize", (Action<Shape, Shape>)((from, to) => to.TextFrame.TextRange.Font.Size = from.TextFrame.TextRange.Font.Size) };
            yield return new object[] { "FontColor", (Action<Shape, Shape>)((from, to) => to.TextFrame.TextRange.Font.Color.RGB = from.TextFrame.TextRange.Font.Color.RGB) };
            yield return new object[] { "Text", (Action<Shape, Shape>)((from, to) => to.TextFrame.TextRange.Text = from.TextFrame.TextRange.Text) };
            yield return new object[] { "LineWeight", (Action<Shape, Shape>)((from, to) => to.Line.Weight = from.Line.Weight) };
            yield return new object[] { "LineColor", (Action<Shape, Shape>)((from, to) => to.Line.ForeColor.RGB = from.Line.ForeColor.RGB) };
            yield return new object[] { "DashStyle", (Action<Shape, Shape>)((from, to) => to.Line.DashStyle = from.Line.DashStyle) };
        }

        [Theory]
        [MemberData(nameof(Criteria))]
        public void SelectSameAddsTheShapesAlikeInOneCriterion(string id, Action<Shape, Shape> makeAlike)
        {
            // Clearing slide 2 leaves the three new boxes as the only candidates.
            foreach (Shape shape in this.Deck.Slides[2].Shapes)
            {
                shape.Delete();
            }
            Shape model = this.AddBox(10, 10, 100, 50, "model");
            Shape alike = this.AddBox(200, 10, 60, 30, "other");
            Shape other = this.AddBox(400, 10, 60, 30, "other");
            // Both boxes differ from the model in every criterion and match each other in all but
            // their text, which the next line sets apart.
            foreach (Shape shape in new[] { alike, other })
            {
                shape.AutoShapeType = MsoAutoShapeType.msoShapeOval;
                shape.Fill.ForeColor.RGB = 255;
                shape.Line.ForeColor.RGB = 255;
                shape.Line.Weight = 3;
                shape.Line.DashStyle = MsoLineDashStyle.msoLineDash;
                shape.TextFrame.TextRange.Font.Name = "Arial";
                shape.TextFrame.TextRange.Font.Size = 10;
                shape.TextFrame.TextRange.Font.Color.RGB = 255;
            }
            other.TextFrame.TextRange.Text = "another";
            // After this, only the alike box matches the model in the criterion under test, so it
            // alone should join the selection.
            makeAlike(model, alike);
            this.Select(model);

            this.Click(id);
            Assert.Equal(new[] { model, alike }, this.Deck.Windows[1].Selection.ShapeRange.Cast<Shape>());
        }

        [Fact]
        public void SelectSameByFontFromAPictureAddsNoShape()
        {
            // A picture has no text to take a font from, so the selection keeps only the picture.
            Shape picture = this.Shape(2, "Picture 6");
            this.Select(picture);
            this.Click("FontType");
            Assert.Equal(new[] { picture }, this.Deck.Windows[1].Selection.ShapeRange.Cast<Shape>());
        }
    }
}
