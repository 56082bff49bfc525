using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;

namespace Veldato
{
    /// <summary>
    /// Class that allows us to store the most important properties of a given shape, or group of shapes,
    /// in order to give it other shapes. It will be used for the "shape formatter" function that allows the
    /// user to adapt the shapes that are not grouped in the same orders
    /// </summary>
    class ShapeProperties
    {
        // Position and size of the shape
        #region Position and size of the shape
        private float? top;
        private float? left;
        private float? height;
        private float? width;
        #endregion

        // Autoshape
        #region Autoshape
        private MsoAutoShapeType? autoShapeType;
        #endregion

        // Colors and line
        #region Colors and line
        private int? fillColor;
        private int? lineColor;
        private MsoLineDashStyle? lineDashStyle;
        private float? lineWeight;
        private MsoTriState? fillColorVisible;
        private MsoTriState? lineVisible;
        #endregion

        // Text format
        #region Text format   
        private string fontName;
        private float? fontSize;
        private int? fontColor;
        private MsoTriState? fontBold;
        private MsoTriState? fontItalic;
        private MsoTriState? fontUnderline;
        #endregion

        // TF Format
        #region TF Format
        private MsoVerticalAnchor? verticalAnchor;
        private PpParagraphAlignment? alignment;
        private float? marginTop, marginLeft, marginBottom, marginRight;
        private float? lineSpacingBefore, lineSpacingWithin, lineSpacingAfter;
        #endregion

        #region Bullets
        // Text bullets
        private MsoTriState? bulletVisible;
        private PpBulletType? bulletType;
        private PpNumberedBulletStyle? bulletStyle;
        private int? bulletCharacter;
        private string bulletFont;
        private float? bulletSize;
        #endregion

        /// <summary>
        /// Here we create the constructor of the ShapeProperties object
        /// </summary>
        public ShapeProperties()
        {
            // The constructor sets all the variables to null, as the shape
            // parameters are not initialized at the creation of the object
            this.Top = null;
            this.Left = null;
            this.Height = null;
            this.Width = null;

            this.AutoShapeType = null;

            this.FillColor = null;
            this.FillColorVisible = null;
            this.LineVisible = null;
            this.LineColor = null;
            this.LineDashStyle = null;
            this.LineWeight = null;

            this.FontName = null;
            this.FontSize = null;
            this.FontColor = null;
            this.FontBold = null;
            this.FontItalic = null;
            this.FontUnderline = null;

            this.VerticalAnchor = null;
            this.Alignment = null;
            this.MarginTop = null;
            this.MarginLeft = null;
            this.MarginBottom = null;
            this.MarginRight = null;
            this.LineSpacingBefore = null;
            this.LineSpacingWithin = null;
            this.LineSpacingAfter = null;

            this.BulletVisible = null;
            this.BulletStyle = null;
            this.BulletType = null;
            this.BulletCharacter = null;
            this.BulletFont = null;
            this.BulletSize = null;
        }

        /// <summary>
        /// This function retreives the values of the given shape and stores them in the ShapeProperties object
        /// </summary>
        /// <param name="shape">Shape whose properties are going to be stored</param>
        public void PickParameters(Microsoft.Office.Interop.PowerPoint.Shape shape, Dictionary<string, bool> parameterList)
        {
            parameterList.TryGetValue("shapePosition", out bool shapePosition);
            parameterList.TryGetValue("shapeSize", out bool shapeSize);
            parameterList.TryGetValue("autoShapeType", out bool autoShapeType);
            parameterList.TryGetValue("fillColor", out bool lineFillColor);
            parameterList.TryGetValue("lineStyle", out bool lineStyle);
            parameterList.TryGetValue("textStyle", out bool textStyle);
            parameterList.TryGetValue("anchor", out bool anchor);
            parameterList.TryGetValue("margins", out bool margins);
            parameterList.TryGetValue("lineSpacing", out bool lineSpacing);
            parameterList.TryGetValue("bullets", out bool bullets);

            // First we set the parameters related to the position/size of the shape if needed
            if (shapePosition)
            {
                this.Top = shape.Top;
                this.Left = shape.Left;
            }
            else
            {
                this.Top = null;
                this.Left = null;
            }

            if (shapeSize)
            {
                this.Height = shape.Height;
                this.Width = shape.Width;
            }
            else
            {
                this.Height = null;
                this.Width = null;
            }

            this.AutoShapeType = (autoShapeType && shape.AutoShapeType != MsoAutoShapeType.msoShapeNotPrimitive) ? (MsoAutoShapeType?)shape.AutoShapeType : null;

            // Next we set  the lineColor and fill color related parameteres

            if (lineFillColor)
            {
                this.FillColor = shape.Fill.ForeColor.RGB;
                this.FillColorVisible = shape.Fill.Visible;
            }
            else
            {
                this.FillColor = null;
            }

            if (lineStyle)
            {
                this.LineVisible = shape.Line.Visible;

                this.LineColor = shape.Line.ForeColor.RGB;
                this.LineDashStyle = shape.Line.DashStyle;
                this.LineWeight = shape.Line.Weight;
            }
            else
            {
                this.LineVisible = null;
                this.LineColor = null;
                this.LineDashStyle = null;
                this.LineWeight = null;
            }

            // Here finally we pick parameters related to the text and its TF
            if (textStyle)
            {
                this.FontName = shape.TextFrame.TextRange.Font.Name;
                this.FontSize = shape.TextFrame.TextRange.Font.Size;
                this.FontColor = shape.TextFrame.TextRange.Font.Color.RGB;
                this.FontBold = shape.TextFrame.TextRange.Font.Bold;
                this.FontItalic = shape.TextFrame.TextRange.Font.Italic;
                this.FontUnderline = shape.TextFrame.TextRange.Font.Underline;
            }
            else
            {
                this.FontName = null;
                this.FontSize = null;
                this.FontColor = null;
                this.FontBold = null;
                this.FontItalic = null;
                this.FontUnderline = null;
            }
            
            if(anchor)
            {
                this.VerticalAnchor = shape.TextFrame.VerticalAnchor;
                this.Alignment = shape.TextFrame.TextRange.ParagraphFormat.Alignment;
            }
            else
            {
                this.VerticalAnchor = null;
                this.Alignment = null;
            }

            if(margins)
            {
                this.MarginTop = shape.TextFrame.MarginTop;
                this.MarginLeft = shape.TextFrame.MarginLeft;
                this.MarginBottom = shape.TextFrame.MarginBottom;
                this.MarginRight = shape.TextFrame.MarginRight;
            }
            else
            {
                this.MarginTop = null;
                this.MarginLeft = null;
                this.MarginBottom = null;
                this.MarginRight = null;
            }

            if(lineSpacing)
            {
                this.LineSpacingBefore = shape.TextFrame.TextRange.ParagraphFormat.SpaceBefore;
                this.LineSpacingWithin = shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin;
                this.LineSpacingAfter = shape.TextFrame.TextRange.ParagraphFormat.SpaceAfter;
            }
            else
            {
                this.LineSpacingBefore = null;
                this.LineSpacingWithin = null;
                this.LineSpacingAfter = null;
            }

            if(bullets)
            {
                this.BulletVisible = shape.TextFrame.TextRange.ParagraphFormat.Bullet.Visible;
                this.BulletStyle = shape.TextFrame.TextRange.ParagraphFormat.Bullet.Style;
                this.BulletType = shape.TextFrame.TextRange.ParagraphFormat.Bullet.Type;
                this.BulletCharacter = shape.TextFrame.TextRange.ParagraphFormat.Bullet.Character;
                this.BulletFont = shape.TextFrame.TextRange.ParagraphFormat.Bullet.Font.Name;
                this.BulletSize = shape.TextFrame.TextRange.ParagraphFormat.Bullet.Font.Size;
            }
            else
            {
                this.BulletVisible = null;
                this.BulletStyle = null;
                this.BulletType = null;
                this.BulletCharacter = null;
                this.BulletFont = null;
                this.BulletSize = null;
            }
        }

        /// <summary>
        /// This function assigns the values that the object ShapeProperties stores to the given shape.
        /// The function only takes into account the properties that the UI settings chose
        /// </summary>
        /// <param name="shape">Shape to which we give the parameters that the object contains</param>
        public void SetParameters(Microsoft.Office.Interop.PowerPoint.Shape shape, Dictionary<string, bool> parameterList)
        {
            // First we get the parameters that the UI provided, indicating which functions we have to perform
            parameterList.TryGetValue("shapePosition", out bool shapePosition);
            parameterList.TryGetValue("shapeSize", out bool shapeSize);
            parameterList.TryGetValue("autoShapeType", out bool autoShapeType);
            parameterList.TryGetValue("fillColor", out bool lineFillColor);
            parameterList.TryGetValue("lineStyle", out bool lineStyle);
            parameterList.TryGetValue("textStyle", out bool textStyle);
            parameterList.TryGetValue("anchor", out bool anchor);
            parameterList.TryGetValue("margins", out bool margins);
            parameterList.TryGetValue("lineSpacing", out bool lineSpacing);
            parameterList.TryGetValue("bullets", out bool bullets);

            // First we set the parameters related to the position/size of the shape
            if(shapePosition)
            {
                if(Top != null && Left != null)
                {
                    shape.Top = (float) Top;
                    shape.Left = (float) Left;
                }
            }

            if (shapeSize)
            {
                if(Height != null && Width != null)
                {
                    shape.Height = (float)Height;
                    shape.Width = (float)Width;
                }
            }

            if(autoShapeType && this.AutoShapeType != MsoAutoShapeType.msoShapeNotPrimitive && this.AutoShapeType != null)
            {
                shape.AutoShapeType = (MsoAutoShapeType)AutoShapeType;
            }

            // Next we set  the lineColor and fill color related parameteres
            if (lineFillColor)
            {
                if(FillColor != null)
                {
                    // Color of the shape and whether the fill color is visible or not
                    shape.Fill.ForeColor.RGB = (int) FillColor;
                    shape.Fill.Visible = (MsoTriState) FillColorVisible;
                }                
            }

            if (lineStyle)
            {
                if(LineVisible != null)
                {
                    try
                    {
                        // Weight parameters of the lines (dash style, thickness, color) of the shape
                        shape.Line.DashStyle = (MsoLineDashStyle)LineDashStyle;
                        shape.Line.Weight = (float)LineWeight;
                        shape.Line.ForeColor.RGB = (int)LineColor;
                    }
                    catch (ArgumentException)
                    {
                        // If the parameter is not valid, we don't apply any of them
                        // Nonetheless, we process the following instructions
                    }
                    // Whether the line color is visible or not
                    shape.Line.Visible = (MsoTriState)LineVisible;
                }                
            }

            // Here finally we assign parameters related to the text and its TF
            if (textStyle && FontName != null)
            {
                // First the properties of the font
                shape.TextFrame.TextRange.Font.Name = FontName;
                shape.TextFrame.TextRange.Font.Size = (float) FontSize;
                shape.TextFrame.TextRange.Font.Color.RGB = (int) FontColor;
                shape.TextFrame.TextRange.Font.Bold = (MsoTriState) FontBold;
                shape.TextFrame.TextRange.Font.Italic = (MsoTriState) FontItalic;
                shape.TextFrame.TextRange.Font.Underline = (MsoTriState) FontUnderline;
            }

            if(anchor)
            {
                if(VerticalAnchor != null)
                {
                    // Here the anchor properties, which are the vertical alignment and the paragraph alignment
                    shape.TextFrame.VerticalAnchor = (MsoVerticalAnchor) VerticalAnchor;
                    shape.TextFrame.TextRange.ParagraphFormat.Alignment = (PpParagraphAlignment) Alignment;
                }
            }

            if (margins)
            {
                if(MarginTop != null)
                {
                    // The margin related parameters
                    shape.TextFrame.MarginTop = (float) MarginTop;
                    shape.TextFrame.MarginLeft = (float) MarginLeft;
                    shape.TextFrame.MarginBottom = (float) MarginBottom;
                    shape.TextFrame.MarginRight = (float) MarginRight;
                }
            }

            if (lineSpacing)
            {
                if(LineSpacingBefore != null)
                {
                    // The line spacing paraemters
                    shape.TextFrame.TextRange.ParagraphFormat.SpaceBefore = (float) LineSpacingBefore;
                    shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = (float) LineSpacingWithin;
                    shape.TextFrame.TextRange.ParagraphFormat.SpaceAfter = (float) LineSpacingAfter;
                }                
            }

            // Here lastly we set the texts BULLET format parameters
            if(bullets && BulletVisible != null)
            {
                shape.TextFrame.TextRange.ParagraphFormat.Bullet.Style = (PpNumberedBulletStyle) BulletStyle;
                shape.TextFrame.TextRange.ParagraphFormat.Bullet.Type = (PpBulletType) BulletType;
                shape.TextFrame.TextRange.ParagraphFormat.Bullet.Character = (int) BulletCharacter;
                shape.TextFrame.TextRange.ParagraphFormat.Bullet.Font.Name = BulletFont;
                shape.TextFrame.TextRange.ParagraphFormat.Bullet.Font.Size = (float)BulletSize;
                // Whether it's visible or not will set whether the texts are indented or not in Powerpoint
                shape.TextFrame.TextRange.ParagraphFormat.Bullet.Visible = (MsoTriState) BulletVisible;
            }
            // We finished assigning all the parameters that were requested
        }
        #region Accessor methods

        public float? Top
        {
            get => top;

            set => top = value;
        }

        public float? Left
        {
            get => left;

            set => left = value;
        }

        public float? Height
        {
            get => height;

            set => height = value;
        }

        public float? Width
        {
            get => width;

            set => width = value;
        }

        public MsoAutoShapeType? AutoShapeType
        {
            get => autoShapeType;

            set => autoShapeType = value;
        }

        public int? FillColor
        {
            get => fillColor;

            set => fillColor = value;
        }

        public int? LineColor
        {
            get => lineColor;

            set => lineColor = value;
        }

        public MsoLineDashStyle? LineDashStyle
        {
            get => lineDashStyle;

            set => lineDashStyle = value;
        }

        public float? LineWeight
        {
            get => lineWeight;

            set => lineWeight = value;
        }

        public float? MarginTop
        {
            get => marginTop;

            set => marginTop = value;
        }

        public float? MarginLeft
        {
            get => marginLeft;

            set => marginLeft = value;
        }

        public float? MarginBottom
        {
            get => marginBottom;

            set => marginBottom = value;
        }

        public float? MarginRight
        {
            get => marginRight;

            set => marginRight = value;
        }

        public string FontName
        {
            get => fontName;

            set => fontName = value;
        }

        public float? FontSize
        {
            get => fontSize;

            set => fontSize = value;
        }

        public int? FontColor
        {
            get => fontColor;

            set => fontColor = value;
        }

        public MsoVerticalAnchor? VerticalAnchor
        {
            get => verticalAnchor;

            set => verticalAnchor = value;
        }

        public PpParagraphAlignment? Alignment
        {
            get => alignment;

            set => alignment = value;
        }

        public PpBulletType? BulletType
        {
            get => bulletType;

            set => bulletType = value;
        }

        public PpNumberedBulletStyle? BulletStyle
        {
            get => bulletStyle;

            set => bulletStyle = value;
        }

        public float? LineSpacingBefore
        {
            get => lineSpacingBefore;

            set => lineSpacingBefore = value;
        }

        public float? LineSpacingWithin
        {
            get => lineSpacingWithin;

            set => lineSpacingWithin = value;
        }

        public float? LineSpacingAfter
        {
            get => lineSpacingAfter;

            set => lineSpacingAfter = value;
        }

        public int? BulletCharacter
        {
            get => bulletCharacter;

            set => bulletCharacter = value;
        }

        public string BulletFont
        {
            get => bulletFont;

            set => bulletFont = value;
        }

        public float? BulletSize
        {
            get => bulletSize;

            set => bulletSize = value;
        }

        public MsoTriState? BulletVisible
        {
            get => bulletVisible;

            set => bulletVisible = value;
        }

        public MsoTriState? LineVisible
        {
            get => lineVisible;

            set => lineVisible = value;
        }

        public MsoTriState? FontBold
        {
            get => fontBold;

            set => fontBold = value;
        }

        public MsoTriState? FontItalic
        {
            get => fontItalic;

            set => fontItalic = value;
        }

        public MsoTriState? FontUnderline
        {
            get => fontUnderline;

            set => fontUnderline = value;
        }

        public MsoTriState? FillColorVisible
        {
            get => fillColorVisible;

            set => fillColorVisible = value;
        }
        #endregion
    }
}
