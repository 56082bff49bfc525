/*
 * Static text tools for PowerPoint shape ranges. EditSpace nudges the space after paragraphs.
 * SplitInBoxes turns each paragraph of a text shape into its own text box, stacked down from where
 * the old shape was. MergeBoxes joins the text of several text shapes into one box. Split and
 * merge read formatting with ShapeProperties.PickParameters before deleting the source shapes,
 * then apply it with SetParameters to the new boxes.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Collections.Generic;

namespace Veldato
{
    static class TextTools
    {
        /// <summary>
        /// Direction of the change made by EditSpace.
        /// </summary>
        public enum Editing
        {
            Increase,
            Decrease
        }

        /// <summary>
        /// For each shape holding a table, SpaceAfter changes by one in every cell; for other
        /// shapes with a text frame, it changes on the whole text. Shapes with neither are left
        /// alone.
        /// </summary>
        public static void EditSpace(ShapeRange shapeRange, Editing editing)
        {
            for (int i = 1; i <= shapeRange.Count; i++)
            {
                
                if (shapeRange[i].HasTable == MsoTriState.msoTrue)
                {
                    foreach (Row row in shapeRange[i].Table.Rows)
                    {

                        foreach (Cell cell in row.Cells)
                        {
                            switch (editing)
                            {
                                case Editing.Increase:
                                    cell.Shape.TextFrame.TextRange.ParagraphFormat.SpaceAfter += 1;

                                    break;
                                case Editing.Decrease:
                                    // Decrease acts only on values above zero, so 3 becomes 2
                                    // while 0 stays 0.
                                    if (cell.Shape.TextFrame.TextRange.ParagraphFormat.SpaceAfter > 0)
                                    {
                                        cell.Shape.TextFrame.TextRange.ParagraphFormat.SpaceAfter -= 1;
                                    }
                                    break;
                            }
                        }
                    }
                }

                else if (shapeRange[i].HasTextFrame == MsoTriState.msoTrue)
                {
                    switch (editing)
                    {
                        case Editing.Increase:
                            shapeRange[i].TextFrame.TextRange.ParagraphFormat.SpaceAfter += 1;
                            break;
                        case Editing.Decrease:
                            if (shapeRange[i].TextFrame.TextRange.ParagraphFormat.SpaceAfter > 0)
                            {
                                shapeRange[i].TextFrame.TextRange.ParagraphFormat.SpaceAfter -= 1;
                            }
                            break;
                    }
                }
                
            }
        }

        public static void SplitInBoxes(ShapeRange shapeRange, Slide slide)
        {
            foreach (Shape shape in shapeRange)
            {
                if (shape.HasTextFrame == MsoTriState.msoTrue)
                {
                    List<string> usedParagraphs = new List<string>();
                    ShapeProperties shapeProperties = new ShapeProperties();
                    Dictionary<string, bool> parameterDict = new Dictionary<string, bool>();

                    parameterDict.Add("shapePosition", false);               // position
                    parameterDict.Add("shapeSize", false);                   // size
                    parameterDict.Add("autoShapeType", true);               // autoshape type
                    parameterDict.Add("fillColor", true);                   // fill color
                    parameterDict.Add("lineStyle", true);                  // line style
                    parameterDict.Add("textStyle", true);                   // text style
                    parameterDict.Add("anchor", true);                      // text anchor
                    parameterDict.Add("margins", true);                     // text margins
                    parameterDict.Add("lineSpacing", true);                 // line spacing
                    parameterDict.Add("bullets", true);                     // bullets

                    // The paragraph count is taken through TextFrame2, while each text is read
                    // through TextFrame by its 1-based index.
                    for (int i = 1; i <= shape.TextFrame2.TextRange.Paragraphs[-1, -1].Count; i++)
                    {
                        usedParagraphs.Add(shape.TextFrame.TextRange.Paragraphs(i).Text);
                    }

                    // Formatting, left, top and width are captured here because the shape is
                    // deleted next.
                    shapeProperties.PickParameters(shape, parameterDict);
                    float shapeLeft = shape.Left;
                    float shapeTop = shape.Top;
                    float shapeWidth = shape.Width;

                    shape.Delete();

                    for (int i = 0; i < usedParagraphs.Count; i++)
                    {
                        // Height 0 with the running top stacks the boxes downward from the old
                        // shape's top.
                        Shape newShape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, shapeLeft, shapeTop, shapeWidth, 0);
                        newShape.TextFrame.TextRange.Text = usedParagraphs[i].Trim();
                        shapeProperties.SetParameters(newShape, parameterDict);
                        // The top advances even for a box that is deleted just below, so a blank
                        // paragraph still leaves a gap: paragraphs "A", "", "B" give boxes for A
                        // and B with the empty box's height between them.
                        shapeTop += newShape.Height;

                        // Paragraphs that are empty after Trim give boxes without text, and these
                        // are removed.
                        if (newShape.TextFrame.HasText != MsoTriState.msoTrue)
                        {
                            newShape.Delete();
                        }

                    }
                }
            }
        }

        public static void MergeBoxes(ShapeRange shapeRange, Slide slide)
        {
            // Narrows the range to its text shapes by reselecting: the selection is cleared, then
            // each text shape is added with Select(msoFalse), which adds to the selection rather
            // than replacing it.
            Globals.ThisAddIn.Application.ActiveWindow.Selection.Unselect();

            for (int i = 1; i <= shapeRange.Count; i++)
            {
                if (shapeRange[i].HasTextFrame == MsoTriState.msoTrue)
                {
                    shapeRange[i].Select(MsoTriState.msoFalse);
                }
            }

            // If the range holds no text shape, nothing is left selected as shapes and nothing is
            // merged.
            if (Globals.ThisAddIn.Application.ActiveWindow.Selection.Type != PpSelectionType.ppSelectionShapes)
            {
                return;
            }
            shapeRange = Globals.ThisAddIn.Application.ActiveWindow.Selection.ShapeRange;

            List<string> usedParagraphs = new List<string>();
            // Holds indices into shapeRange in the order SortShapesByPosition gives for SortTop.
            // The texts are taken in that order, and the formatting and the new box's place come
            // from its first shape.
            List<int> sortedRange = CommonTools.SortShapesByPosition(shapeRange, CommonTools.SortOrderType.SortTop);

            for (int i = 0; i < shapeRange.Count; i++)
            {
                usedParagraphs.Add(shapeRange[sortedRange[i]].TextFrame.TextRange.Text);
            }
            ShapeProperties shapeProperties = new ShapeProperties();
            Dictionary<string, bool> parameterDict = new Dictionary<string, bool>();

            parameterDict.Add("shapePosition", false);              // position
            parameterDict.Add("shapeSize", false);                  // size
            parameterDict.Add("autoShapeType", true);               // autoshape type
            parameterDict.Add("fillColor", true);                   // fill color
            parameterDict.Add("lineStyle", true);                  // line style
            parameterDict.Add("textStyle", true);                   // text style
            parameterDict.Add("anchor", true);                      // text anchor
            parameterDict.Add("margins", true);                     // text margins
            parameterDict.Add("lineSpacing", true);                 // line spacing
            // Unlike in SplitInBoxes, bullets are not copied here.
            parameterDict.Add("bullets", false);                     // bullets

            shapeProperties.PickParameters(shapeRange[sortedRange[0]], parameterDict);

            float shapeLeft = shapeRange[sortedRange[0]].Left;
            float shapeTop = shapeRange[sortedRange[0]].Top;
            float shapeWidth = shapeRange[sortedRange[0]].Width;

            // All merged shapes are deleted before the new box is added at the first shape's left
            // and top, with its width.
            shapeRange.Delete();
            Shape newShape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, shapeLeft, shapeTop, shapeWidth, 0);

            // Texts are trimmed and joined with "\r\n", with none after the last: "Title " and "
            // Body" become "Title\r\nBody".
            for (int i = 0; i < usedParagraphs.Count; i++)
            {
                newShape.TextFrame.TextRange.Text += usedParagraphs[i].Trim();
                newShape.TextFrame.TextRange.Text += (i == usedParagraphs.Count - 1) ? "" : "\r\n";

            }

            // Formatting is applied once, after all text has been appended.
            shapeProperties.SetParameters(newShape, parameterDict);

        }
    }

}
