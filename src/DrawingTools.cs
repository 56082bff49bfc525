/*
 * Static helpers that change the shapes of a PowerPoint selection in place. They cover size,
 * stacking, swapping and spacing, text anchoring and margins, fill transparency, outlines,
 * effects, visibility, corner rounding and on/off toggles, and they also draw progress indicators
 * on a slide. Each method works on the ShapeRange, Slide or SlideRange the caller passes, and its
 * index loops run from 1 to Count because the COM collections are 1-based. Table shapes are walked
 * cell by cell, so text settings reach each cell's own text frame. Stacking and spacing first get
 * a visual order from CommonTools.SortShapesByPosition and then move every shape relative to the
 * first one in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;

namespace Veldato
{
    static class DrawingTools
    {
        /// <summary>
        /// Selects what ProgressIndicator draws: a pie wedge inside a circle, or a filled bar
        /// inside a rectangle.
        /// </summary>
        public enum ProgressType
        {
            HarveyBall,
            ProgressBar
        }
        
        /// <summary>
        /// Selects which size SetSameDimension copies.
        /// </summary>
        public enum Dimension
        {
            Height,
            Width
        }
        /// <summary>
        /// Shared by StackObjects (Top, Bottom, Left, Right) and VerticalAlignment (Top, Middle,
        /// Bottom). A value a method does not handle falls to its default branch, so Center in
        /// StackObjects sorts by top and moves nothing.
        /// </summary>
        public enum Position
        {
            Top,
            Middle,
            Bottom,
            Left,
            Right,
            Center
        }
        /// <summary>
        /// Selects which setting ToggleFunctions flips.
        /// </summary>
        public enum ToggleType
        {
            WordWrap,
            AutoFit,
            LockRatio
        }
        /// <summary>
        /// Copies the height or width of the range's last shape onto every other shape. The loop
        /// stops before lastIndex, so the last shape is the reference and is never changed. With a
        /// single shape nothing happens.
        /// </summary>
        public static void SetSameDimension(PowerPoint.ShapeRange shapeRange, Dimension dimension)
        {
            int lastIndex = shapeRange.Count;
            
            for (int index = 1; index < lastIndex; index++)
            {
                switch (dimension)
                {
                    case Dimension.Height:
                        shapeRange[index].Height = shapeRange[lastIndex].Height;
                        break;
                    case Dimension.Width:
                        shapeRange[index].Width = shapeRange[lastIndex].Width;
                        break;
                }

            }
        }
        /// <summary>
        /// Lays the shapes edge to edge in sorted order. The first shape in that order stays where
        /// it is, and each later one is placed against the shape just before it, which has already
        /// been moved. Top stacks downward, Bottom upward, Left rightward and Right leftward.
        /// </summary>
        public static void StackObjects(PowerPoint.ShapeRange shapeRange, Position position)
        {
            // The shapes are sorted once, before any of them is moved, so that each one touches the one before it
            List<int> indexOrder = CommonTools.SortShapesByPosition(shapeRange, position == Position.Left ? CommonTools.SortOrderType.SortLeft
                : position == Position.Bottom ? CommonTools.SortOrderType.SortBottom
                : position == Position.Right ? CommonTools.SortOrderType.SortRight : CommonTools.SortOrderType.SortTop);
            // Starts at 1 because indexOrder[0] is the anchor shape. indexOrder is a 0-based list
            // whose values are 1-based ShapeRange indexes.
            for (int index = 1; index < shapeRange.Count; index++)
            {
                switch (position)
                {
                    case Position.Top:
                        {
                            // The previous shape's bottom edge becomes this shape's top, e.g. top
                            // 100 and height 50 put the next shape at 150.
                            shapeRange[indexOrder[index]].Top = (shapeRange[indexOrder[index - 1]].Top + shapeRange[indexOrder[index - 1]].Height);
                        }

                        break;
                    case Position.Left:
                        {
                            shapeRange[indexOrder[index]].Left = (shapeRange[indexOrder[index - 1]].Left + shapeRange[indexOrder[index - 1]].Width);
                        }
                        break;
                    case Position.Bottom:
                        {
                            // The previous shape's top minus this shape's own height makes this
                            // shape's bottom edge meet it, e.g. previous top 300 and height 40
                            // give 260.
                            shapeRange[indexOrder[index]].Top = (shapeRange[indexOrder[index - 1]].Top - shapeRange[indexOrder[index]].Height);
                        }
                        break;
                    case Position.Right:
                        {
                            // The previous shape's left minus this shape's width puts this shape's
                            // right edge on the previous shape's left edge.
                            shapeRange[indexOrder[index]].Left = (shapeRange[indexOrder[index - 1]].Left - shapeRange[indexOrder[index]].Width);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Sets the vertical text anchor for each shape. Positions other than Top, Middle and
        /// Bottom fall back to top.
        /// </summary>
        public static void VerticalAlignment(PowerPoint.ShapeRange shapeRange, Position position)
        {
            Office.MsoVerticalAnchor verticalAnchor;
            switch (position)
            {
                case Position.Top:
                    verticalAnchor = Office.MsoVerticalAnchor.msoAnchorTop;
                    break;
                case Position.Middle:
                    verticalAnchor = Office.MsoVerticalAnchor.msoAnchorMiddle;
                    break;
                case Position.Bottom:
                    verticalAnchor = Office.MsoVerticalAnchor.msoAnchorBottom;
                    break;
                default:
                    verticalAnchor = Office.MsoVerticalAnchor.msoAnchorTop;
                    break;
            }
            
            for (int index = 1; index <= shapeRange.Count; index++)
            {
                // Tables are checked first, because their text lives in the cells' own frames and
                // not in a frame on the table shape.
                if (shapeRange[index].HasTable == Office.MsoTriState.msoTrue)
                {
                    foreach (PowerPoint.Row row in shapeRange[index].Table.Rows)
                    {
                        foreach (PowerPoint.Cell cell in row.Cells)
                        {
                            cell.Shape.TextFrame.VerticalAnchor = verticalAnchor;
                        }
                    }

                }
                else if (shapeRange[index].HasTextFrame != Office.MsoTriState.msoFalse)
                {
                    // The test above lets shapes whose HasTextFrame is true or mixed through and
                    // skips only those reporting msoFalse.
                    shapeRange[index].TextFrame.VerticalAnchor = verticalAnchor;
                }
                
            }
        }
        /// <summary>
        /// Same dispatch as VerticalAlignment. A table is passed to TableTools.CycleTable along
        /// with RemoveInternalMarginsShape as the callback, and other shapes with a text frame get
        /// the callback directly.
        /// </summary>
        public static void RemoveInternalMargins(PowerPoint.ShapeRange shapeRange)
        {

            for (int index = 1; index <= shapeRange.Count; index++)
            {
                if (shapeRange[index].HasTable == Office.MsoTriState.msoTrue)
                {
                    TableTools.CycleTable(shapeRange[index].Table, RemoveInternalMarginsShape);   
                }
                else if (shapeRange[index].HasTextFrame != Office.MsoTriState.msoFalse)
                {
                    RemoveInternalMarginsShape(shapeRange[index]);
                }

            }
        }
        /// <summary>
        /// Sets all four text frame margins to zero.
        /// </summary>
        private static void RemoveInternalMarginsShape(PowerPoint.Shape shape)
        {
            shape.TextFrame.MarginTop = 0;
            shape.TextFrame.MarginLeft = 0;
            shape.TextFrame.MarginBottom = 0;
            shape.TextFrame.MarginRight = 0;
        }
        /// <summary>
        /// Grows the margins of each text shape or table cell. Each call adds one more point on
        /// every side switched on in the settings, so repeated calls add up, e.g. a margin of 5
        /// becomes 6 and then 7.
        /// </summary>
        public static void IncreaseInternalMargins(PowerPoint.ShapeRange shapeRange, ShapesFunctionsSettings shapesFunctionsSettings)
        {
            for (int index = 1; index <= shapeRange.Count; index++)
            {
                if (shapeRange[index].HasTable == Office.MsoTriState.msoTrue)
                {
                    foreach (PowerPoint.Row row in shapeRange[index].Table.Rows)
                    {
                        foreach (PowerPoint.Cell cell in row.Cells)
                        {
                            IncreaseInternalMarginsShape(cell.Shape, shapesFunctionsSettings);
                        }
                    }
                }
                else if (shapeRange[index].HasTextFrame != Office.MsoTriState.msoFalse)
                {
                    IncreaseInternalMarginsShape(shapeRange[index], shapesFunctionsSettings);
                }
            }
        }
        /// <summary>
        /// Each side is changed only when its own flag is set; the other sides keep their current
        /// values.
        /// </summary>
        private static void IncreaseInternalMarginsShape(PowerPoint.Shape shape, ShapesFunctionsSettings shapesFunctionsSettings)
        {
            if (shapesFunctionsSettings.IncreaseMarginTop)
            {
                shape.TextFrame.MarginTop = shape.TextFrame.MarginTop + 1;
            }
            if (shapesFunctionsSettings.IncreaseMarginLeft)
            {
                shape.TextFrame.MarginLeft = shape.TextFrame.MarginLeft + 1;
            }
            if (shapesFunctionsSettings.IncreaseMarginBottom)
            {
                shape.TextFrame.MarginBottom = shape.TextFrame.MarginBottom + 1;
            }
            if (shapesFunctionsSettings.IncreaseMarginRight)
            {
                shape.TextFrame.MarginRight = shape.TextFrame.MarginRight + 1;
            }
        }
        /// <summary>
        /// Lowers fill transparency by 0.1 per call and stops at 0, e.g. 0.35 becomes 0.25 and 0.08
        /// becomes 0.
        /// </summary>
        public static void IncreaseOpacity(PowerPoint.ShapeRange shapeRange)
        {
            for (int index = 1; index <= shapeRange.Count; index++)
            {
                shapeRange[index].Fill.Transparency = (shapeRange[index].Fill.Transparency > 0.1) ? shapeRange[index].Fill.Transparency - 0.1f : 0f;
            }
        }
        /// <summary>
        /// Raises fill transparency by 0.1 per call and stops at 1, e.g. 0.85 becomes 0.95 and 0.93
        /// becomes 1.
        /// </summary>
        public static void DecreaseOpacity(PowerPoint.ShapeRange shapeRange)
        {
            for (int index = 1; index <= shapeRange.Count; index++)
            {
                shapeRange[index].Fill.Transparency = (shapeRange[index].Fill.Transparency < 0.9) ? shapeRange[index].Fill.Transparency + 0.1f : 1f;
            }
        }
        /// <summary>
        /// Hides each shape's outline. The line's other settings are left as they were.
        /// </summary>
        public static void RemoveOutline(PowerPoint.ShapeRange shapeRange)
        {
            foreach (PowerPoint.Shape shape in shapeRange)
            {
                shape.Line.Visible = Office.MsoTriState.msoFalse;
            }
        }
        /// <summary>
        /// Makes every shape in the range invisible; ShowAllShapes reverses this.
        /// </summary>
        public static void HideShapes(PowerPoint.ShapeRange shapeRange)
        {
            foreach (PowerPoint.Shape shape in shapeRange)
            {
                shape.Visible = Office.MsoTriState.msoFalse;
            }
        }
        /// <summary>
        /// Walks every shape on the slide range and makes the hidden ones visible again.
        /// </summary>
        public static void ShowAllShapes(PowerPoint.SlideRange slideRange)
        {
            foreach (PowerPoint.Shape shape in slideRange.Shapes)
            {
                if (shape.Visible == Office.MsoTriState.msoFalse)
                {
                    shape.Visible = Office.MsoTriState.msoTrue;
                    // Select with Replace set to false adds each shape to the current selection,
                    // so all the shapes that were just shown end up selected together.
                    shape.Select(Office.MsoTriState.msoFalse);
                }
            }
        }
        /// <summary>
        /// Maps the settings level to the rounded rectangle's first adjustment: 0.3, 0.2 or 0.1,
        /// with 0.2 for any other value.
        /// </summary>
        public static void RoundShapes(PowerPoint.ShapeRange shapeRange, ShapesFunctionsSettings shapesFunctionsSettings)
        {
            float radius;
            switch (shapesFunctionsSettings.RoundedCornersLevel)
            {
                case ShapesFunctionsSettings.RoundedCornersLevelValues.High:
                    radius = 0.3f;
                    break;
                case ShapesFunctionsSettings.RoundedCornersLevelValues.Medium:
                    radius = 0.2f;
                    break;
                case ShapesFunctionsSettings.RoundedCornersLevelValues.Low:
                    radius = 0.1f;
                    break;
                default:
                    radius = 0.2f;
                    break;
            }
            // Turns the whole range into rounded rectangles and then sets the corner adjustment.
            // Any exception is swallowed, so if the type change throws, the adjustment is skipped
            // and the caller is not told.
            try
            {
                shapeRange.AutoShapeType = Office.MsoAutoShapeType.msoShapeRoundedRectangle;
                shapeRange.Adjustments[1] = radius;
            }
            catch (Exception)
            {
                // catch all, do nothing.
            }

        }
        /// <summary>
        /// Exchanges the positions of the range's first two shapes, lining them up by the handle
        /// chosen in the settings. Shapes after the second are not touched.
        /// </summary>
        public static void Swap(PowerPoint.ShapeRange shapeRange, ShapesFunctionsSettings shapesFunctionsSettings)
        {
            ShapesFunctionsSettings.HandleValues horizontalAlign = shapesFunctionsSettings.SwapPositionHandleHorizontal;
            ShapesFunctionsSettings.HandleValues verticalAlign = shapesFunctionsSettings.SwapPositionHandleVertical;

            // All four values of both shapes are read before anything is written, so each new
            // position uses the other shape's original geometry.
            float topA = shapeRange[1].Top;
            float leftA = shapeRange[1].Left;
            float heightA = shapeRange[1].Height;
            float widthA = shapeRange[1].Width;

            float topB = shapeRange[2].Top;
            float leftB = shapeRange[2].Left;
            float heightB = shapeRange[2].Height;
            float widthB = shapeRange[2].Width;


            // align horizontal 
            switch (horizontalAlign)
            {

                // Left handle: the left edges swap.
                case ShapesFunctionsSettings.HandleValues.Left:
                    shapeRange[1].Left = leftB;
                    shapeRange[2].Left = leftA;
                    break;
                // Middle handle: the centers swap. For example, A at left 100 with width 40 and B
                // at left 300 with width 80 give A a left of 300+40-20=320 and B a left of
                // 100+20-40=80.
                case ShapesFunctionsSettings.HandleValues.Middle:
                    shapeRange[1].Left = leftB + (widthB / 2) - (widthA / 2);
                    shapeRange[2].Left = leftA + (widthA / 2) - (widthB / 2);
                    break;
                // Right handle: the right edges swap, so each new left is the other shape's right
                // edge minus its own width.
                case ShapesFunctionsSettings.HandleValues.Right:
                    shapeRange[1].Left = leftB + widthB - widthA;
                    shapeRange[2].Left = leftA + widthA - widthB;
                    break;
                // Any other horizontal handle value behaves like Middle.
                default:
                    shapeRange[1].Left = leftB + (widthB / 2) - (widthA / 2);
                    shapeRange[2].Left = leftA + (widthA / 2) - (widthB / 2);
                    break;
            }

            // align verticaly
            switch (verticalAlign)
            {
                case ShapesFunctionsSettings.HandleValues.Top:
                    shapeRange[1].Top = topB;
                    shapeRange[2].Top = topA;
                    break;
                case ShapesFunctionsSettings.HandleValues.Middle:
                    shapeRange[1].Top = topB + (heightB / 2) - (heightA / 2);
                    shapeRange[2].Top = topA + (heightA / 2) - (heightB / 2);
                    break;
                // Bottom handle: the bottom edges swap.
                case ShapesFunctionsSettings.HandleValues.Bottom:
                    shapeRange[1].Top = topB + heightB - heightA;
                    shapeRange[2].Top = topA + heightA - heightB;
                    break;
                // Any other vertical handle value centers the shapes, as Middle does.
                default:
                    shapeRange[1].Top = topB + (heightB / 2) - (heightA / 2);
                    shapeRange[2].Top = topA + (heightA / 2) - (heightB / 2);
                    break;
            }


        }
        /// <summary>
        /// Widens the vertical gaps by 3 points each. The shape at position k in sorted order moves
        /// 3·k, so with three shapes the second moves 3 and the third 6, and the first stays put.
        /// The handle comes from the add-in's shared settings: with Top, shapes move down;
        /// otherwise the order comes from SortBottom and shapes move up.
        /// </summary>
        public static void IncreaseShapesVerticalSpace(PowerPoint.ShapeRange shapeRange)
        {
            CommonTools.SortOrderType sortOrderType;
            int valueToIncrease;
            
            if (Globals.ThisAddIn.ShapesFunctionsSettings.IncreaseSpaceHandleVertical == ShapesFunctionsSettings.HandleValues.Top)
            {
                sortOrderType = CommonTools.SortOrderType.SortTop;
                valueToIncrease = 3;
            }
            else
            {
                sortOrderType = CommonTools.SortOrderType.SortBottom;
                valueToIncrease = -3;
            }
            List<int> indexOrder = CommonTools.SortShapesByPosition(shapeRange, sortOrderType);
            // The loop starts at 1 so the first shape in sorted order never moves.
            for (int index = 1; index < shapeRange.Count; index++)
            {
                PowerPoint.Shape shape = shapeRange[indexOrder[index]];
                shape.IncrementTop(valueToIncrease * index);
            }
        }
        /// <summary>
        /// The horizontal version of IncreaseShapesVerticalSpace. With a Left handle, shapes move
        /// right by 3·k; otherwise they are sorted by SortRight and move left.
        /// </summary>
        public static void IncreaseShapesHorizontalSpace(PowerPoint.ShapeRange shapeRange)
        {
            CommonTools.SortOrderType sortOrderType;
            int valueToIncrease;
            if (Globals.ThisAddIn.ShapesFunctionsSettings.IncreaseSpaceHandleHorizontal == ShapesFunctionsSettings.HandleValues.Left)
            {
                sortOrderType = CommonTools.SortOrderType.SortLeft;
                valueToIncrease = 3;
            }
            else
            {
                sortOrderType = CommonTools.SortOrderType.SortRight;
                valueToIncrease = -3;
            }
            List<int> indexOrder = CommonTools.SortShapesByPosition(shapeRange, sortOrderType);
            for (int index = 1; index < shapeRange.Count; index++)
            {
                PowerPoint.Shape shape = shapeRange[indexOrder[index]];
                shape.IncrementLeft(valueToIncrease * index);
            }
        }
        /// <summary>
        /// Narrows the vertical gaps by 3 points each by reversing the sign used in
        /// IncreaseShapesVerticalSpace. It reads the same IncreaseSpaceHandleVertical setting, so
        /// the same shape stays fixed in both directions.
        /// </summary>
        public static void DecreaseShapesVerticalSpace(PowerPoint.ShapeRange shapeRange)
        {
            CommonTools.SortOrderType sortOrderType;
            int valueToDecrease;
            if (Globals.ThisAddIn.ShapesFunctionsSettings.IncreaseSpaceHandleVertical == ShapesFunctionsSettings.HandleValues.Top)
            {
                sortOrderType = CommonTools.SortOrderType.SortTop;
                valueToDecrease = -3;
            }
            else
            {
                sortOrderType = CommonTools.SortOrderType.SortBottom;
                valueToDecrease = 3;
            }
            
            
            List<int> indexOrder = CommonTools.SortShapesByPosition(shapeRange, sortOrderType);
            for (int index = 1; index < shapeRange.Count; index++)
            {
                PowerPoint.Shape shape = shapeRange[indexOrder[index]];
                shape.IncrementTop(valueToDecrease * index);
            }
        }
        /// <summary>
        /// Narrows the horizontal gaps by 3 points each, with the signs of
        /// IncreaseShapesHorizontalSpace reversed. It uses the same IncreaseSpaceHandleHorizontal
        /// setting.
        /// </summary>
        public static void DecreaseShapesHorizontalSpace(PowerPoint.ShapeRange shapeRange)
        {
            CommonTools.SortOrderType sortOrderType;
            int valueToDecrease;
            if (Globals.ThisAddIn.ShapesFunctionsSettings.IncreaseSpaceHandleHorizontal == ShapesFunctionsSettings.HandleValues.Left)
            {
                sortOrderType = CommonTools.SortOrderType.SortLeft;
                valueToDecrease = -3;
            }
            else
            {
                sortOrderType = CommonTools.SortOrderType.SortRight;
                valueToDecrease = 3;
            }
            

            List<int> indexOrder = CommonTools.SortShapesByPosition(shapeRange, sortOrderType);
            for (int index = 1; index < shapeRange.Count; index++)
            {
                PowerPoint.Shape shape = shapeRange[indexOrder[index]];
                shape.IncrementLeft(valueToDecrease * index);
            }
        }
        /// <summary>
        /// Reads the new state from the first shape only and applies it to every shape, so a mixed
        /// selection ends up uniform. For example, if the first shape's word wrap is off, every
        /// text shape gets word wrap on.
        /// </summary>
        public static void ToggleFunctions(PowerPoint.ShapeRange shapeRange, ToggleType toggleType)
        {
            Office.MsoTriState lockStatus = (shapeRange[1].LockAspectRatio == Office.MsoTriState.msoFalse) ? Office.MsoTriState.msoTrue : Office.MsoTriState.msoFalse;
            Office.MsoTriState wordWrap = Office.MsoTriState.msoFalse;
            PowerPoint.PpAutoSize autoSize = PowerPoint.PpAutoSize.ppAutoSizeNone;
            // The text states are read only when the first shape has a text frame. Otherwise they
            // stay at their defaults (wrap off, autosize none), so a toggle switches text shapes
            // off.
            if (shapeRange[1].HasTextFrame == Office.MsoTriState.msoTrue)
            {
                wordWrap = (shapeRange[1].TextFrame.WordWrap == Office.MsoTriState.msoFalse) ? Office.MsoTriState.msoTrue : Office.MsoTriState.msoFalse;
                // Any autosize other than none counts as on, including text-to-fit-shape, and is
                // turned off. Off becomes shape-to-fit-text.
                autoSize = (shapeRange[1].TextFrame.AutoSize == PowerPoint.PpAutoSize.ppAutoSizeNone) ? PowerPoint.PpAutoSize.ppAutoSizeShapeToFitText : PowerPoint.PpAutoSize.ppAutoSizeNone;
            }
            foreach (PowerPoint.Shape shape in shapeRange)
            {
                switch (toggleType)
                {
                    case ToggleType.LockRatio:
                        shape.LockAspectRatio = lockStatus;
                        break;
                    case ToggleType.WordWrap:
                        if (shape.HasTextFrame != Office.MsoTriState.msoFalse)
                        {
                            shape.TextFrame.WordWrap = wordWrap;
                        }
                        break;
                    case ToggleType.AutoFit:
                        if (shape.HasTextFrame != Office.MsoTriState.msoFalse)
                        {
                            shape.TextFrame.AutoSize = autoSize;
                        }
                        break;
                    default:
                        break;
                }

            }

        }
        /// <summary>
        /// Clears reflection, soft edge, glow, 3-D and shadow on the whole range in one call per
        /// effect; fill and outline are left alone.
        /// </summary>
        public static void RemoveShapeEffects(PowerPoint.ShapeRange shapeRange)
        {
            shapeRange.Reflection.Type = Office.MsoReflectionType.msoReflectionTypeNone;
            shapeRange.SoftEdge.Type = Office.MsoSoftEdgeType.msoSoftEdgeTypeNone;
            shapeRange.Glow.Radius = 0;
            shapeRange.ThreeD.Visible = Office.MsoTriState.msoFalse;
            shapeRange.Shadow.Visible = Office.MsoTriState.msoFalse;
        }
        /// <summary>
        /// Assigns null to the text of the range's combined text frame in a single call.
        /// </summary>
        public static void EmptyText(PowerPoint.ShapeRange shapeRange)
        {
            shapeRange.TextFrame.TextRange.Text = null;
        }

        /// <summary>
        /// Adds an indicator at the slide's top-left corner. The value 0 draws only the empty black
        /// outline, 100 draws it filled black, and any other value adds a black fill part that is
        /// grouped with the outline. The result has its aspect ratio locked so resizing keeps its
        /// proportions.
        /// </summary>
        public static void ProgressIndicator(PowerPoint.Slide slide, int percentage, ProgressType progressType)
        {
            if (progressType == ProgressType.HarveyBall)
            {
                PowerPoint.Shape containerOval = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeOval, 0, 0, 25, 25);
                // An RGB value of 0 is black.
                containerOval.Line.ForeColor.RGB = 0;
                containerOval.Fill.Visible = Office.MsoTriState.msoFalse;

                switch (percentage)
                {
                    case 0:
                        containerOval.LockAspectRatio = Office.MsoTriState.msoTrue;
                        break;
                    case 100:
                        containerOval.Fill.Visible = Office.MsoTriState.msoTrue;
                        containerOval.Fill.ForeColor.RGB = 0;
                        containerOval.LockAspectRatio = Office.MsoTriState.msoTrue;
                        break;
                    default:
                        PowerPoint.Shape percentageShape = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapePie, 0, 0, 25, 25);
                        percentageShape.Line.Visible = Office.MsoTriState.msoFalse;
                        percentageShape.Fill.ForeColor.RGB = 0;
                        // The wedge starts at 270 degrees and ends 3.6 degrees further for each
                        // percent, so 25 spans 270 to 360, a quarter of the circle.
                        percentageShape.Adjustments[1] = 270;
                        percentageShape.Adjustments[2] = (360f * (percentage / 100f)) + 270;
                        // Selects the outline first, replacing the selection, then adds the wedge.
                        // The group is then made from whatever the active window's selection
                        // holds.
                        containerOval.Select(Office.MsoTriState.msoTrue);
                        percentageShape.Select(Office.MsoTriState.msoFalse);
                        Globals.ThisAddIn.Application.ActiveWindow.Selection.ShapeRange.Group().LockAspectRatio = Office.MsoTriState.msoTrue;
                        break;
                }
            }
            else if (progressType == ProgressType.ProgressBar)
            {
                // The container is 50 by 12.5 points, so percentage/2 maps 0–100 onto its full
                // width.
                PowerPoint.Shape containerBar = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, 0, 0, 50, 12.5f);
                containerBar.Line.ForeColor.RGB = 0;
                containerBar.Fill.Visible = Office.MsoTriState.msoFalse;

                switch (percentage)
                {
                    case 0:
                        containerBar.LockAspectRatio = Office.MsoTriState.msoTrue;
                        break;
                    case 100:
                        containerBar.Fill.Visible = Office.MsoTriState.msoTrue;
                        containerBar.Fill.ForeColor.RGB = 0;
                        containerBar.LockAspectRatio = Office.MsoTriState.msoTrue;
                        break;
                    default:

                        // Both shapes start at (0, 0), so the fill grows from the left edge, e.g.
                        // 40 gives a 20-point fill.
                        PowerPoint.Shape percentageBar = slide.Shapes.AddShape(Office.MsoAutoShapeType.msoShapeRectangle, 0, 0, percentage / 2f, 12.5f);
                        percentageBar.Line.Visible = Office.MsoTriState.msoFalse;
                        percentageBar.Fill.ForeColor.RGB = 0;

                        // The same select-then-group sequence as the Harvey ball.
                        containerBar.Select(Office.MsoTriState.msoTrue);
                        percentageBar.Select(Office.MsoTriState.msoFalse);
                        Globals.ThisAddIn.Application.ActiveWindow.Selection.ShapeRange.Group().LockAspectRatio = Office.MsoTriState.msoTrue;
                        break;

                }
            }
        }
    }


}
