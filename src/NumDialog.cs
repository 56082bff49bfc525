/*
 * Asks the user for one whole number within a range the caller gives, and can also ask for a count
 * of table header rows and show a check box. The constructor fills in the controls and shows or
 * hides them. After ShowDialog returns, the caller reads DialogNumValue, HeaderRowsCount and
 * KeepHeaders. The OK and Cancel buttons close the form through their DialogResult values, and
 * Enter and Escape are mapped to them.
 */
using System;
using System.Windows.Forms;

namespace Veldato
{
    public partial class NumDialog : Form
    {
        private Label messageLabel;
        private NumericUpDown numValue;
        private Label headerRowsLabel;
        private NumericUpDown headerRows;
        private CheckBox keepHeadersCheckBox;
        private Button okButton;
        private Button cancelButton;
        private bool hasHeaderRows;

        #region Initializers

        public NumDialog(string title, string message, int minimum, int maximum, int value)
            : this(title, message, minimum, maximum, value, 0, false)
        {
        }

        public NumDialog(string title, string message, int minimum, int maximum, int value, int maxHeaderRows)
            : this(title, message, minimum, maximum, value, maxHeaderRows, false)
        {
        }

        /// <summary>
        /// A dialog asking for a number; with maxHeaderRows above 0 it also asks how many header rows a table has,
        /// and with keepHeaders whether they are kept
        /// </summary>
        public NumDialog(string title, string message, int minimum, int maximum, int value, int maxHeaderRows, bool keepHeaders)
        {
            this.InitializeComponent();
            this.Text = title;
            this.messageLabel.Text = message;
            this.numValue.Minimum = minimum;
            this.numValue.Maximum = maximum;
            // Value is set only after Minimum and Maximum, because NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside its range, so a caller's value must
            // lie between minimum and maximum.
            this.numValue.Value = value;
            this.hasHeaderRows = maxHeaderRows > 0;
            this.headerRowsLabel.Visible = this.hasHeaderRows;
            this.headerRows.Visible = this.hasHeaderRows;
            this.headerRows.Maximum = maxHeaderRows;
            // The count starts at one header row when any are allowed: maxHeaderRows 3 gives 1,
            // and 0 gives 0, since a Maximum of 0 would reject 1.
            this.headerRows.Value = Math.Min(1, maxHeaderRows);
            this.keepHeadersCheckBox.Visible = keepHeaders;
        }

        #endregion

        public int DialogNumValue
        {
            get { return (int)this.numValue.Value; }
        }

        public int HeaderRowsCount
        {
            // This reads 0 whenever the header-row controls are hidden, whatever value the hidden
            // control holds.
            get { return this.hasHeaderRows ? (int)this.headerRows.Value : 0; }
        }

        public bool KeepHeaders
        {
            // This is read even when the check box is hidden, and the box starts unchecked, so a
            // caller that passed keepHeaders false gets false.
            get { return this.keepHeadersCheckBox.Checked; }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.numValue = new System.Windows.Forms.NumericUpDown();
            this.headerRowsLabel = new System.Windows.Forms.Label();
            this.headerRows = new System.Windows.Forms.NumericUpDown();
            this.keepHeadersCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerRows)).BeginInit();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(300, 30);
            // 
            // numValue
            // 
            this.numValue.Location = new System.Drawing.Point(15, 45);
            this.numValue.Name = "numValue";
            this.numValue.Size = new System.Drawing.Size(80, 20);
            this.numValue.TabIndex = 0;
            // 
            // headerRowsLabel
            // 
            this.headerRowsLabel.AutoSize = true;
            this.headerRowsLabel.Location = new System.Drawing.Point(12, 77);
            this.headerRowsLabel.Name = "headerRowsLabel";
            this.headerRowsLabel.Text = "Header rows:";
            // 
            // headerRows
            // 
            this.headerRows.Location = new System.Drawing.Point(100, 75);
            this.headerRows.Name = "headerRows";
            this.headerRows.Size = new System.Drawing.Size(60, 20);
            this.headerRows.TabIndex = 1;
            // 
            // keepHeadersCheckBox
            // 
            this.keepHeadersCheckBox.AutoSize = true;
            this.keepHeadersCheckBox.Location = new System.Drawing.Point(15, 105);
            this.keepHeadersCheckBox.Name = "keepHeadersCheckBox";
            this.keepHeadersCheckBox.TabIndex = 2;
            this.keepHeadersCheckBox.Text = "Repeat the header rows";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(156, 135);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(237, 135);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            // 
            // NumDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(324, 170);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.numValue);
            this.Controls.Add(this.headerRowsLabel);
            this.Controls.Add(this.headerRows);
            this.Controls.Add(this.keepHeadersCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NumDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerRows)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
