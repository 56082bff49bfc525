/*
 * Adds to the current PowerPoint selection every shape on a slide that shares one chosen property
 * with the first selected shape. The caller passes the selection's shape range, the slide to
 * search and a SelectionCriteria value. SelectSame walks the slide's shapes once, compares each
 * against that reference shape for the chosen property, and adds each match to the selection.
 * Nothing is kept between calls.
 */
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Veldato
{
    static class SelectionTools
    {
        #region Select Same
        /// <summary>
        /// Each value picks a single property to compare. ShapeSize needs both height and width to
        /// match, while ShapeHeight and ShapeWidth check only one dimension. The font and Text
        /// values apply only to shapes that have text frames.
        /// </summary>
        public enum SelectionCriteria
        {
            AutoShapeType,
            ShapeSize,
            ShapeHeight,
            ShapeWidth,
            FillColor,
            FontType,
            FontSize,
            FontColor,
            Text,
            LineWeight,
            LineColor,
            DashStyle
        }
        /// <summary>
        /// shapeRange must hold at least one shape, because shapeRange[1] is the reference for
        /// every comparison (COM collections start at 1). Any further shapes in the range are not
        /// used as references. The reference shape is on the slide too, so it matches itself and is
        /// selected again.
        /// </summary>
        public static void SelectSame(PowerPoint.ShapeRange shapeRange, PowerPoint.Slide activeSlide, SelectionCriteria criteria)
        {
            foreach (PowerPoint.Shape shape in activeSlide.Shapes)
            {
                // A continue inside this switch jumps to the next shape in the foreach, so a
                // mismatch leaves that shape unselected. A break only ends the switch.
                switch (criteria)
                {
                    case SelectionCriteria.AutoShapeType:
                        if (shape.AutoShapeType != shapeRange[1].AutoShapeType) continue;
                        // Passing msoFalse as Replace adds the shape to the existing selection
                        // instead of replacing it, so matches build up on top of what the user
                        // selected.
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        break;
                    case SelectionCriteria.ShapeSize:
                        // Heights and widths are compared with exact equality, so shapes whose
                        // sizes differ by any fraction of a point count as different.
                        if (shape.Height != shapeRange[1].Height || shape.Width != shapeRange[1].Width) continue;
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        break;
                    case SelectionCriteria.ShapeHeight:
                        if (shape.Height != shapeRange[1].Height) continue;
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        break;
                    case SelectionCriteria.ShapeWidth:
                        if (shape.Width != shapeRange[1].Width) continue;
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        break;
                    case SelectionCriteria.FillColor:
                        // Only the fill's foreground RGB value is compared, so the other fill
                        // settings play no part in the match.
                        if (shape.Fill.ForeColor.RGB != shapeRange[1].Fill.ForeColor.RGB) continue;
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        break;
                    case SelectionCriteria.FontType:
                        // Both shapes are checked for a text frame before TextFrame is read, and a
                        // shape without one is skipped. The font of each shape's whole text range
                        // is compared.
                        if (shape.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue || shapeRange[1].HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue) continue;
                        if (shape.TextFrame.TextRange.Font.Name != shapeRange[1].TextFrame.TextRange.Font.Name) continue;
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        break;
                    case SelectionCriteria.FontSize:
                        if (shape.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue || shapeRange[1].HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue) continue;
                        if (shape.TextFrame.TextRange.Font.Size != shapeRange[1].TextFrame.TextRange.Font.Size) continue;
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        break;
                    case SelectionCriteria.FontColor:
                        if (shape.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue || shapeRange[1].HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue) continue;
                        if (shape.TextFrame.TextRange.Font.Color.RGB != shapeRange[1].TextFrame.TextRange.Font.Color.RGB) continue;
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        break;
                    case SelectionCriteria.Text:
                        if (shape.HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue || shapeRange[1].HasTextFrame != Microsoft.Office.Core.MsoTriState.msoTrue) continue;
                        // The text must match exactly, including case, spaces and line breaks.
                        if (shape.TextFrame.TextRange.Text != shapeRange[1].TextFrame.TextRange.Text) continue;
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        break;
                    case SelectionCriteria.LineWeight:
                        if (shape.Line.Weight != shapeRange[1].Line.Weight) continue;
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        break;
                    case SelectionCriteria.LineColor:
                        if (shape.Line.ForeColor.RGB != shapeRange[1].Line.ForeColor.RGB) continue;
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        break;
                    case SelectionCriteria.DashStyle:
                        if (shape.Line.DashStyle != shapeRange[1].Line.DashStyle) continue;
                        shape.Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                        break;
                    // Any value not handled above selects nothing.
                    default:
                        break;
                }
                
                
            }
        }
        #endregion
    }
}
