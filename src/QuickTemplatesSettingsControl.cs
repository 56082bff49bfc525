/*
 * Edits the add-in's shared QuickTemplates object through three identical groups of inputs.
 * RefreshTemplates loads the current settings into the controls and the path fields. The browse
 * buttons replace a slot's path through an Office file picker. Save copies everything back, stores
 * the JSON in the registry, hides the pane and refreshes the ribbon. Because Save writes the path
 * fields unconditionally, RefreshTemplates must run before the user edits; otherwise unset slots
 * are saved with null paths.
 */
using Microsoft.Office.Core;
using System;
using System.Text.Json;
using System.Windows.Forms;

namespace Veldato
{
    public partial class QuickTemplatesSettingsControl : UserControl
    {
        /// <summary>
        /// Full paths are kept here because the labels show only file names; Save reads these
        /// fields, not the labels.
        /// </summary>
        private string template1Path;
        private string template2Path;
        private string template3Path;

        public QuickTemplatesSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes into the shared object directly, so the new values are live in memory even before
        /// the registry write.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            var templates = Globals.ThisAddIn.QuickTemplates;
            templates.Template1Enabled = template1Enabled.Checked;
            templates.Template1File = template1Path;
            templates.Template1Name = template1Name.Text;
            templates.Template1Readonly = template1Readonly.Checked;
            templates.Template2Enabled = template2Enabled.Checked;
            templates.Template2File = template2Path;
            templates.Template2Name = template2Name.Text;
            templates.Template2Readonly = template2Readonly.Checked;
            templates.Template3Enabled = template3Enabled.Checked;
            templates.Template3File = template3Path;
            templates.Template3Name = template3Name.Text;
            templates.Template3Readonly = template3Readonly.Checked;
            string templatesJson = JsonSerializer.Serialize(templates, typeof(QuickTemplates));
            CommonTools.StoreKeyInWindowsRegistry("QuickTemplates", templatesJson);

            Globals.ThisAddIn.VeldatoTaskPanes.HidePane(
                Globals.ThisAddIn.Application.ActivePresentation,
                VeldatoTaskPanes.PaneType.QuickTemplatesSettings);
            // Invalidate makes Office re-query the ribbon callbacks, so controls built from these
            // settings pick up new names and flags.
            Globals.ThisAddIn.Ribbon.Ribbon.Invalidate();
        }

        public void RefreshTemplates()
        {
            var templates = Globals.ThisAddIn.QuickTemplates;

            this.template1Enabled.Checked = templates.Template1Enabled;
            // GetFileName strips the folder, e.g. "C:\t\deck.pptx" shows "deck.pptx"; a null path
            // gives null, which leaves the label empty.
            this.template1Filename.Text = System.IO.Path.GetFileName(templates.Template1File);
            this.template1Path = templates.Template1File;
            this.template1Name.Text = templates.Template1Name;
            this.template1Readonly.Checked = templates.Template1Readonly;

            this.template2Enabled.Checked = templates.Template2Enabled;
            this.template2Filename.Text = System.IO.Path.GetFileName(templates.Template2File);
            this.template2Path = templates.Template2File;
            this.template2Name.Text = templates.Template2Name;
            this.template2Readonly.Checked = templates.Template2Readonly;

            this.template3Enabled.Checked = templates.Template3Enabled;
            this.template3Filename.Text = System.IO.Path.GetFileName(templates.Template3File);
            this.template3Path = templates.Template3File;
            this.template3Name.Text = templates.Template3Name;
            this.template3Readonly.Checked = templates.Template3Readonly;
        }

        /// <summary>
        /// Shared by all three browse buttons; the target slot is chosen by the button's Name.
        /// </summary>
        private void browseButton_Click (Object sender, EventArgs e)
        {
            var button = sender as Button;

            Microsoft.Office.Core.FileDialog dialog = Globals.ThisAddIn.Application.get_FileDialog(MsoFileDialogType.msoFileDialogFilePicker);

            dialog.AllowMultiSelect = false;
            dialog.Filters.Clear();
            dialog.Filters.Add("PowerPoint presentations", "*.pptx; *.ppt", Type.Missing);

            // Show returns -1 only when the user confirms a file; cancelling leaves the slot
            // unchanged.
            if (dialog.Show() != -1)
            {
                return;
            }

            // A sender with any other name matches no case and nothing is changed.
            switch (button.Name)
            {
                case "browseButton1":
                    // SelectedItems is 1-based, and multi-select is off, so item 1 is the single
                    // chosen file.
                    this.template1Filename.Text = System.IO.Path.GetFileName(dialog.SelectedItems.Item(1));
                    this.template1Path = dialog.SelectedItems.Item(1);
                    break;
                case "browseButton2":
                    this.template2Filename.Text = System.IO.Path.GetFileName(dialog.SelectedItems.Item(1));
                    this.template2Path = dialog.SelectedItems.Item(1);
                    break;
                case "browseButton3":
                    this.template3Filename.Text = System.IO.Path.GetFileName(dialog.SelectedItems.Item(1));
                    this.template3Path = dialog.SelectedItems.Item(1);
                    break;
            }
        }
    }
}
