namespace Veldato
{
    partial class QuickTemplatesSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label template1Filename;
        private System.Windows.Forms.Button browseButton1;
        private System.Windows.Forms.CheckBox template1Enabled;
        private System.Windows.Forms.CheckBox template1Readonly;
        private System.Windows.Forms.GroupBox template1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox template1Name;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.template1Filename = new System.Windows.Forms.Label();
            this.browseButton1 = new System.Windows.Forms.Button();
            this.template1Enabled = new System.Windows.Forms.CheckBox();
            this.template1Readonly = new System.Windows.Forms.CheckBox();
            this.template1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.template1Name = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.template2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.template2Name = new System.Windows.Forms.TextBox();
            this.template2Readonly = new System.Windows.Forms.CheckBox();
            this.template2Enabled = new System.Windows.Forms.CheckBox();
            this.browseButton2 = new System.Windows.Forms.Button();
            this.template2Filename = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.template3 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.template3Name = new System.Windows.Forms.TextBox();
            this.template3Readonly = new System.Windows.Forms.CheckBox();
            this.template3Enabled = new System.Windows.Forms.CheckBox();
            this.browseButton3 = new System.Windows.Forms.Button();
            this.template3Filename = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.template1.SuspendLayout();
            this.template2.SuspendLayout();
            this.template3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Filename:";
            // 
            // template1Filename
            // 
            this.template1Filename.AutoEllipsis = true;
            this.template1Filename.Location = new System.Drawing.Point(10, 50);
            this.template1Filename.Name = "template1Filename";
            this.template1Filename.Size = new System.Drawing.Size(240, 20);
            this.template1Filename.TabIndex = 1;
            // 
            // browseButton1
            // 
            this.browseButton1.Location = new System.Drawing.Point(170, 17);
            this.browseButton1.Name = "browseButton1";
            this.browseButton1.Size = new System.Drawing.Size(75, 23);
            this.browseButton1.TabIndex = 2;
            this.browseButton1.Text = "Browse";
            this.browseButton1.UseVisualStyleBackColor = true;
            this.browseButton1.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // template1Enabled
            // 
            this.template1Enabled.AutoSize = true;
            this.template1Enabled.Location = new System.Drawing.Point(10, 120);
            this.template1Enabled.Name = "template1Enabled";
            this.template1Enabled.Size = new System.Drawing.Size(82, 21);
            this.template1Enabled.TabIndex = 3;
            this.template1Enabled.Text = "Enabled";
            this.template1Enabled.UseVisualStyleBackColor = true;
            // 
            // template1Readonly
            // 
            this.template1Readonly.AutoSize = true;
            this.template1Readonly.Location = new System.Drawing.Point(110, 120);
            this.template1Readonly.Name = "template1Readonly";
            this.template1Readonly.Size = new System.Drawing.Size(93, 21);
            this.template1Readonly.TabIndex = 4;
            this.template1Readonly.Text = "ReadOnly";
            this.template1Readonly.UseVisualStyleBackColor = true;
            // 
            // template1
            // 
            this.template1.Controls.Add(this.label3);
            this.template1.Controls.Add(this.template1Name);
            this.template1.Controls.Add(this.template1Readonly);
            this.template1.Controls.Add(this.template1Enabled);
            this.template1.Controls.Add(this.browseButton1);
            this.template1.Controls.Add(this.template1Filename);
            this.template1.Controls.Add(this.label1);
            this.template1.Location = new System.Drawing.Point(20, 40);
            this.template1.Name = "template1";
            this.template1.Size = new System.Drawing.Size(260, 150);
            this.template1.TabIndex = 0;
            this.template1.TabStop = false;
            this.template1.Text = "Template 1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 17);
            this.label3.TabIndex = 6;
            this.label3.Text = "Name:";
            // 
            // template1Name
            // 
            this.template1Name.Location = new System.Drawing.Point(70, 80);
            this.template1Name.Name = "template1Name";
            this.template1Name.Size = new System.Drawing.Size(180, 22);
            this.template1Name.TabIndex = 5;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(200, 540);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 3;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // template2
            // 
            this.template2.Controls.Add(this.label4);
            this.template2.Controls.Add(this.template2Name);
            this.template2.Controls.Add(this.template2Readonly);
            this.template2.Controls.Add(this.template2Enabled);
            this.template2.Controls.Add(this.browseButton2);
            this.template2.Controls.Add(this.template2Filename);
            this.template2.Controls.Add(this.label6);
            this.template2.Location = new System.Drawing.Point(20, 210);
            this.template2.Name = "template2";
            this.template2.Size = new System.Drawing.Size(260, 150);
            this.template2.TabIndex = 0;
            this.template2.TabStop = false;
            this.template2.Text = "Template 2";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "Name:";
            // 
            // template2Name
            // 
            this.template2Name.Location = new System.Drawing.Point(70, 80);
            this.template2Name.Name = "template2Name";
            this.template2Name.Size = new System.Drawing.Size(180, 22);
            this.template2Name.TabIndex = 5;
            // 
            // template2Readonly
            // 
            this.template2Readonly.AutoSize = true;
            this.template2Readonly.Location = new System.Drawing.Point(110, 120);
            this.template2Readonly.Name = "template2Readonly";
            this.template2Readonly.Size = new System.Drawing.Size(93, 21);
            this.template2Readonly.TabIndex = 4;
            this.template2Readonly.Text = "ReadOnly";
            this.template2Readonly.UseVisualStyleBackColor = true;
            // 
            // template2Enabled
            // 
            this.template2Enabled.AutoSize = true;
            this.template2Enabled.Location = new System.Drawing.Point(10, 120);
            this.template2Enabled.Name = "template2Enabled";
            this.template2Enabled.Size = new System.Drawing.Size(82, 21);
            this.template2Enabled.TabIndex = 3;
            this.template2Enabled.Text = "Enabled";
            this.template2Enabled.UseVisualStyleBackColor = true;
            // 
            // browseButton2
            // 
            this.browseButton2.Location = new System.Drawing.Point(170, 17);
            this.browseButton2.Name = "browseButton2";
            this.browseButton2.Size = new System.Drawing.Size(75, 23);
            this.browseButton2.TabIndex = 2;
            this.browseButton2.Text = "Browse";
            this.browseButton2.UseVisualStyleBackColor = true;
            this.browseButton2.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // template2Filename
            // 
            this.template2Filename.AutoEllipsis = true;
            this.template2Filename.Location = new System.Drawing.Point(10, 50);
            this.template2Filename.Name = "template2Filename";
            this.template2Filename.Size = new System.Drawing.Size(240, 20);
            this.template2Filename.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "Filename:";
            // 
            // template3
            // 
            this.template3.Controls.Add(this.label7);
            this.template3.Controls.Add(this.template3Name);
            this.template3.Controls.Add(this.template3Readonly);
            this.template3.Controls.Add(this.template3Enabled);
            this.template3.Controls.Add(this.browseButton3);
            this.template3.Controls.Add(this.template3Filename);
            this.template3.Controls.Add(this.label9);
            this.template3.Location = new System.Drawing.Point(20, 380);
            this.template3.Name = "template3";
            this.template3.Size = new System.Drawing.Size(260, 150);
            this.template3.TabIndex = 0;
            this.template3.TabStop = false;
            this.template3.Text = "Template 3";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 83);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 17);
            this.label7.TabIndex = 6;
            this.label7.Text = "Name:";
            // 
            // template3Name
            // 
            this.template3Name.Location = new System.Drawing.Point(70, 80);
            this.template3Name.Name = "template3Name";
            this.template3Name.Size = new System.Drawing.Size(180, 22);
            this.template3Name.TabIndex = 5;
            // 
            // template3Readonly
            // 
            this.template3Readonly.AutoSize = true;
            this.template3Readonly.Location = new System.Drawing.Point(110, 120);
            this.template3Readonly.Name = "template3Readonly";
            this.template3Readonly.Size = new System.Drawing.Size(93, 21);
            this.template3Readonly.TabIndex = 4;
            this.template3Readonly.Text = "ReadOnly";
            this.template3Readonly.UseVisualStyleBackColor = true;
            // 
            // template3Enabled
            // 
            this.template3Enabled.AutoSize = true;
            this.template3Enabled.Location = new System.Drawing.Point(10, 120);
            this.template3Enabled.Name = "template3Enabled";
            this.template3Enabled.Size = new System.Drawing.Size(82, 21);
            this.template3Enabled.TabIndex = 3;
            this.template3Enabled.Text = "Enabled";
            this.template3Enabled.UseVisualStyleBackColor = true;
            // 
            // browseButton3
            // 
            this.browseButton3.Location = new System.Drawing.Point(170, 17);
            this.browseButton3.Name = "browseButton3";
            this.browseButton3.Size = new System.Drawing.Size(75, 23);
            this.browseButton3.TabIndex = 2;
            this.browseButton3.Text = "Browse";
            this.browseButton3.UseVisualStyleBackColor = true;
            this.browseButton3.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // template3Filename
            // 
            this.template3Filename.AutoEllipsis = true;
            this.template3Filename.Location = new System.Drawing.Point(10, 50);
            this.template3Filename.Name = "template3Filename";
            this.template3Filename.Size = new System.Drawing.Size(240, 20);
            this.template3Filename.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "Filename:";
            // 
            // QuickTemplatesSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.template3);
            this.Controls.Add(this.template2);
            this.Controls.Add(this.template1);
            this.Name = "QuickTemplatesSettingsControl";
            this.Size = new System.Drawing.Size(300, 589);
            this.template1.ResumeLayout(false);
            this.template1.PerformLayout();
            this.template2.ResumeLayout(false);
            this.template2.PerformLayout();
            this.template3.ResumeLayout(false);
            this.template3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.GroupBox template2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox template2Name;
        private System.Windows.Forms.CheckBox template2Readonly;
        private System.Windows.Forms.CheckBox template2Enabled;
        private System.Windows.Forms.Button browseButton2;
        private System.Windows.Forms.Label template2Filename;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox template3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox template3Name;
        private System.Windows.Forms.CheckBox template3Readonly;
        private System.Windows.Forms.CheckBox template3Enabled;
        private System.Windows.Forms.Button browseButton3;
        private System.Windows.Forms.Label template3Filename;
        private System.Windows.Forms.Label label9;
    }
}
