/*
 * Opens each task pane from its ribbon button, sets its controls by name through Check and
 * ClickButton, and reads the result back from the deck, the add-in's settings, the ribbon
 * callbacks or captured mail output. Dialogs that a pane raises are answered ahead of time through
 * AnswerDialogs. The quick template test starts a second add-in on a new application to show that
 * saved settings are read back at start.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;

namespace Veldato.Tests
{
    /// <summary>The jobs done through the task panes, and the quick templates they set.</summary>
    public class PaneTests : AddInTest
    {
        [Fact]
        public void SendEmailComposesAMailWithTheSelectedSlidesAsPptxAndPdf()
        {
            // Only slide 2 is selected, so the selected-only option has exactly one slide to send.
            this.Deck.Slides.Range(new[] { 2 }).Select();
            this.Click("SendEmail");
            SendEmailControl pane = this.Pane<SendEmailControl>();
            Check(pane, "selectedOnly", true);
            Check(pane, "both", true);
            Check(pane, "datestampCheckBox", true);

            string mail = CaptureOutput(() => ClickButton(pane, "sendButton"));
            // Subject and both attachments share one name: the deck name, " - Slides - " and
            // today's date as yyyyMMdd, since the date stamp box is ticked.
            string name = "Sample_v01 - Slides - " + DateTime.Today.ToString("yyyyMMdd");
            Assert.Contains("Subject: " + name, mail);
            Assert.Contains("Attachment: " + name + ".pptx", mail);
            Assert.Contains("Attachment: " + name + ".pdf", mail);
            // After sending, no pane is left visible and the deck is the only open presentation,
            // so the copies made for the attachments are not left open.
            Assert.DoesNotContain(this.AddIn.CustomTaskPanes, p => p.Visible);
            Assert.Equal(new[] { this.Deck }, this.PowerPoint.OpenPresentations);
        }

        [Fact]
        public void ClonePropertiesPicksFromOneShapeAndSetsTheCheckedOnesOnOthers()
        {
            Shape model = this.Shape(2, "Rectangle 3");
            Shape target = this.Shape(2, "Rectangle 2");
            this.Click("CloneProprierties");
            ClonePropertiesControl pane = this.Pane<ClonePropertiesControl>();
            Check(pane, "selectAllCheckBox", true);
            Check(pane, "positionCheckBox", false);
            // Unticking any single option clears the select-all box again.
            Assert.False(((CheckBox)pane.Controls.Find("selectAllCheckBox", true)[0]).Checked);

            Check(pane, "bulletCheckBox", false);
            this.Select(model);
            ClickButton(pane, "pickButton");
            // Ticked after the pick, the bullets have no picked format: nothing is set for them
            Check(pane, "bulletCheckBox", true);
            this.Select(target, this.Shape(2, "Oval 4"));
            // With two shapes selected the test expects the pick button to be disabled.
            Assert.False(pane.Controls.Find("pickButton", true)[0].Enabled);
            ClickButton(pane, "setButton");

            // Position is unticked, so the target keeps its own 60 and 150 but takes the model's
            // size of 150 by 120.
            Assert.Equal(new[] { 60f, 150f, 150f, 120f }, new[] { target.Left, target.Top, target.Width, target.Height });
            Assert.Equal(model.Fill.ForeColor.RGB, target.Fill.ForeColor.RGB);
            // The oval becomes a rectangle like the model, so the shape type is among the
            // properties set.
            Assert.Equal(MsoAutoShapeType.msoShapeRectangle, this.Shape(2, "Oval 4").AutoShapeType);
        }

        [Fact]
        public void ShapeFunctionsSettingsPaneShowsAndChangesTheSettings()
        {
            // Set before the pane opens, so the radio check below shows that the pane reads the
            // current settings.
            this.AddIn.ShapesFunctionsSettings.RoundedCornersLevel = ShapesFunctionsSettings.RoundedCornersLevelValues.Low;
            this.Click("Shapes_Group_Launcher");
            ShapesFunctionsSettingsControl pane = this.Pane<ShapesFunctionsSettingsControl>();
            Assert.True(((RadioButton)pane.Controls.Find("roundedCornersLow", true)[0]).Checked);

            Check(pane, "roundedCornersHigh", true);
            Check(pane, "increaseSpaceHandleVerticalBottom", true);
            Check(pane, "increaseMarginTop", false);
            // No save button is pressed: ticking a control writes to the settings at once.
            ShapesFunctionsSettings settings = this.AddIn.ShapesFunctionsSettings;
            Assert.Equal(ShapesFunctionsSettings.RoundedCornersLevelValues.High, settings.RoundedCornersLevel);
            Assert.Equal(ShapesFunctionsSettings.HandleValues.Bottom, settings.IncreaseSpaceHandleVertical);
            Assert.False(settings.IncreaseMarginTop);
        }

        [Fact]
        public void QuickTemplatesAreSetInThePaneStoredAndReadBackAtTheNextStart()
        {
            string template = Path.Combine(this.Folder, "Board.pptx");
            File.Copy(Path.Combine(this.Folder, "Sample_v01.pptx"), template);
            this.Click("QuickTemplatesSettings");
            QuickTemplatesSettingsControl pane = this.Pane<QuickTemplatesSettingsControl>();
            // The answer is queued before the click that opens the file dialog.
            this.AnswerDialogs("Open|" + template);
            ClickButton(pane, "browseButton1");
            pane.Controls.Find("template1Name", true)[0].Text = "Board";
            Check(pane, "template1Enabled", true);
            Check(pane, "template1Readonly", true);
            // Read before saving, so the comparison below shows that the save itself invalidated
            // the ribbon.
            int invalidated = this.RibbonUI.Invalidated;
            ClickButton(pane, "saveButton");

            // The first template now shows with its new name, while the second, never set up,
            // stays hidden.
            Assert.Equal(new object[] { "Board", true, false }, new[] { this.Callback("template1", "getLabel"), this.Callback("template1", "getVisible"), this.Callback("template2", "getVisible") });
            Assert.True(this.RibbonUI.Invalidated > invalidated);
            Assert.DoesNotContain(this.AddIn.CustomTaskPanes, p => p.Visible);

            // A fresh add-in on a new application has only the stored settings to go on.
            ThisAddIn next = new ThisAddIn();
            next.Start(new Microsoft.Office.Interop.PowerPoint.Application());
            next.InitializeVeldato();
            Assert.Equal(new object[] { template, "Board", true, true }, new object[] { next.QuickTemplates.Template1File, next.QuickTemplates.Template1Name, next.QuickTemplates.Template1Enabled, next.QuickTemplates.Template1Readonly });
        }

        [Fact]
        public void OpenTemplateOpensTheQuickTemplatesAndMakesTheCustomOneOnFirstUse()
        {
            string template = Path.Combine(this.Folder, "Sample_v01.pptx");
            // Set straight on the settings object, without going through the pane.
            this.AddIn.QuickTemplates.Template2File = template;
            this.AddIn.QuickTemplates.Template2Readonly = true;
            this.Click("template2");
            Assert.Equal(new object[] { template, MsoTriState.msoTrue }, new object[] { this.Deck.FullName, this.Deck.ReadOnly });
            Assert.Equal(8, this.AddIn.CustomTaskPanes.Count());

            string custom = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EazyToolkitPP\CustomTemplate.pptx";
            // Deleting the file makes the next click a first use, which has to create it.
            File.Delete(custom);
            this.Click("Custom_template");
            Assert.True(File.Exists(custom));
            Assert.StartsWith("This is a custom template", this.Deck.Slides[1].Shapes.Title.TextFrame.TextRange.Text);
            // The created deck has one slide carrying only a title.
            Assert.Equal(1, this.Deck.Slides[1].Shapes.Count);
            // The second click finds the stored file and opens it, editable.
            this.Click("Custom_template");
            Assert.Equal(new object[] { custom, MsoTriState.msoFalse, 4 }, new object[] { this.Deck.FullName, this.Deck.ReadOnly, this.PowerPoint.OpenPresentations.Count });
        }
    }
}
