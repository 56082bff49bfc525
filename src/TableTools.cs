/*
 * Static helpers that edit PowerPoint tables through the Interop object model. FitTable splits one
 * table between the active slide and a duplicate of it, and ConvertTable replaces a table with one
 * rectangle per distinct cell. FormatTable aligns tables on following slides to an origin table,
 * and CycleTable runs an action on each cell. Cell formatting is copied in two steps:
 * PickParameters on a source shape with a flag dictionary, then SetParameters on a target.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;

namespace Veldato
{
    static class TableTools
    {

       public static void FitTable(Table table, Slide activeSlide, int rowsCount, bool keepHeaders, int headerRows)
        {
            // Duplicate returns a SlideRange; item 1 is the copy, which will keep the rows cut
            // from the original.
            Slide tempSlide = activeSlide.Duplicate()[1];
            string tableName = table.Parent.Name;

            // From here rowsCount includes the header rows: rowsCount 4 with keepHeaders true and
            // headerRows 1 becomes 5.
            rowsCount = keepHeaders ? rowsCount + headerRows : rowsCount;

            // Rows are deleted from the last one upward so the indices still to be visited stay
            // valid; the original keeps rows 1 to rowsCount.
            for (int i = table.Rows.Count; i > rowsCount; i--)
            {
                table.Rows[i].Delete();

            }

            foreach (Shape originShape in tempSlide.Shapes)
            {
                // The copy's table is found by the shape name read from table.Parent before any
                // rows were deleted.
                if (originShape.HasTable == MsoTriState.msoTrue && originShape.Name == tableName)
                {
                    // Deletes rows rowsCount down to i+1 in the copy. With 10 rows, rowsCount 5
                    // and one header row, rows 5 to 2 go, and the copy keeps row 1 plus former
                    // rows 6 to 10.
                    for (int i = keepHeaders ? headerRows : 0, j = rowsCount; j > i; j--)
                    {
                        originShape.Table.Rows[j].Delete();
                    }
                }
            }

        }

        public static void ConvertTable(Shape tableShape, Slide slide)
        {
            Table table = tableShape.Table;

            ShapeProperties shapeProperties = new ShapeProperties();
            Dictionary<string, bool> parameterDict = new Dictionary<string, bool>();

            // Position and size are among the picked flags; shape type and line style are not.
            parameterDict.Add("shapePosition", true);               // position
            parameterDict.Add("shapeSize", true);                   // size
            parameterDict.Add("autoShapeType", false);               // autoshape type
            parameterDict.Add("fillColor", true);                   // fill color
            parameterDict.Add("lineStyle", false);                  // line style
            parameterDict.Add("textStyle", true);                   // text style
            parameterDict.Add("anchor", true);                      // text anchor
            parameterDict.Add("margins", true);                     // text margins
            parameterDict.Add("lineSpacing", true);                 // line spacing
            parameterDict.Add("bullets", true);                     // bullets

            List<string> usedCells = new List<string>();

            foreach (Row row in table.Rows)
            {
                foreach (Cell cell in row.Cells)
                {
                    // Cells whose shapes report the same height, width, top and left give the same
                    // key, such as "40;120;100;50", so only the first of them is converted.
                    string cellSignature = cell.Shape.Height.ToString() + ";"
                        + cell.Shape.Width.ToString() + ";"
                        + cell.Shape.Top.ToString() + ";"
                        + cell.Shape.Left.ToString();

                    if (!usedCells.Contains(cellSignature))
                    {
                        usedCells.Add(cellSignature);
                        shapeProperties.PickParameters(cell.Shape, parameterDict);

                        // Created at 1,1 with size 1 by 1, then passed to SetParameters with the
                        // position and size flags set.
                        Shape newShape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 1, 1, 1, 1);
                        newShape.TextFrame.TextRange.Text = cell.Shape.TextFrame.TextRange.Text;
                        shapeProperties.SetParameters(newShape, parameterDict);
                    }

                }
            }

            // Removed only after every cell has been read.
            tableShape.Delete();

        }

        public static void FormatTable(Shape originShape, int activeSlideNumber, Slides slides, int repeats, int headersRowCount)
        {
            Table originTable = originShape.Table;

            float originShapeTop = originShape.Top;
            float originShapeLeft = originShape.Left;

            ShapeProperties shapeProperties = new ShapeProperties();
            Dictionary<string, bool> parameterDict = new Dictionary<string, bool>();
            parameterDict.Add("shapePosition", false);               // position
            parameterDict.Add("shapeSize", false);                   // size
            parameterDict.Add("autoShapeType", false);               // autoshape type
            parameterDict.Add("fillColor", true);                    // fill color
            parameterDict.Add("lineStyle", false);                   // line style
            parameterDict.Add("textStyle", true);                    // text style (font name)
            parameterDict.Add("anchor", true);                       // text anchor
            parameterDict.Add("margins", true);                      // text margins
            parameterDict.Add("lineSpacing", true);                  // line spacing
            parameterDict.Add("bullets", true);                      // bullets

            // Visits slides activeSlideNumber+1 to activeSlideNumber+repeats, so 3 and 2 give
            // slides 4 and 5. On each slide, every table with as many columns as the origin is
            // moved to the origin's top and left.
            for (int i = activeSlideNumber + 1; i <= activeSlideNumber + repeats; i++)
            {

                foreach (Shape shape in slides[i].Shapes)

                    if (shape.HasTable == MsoTriState.msoTrue && shape.Table.Columns.Count == originTable.Columns.Count)
                    {
                        shape.Top = originShapeTop;
                        shape.Left = originShapeLeft;

                        // The first headersRowCount rows take the origin's heights; with zero,
                        // both this step and the header formatting below are skipped.
                        for (int j = 1; j <= headersRowCount; j++)
                        {
                            shape.Table.Rows[j].Height = originTable.Rows[j].Height;
                        }

                        for (int j = 1; j <= originTable.Columns.Count; j++)
                        {
                            shape.Table.Columns[j].Width = originTable.Columns[j].Width;

                            // Each header cell is picked from the origin and set on the matching
                            // target cell right away, so every target cell gets the format of its
                            // own row and column; position and size are not copied.
                            for (int k = 1; k <= headersRowCount; k++)
                            {
                                shapeProperties.PickParameters(originTable.Rows[k].Cells[j].Shape, parameterDict);
                                shapeProperties.SetParameters(shape.Table.Rows[k].Cells[j].Shape, parameterDict);
                            }
                        }
                    }
            }


        }

        /// <summary>
        /// Calls tableFunction once per cell, row by row, in Cells order within each row.
        /// </summary>
        public static void CycleTable(Table table, Action<Shape> tableFunction)
        {
            foreach (Row row in table.Rows)
            {
                foreach (Cell cell in row.Cells)
                {
                    tableFunction(cell.Shape);
                }
            }
        }
    }
}
