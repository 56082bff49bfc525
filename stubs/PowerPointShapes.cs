// Stand-in for PowerPoint's shapes (Microsoft.Office.Interop.PowerPoint), which these machines lack: shapes,
// shape ranges, groups, tables, fill, line and effect formats of the in-memory model, written from Veldato's calls.
// A setter on a shape range sets every shape in it; a getter gives the common value or "mixed".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Shapes : IEnumerable<Shape>
    {
        private readonly Slide slide;

        internal Shapes(Slide slide)
        {
            this.slide = slide;
        }

        public int Count
        {
            get { return this.slide.Items.Count; }
        }

        /// <summary>
        /// Only a 1-based number is accepted here, while PowerPoint's Shapes.Item also takes a
        /// shape name.
        /// </summary>
        public Shape this[int Index]
        {
            get { return this.slide.Items[Index - 1]; }
        }

        public MsoTriState HasTitle
        {
            get { return this.slide.Items.Any(s => s.IsTitle) ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        public Shape Title
        {
            get
            {
                Shape title = this.slide.Items.FirstOrDefault(s => s.IsTitle);
                if (title == null)
                {
                    throw new COMException("The slide has no title.");
                }
                return title;
            }
        }

        /// <summary>
        /// This stub takes no argument and always returns every shape on the slide, while
        /// PowerPoint's Range can also pick shapes by index or by name.
        /// </summary>
        public ShapeRange Range()
        {
            return new ShapeRange(this.slide.Items.ToList());
        }

        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            Shape shape = new Shape { AutoShapeType = Type, TextFrame = new TextFrame() };
            shape.TextFrame.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignCenter;
            return this.Add(shape, Type.ToString().Substring("msoShape".Length), Left, Top, Width, Height);
        }

        /// <summary>
        /// Orientation is ignored in this stub, so the text box is always horizontal, while
        /// PowerPoint uses the argument to set the direction of the text.
        /// </summary>
        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            Shape shape = new Shape { Type = MsoShapeType.msoTextBox, TextFrame = new TextFrame() };
            shape.TextFrame.VerticalAnchor = MsoVerticalAnchor.msoAnchorTop;
            shape.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
            shape.Fill.Visible = MsoTriState.msoFalse;
            shape.Line.Visible = MsoTriState.msoFalse;
            return this.Add(shape, "TextBox", Left, Top, Width, Height);
        }

        internal Shape AddPlaceholder(string name, float left, float top, float width, float height, float fontSize, bool isTitle)
        {
            Shape shape = new Shape { Type = MsoShapeType.msoPlaceholder, IsTitle = isTitle, TextFrame = new TextFrame() };
            shape.TextFrame.Font.Size = fontSize;
            if (!isTitle)
            {
                shape.TextFrame.ParagraphFormat.Bullet.Visible = MsoTriState.msoTrue;
                shape.TextFrame.ParagraphFormat.Bullet.Type = PpBulletType.ppBulletUnnumbered;
            }
            shape.Fill.Visible = MsoTriState.msoFalse;
            shape.Line.Visible = MsoTriState.msoFalse;
            return this.Add(shape, name, left, top, width, height);
        }

        /// <summary>Pastes copies of the shapes on the clipboard at their own positions.</summary>
        public ShapeRange Paste()
        {
            // The shapes come from a list kept on the stub application, not from the system
            // clipboard that PowerPoint reads.
            List<Shape> clipboard = this.slide.Presentation.Application.Clipboard;
            if (clipboard.Count == 0)
            {
                throw new COMException("The clipboard is empty.");
            }
            List<Shape> pasted = clipboard.Select(DeckFile.Copy<Shape>).ToList();
            foreach (Shape shape in pasted)
            {
                this.slide.Items.Add(shape);
                shape.Link(this.slide);
            }
            return new ShapeRange(pasted);
        }

        internal Shape Add(Shape shape, string kind, float left, float top, float width, float height)
        {
            shape.Name = kind + " " + (++this.slide.LastShapeId);
            shape.Left = left;
            shape.Top = top;
            shape.Width = width;
            shape.Height = height;
            this.slide.Items.Add(shape);
            shape.Link(this.slide);
            return shape;
        }

        public IEnumerator<Shape> GetEnumerator()
        {
            return this.slide.Items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class Shape
    {
        internal Slide Slide;
        internal Shape Group;
        internal Table Cell;
        private float left;
        private float top;
        private float width;
        private float height;

        public string Name { get; set; }

        public MsoShapeType Type { get; set; } = MsoShapeType.msoAutoShape;

        public MsoAutoShapeType AutoShapeType { get; set; } = MsoAutoShapeType.msoShapeRectangle;

        [JsonInclude]
        internal bool IsTitle { get; set; }

        public float Left
        {
            get { return this.Cell != null ? this.Cell.Offset(this, true) : this.Items.Count > 0 ? this.Items.Min(s => s.Left) : this.left; }
            set { this.Move(value - this.Left, true); }
        }

        public float Top
        {
            get { return this.Cell != null ? this.Cell.Offset(this, false) : this.Items.Count > 0 ? this.Items.Min(s => s.Top) : this.top; }
            set { this.Move(value - this.Top, false); }
        }

        public float Width
        {
            get
            {
                if (this.Cell != null)
                {
                    return this.Cell.Extent(this, true);
                }
                if (this.Items.Count > 0)
                {
                    return this.Items.Max(s => s.Left + s.Width) - this.Left;
                }
                if (this.Table != null)
                {
                    return this.Table.ColumnWidths.Sum();
                }
                return this.TextFrame != null && this.TextFrame.FitsWidth ? this.TextFrame.FittedWidth() : this.width;
            }
            // Width and Height scale only their own dimension here, even when LockAspectRatio is
            // msoTrue, while PowerPoint then changes the other dimension to keep the proportions.
            set { this.Scale(value, true); }
        }

        public float Height
        {
            get
            {
                if (this.Cell != null)
                {
                    return this.Cell.Extent(this, false);
                }
                if (this.Items.Count > 0)
                {
                    return this.Items.Max(s => s.Top + s.Height) - this.Top;
                }
                if (this.Table != null)
                {
                    return this.Table.RowList.Sum(r => r.Height);
                }
                return this.TextFrame != null && this.TextFrame.FitsHeight ? this.TextFrame.FittedHeight(this.Width) : this.height;
            }
            set { this.Scale(value, false); }
        }

        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;

        public MsoTriState LockAspectRatio { get; set; } = MsoTriState.msoFalse;

        public FillFormat Fill { get; set; } = new FillFormat();

        public LineFormat Line { get; set; } = new LineFormat();

        /// <summary>Null where the shape has no text frame.</summary>
        public TextFrame TextFrame { get; set; }

        public Table Table { get; set; }

        public AnimationSettings AnimationSettings { get; set; } = new AnimationSettings();

        [JsonInclude]
        internal ShapeEffects Effects { get; set; } = new ShapeEffects();

        [JsonInclude]
        [JsonPropertyName("Adjustments")]
        internal List<float> AdjustmentValues { get; set; } = new List<float>();

        [JsonInclude]
        internal List<Shape> Items { get; set; } = new List<Shape>();

        [JsonIgnore]
        public MsoTriState HasTextFrame
        {
            get { return this.TextFrame != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        [JsonIgnore]
        public MsoTriState HasTable
        {
            get { return this.Table != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        [JsonIgnore]
        public TextFrame2 TextFrame2
        {
            get { return new TextFrame2(this.TextFrame); }
        }

        [JsonIgnore]
        public Adjustments Adjustments
        {
            get { return new Adjustments(new List<Shape> { this }); }
        }

        [JsonIgnore]
        public ShapeRange GroupItems
        {
            get
            {
                if (this.Type != MsoShapeType.msoGroup)
                {
                    throw new COMException(this.Name + " is not a group.");
                }
                return new ShapeRange(this.Items);
            }
        }

        public void Select(MsoTriState Replace = MsoTriState.msoTrue)
        {
            this.Slide.Presentation.Windows[1].Selection.Select(this, Replace == MsoTriState.msoTrue);
        }

        public void Delete()
        {
            if (this.Slide != null)
            {
                Slide slide = this.Slide;
                slide.Items.Remove(this);
                this.Slide = null;
                slide.Presentation.Windows.ForEach(w => w.Selection.Drop(this));
            }
            else if (this.Group != null)
            {
                this.Group.Items.Remove(this);
            }
        }

        public void IncrementTop(float Increment)
        {
            this.Top += Increment;
        }

        public void IncrementLeft(float Increment)
        {
            this.Left += Increment;
        }

        internal void Link(Slide slide)
        {
            this.Slide = slide;
            if (this.Table != null)
            {
                this.Table.Link(this);
            }
            foreach (Shape item in this.Items)
            {
                item.Group = this;
            }
        }

        private void Move(float delta, bool horizontal)
        {
            if (this.Cell != null)
            {
                return;
            }
            foreach (Shape item in this.Items)
            {
                item.Move(delta, horizontal);
            }
            if (horizontal)
            {
                this.left += delta;
            }
            else
            {
                this.top += delta;
            }
        }

        /// <summary>Sets a size: a group scales its items, a table its rows or columns.</summary>
        private void Scale(float size, bool horizontal)
        {
            float old = horizontal ? this.Width : this.Height;
            float factor = old == 0 ? 1 : size / old;
            float start = horizontal ? this.Left : this.Top;
            foreach (Shape item in this.Items)
            {
                float offset = (horizontal ? item.Left : item.Top) - start;
                item.Move(offset * factor - offset, horizontal);
                item.Scale((horizontal ? item.Width : item.Height) * factor, horizontal);
            }
            if (this.Table != null && horizontal)
            {
                this.Table.ColumnWidths = this.Table.ColumnWidths.Select(w => w * factor).ToList();
            }
            if (this.Table != null && !horizontal)
            {
                this.Table.RowList.ForEach(r => r.Height *= factor);
            }
            if (horizontal)
            {
                this.width = size;
            }
            else
            {
                this.height = size;
            }
        }
    }

    public class ShapeRange : IEnumerable<Shape>
    {
        private readonly List<Shape> shapes;

        internal ShapeRange(List<Shape> shapes)
        {
            this.shapes = shapes;
        }

        public int Count
        {
            get { return this.shapes.Count; }
        }

        /// <summary>
        /// As in Shapes, only a 1-based number works here, while PowerPoint's ShapeRange.Item also
        /// takes a name.
        /// </summary>
        public Shape this[int Index]
        {
            get { return this.shapes[Index - 1]; }
        }

        public MsoShapeType Type
        {
            get { return this.Common(s => s.Type, MsoShapeType.msoShapeTypeMixed); }
        }

        public MsoTriState HasTable
        {
            get { return this.Common(s => s.HasTable, MsoTriState.msoTriStateMixed); }
        }

        public MsoAutoShapeType AutoShapeType
        {
            get { return this.Common(s => s.AutoShapeType, MsoAutoShapeType.msoShapeMixed); }
            set { this.shapes.ForEach(s => s.AutoShapeType = value); }
        }

        public ShapeRange GroupItems
        {
            get { return this.shapes.Single().GroupItems; }
        }

        public Adjustments Adjustments
        {
            get { return new Adjustments(this.shapes); }
        }

        public TextFrame TextFrame
        {
            get { return new TextFrame(this.shapes.Select(s => s.TextFrame).Where(t => t != null).ToList()); }
        }

        public ReflectionFormat Reflection
        {
            get { return new ReflectionFormat(this.shapes); }
        }

        public SoftEdgeFormat SoftEdge
        {
            get { return new SoftEdgeFormat(this.shapes); }
        }

        public GlowFormat Glow
        {
            get { return new GlowFormat(this.shapes); }
        }

        public ThreeDFormat ThreeD
        {
            get { return new ThreeDFormat(this.shapes); }
        }

        public ShadowFormat Shadow
        {
            get { return new ShadowFormat(this.shapes); }
        }

        /// <summary>Groups the shapes into a new group shape on their slide and selects it.</summary>
        public Shape Group()
        {
            Slide slide = this.shapes[0].Slide;
            Shape group = new Shape { Type = MsoShapeType.msoGroup, AutoShapeType = MsoAutoShapeType.msoShapeNotPrimitive };
            foreach (Shape shape in this.shapes)
            {
                shape.Delete();
                group.Items.Add(shape);
            }
            group.Name = "Group " + (++slide.LastShapeId);
            slide.Items.Add(group);
            group.Link(slide);
            group.Select(MsoTriState.msoTrue);
            return group;
        }

        public void Delete()
        {
            this.shapes.ForEach(s => s.Delete());
        }

        public IEnumerator<Shape> GetEnumerator()
        {
            return this.shapes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        private T Common<T>(Func<Shape, T> value, T mixed)
        {
            return this.shapes.Select(value).Distinct().Count() == 1 ? value(this.shapes[0]) : mixed;
        }
    }

    public class Adjustments
    {
        private readonly List<Shape> shapes;

        internal Adjustments(List<Shape> shapes)
        {
            this.shapes = shapes;
        }

        public float this[int Index]
        {
            get
            {
                return this.shapes[0].AdjustmentValues[Index - 1];
            }
            // Missing adjustment slots are filled with zeros here, so any index can be set, while
            // in PowerPoint the autoshape type fixes how many adjustments a shape has.
            set
            {
                foreach (Shape shape in this.shapes)
                {
                    while (shape.AdjustmentValues.Count < Index)
                    {
                        shape.AdjustmentValues.Add(0);
                    }
                    shape.AdjustmentValues[Index - 1] = value;
                }
            }
        }
    }

    public class ColorFormat
    {
        public int RGB { get; set; }
    }

    public class FillFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;

        /// <summary>
        /// This fill color is a fixed default in the stub, while PowerPoint takes a new shape's
        /// default colors from the presentation's theme.
        /// </summary>
        public ColorFormat ForeColor { get; set; } = new ColorFormat { RGB = 0xC47244 };

        public float Transparency { get; set; }
    }

    public class LineFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;

        public ColorFormat ForeColor { get; set; } = new ColorFormat { RGB = 0x8F522F };

        public float Weight { get; set; } = 1;

        public MsoLineDashStyle DashStyle { get; set; } = MsoLineDashStyle.msoLineSolid;
    }

    public class AnimationSettings
    {
        public MsoTriState Animate { get; set; } = MsoTriState.msoFalse;
    }

    /// <summary>The effects a shape carries: what the effect formats below set.</summary>
    internal class ShapeEffects
    {
        public MsoReflectionType Reflection { get; set; }

        public MsoSoftEdgeType SoftEdge { get; set; }

        public float Glow { get; set; }

        public MsoTriState ThreeD { get; set; }

        public MsoTriState Shadow { get; set; }
    }

    /// <summary>An effect of the shapes of a range: setting it sets it on every shape.</summary>
    public abstract class EffectFormat
    {
        private readonly List<Shape> shapes;

        internal EffectFormat(List<Shape> shapes)
        {
            this.shapes = shapes;
        }

        internal void Set(Action<ShapeEffects> set)
        {
            this.shapes.ForEach(s => set(s.Effects));
        }
    }

    public class ReflectionFormat : EffectFormat
    {
        internal ReflectionFormat(List<Shape> shapes) : base(shapes)
        {
        }

        /// <summary>
        /// Like the other effect formats below, this property can only be set in the stub, while in
        /// PowerPoint it can also be read.
        /// </summary>
        public MsoReflectionType Type
        {
            set { this.Set(e => e.Reflection = value); }
        }
    }

    public class SoftEdgeFormat : EffectFormat
    {
        internal SoftEdgeFormat(List<Shape> shapes) : base(shapes)
        {
        }

        public MsoSoftEdgeType Type
        {
            set { this.Set(e => e.SoftEdge = value); }
        }
    }

    public class GlowFormat : EffectFormat
    {
        internal GlowFormat(List<Shape> shapes) : base(shapes)
        {
        }

        public float Radius
        {
            set { this.Set(e => e.Glow = value); }
        }
    }

    public class ThreeDFormat : EffectFormat
    {
        internal ThreeDFormat(List<Shape> shapes) : base(shapes)
        {
        }

        public MsoTriState Visible
        {
            set { this.Set(e => e.ThreeD = value); }
        }
    }

    public class ShadowFormat : EffectFormat
    {
        internal ShadowFormat(List<Shape> shapes) : base(shapes)
        {
        }

        public MsoTriState Visible
        {
            set { this.Set(e => e.Shadow = value); }
        }
    }

    public class Table
    {
        private Shape parent;

        [JsonInclude]
        [JsonPropertyName("Columns")]
        internal List<float> ColumnWidths { get; set; } = new List<float>();

        [JsonInclude]
        [JsonPropertyName("Rows")]
        internal List<Row> RowList { get; set; } = new List<Row>();

        [JsonIgnore]
        public Shape Parent
        {
            get { return this.parent; }
        }

        [JsonIgnore]
        public Rows Rows
        {
            get { return new Rows(this.RowList); }
        }

        [JsonIgnore]
        public Columns Columns
        {
            get { return new Columns(this); }
        }

        internal void Link(Shape parent)
        {
            this.parent = parent;
            foreach (Row row in this.RowList)
            {
                row.Table = this;
                row.CellShapes.ForEach(s => s.Cell = this);
            }
        }

        /// <summary>Where a cell's shape starts, from the table's position and the rows or columns before it.</summary>
        internal float Offset(Shape cell, bool horizontal)
        {
            int row = this.RowList.FindIndex(r => r.CellShapes.Contains(cell));
            int column = this.RowList[row].CellShapes.IndexOf(cell);
            return horizontal ? this.parent.Left + this.ColumnWidths.Take(column).Sum() : this.parent.Top + this.RowList.Take(row).Sum(r => r.Height);
        }

        internal float Extent(Shape cell, bool horizontal)
        {
            Row row = this.RowList.First(r => r.CellShapes.Contains(cell));
            return horizontal ? this.ColumnWidths[row.CellShapes.IndexOf(cell)] : row.Height;
        }
    }

    public class Rows : IEnumerable<Row>
    {
        private readonly List<Row> rows;

        internal Rows(List<Row> rows)
        {
            this.rows = rows;
        }

        public int Count
        {
            get { return this.rows.Count; }
        }

        public Row this[int Index]
        {
            get { return this.rows[Index - 1]; }
        }

        public IEnumerator<Row> GetEnumerator()
        {
            return this.rows.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class Row
    {
        internal Table Table;

        public float Height { get; set; }

        [JsonInclude]
        [JsonPropertyName("Cells")]
        internal List<Shape> CellShapes { get; set; } = new List<Shape>();

        [JsonIgnore]
        public CellRange Cells
        {
            get { return new CellRange(this.CellShapes); }
        }

        /// <summary>
        /// Only the row object leaves the table's list here, and nothing else about the table
        /// changes with it.
        /// </summary>
        public void Delete()
        {
            this.Table.RowList.Remove(this);
        }
    }

    public class CellRange : IEnumerable<Cell>
    {
        private readonly List<Shape> shapes;

        internal CellRange(List<Shape> shapes)
        {
            this.shapes = shapes;
        }

        public Cell this[int Index]
        {
            get { return new Cell(this.shapes[Index - 1]); }
        }

        public IEnumerator<Cell> GetEnumerator()
        {
            return this.shapes.Select(s => new Cell(s)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class Cell
    {
        internal Cell(Shape shape)
        {
            this.Shape = shape;
        }

        public Shape Shape { get; private set; }
    }

    public class Columns
    {
        private readonly Table table;

        internal Columns(Table table)
        {
            this.table = table;
        }

        public int Count
        {
            get { return this.table.ColumnWidths.Count; }
        }

        public Column this[int Index]
        {
            get { return new Column(this.table, Index - 1); }
        }
    }

    public class Column
    {
        private readonly Table table;
        private readonly int index;

        internal Column(Table table, int index)
        {
            this.table = table;
            this.index = index;
        }

        public float Width
        {
            get { return this.table.ColumnWidths[this.index]; }
            set { this.table.ColumnWidths[this.index] = value; }
        }
    }
}
