namespace Veldato
{
    partial class ClonePropertiesControl
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox shapePropertiesGroupBox;
        private System.Windows.Forms.CheckBox outlineCheckBox;
        private System.Windows.Forms.CheckBox fillColorCheckBox;
        private System.Windows.Forms.CheckBox positionCheckBox;
        private System.Windows.Forms.CheckBox sizeCheckBox;
        private System.Windows.Forms.CheckBox typeCheckBox;
        private System.Windows.Forms.GroupBox textPropertiesGroupBox;
        private System.Windows.Forms.CheckBox bulletCheckBox;
        private System.Windows.Forms.CheckBox lineSpacingCheckBox;
        private System.Windows.Forms.CheckBox marginsCheckBox;
        private System.Windows.Forms.CheckBox anchorCheckBox;
        private System.Windows.Forms.CheckBox styleCheckBox;
        private System.Windows.Forms.Button pickButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.CheckBox selectAllCheckBox;
        private System.Windows.Forms.Button setButton;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.shapePropertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.outlineCheckBox = new System.Windows.Forms.CheckBox();
            this.fillColorCheckBox = new System.Windows.Forms.CheckBox();
            this.positionCheckBox = new System.Windows.Forms.CheckBox();
            this.sizeCheckBox = new System.Windows.Forms.CheckBox();
            this.typeCheckBox = new System.Windows.Forms.CheckBox();
            this.textPropertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.bulletCheckBox = new System.Windows.Forms.CheckBox();
            this.lineSpacingCheckBox = new System.Windows.Forms.CheckBox();
            this.marginsCheckBox = new System.Windows.Forms.CheckBox();
            this.anchorCheckBox = new System.Windows.Forms.CheckBox();
            this.styleCheckBox = new System.Windows.Forms.CheckBox();
            this.pickButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.selectAllCheckBox = new System.Windows.Forms.CheckBox();
            this.setButton = new System.Windows.Forms.Button();
            this.shapePropertiesGroupBox.SuspendLayout();
            this.textPropertiesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // shapePropertiesGroupBox
            // 
            this.shapePropertiesGroupBox.Controls.Add(this.outlineCheckBox);
            this.shapePropertiesGroupBox.Controls.Add(this.fillColorCheckBox);
            this.shapePropertiesGroupBox.Controls.Add(this.positionCheckBox);
            this.shapePropertiesGroupBox.Controls.Add(this.sizeCheckBox);
            this.shapePropertiesGroupBox.Controls.Add(this.typeCheckBox);
            this.shapePropertiesGroupBox.Location = new System.Drawing.Point(19, 24);
            this.shapePropertiesGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.shapePropertiesGroupBox.Name = "shapePropertiesGroupBox";
            this.shapePropertiesGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.shapePropertiesGroupBox.Size = new System.Drawing.Size(262, 170);
            this.shapePropertiesGroupBox.TabIndex = 0;
            this.shapePropertiesGroupBox.TabStop = false;
            this.shapePropertiesGroupBox.Text = "Shape properties";
            // 
            // outlineCheckBox
            // 
            this.outlineCheckBox.Location = new System.Drawing.Point(10, 144);
            this.outlineCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.outlineCheckBox.Name = "outlineCheckBox";
            this.outlineCheckBox.Size = new System.Drawing.Size(80, 21);
            this.outlineCheckBox.TabIndex = 4;
            this.outlineCheckBox.Text = "Outline";
            this.outlineCheckBox.UseVisualStyleBackColor = true;
            this.outlineCheckBox.CheckedChanged += new System.EventHandler(this.uncheckSelectAll_CheckedChanged);
            // 
            // fillColorCheckBox
            // 
            this.fillColorCheckBox.AutoSize = true;
            this.fillColorCheckBox.Location = new System.Drawing.Point(10, 116);
            this.fillColorCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.fillColorCheckBox.Name = "fillColorCheckBox";
            this.fillColorCheckBox.Size = new System.Drawing.Size(82, 21);
            this.fillColorCheckBox.TabIndex = 3;
            this.fillColorCheckBox.Text = "Fill color";
            this.fillColorCheckBox.UseVisualStyleBackColor = true;
            this.fillColorCheckBox.CheckedChanged += new System.EventHandler(this.uncheckSelectAll_CheckedChanged);
            // 
            // positionCheckBox
            // 
            this.positionCheckBox.AutoSize = true;
            this.positionCheckBox.Location = new System.Drawing.Point(10, 88);
            this.positionCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.positionCheckBox.Name = "positionCheckBox";
            this.positionCheckBox.Size = new System.Drawing.Size(80, 21);
            this.positionCheckBox.TabIndex = 2;
            this.positionCheckBox.Text = "Position";
            this.positionCheckBox.UseVisualStyleBackColor = true;
            this.positionCheckBox.CheckedChanged += new System.EventHandler(this.uncheckSelectAll_CheckedChanged);
            // 
            // sizeCheckBox
            // 
            this.sizeCheckBox.AutoSize = true;
            this.sizeCheckBox.Location = new System.Drawing.Point(10, 59);
            this.sizeCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.sizeCheckBox.Name = "sizeCheckBox";
            this.sizeCheckBox.Size = new System.Drawing.Size(57, 21);
            this.sizeCheckBox.TabIndex = 1;
            this.sizeCheckBox.Text = "Size";
            this.sizeCheckBox.UseVisualStyleBackColor = true;
            this.sizeCheckBox.CheckedChanged += new System.EventHandler(this.uncheckSelectAll_CheckedChanged);
            // 
            // typeCheckBox
            // 
            this.typeCheckBox.AutoSize = true;
            this.typeCheckBox.Location = new System.Drawing.Point(10, 30);
            this.typeCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.typeCheckBox.Name = "typeCheckBox";
            this.typeCheckBox.Size = new System.Drawing.Size(62, 21);
            this.typeCheckBox.TabIndex = 0;
            this.typeCheckBox.Text = "Type";
            this.typeCheckBox.UseVisualStyleBackColor = true;
            this.typeCheckBox.CheckedChanged += new System.EventHandler(this.uncheckSelectAll_CheckedChanged);
            // 
            // textPropertiesGroupBox
            // 
            this.textPropertiesGroupBox.Controls.Add(this.bulletCheckBox);
            this.textPropertiesGroupBox.Controls.Add(this.lineSpacingCheckBox);
            this.textPropertiesGroupBox.Controls.Add(this.marginsCheckBox);
            this.textPropertiesGroupBox.Controls.Add(this.anchorCheckBox);
            this.textPropertiesGroupBox.Controls.Add(this.styleCheckBox);
            this.textPropertiesGroupBox.Location = new System.Drawing.Point(19, 212);
            this.textPropertiesGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.textPropertiesGroupBox.Name = "textPropertiesGroupBox";
            this.textPropertiesGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.textPropertiesGroupBox.Size = new System.Drawing.Size(262, 174);
            this.textPropertiesGroupBox.TabIndex = 1;
            this.textPropertiesGroupBox.TabStop = false;
            this.textPropertiesGroupBox.Text = "Text properties";
            // 
            // bulletCheckBox
            // 
            this.bulletCheckBox.AutoSize = true;
            this.bulletCheckBox.Location = new System.Drawing.Point(10, 144);
            this.bulletCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.bulletCheckBox.Name = "bulletCheckBox";
            this.bulletCheckBox.Size = new System.Drawing.Size(65, 21);
            this.bulletCheckBox.TabIndex = 4;
            this.bulletCheckBox.Text = "Bullet";
            this.bulletCheckBox.UseVisualStyleBackColor = true;
            this.bulletCheckBox.CheckedChanged += new System.EventHandler(this.uncheckSelectAll_CheckedChanged);
            // 
            // lineSpacingCheckBox
            // 
            this.lineSpacingCheckBox.AutoSize = true;
            this.lineSpacingCheckBox.Location = new System.Drawing.Point(10, 116);
            this.lineSpacingCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.lineSpacingCheckBox.Name = "lineSpacingCheckBox";
            this.lineSpacingCheckBox.Size = new System.Drawing.Size(110, 21);
            this.lineSpacingCheckBox.TabIndex = 3;
            this.lineSpacingCheckBox.Text = "Line spacing";
            this.lineSpacingCheckBox.UseVisualStyleBackColor = true;
            this.lineSpacingCheckBox.CheckedChanged += new System.EventHandler(this.uncheckSelectAll_CheckedChanged);
            // 
            // marginsCheckBox
            // 
            this.marginsCheckBox.AutoSize = true;
            this.marginsCheckBox.Location = new System.Drawing.Point(10, 88);
            this.marginsCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.marginsCheckBox.Name = "marginsCheckBox";
            this.marginsCheckBox.Size = new System.Drawing.Size(80, 21);
            this.marginsCheckBox.TabIndex = 2;
            this.marginsCheckBox.Text = "Margins";
            this.marginsCheckBox.UseVisualStyleBackColor = true;
            this.marginsCheckBox.CheckedChanged += new System.EventHandler(this.uncheckSelectAll_CheckedChanged);
            // 
            // anchorCheckBox
            // 
            this.anchorCheckBox.AutoSize = true;
            this.anchorCheckBox.Location = new System.Drawing.Point(10, 59);
            this.anchorCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.anchorCheckBox.Name = "anchorCheckBox";
            this.anchorCheckBox.Size = new System.Drawing.Size(75, 21);
            this.anchorCheckBox.TabIndex = 1;
            this.anchorCheckBox.Text = "Anchor";
            this.anchorCheckBox.UseVisualStyleBackColor = true;
            this.anchorCheckBox.CheckedChanged += new System.EventHandler(this.uncheckSelectAll_CheckedChanged);
            // 
            // styleCheckBox
            // 
            this.styleCheckBox.AutoSize = true;
            this.styleCheckBox.Location = new System.Drawing.Point(10, 30);
            this.styleCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.styleCheckBox.Name = "styleCheckBox";
            this.styleCheckBox.Size = new System.Drawing.Size(61, 21);
            this.styleCheckBox.TabIndex = 0;
            this.styleCheckBox.Text = "Style";
            this.styleCheckBox.UseVisualStyleBackColor = true;
            this.styleCheckBox.CheckedChanged += new System.EventHandler(this.uncheckSelectAll_CheckedChanged);
            // 
            // pickButton
            // 
            this.pickButton.Location = new System.Drawing.Point(131, 436);
            this.pickButton.Margin = new System.Windows.Forms.Padding(2);
            this.pickButton.Name = "pickButton";
            this.pickButton.Size = new System.Drawing.Size(70, 24);
            this.pickButton.TabIndex = 2;
            this.pickButton.Text = "Pick";
            this.pickButton.UseVisualStyleBackColor = true;
            this.pickButton.Click += new System.EventHandler(this.pickButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(215, 436);
            this.closeButton.Margin = new System.Windows.Forms.Padding(2);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(70, 24);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // selectAllCheckBox
            // 
            this.selectAllCheckBox.AutoSize = true;
            this.selectAllCheckBox.Location = new System.Drawing.Point(28, 396);
            this.selectAllCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.selectAllCheckBox.Name = "selectAllCheckBox";
            this.selectAllCheckBox.Size = new System.Drawing.Size(87, 21);
            this.selectAllCheckBox.TabIndex = 4;
            this.selectAllCheckBox.Text = "Select all";
            this.selectAllCheckBox.UseVisualStyleBackColor = true;
            this.selectAllCheckBox.CheckedChanged += new System.EventHandler(this.selectAllCheckBox_CheckedChanged);
            // 
            // setButton
            // 
            this.setButton.Location = new System.Drawing.Point(48, 436);
            this.setButton.Margin = new System.Windows.Forms.Padding(2);
            this.setButton.Name = "setButton";
            this.setButton.Size = new System.Drawing.Size(70, 24);
            this.setButton.TabIndex = 5;
            this.setButton.Text = "Set";
            this.setButton.UseVisualStyleBackColor = true;
            this.setButton.Click += new System.EventHandler(this.setButton_Click);
            // 
            // ClonePropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.setButton);
            this.Controls.Add(this.selectAllCheckBox);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.pickButton);
            this.Controls.Add(this.textPropertiesGroupBox);
            this.Controls.Add(this.shapePropertiesGroupBox);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ClonePropertiesControl";
            this.Size = new System.Drawing.Size(300, 508);
            this.shapePropertiesGroupBox.ResumeLayout(false);
            this.shapePropertiesGroupBox.PerformLayout();
            this.textPropertiesGroupBox.ResumeLayout(false);
            this.textPropertiesGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ShapeProperties shapeProperties = new ShapeProperties();
    }
}
