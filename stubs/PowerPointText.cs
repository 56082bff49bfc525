// Stand-in for PowerPoint's text (Microsoft.Office.Interop.PowerPoint), which these machines lack: a text frame
// holds its text (paragraphs split by "\r", as in PowerPoint), one font and one paragraph format. A frame that
// fits its shape to the text gives the shape a size estimated from the font size: there is no renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpAutoSize { ppAutoSizeNone = 0, ppAutoSizeShapeToFitText = 1 }

    public enum PpParagraphAlignment { ppAlignLeft = 1, ppAlignCenter = 2 }

    public enum PpBulletType { ppBulletNone = 0, ppBulletUnnumbered = 1 }

    public enum PpNumberedBulletStyle { ppBulletAlphaLCPeriod = 0 }

    public class TextFrame
    {
        private readonly List<TextFrame> targets;

        public TextFrame()
        {
        }

        /// <summary>The text frame of a shape range: its text range sets the text of every frame.</summary>
        internal TextFrame(List<TextFrame> targets)
        {
            this.targets = targets;
        }

        [JsonInclude]
        internal string Text { get; set; } = string.Empty;

        [JsonInclude]
        internal Font Font { get; set; } = new Font();

        [JsonInclude]
        internal ParagraphFormat ParagraphFormat { get; set; } = new ParagraphFormat();

        public float MarginLeft { get; set; } = 7.2f;

        public float MarginRight { get; set; } = 7.2f;

        public float MarginTop { get; set; } = 3.6f;

        public float MarginBottom { get; set; } = 3.6f;

        public MsoVerticalAnchor VerticalAnchor { get; set; } = MsoVerticalAnchor.msoAnchorMiddle;

        public MsoTriState WordWrap { get; set; } = MsoTriState.msoTrue;

        public PpAutoSize AutoSize { get; set; } = PpAutoSize.ppAutoSizeNone;

        [JsonIgnore]
        public TextRange TextRange
        {
            get { return new TextRange(this.targets ?? new List<TextFrame> { this }, 0); }
        }

        [JsonIgnore]
        public MsoTriState HasText
        {
            get { return this.Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        internal bool FitsHeight
        {
            get { return this.AutoSize == PpAutoSize.ppAutoSizeShapeToFitText; }
        }

        internal bool FitsWidth
        {
            get { return this.FitsHeight && this.WordWrap == MsoTriState.msoFalse; }
        }

        internal float FittedWidth()
        {
            return this.MarginLeft + this.MarginRight + this.Text.Split('\r').Max(p => p.Length) * this.Font.Size * 0.5f;
        }

        internal float FittedHeight(float width)
        {
            float lineWidth = Math.Max(width - this.MarginLeft - this.MarginRight, this.Font.Size);
            int lines = this.Text.Split('\r').Sum(p => this.WordWrap == MsoTriState.msoTrue ? Math.Max(1, (int)Math.Ceiling(p.Length * this.Font.Size * 0.5f / lineWidth)) : 1);
            return this.MarginTop + this.MarginBottom + lines * this.Font.Size * 1.2f;
        }
    }

    public class TextRange
    {
        private readonly List<TextFrame> frames;
        private readonly int paragraph;

        /// <param name="paragraph">The paragraph this range stands for, from 1; 0 for the whole text.</param>
        internal TextRange(List<TextFrame> frames, int paragraph)
        {
            this.frames = frames;
            this.paragraph = paragraph;
        }

        public string Text
        {
            get
            {
                string text = this.frames[0].Text;
                if (this.paragraph == 0)
                {
                    return text;
                }
                string[] paragraphs = text.Split('\r');
                return this.paragraph > paragraphs.Length ? string.Empty : paragraphs[this.paragraph - 1] + (this.paragraph < paragraphs.Length ? "\r" : string.Empty);
            }
            set
            {
                // PowerPoint ends a paragraph with "\r"; a "\r\n" or "\n" from the caller ends one too.
                string text = (value ?? string.Empty).Replace("\r\n", "\r").Replace('\n', '\r');
                foreach (TextFrame frame in this.frames)
                {
                    if (this.paragraph == 0)
                    {
                        frame.Text = text;
                        continue;
                    }
                    string[] paragraphs = frame.Text.Split('\r');
                    paragraphs[this.paragraph - 1] = text.TrimEnd('\r');
                    frame.Text = string.Join("\r", paragraphs);
                }
            }
        }

        public Font Font
        {
            get { return this.frames[0].Font; }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return this.frames[0].ParagraphFormat; }
        }

        /// <summary>
        /// Length is ignored here, so the returned range stands for one paragraph (or the whole
        /// text where Start is -1), whereas PowerPoint returns Length paragraphs from Start.
        /// </summary>
        public TextRange Paragraphs(int Start = -1, int Length = -1)
        {
            return new TextRange(this.frames, Start == -1 ? 0 : Start);
        }

        /// <summary>Replaces the first occurrence; returns null where there is none.</summary>
        public TextRange Replace(string FindWhat, string ReplaceWhat)
        {
            // This stub searches only the first frame's whole text, whatever paragraph the range
            // stands for, and returns this range, whereas PowerPoint returns a range that holds
            // the inserted text.
            TextFrame frame = this.frames[0];
            int index = frame.Text.IndexOf(FindWhat, StringComparison.Ordinal);
            if (index < 0)
            {
                return null;
            }
            frame.Text = frame.Text.Remove(index, FindWhat.Length).Insert(index, ReplaceWhat);
            return this;
        }
    }

    public class Font
    {
        public string Name { get; set; } = "Calibri";

        public float Size { get; set; } = 18;

        public MsoTriState Bold { get; set; } = MsoTriState.msoFalse;

        public MsoTriState Italic { get; set; } = MsoTriState.msoFalse;

        public MsoTriState Underline { get; set; } = MsoTriState.msoFalse;

        public ColorFormat Color { get; set; } = new ColorFormat();
    }

    public class ParagraphFormat
    {
        public PpParagraphAlignment Alignment { get; set; } = PpParagraphAlignment.ppAlignLeft;

        public float SpaceBefore { get; set; }

        public float SpaceWithin { get; set; } = 1;

        public float SpaceAfter { get; set; }

        public BulletFormat Bullet { get; set; } = new BulletFormat();
    }

    public class BulletFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;

        public PpBulletType Type { get; set; }

        public PpNumberedBulletStyle Style { get; set; }

        public int Character { get; set; } = 8226;

        public Font Font { get; set; } = new Font { Name = "Arial" };
    }

    public class TextFrame2
    {
        private readonly TextFrame frame;

        internal TextFrame2(TextFrame frame)
        {
            this.frame = frame;
        }

        public TextRange2 TextRange
        {
            get { return new TextRange2(this.frame); }
        }
    }

    /// <summary>Veldato asks a TextRange2 only for Paragraphs[-1, -1].Count: the number of paragraphs.</summary>
    public class TextRange2
    {
        private readonly TextFrame frame;

        internal TextRange2(TextFrame frame)
        {
            this.frame = frame;
        }

        public TextRange2 Paragraphs
        {
            get { return this; }
        }

        /// <summary>
        /// Start and Length are ignored here, so Count always gives the paragraphs of the whole
        /// text, whereas in PowerPoint this indexer narrows the range to the paragraphs asked for.
        /// </summary>
        public TextRange2 this[int Start, int Length]
        {
            get { return this; }
        }

        public int Count
        {
            get { return this.frame.Text.Split('\r').Length; }
        }
    }
}
