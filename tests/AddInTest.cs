/*
 * Gives each test its own PowerPoint application, add-in, ribbon and copy of the sample deck in a
 * fresh temp folder, and lets tests act as Office and the user would: ribbon callbacks are called
 * by the names the ribbon XML binds, task pane buttons are clicked through Control.OnClick, and
 * modal dialogs are answered from a queue by a 50 ms timer. Dispose closes leftover forms, deletes
 * the folder and fails the test if any dialog appeared with no answer queued. Tests run one at a
 * time, as they share the registry key, the console and the open forms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Veldato.Tests
{
    /// <summary>
    /// The add-in as PowerPoint joins it: the stand-in application, ThisAddIn started, its ribbon loaded and the
    /// sample deck open (1: cover, 2: shapes, 3: a table); then, behind the license check, the tools started
    /// as LicenseManager.ShowLicenseDialog starts them after a valid key.
    /// </summary>
    public abstract class AddInTest : IDisposable
    {
        /// <summary>
        /// Deleted before each test so that no test sees settings an earlier test stored.
        /// </summary>
        protected const string SettingsKey = @"Software\Microsoft\Office\PowerPoint\Addins\DorreFen";
        protected readonly Microsoft.Office.Interop.PowerPoint.Application PowerPoint = new Microsoft.Office.Interop.PowerPoint.Application();
        protected readonly ThisAddIn AddIn;
        protected readonly VeldatoRibbon Ribbon;
        protected readonly TestRibbonUI RibbonUI = new TestRibbonUI();
        /// <summary>
        /// A new random folder per test; Dispose deletes it with everything in it.
        /// </summary>
        protected readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private readonly XElement ribbonXml;
        private readonly Queue<string> answers = new Queue<string>();
        private readonly List<string> unexpectedDialogs = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread whenever messages are pumped, including
        /// inside a modal dialog's loop, which is how dialogs opened by the code under test get
        /// answered.
        /// </summary>
        private readonly Timer dialogTimer = new Timer { Interval = 50 };

        protected AddInTest()
        {
            this.dialogTimer.Tick += this.AnswerDialog;
            this.dialogTimer.Start();
            // The false argument means a missing key is not an error.
            Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
            this.AddIn = new ThisAddIn();
            this.AddIn.Start(this.PowerPoint);
            this.Ribbon = (VeldatoRibbon)this.AddIn.RequestService(typeof(IRibbonExtensibility).GUID);
            this.ribbonXml = XElement.Parse(this.Ribbon.GetCustomUI("Microsoft.PowerPoint.Presentation"));
            // The test IRibbonUI records invalidations and tab activations, so tests can check
            // them.
            this.Ribbon.Ribbon_Load(this.RibbonUI);
            // The deck is copied into the test folder so tests may change or save it without
            // touching the file beside the test binaries.
            File.Copy("Sample_v01.pptx", Path.Combine(this.Folder, "Sample_v01.pptx"));
            this.PowerPoint.Presentations.Open(Path.Combine(this.Folder, "Sample_v01.pptx"));

            // These three calls start the tools directly, with no license key entered.
            this.AddIn.InitializeVeldato();
            this.AddIn.Application_AddCustomTaskPanes(this.PowerPoint.ActivePresentation);
            this.Ribbon.RefreshLocals();
        }

        protected Presentation Deck
        {
            get { return this.PowerPoint.ActivePresentation; }
        }

        protected Shape Shape(int slide, string name)
        {
            // Slides are 1-based; First throws when no shape has that name, so a wrong name fails
            // the test at once.
            return this.Deck.Slides[slide].Shapes.Cast<Shape>().First(s => s.Name == name);
        }

        protected Shape AddBox(float left, float top, float width, float height, string text = "")
        {
            // New boxes always go on slide 2.
            Shape box = this.Deck.Slides[2].Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, left, top, width, height);
            box.TextFrame.TextRange.Text = text;
            return box;
        }

        protected void Select(params Shape[] shapes)
        {
            for (int i = 0; i < shapes.Length; i++)
            {
                // The first shape replaces the selection and each later one is added to it, like a
                // shift-click.
                shapes[i].Select(i == 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse);
            }
        }

        /// <summary>Clicks a ribbon control: calls the onAction its XML binds, as Office does.</summary>
        protected void Click(string id)
        {
            this.Callback(id, "onAction");
        }

        /// <summary>A control's state callback (getEnabled, getVisible, getLabel...) as bound in the XML.</summary>
        protected object Callback(string id, string attribute)
        {
            // The id must occur exactly once in the ribbon XML; the given attribute names the
            // VeldatoRibbon method, which is invoked with a test control carrying that id.
            XElement control = this.ribbonXml.Descendants().Single(e => (string)e.Attribute("id") == id);
            return typeof(VeldatoRibbon).GetMethod((string)control.Attribute(attribute)).Invoke(this.Ribbon, new object[] { new TestControl(id) });
        }

        protected CustomTaskPaneControl Pane<CustomTaskPaneControl>() where CustomTaskPaneControl : UserControl
        {
            // Fails unless exactly one visible pane holds a control of the requested type.
            return this.AddIn.CustomTaskPanes.Where(p => p.Visible).Select(p => p.Control).OfType<CustomTaskPaneControl>().Single();
        }

        /// <summary>Clicks a button of a task pane, as the user does.</summary>
        protected static void ClickButton(Control pane, string name)
        {
            // OnClick raises the Click event directly, whatever the control's visible or enabled
            // state; the name must match exactly one control anywhere under the pane.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(pane.Controls.Find(name, true).Single(), new object[] { EventArgs.Empty });
        }

        protected static void Check(Control pane, string name, bool value)
        {
            Control control = pane.Controls.Find(name, true).Single();
            // Any control that is not a CheckBox is taken to be a RadioButton; setting Checked
            // raises CheckedChanged as a user's click would.
            if (control is CheckBox)
            {
                ((CheckBox)control).Checked = value;
            }
            else
            {
                ((RadioButton)control).Checked = value;
            }
        }

        protected static string CaptureOutput(Action action)
        {
            // The console is restored in finally, so a throwing action does not leave later output
            // captured.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>
        /// Answers the modal dialogs the code opens next, one step each: "Button" clicks that button,
        /// "Button|text" first types the text into the dialog's file name box.
        /// </summary>
        protected void AnswerDialogs(params string[] steps)
        {
            foreach (string step in steps)
            {
                this.answers.Enqueue(step);
            }
        }

        /// <summary>A dialog no step answers is closed and fails the test, so that no test waits on a window.</summary>
        private void AnswerDialog(object sender, EventArgs e)
        {
            // The most recently opened modal form is the one answered, so a dialog opened from
            // another dialog is handled first.
            Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog == null)
            {
                return;
            }
            List<Control> controls = AllControls(dialog).ToList();
            if (this.answers.Count == 0)
            {
                // The dialog's control texts are kept to name it in Dispose's failure.
                this.unexpectedDialogs.Add(string.Join(" ", controls.Select(c => c.Text)));
                dialog.Close();
                return;
            }
            // "Save|deck.pptx" splits into the button "Save" and the text "deck.pptx"; a step
            // without "|" only clicks.
            string[] answer = this.answers.Dequeue().Split('|');
            if (answer.Length > 1)
            {
                // The text goes into the first combo box the user can type in.
                controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = answer[1];
            }
            // The button must match the step's text exactly, or First throws.
            controls.OfType<Button>().First(b => b.Text == answer[0]).PerformClick();
        }

        /// <summary>
        /// Yields every control under the parent depth first, each parent before its children.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        public void Dispose()
        {
            // The timer stops first, so no tick answers or records a dialog while the forms are
            // being closed.
            this.dialogTimer.Dispose();
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
            Directory.Delete(this.Folder, true);
            // Asserted last, so a failure here still leaves the forms closed and the folder
            // deleted.
            Assert.Empty(this.unexpectedDialogs);
        }
    }

    public class TestRibbonUI : IRibbonUI
    {
        /// <summary>
        /// Counts Invalidate calls, so tests can check that a change asked the ribbon to refresh.
        /// </summary>
        public int Invalidated;
        public string ActiveTab;

        public void Invalidate()
        {
            this.Invalidated++;
        }

        public void ActivateTab(string ControlID)
        {
            this.ActiveTab = ControlID;
        }
    }

    public class TestControl : IRibbonControl
    {
        public TestControl(string id)
        {
            this.Id = id;
        }

        public string Id { get; private set; }
    }
}
