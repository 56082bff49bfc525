// The example's one window: the ribbon drawn from the add-in's XML with its callbacks, the active
// presentation's slides and the active slide's shapes (their selection is the presentation's), and the
// visible task panes. As in Office, a control whose callback throws keeps its default state.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace VeldatoExample
{
    /// <summary>
    /// Plays Office's part for the ribbon: it reads the add-in's ribbon XML, calls the named
    /// callbacks on the ribbon object by reflection, and passes itself as IRibbonUI to onLoad, so
    /// the add-in's Invalidate reruns every state callback through RefreshRibbon.
    /// </summary>
    class HostWindow : Form, IRibbonUI
    {
        /// <summary>
        /// Elements are matched only in this namespace, so ribbon XML written against another
        /// customUI namespace yields no groups and no buttons.
        /// </summary>
        private static readonly XNamespace ui = "http://schemas.microsoft.com/office/2009/07/customui";
        private readonly PowerPoint.Application powerPoint;
        private readonly AddInBase addIn;
        /// <summary>
        /// Kept as a plain object because callbacks are looked up by name on its runtime type; no
        /// interface is needed.
        /// </summary>
        private readonly object ribbon;
        /// <summary>
        /// Holds each group box and each button with the XML element it came from; RefreshRibbon
        /// walks this map to reapply visible, enabled, label and image.
        /// </summary>
        private readonly Dictionary<Control, XElement> ribbonControls = new Dictionary<Control, XElement>();
        /// <summary>
        /// Remembers the panes already hooked, so that RefreshPanes, which runs often, subscribes
        /// to each pane's VisibleChanged only once.
        /// </summary>
        private readonly HashSet<CustomTaskPane> knownPanes = new HashSet<CustomTaskPane>();
        private readonly FlowLayoutPanel ribbonPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly ListBox slideList = new ListBox { Dock = DockStyle.Left, Width = 180, SelectionMode = SelectionMode.MultiExtended };
        private readonly ListBox shapeList = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended };
        private readonly Panel panePanel = new Panel { Dock = DockStyle.Right, Visible = false };
        private readonly Label statusLabel = new Label { Dock = DockStyle.Bottom, Height = 20 };
        /// <summary>
        /// True while RefreshViews refills the lists; the SelectedIndexChanged handlers check it so
        /// that refilling and reselecting items is not pushed back to PowerPoint as a new
        /// selection.
        /// </summary>
        private bool updating;
        /// <summary>
        /// The message of the last callback that threw; Act clears it before an action and shows it
        /// in the status bar afterwards.
        /// </summary>
        private string lastError;

        public HostWindow(PowerPoint.Application powerPoint, AddInBase addIn, object ribbon, string ribbonXml)
        {
            this.powerPoint = powerPoint;
            this.addIn = addIn;
            this.ribbon = ribbon;
            this.Size = new Size(1200, 760);

            Button closeButton = new Button { Dock = DockStyle.Bottom, Text = "Close presentation" };
            closeButton.Click += (s, e) => this.Act(() => this.powerPoint.ActivePresentation.Close());
            Panel slidePanel = new Panel { Dock = DockStyle.Left, Width = 180 };
            slidePanel.Controls.Add(this.slideList);
            slidePanel.Controls.Add(closeButton);
            // The Fill-docked shape list is added first and the other docked controls after it, so
            // it takes only the space the right, left, top and bottom docks leave.
            this.Controls.Add(this.shapeList);
            this.Controls.Add(this.panePanel);
            this.Controls.Add(slidePanel);
            this.Controls.Add(this.ribbonPanel);
            this.Controls.Add(this.statusLabel);

            // Groups and buttons are built before onLoad runs, so the add-in can call Invalidate
            // from onLoad and find every control already in the map.
            XElement customUI = XElement.Parse(ribbonXml);
            foreach (XElement group in customUI.Descendants(ui + "group"))
            {
                this.AddGroup(group);
            }
            this.Call((string)customUI.Attribute("onLoad"), this);

            this.slideList.SelectedIndexChanged += this.SlideList_SelectedIndexChanged;
            this.shapeList.SelectedIndexChanged += this.ShapeList_SelectedIndexChanged;
            // These events keep the lists in step with changes made inside PowerPoint, not only
            // with changes made through this window.
            this.powerPoint.WindowSelectionChange += s => this.RefreshViews();
            this.powerPoint.AfterNewPresentation += p => this.RefreshViews();
            this.powerPoint.AfterPresentationOpen += p => this.RefreshViews();
            // The refresh is posted to the message queue rather than run in the handler, so it
            // runs once the close under way has finished.
            this.powerPoint.PresentationClose += p => this.BeginInvoke((Action)this.RefreshViews);
            // Nothing is filled in before Load; by then onLoad has run, so the first state
            // callbacks see the add-in's IRibbonUI in place.
            this.Load += (s, e) => { this.RefreshRibbon(); this.RefreshViews(); };
        }

        #region IRibbonUI

        /// <summary>
        /// Reruns every get callback of every control; a single-control invalidate is not
        /// distinguished.
        /// </summary>
        void IRibbonUI.Invalidate()
        {
            this.RefreshRibbon();
        }

        void IRibbonUI.ActivateTab(string ControlID)
        {
            // The window shows the add-in's one tab at all times.
        }

        #endregion

        /// <summary>
        /// Each control's state follows State's order: fixed attribute, then callback, then
        /// default, so a throwing callback leaves visible and enabled at true.
        /// </summary>
        private void RefreshRibbon()
        {
            foreach (KeyValuePair<Control, XElement> control in this.ribbonControls)
            {
                XElement element = control.Value;
                control.Key.Visible = this.State(element, "visible", "getVisible", true);
                control.Key.Enabled = this.State(element, "enabled", "getEnabled", true);
                // Label fallback example: a button with no label and no getLabel but
                // screentip="Align" shows "Align"; with neither it shows its id. Group boxes
                // compute a label too, but only buttons take it as text.
                string label = this.State(element, "label", "getLabel", (string)element.Attribute("screentip") ?? (string)element.Attribute("id"));
                if (control.Key is Button)
                {
                    control.Key.Text = label;
                    ((Button)control.Key).Image = this.State<Image>(element, null, "getImage", null);
                }
            }
            // Every child of the ribbon panel is a GroupBox because AddGroup adds nothing else,
            // and each box's only child is its button panel.
            foreach (GroupBox box in this.ribbonPanel.Controls)
            {
                // Three buttons a row
                Control controls = box.Controls[0];
                // Rows are the ceiling of visible buttons over three: 4 visible gives (4+2)/3 = 2
                // rows, 68 pixels high; 0 visible gives an empty group.
                int rows = (controls.Controls.Cast<Control>().Count(c => c.Visible) + 2) / 3;
                // 156 and 34 are the 150 by 28 button plus its default 3-pixel margin on each
                // side.
                controls.Size = new Size(3 * 156, rows * 34);
                box.Size = new Size(controls.Width + 8, controls.Height + 20);
            }
        }

        /// <summary>
        /// Every child element of the group, whatever its kind, becomes one 150 by 28 button.
        /// </summary>
        private void AddGroup(XElement group)
        {
            GroupBox box = new GroupBox { Text = (string)group.Attribute("label") };
            FlowLayoutPanel controls = new FlowLayoutPanel { Location = new Point(4, 16) };
            box.Controls.Add(controls);
            this.ribbonPanel.Controls.Add(box);
            this.ribbonControls.Add(box, group);
            foreach (XElement element in group.Elements())
            {
                // A dialog box launcher is represented by the button it contains, so its id and
                // onAction come from that inner button.
                XElement item = element.Name == ui + "dialogBoxLauncher" ? element.Element(ui + "button") : element;
                Button button = new Button { Size = new Size(150, 28), TextImageRelation = TextImageRelation.ImageBeforeText };
                // A menu opens a drop-down of its buttons; any other element calls its onAction
                // with a control carrying its id.
                if (item.Name == ui + "menu")
                {
                    button.Click += (s, e) => this.ShowMenu(button, item);
                }
                else
                {
                    button.Click += (s, e) => this.Act(() => this.Call((string)item.Attribute("onAction"), new RibbonControl((string)item.Attribute("id"))));
                }
                controls.Controls.Add(button);
                this.ribbonControls.Add(button, item);
            }
        }

        /// <summary>
        /// The strip is built anew on every click, so labels and enabled states come from the
        /// callbacks at that moment; only the menu's button children are listed.
        /// </summary>
        private void ShowMenu(Button button, XElement menu)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (XElement item in menu.Elements(ui + "button"))
            {
                ToolStripItem menuItem = strip.Items.Add(this.State(item, "label", "getLabel", (string)item.Attribute("id")));
                menuItem.Enabled = this.State(item, "enabled", "getEnabled", true);
                menuItem.Click += (s, e) => this.Act(() => this.Call((string)item.Attribute("onAction"), new RibbonControl((string)item.Attribute("id"))));
            }
            // Disposal is posted rather than done inside Closed, so the strip is not disposed
            // while it is still raising its own events.
            strip.Closed += (s, e) => this.BeginInvoke((Action)strip.Dispose);
            strip.Show(button, new Point(0, button.Height));
        }

        /// <summary>A control's state: its attribute, else its callback's answer, else the default.</summary>
        private T State<T>(XElement element, string attribute, string callback, T defaultValue)
        {
            // A null attribute name means the state has no fixed form and comes from the callback
            // alone.
            XAttribute fixedValue = attribute == null ? null : element.Attribute(attribute);
            if (fixedValue != null)
            {
                // Attribute text is converted to the wanted type: visible="false" becomes the bool
                // false.
                return (T)Convert.ChangeType(fixedValue.Value, typeof(T));
            }
            XAttribute callbackName = element.Attribute(callback);
            if (callbackName == null)
            {
                return defaultValue;
            }
            object value = this.Call(callbackName.Value, new RibbonControl((string)element.Attribute("id")));
            // A callback that throws makes Call return null, and null or a value of another type
            // falls back to the default.
            return value is T ? (T)value : defaultValue;
        }

        private object Call(string method, object argument)
        {
            try
            {
                // The callback is found by name among the public instance methods and given one
                // argument, as ribbon callbacks take.
                return this.ribbon.GetType().GetMethod(method).Invoke(this.ribbon, new object[] { argument });
            }
            catch (TargetInvocationException e)
            {
                this.lastError = method + ": " + e.InnerException.Message;
                return null;
            }
        }

        private void Act(Action action)
        {
            // Cleared first so that an action without errors also clears a message left by an
            // earlier one.
            this.lastError = string.Empty;
            action();
            this.statusLabel.Text = this.lastError;
            // Views are refreshed after every action because the callback may have changed slides,
            // shapes, selection or panes.
            this.RefreshViews();
        }

        private void RefreshViews()
        {
            this.updating = true;
            this.slideList.Items.Clear();
            this.shapeList.Items.Clear();
            PowerPoint.Presentation presentation = this.ActivePresentationOrNull();
            this.Text = "Veldato for PowerPoint (stand-in host)" + (presentation == null ? string.Empty : " - " + presentation.Name);
            if (presentation != null && presentation.Slides.Count > 0)
            {
                // Collections here are 1-based, so this is the presentation's first window, whose
                // selection and current slide the lists mirror.
                PowerPoint.Selection selection = presentation.Windows[1].Selection;
                PowerPoint.Slide current = presentation.Windows[1].View.Slide;
                foreach (PowerPoint.Slide slide in presentation.Slides)
                {
                    // Each slide row reads "number: title text", or "(no title)" when the slide
                    // has no title placeholder.
                    this.slideList.Items.Add(new Item(slide, slide.SlideNumber + ": " + (slide.Shapes.HasTitle == MsoTriState.msoTrue ? slide.Shapes.Title.TextFrame.TextRange.Text : "(no title)")));
                }
                foreach (PowerPoint.Shape shape in current.Shapes)
                {
                    this.shapeList.Items.Add(new Item(shape, Describe(shape)));
                }
                // The lists were just cleared, so only items in the current slide range and shape
                // range end up selected.
                Select(this.slideList, selection.SlideRange.Cast<object>());
                Select(this.shapeList, selection.ShapeRange.Cast<object>());
            }
            // Cleared before the panes are refreshed, since that step touches neither list.
            this.updating = false;
            this.RefreshPanes(presentation);
        }

        private static void Select(ListBox list, IEnumerable<object> selected)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                // Matches each list item's wrapped object against the selection's members; on a
                // match that row is added to the list's selection.
                if (selected.Contains(((Item)list.Items[i]).Value))
                {
                    list.SetSelected(i, true);
                }
            }
        }

        private PowerPoint.Presentation ActivePresentationOrNull()
        {
            try
            {
                // Reading ActivePresentation with no presentation open raises a COM error; that
                // case maps to null so callers can show an empty window.
                return this.powerPoint.ActivePresentation;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                return null;
            }
        }

        private static string Describe(PowerPoint.Shape shape)
        {
            // Paragraph breaks are shown as " / ": text "A\rB" appears as "A / B".
            string text = shape.HasTextFrame == MsoTriState.msoTrue ? " \"" + shape.TextFrame.TextRange.Text.Replace("\r", " / ") + "\"" : string.Empty;
            // Example: a visible rectangle of 100.25 by 50 at 10, 20.5 reads "Name [msoAutoShape]
            // at 10, 20.5 size 100.3 x 50", since 0.# keeps at most one decimal.
            return string.Format("{0} [{1}{2}] at {3:0.#}, {4:0.#} size {5:0.#} x {6:0.#}{7}", shape.Name, shape.Type,
                shape.Visible == MsoTriState.msoTrue ? string.Empty : ", hidden", shape.Left, shape.Top, shape.Width, shape.Height, text);
        }

        private void RefreshPanes(PowerPoint.Presentation presentation)
        {
            // Title labels are made anew on each refresh and are disposed here; the pane controls
            // belong to the add-in and are only detached by Clear, then added again.
            foreach (Label title in this.panePanel.Controls.OfType<Label>().ToList())
            {
                title.Dispose();
            }
            this.panePanel.Controls.Clear();
            foreach (CustomTaskPane pane in this.addIn.CustomTaskPanes)
            {
                if (this.knownPanes.Add(pane))
                {
                    // The handler posts a fresh refresh against whatever presentation is active
                    // when the pane is shown or hidden.
                    pane.VisibleChanged += (s, e) => this.BeginInvoke((Action)(() => this.RefreshPanes(this.ActivePresentationOrNull())));
                }
                // Only visible panes bound to the active presentation's first window are shown;
                // panes of other windows stay hidden.
                if (pane.Visible && presentation != null && pane.Window == presentation.Windows[1])
                {
                    pane.Control.Dock = DockStyle.Fill;
                    this.panePanel.Controls.Add(pane.Control);
                    // The title is added after the pane control, so with reverse docking order it
                    // takes the top strip and the control fills the rest.
                    this.panePanel.Controls.Add(new Label { Text = pane.Title, Dock = DockStyle.Top });
                    // With several panes shown, the width of the last one wins.
                    this.panePanel.Width = pane.Width;
                }
            }
            this.panePanel.Visible = this.panePanel.Controls.Count > 0;
        }

        private void SlideList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.updating && this.slideList.SelectedIndices.Count > 0)
            {
                // List rows are 0-based and slide indexes 1-based: rows 0 and 2 select slides 1
                // and 3.
                this.powerPoint.ActivePresentation.Slides.Range(this.slideList.SelectedIndices.Cast<int>().Select(i => i + 1).ToArray()).Select();
            }
        }

        private void ShapeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.updating)
            {
                return;
            }
            List<PowerPoint.Shape> shapes = this.shapeList.SelectedItems.Cast<Item>().Select(i => (PowerPoint.Shape)i.Value).ToList();
            if (shapes.Count == 0)
            {
                // An empty list selection clears PowerPoint's selection, since the loop below
                // would select nothing.
                this.powerPoint.ActiveWindow.Selection.Unselect();
            }
            for (int i = 0; i < shapes.Count; i++)
            {
                // The first shape replaces the selection and each later one is added to it.
                shapes[i].Select(i == 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse);
            }
        }

        /// <summary>
        /// Pairs a PowerPoint object with the text the list shows; ListBox displays items through
        /// ToString.
        /// </summary>
        private class Item
        {
            public Item(object value, string text)
            {
                this.Value = value;
                this.Text = text;
            }

            public object Value { get; private set; }

            public string Text { get; private set; }

            public override string ToString()
            {
                return this.Text;
            }
        }

        /// <summary>
        /// The control handed to callbacks; it carries only the id from the XML.
        /// </summary>
        private class RibbonControl : IRibbonControl
        {
            public RibbonControl(string id)
            {
                this.Id = id;
            }

            public string Id { get; private set; }
        }
    }
}
