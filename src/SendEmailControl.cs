/*
 * Exports the active presentation, or only its selected slides, to pptx, PDF or both, in a temp
 * folder, then either opens an email with those files or puts them on the clipboard as a file drop
 * list. For selected slides, it saves a temporary pptx copy and opens it without a window. It then
 * deletes the unselected slides by ID, drops empty sections, exports, and finally closes and
 * deletes the copy. Two checkbox handlers edit the Filename text to add or strip " - Slides" and a
 * date suffix, and the send handler uses that text to name the output files.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;

namespace Veldato
{
    public partial class SendEmailControl : UserControl
    {
        private IContainer components;
        private Label label1;
        private TextBox filenameTextBox;
        private Button sendButton;
        private Button closeButton;
        private GroupBox groupBox1;
        private RadioButton selectedOnly;
        private RadioButton allSlides;
        private GroupBox fileformat;
        private RadioButton both;
        private RadioButton pdf;
        private RadioButton pptx;
        private CheckBox datestampCheckBox;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private CheckBox clipboardCheckBox;

        public SendEmailControl()
        {
            this.InitializeComponent();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Globals.ThisAddIn.VeldatoTaskPanes.HidePane(Globals.ThisAddIn.Application.ActivePresentation, VeldatoTaskPanes.PaneType.SendEmail);
        }

        /// <summary>
        /// Reads and writes the text box directly, so the checkbox handlers' edits show up in the
        /// box and later edits by the user are what gets sent.
        /// </summary>
        public String Filename
        {
            get { return this.filenameTextBox.Text; }
            set { this.filenameTextBox.Text = value; }
        }

        public bool AllSlides
        {
            get { return this.allSlides.Checked; }
            set { this.allSlides.Checked = value; }
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            var application = Globals.ThisAddIn.Application;

            // A random name keeps the working copy apart from the export files; it gets no
            // extension and is deleted once both exports are done.
            string tempSelectedSlidesPath = Path.GetTempPath() + @"\EazyToolkitPP\" + Path.GetRandomFileName();
            string tempFilePath = Path.GetTempPath() + @"\EazyToolkitPP\" + Filename;

            Microsoft.Office.Interop.PowerPoint.Presentation tempPresentation;
            if (selectedOnly.Checked)
            {
                Microsoft.Office.Interop.PowerPoint.Slides allPresentationSlides = application.ActivePresentation.Slides;
                Microsoft.Office.Interop.PowerPoint.SlideRange selectedSlides = application.ActiveWindow.Selection.SlideRange;
                // Returns before anything is written to disk.
                if (selectedSlides.Count == 0)
                {
                   MessageBox.Show("Please select at least one slide.", "Send by email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // IDs of the slides that were not selected; IDs are used because slide indexes
                // shift after each delete.
                List<int> remainingSlides = CommonTools.SlidesDiffList(allPresentationSlides, selectedSlides);

                application.ActivePresentation.SaveCopyAs(tempSelectedSlidesPath, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsOpenXMLPresentation); // Save as temp pptx(to keep animations)
                // The flags are ReadOnly, Untitled and WithWindow, all false, so the copy opens
                // editable and with no window.
                Microsoft.Office.Interop.PowerPoint.Presentation tempPptxPresentation = application.Presentations.Open(tempSelectedSlidesPath, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse, Office.MsoTriState.msoFalse);
                foreach (int remainingSlide in remainingSlides)
                {
                   tempPptxPresentation.Slides.FindBySlideID(remainingSlide).Delete();
                }
                // The bound is re-read each pass and i steps back after a delete. Example: with
                // sections 1 to 3 and section 2 empty, deleting it moves the old section 3 to
                // index 2, which is checked next.
                for (int i = 1; i < tempPptxPresentation.SectionProperties.Count + 1; i++)
                {
                    if (tempPptxPresentation.SectionProperties.SlidesCount(i) == 0)
                    {
                        tempPptxPresentation.SectionProperties.Delete(i, true);
                        i--;
                    }
                }
                tempPresentation = tempPptxPresentation;
            }
            else
            {
                tempPresentation = application.ActivePresentation;
            }

            // Collects the pptx path first and then the PDF path, and is passed to the clipboard
            // or the email unchanged.
            List<string> filePath = new List<string>();
            if (pptx.Checked || both.Checked)
            {
                tempPresentation.SaveCopyAs(tempFilePath + ".pptx", Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsOpenXMLPresentation);
                filePath.Add(tempFilePath + ".pptx");
            }
            if (pdf.Checked || both.Checked)
            {
                tempPresentation.SaveCopyAs(tempFilePath + ".pdf", Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsPDF);
                filePath.Add(tempFilePath + ".pdf");
            }
            
            // temp pptx file used to save only selected slides, close and delete afterwards
            if (selectedOnly.Checked)
            {
                // Only in this mode is tempPresentation the working copy. With all slides it is
                // the user's own presentation, which stays open.
                tempPresentation.Save();
                tempPresentation.Close();
                File.Delete(tempSelectedSlidesPath);
            }

            // The pane is hidden before the clipboard or email step runs.
            Globals.ThisAddIn.VeldatoTaskPanes.HidePane(Globals.ThisAddIn.Application.ActivePresentation, VeldatoTaskPanes.PaneType.SendEmail);
            if (clipboardCheckBox.Checked)
            {
                StringCollection fileCollection = new StringCollection();
                fileCollection.AddRange(filePath.ToArray());
                Clipboard.SetFileDropList(fileCollection);
                MessageBox.Show("Attachments successfully copied to clipboard!", "Copy to clipboard", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                OutlookInterface.ComposeEmail(Filename, filePath);
            }
        }

        private void selectedSlides_CheckedChanged(object sender, EventArgs e)
        { 
            if (selectedOnly.Checked)
            {
                // When a datestamp is on, it is removed and appended again so it stays last.
                // Example: "Report - yyyyMMdd" becomes "Report - Slides - yyyyMMdd".
                string datestamp = " - " + DateTime.Today.ToString("yyyyMMdd");
                if (datestampCheckBox.Checked)
                {
                    Filename = Filename.Replace(datestamp, "");
                    Filename = Filename + " - Slides" + datestamp;
                }
                else
                {
                    Filename = Filename + " - Slides";
                }
            }
            else
            {
                // Replace strips every occurrence of " - Slides", including any the user typed.
                Filename = Filename.Replace(" - Slides", "");
            }
        }

        private void datestampCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only a stamp with today's date is removed when unchecked; a stamp from an earlier
            // day stays in the name.
            string datestamp = " - " + DateTime.Today.ToString("yyyyMMdd");
            if (datestampCheckBox.Checked)
            {
                Filename = Filename + datestamp;
            }
            else
            {
                Filename = Filename.Replace(datestamp, "");
            }
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Defaults are all slides and pptx. Only selectedOnly and datestampCheckBox have change
        /// handlers, and sendButton and closeButton have click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.filenameTextBox = new System.Windows.Forms.TextBox();
            this.sendButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.allSlides = new System.Windows.Forms.RadioButton();
            this.selectedOnly = new System.Windows.Forms.RadioButton();
            this.fileformat = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.both = new System.Windows.Forms.RadioButton();
            this.pptx = new System.Windows.Forms.RadioButton();
            this.pdf = new System.Windows.Forms.RadioButton();
            this.datestampCheckBox = new System.Windows.Forms.CheckBox();
            this.clipboardCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.fileformat.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 30);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Filename:";
            // 
            // filenameTextBox
            // 
            this.filenameTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.filenameTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.filenameTextBox.Location = new System.Drawing.Point(85, 30);
            this.filenameTextBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.filenameTextBox.Name = "filenameTextBox";
            this.filenameTextBox.Size = new System.Drawing.Size(196, 22);
            this.filenameTextBox.TabIndex = 4;
            // 
            // sendButton
            // 
            this.sendButton.Location = new System.Drawing.Point(215, 305);
            this.sendButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(70, 24);
            this.sendButton.TabIndex = 9;
            this.sendButton.Text = "Send";
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(131, 305);
            this.closeButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(70, 24);
            this.closeButton.TabIndex = 10;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Location = new System.Drawing.Point(19, 101);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(262, 61);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Slides to send";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.Controls.Add(this.selectedOnly, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.allSlides, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 20);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(244, 30);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // allSlides
            // 
            this.allSlides.AutoSize = true;
            this.allSlides.Checked = true;
            this.allSlides.Location = new System.Drawing.Point(2, 2);
            this.allSlides.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.allSlides.Name = "allSlides";
            this.allSlides.Size = new System.Drawing.Size(84, 21);
            this.allSlides.TabIndex = 0;
            this.allSlides.TabStop = true;
            this.allSlides.Text = "All slides";
            this.allSlides.UseVisualStyleBackColor = true;
            // 
            // selectedOnly
            // 
            this.selectedOnly.AutoSize = true;
            this.selectedOnly.Location = new System.Drawing.Point(124, 2);
            this.selectedOnly.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.selectedOnly.Name = "selectedOnly";
            this.selectedOnly.Size = new System.Drawing.Size(114, 21);
            this.selectedOnly.TabIndex = 1;
            this.selectedOnly.Text = "Selected only";
            this.selectedOnly.UseVisualStyleBackColor = true;
            this.selectedOnly.CheckedChanged += new System.EventHandler(this.selectedSlides_CheckedChanged);
            // 
            // fileformat
            // 
            this.fileformat.Controls.Add(this.tableLayoutPanel2);
            this.fileformat.Location = new System.Drawing.Point(19, 182);
            this.fileformat.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.fileformat.Name = "fileformat";
            this.fileformat.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.fileformat.Size = new System.Drawing.Size(262, 61);
            this.fileformat.TabIndex = 12;
            this.fileformat.TabStop = false;
            this.fileformat.Text = "File format";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Controls.Add(this.both, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.pptx, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pdf, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(10, 20);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(244, 30);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // both
            // 
            this.both.AutoSize = true;
            this.both.Location = new System.Drawing.Point(164, 2);
            this.both.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.both.Name = "both";
            this.both.Size = new System.Drawing.Size(58, 21);
            this.both.TabIndex = 2;
            this.both.Text = "Both";
            this.both.UseVisualStyleBackColor = true;
            // 
            // pptx
            // 
            this.pptx.AutoSize = true;
            this.pptx.Checked = true;
            this.pptx.Location = new System.Drawing.Point(2, 2);
            this.pptx.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pptx.Name = "pptx";
            this.pptx.Size = new System.Drawing.Size(55, 21);
            this.pptx.TabIndex = 0;
            this.pptx.TabStop = true;
            this.pptx.Text = "pptx";
            this.pptx.UseVisualStyleBackColor = true;
            // 
            // pdf
            // 
            this.pdf.AutoSize = true;
            this.pdf.Location = new System.Drawing.Point(83, 2);
            this.pdf.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pdf.Name = "pdf";
            this.pdf.Size = new System.Drawing.Size(56, 21);
            this.pdf.TabIndex = 1;
            this.pdf.Text = "PDF";
            this.pdf.UseVisualStyleBackColor = true;
            // 
            // datestampCheckBox
            // 
            this.datestampCheckBox.AutoSize = true;
            this.datestampCheckBox.Location = new System.Drawing.Point(85, 61);
            this.datestampCheckBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.datestampCheckBox.Name = "datestampCheckBox";
            this.datestampCheckBox.Size = new System.Drawing.Size(125, 21);
            this.datestampCheckBox.TabIndex = 13;
            this.datestampCheckBox.Text = "Add datestamp";
            this.datestampCheckBox.UseVisualStyleBackColor = true;
            this.datestampCheckBox.CheckedChanged += new System.EventHandler(this.datestampCheckBox_CheckedChanged);
            // 
            // clipboardCheckBox
            // 
            this.clipboardCheckBox.AutoSize = true;
            this.clipboardCheckBox.Location = new System.Drawing.Point(19, 264);
            this.clipboardCheckBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.clipboardCheckBox.Name = "clipboardCheckBox";
            this.clipboardCheckBox.Size = new System.Drawing.Size(277, 21);
            this.clipboardCheckBox.TabIndex = 14;
            this.clipboardCheckBox.Text = "Don\'t send email, just copy to clipboard";
            this.clipboardCheckBox.UseVisualStyleBackColor = true;
            // 
            // SendEmailControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.clipboardCheckBox);
            this.Controls.Add(this.datestampCheckBox);
            this.Controls.Add(this.fileformat);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.filenameTextBox);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "SendEmailControl";
            this.Size = new System.Drawing.Size(300, 358);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.fileformat.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
