/*
 * Shows a settings panel that mirrors the add-in's shared ShapesFunctionsSettings object, reached
 * through Globals.ThisAddIn. Each radio group or check box writes the chosen value into that
 * object from its CheckedChanged handler, and RefreshChecked copies the object's values back into
 * the controls. The checkedHandler flag stops the margin handler from writing while RefreshChecked
 * loads the four margin boxes one at a time. The Close button asks the task-pane manager to hide
 * this pane for the active presentation.
 */
using System;
using System.Windows.Forms;

namespace Veldato
{
    
    public class ShapesFunctionsSettingsControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Reads the whole group instead of the sender, so the handler calls for the button being
        /// cleared and the one being set both store whichever button is checked at that moment. If
        /// none is checked, the setting is left as it was.
        /// </summary>
        private void swapPositionHandleVerticalGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (swapPositionHandleVerticalTop.Checked)
                Globals.ThisAddIn.ShapesFunctionsSettings.SwapPositionHandleVertical = ShapesFunctionsSettings.HandleValues.Top;
            else if (swapPositionHandleVerticalMiddle.Checked)
                Globals.ThisAddIn.ShapesFunctionsSettings.SwapPositionHandleVertical = ShapesFunctionsSettings.HandleValues.Middle;
            else if (swapPositionHandleVerticalBottom.Checked)
                Globals.ThisAddIn.ShapesFunctionsSettings.SwapPositionHandleVertical = ShapesFunctionsSettings.HandleValues.Bottom;
        }

        /// <summary>
        /// Works the same way as the vertical group. The Middle button is labelled "Center" on
        /// screen but stores HandleValues.Middle.
        /// </summary>
        private void swapPositionHandleHorizontalGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (swapPositionHandleHorizontalLeft.Checked)
                Globals.ThisAddIn.ShapesFunctionsSettings.SwapPositionHandleHorizontal = ShapesFunctionsSettings.HandleValues.Left;
            else if (swapPositionHandleHorizontalMiddle.Checked)
                Globals.ThisAddIn.ShapesFunctionsSettings.SwapPositionHandleHorizontal = ShapesFunctionsSettings.HandleValues.Middle;
            else if (swapPositionHandleHorizontalRight.Checked)
                Globals.ThisAddIn.ShapesFunctionsSettings.SwapPositionHandleHorizontal = ShapesFunctionsSettings.HandleValues.Right;
        }

        /// <summary>
        /// With only two buttons, the Top button alone decides the value: when Top is unchecked,
        /// Bottom is stored.
        /// </summary>
        private void increaseSpaceHandleVerticalGroup_CheckedChanged(object sender, EventArgs e)
        {
            Globals.ThisAddIn.ShapesFunctionsSettings.IncreaseSpaceHandleVertical = increaseSpaceHandleVerticalTop.Checked ?
                ShapesFunctionsSettings.HandleValues.Top :
                ShapesFunctionsSettings.HandleValues.Bottom;
        }

        /// <summary>
        /// With only two buttons, the Left button alone decides the value: when Left is unchecked,
        /// Right is stored.
        /// </summary>
        private void increaseSpaceHandleHorizontalGroup_CheckedChanged(object sender, EventArgs e)
        {
            Globals.ThisAddIn.ShapesFunctionsSettings.IncreaseSpaceHandleHorizontal = increaseSpaceHandleHorizontalLeft.Checked ?
                ShapesFunctionsSettings.HandleValues.Left :
                ShapesFunctionsSettings.HandleValues.Right;
        }

        

        /// <summary>
        /// The buttons sit in Low, Med, High column order, but the test order does not matter. All
        /// three share one container, so at most one of them is checked.
        /// </summary>
        private void roundedCornersGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (roundedCornersHigh.Checked)
                Globals.ThisAddIn.ShapesFunctionsSettings.RoundedCornersLevel = ShapesFunctionsSettings.RoundedCornersLevelValues.High;
            else if (roundedCornersMedium.Checked)
                Globals.ThisAddIn.ShapesFunctionsSettings.RoundedCornersLevel = ShapesFunctionsSettings.RoundedCornersLevelValues.Medium;
            else if (roundedCornersLow.Checked)
                Globals.ThisAddIn.ShapesFunctionsSettings.RoundedCornersLevel = ShapesFunctionsSettings.RoundedCornersLevelValues.Low;
        }

        /// <summary>
        /// Writes all four flags on every change, not only the sender's. Without the guard, loading
        /// Top in RefreshChecked would copy the stale Left box over the stored value. For example,
        /// a stored Left=false would become true before it is read.
        /// </summary>
        private void increaseMarginsGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkedHandler)
                return;

            Globals.ThisAddIn.ShapesFunctionsSettings.IncreaseMarginTop = increaseMarginTop.Checked;
            Globals.ThisAddIn.ShapesFunctionsSettings.IncreaseMarginBottom = increaseMarginBottom.Checked;
            Globals.ThisAddIn.ShapesFunctionsSettings.IncreaseMarginLeft = increaseMarginLeft.Checked;
            Globals.ThisAddIn.ShapesFunctionsSettings.IncreaseMarginRight = increaseMarginRight.Checked;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Hides the pane for the active presentation only. Other presentations' panes are not
            // touched here.
            Globals.ThisAddIn.VeldatoTaskPanes.HidePane(
                Globals.ThisAddIn.Application.ActivePresentation,
                VeldatoTaskPanes.PaneType.ShapesFunctionsSettings
            );
        }

        

        /// <summary>
        /// Pushes the shared settings into the controls, which is the reverse of the handlers
        /// above.
        /// </summary>
        public void RefreshChecked()
        {
            var settings = Globals.ThisAddIn.ShapesFunctionsSettings;
            // Each margin box that changes raises CheckedChanged. That handler would write all
            // four boxes, including the ones not loaded yet.
            checkedHandler = false;
            increaseMarginTop.Checked = settings.IncreaseMarginTop;
            increaseMarginLeft.Checked = settings.IncreaseMarginLeft;
            increaseMarginBottom.Checked = settings.IncreaseMarginBottom;
            increaseMarginRight.Checked = settings.IncreaseMarginRight;
            // The guard is restored before forceTab is set. The forceTab handler just writes back
            // the value it was given.
            checkedHandler = true;
            forceTab.Checked = settings.KeepVeldatoTab;
            // None of these switches has a default case. A value that matches no case leaves the
            // group showing its previous selection. For instance, HandleValues.Middle in either
            // increase-space setting checks no button.
            switch (settings.RoundedCornersLevel)
            {
                case ShapesFunctionsSettings.RoundedCornersLevelValues.High:
                    roundedCornersHigh.Checked = true;
                    break;
                case ShapesFunctionsSettings.RoundedCornersLevelValues.Medium:
                    roundedCornersMedium.Checked = true;
                    break;
                case ShapesFunctionsSettings.RoundedCornersLevelValues.Low:
                    roundedCornersLow.Checked = true;
                    break;
            }
            switch (settings.SwapPositionHandleHorizontal)
            {
                case ShapesFunctionsSettings.HandleValues.Left:
                    swapPositionHandleHorizontalLeft.Checked = true;
                    break;
                case ShapesFunctionsSettings.HandleValues.Middle:
                    swapPositionHandleHorizontalMiddle.Checked = true;
                    break;
                case ShapesFunctionsSettings.HandleValues.Right:
                    swapPositionHandleHorizontalRight.Checked = true;
                    break;
            }
            switch (settings.SwapPositionHandleVertical)
            {
                case ShapesFunctionsSettings.HandleValues.Top:
                    swapPositionHandleVerticalTop.Checked = true;
                    break;
                case ShapesFunctionsSettings.HandleValues.Middle:
                    swapPositionHandleVerticalMiddle.Checked = true;
                    break;
                case ShapesFunctionsSettings.HandleValues.Bottom:
                    swapPositionHandleVerticalBottom.Checked = true;
                    break;
            }
            switch (settings.IncreaseSpaceHandleHorizontal)
            {
                case ShapesFunctionsSettings.HandleValues.Left:
                    increaseSpaceHandleHorizontalLeft.Checked = true;
                    break;
                case ShapesFunctionsSettings.HandleValues.Right:
                    increaseSpaceHandleHorizontalRight.Checked = true;
                    break;
            }
            switch (settings.IncreaseSpaceHandleVertical)
            {
                case ShapesFunctionsSettings.HandleValues.Top:
                    increaseSpaceHandleVerticalTop.Checked = true;
                    break;
                case ShapesFunctionsSettings.HandleValues.Bottom:
                    increaseSpaceHandleVerticalBottom.Checked = true;
                    break;
            }
        }



        /// <summary>
        /// Set to false only inside RefreshChecked. Only the margin handler reads it.
        /// </summary>
        private bool checkedHandler = true;

        /// <summary>
        /// InitializeComponent sets the designer defaults before attaching each CheckedChanged
        /// handler. Building the control therefore writes nothing to the shared settings. The
        /// defaults stay on screen until RefreshChecked runs.
        /// </summary>
        public ShapesFunctionsSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The forceTab box is stored as KeepVeldatoTab.
        /// </summary>
        private void forceTab_CheckedChanged(object sender, EventArgs e)
        {
            Globals.ThisAddIn.ShapesFunctionsSettings.KeepVeldatoTab = forceTab.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container if one was created. base.Dispose then disposes the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on every container while controls are placed and resumed at the end,
        /// so positions are computed once. In each control block, Checked is set before the handler
        /// is attached, so the defaults do not fire the handlers. Designer defaults are all four
        /// margins on, Med corners, Left and Top handles, and forceTab on.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.swapPositionHandleHorizontal = new System.Windows.Forms.TableLayoutPanel();
            this.swapPositionHandleHorizontalLeft = new System.Windows.Forms.RadioButton();
            this.swapPositionHandleHorizontalMiddle = new System.Windows.Forms.RadioButton();
            this.swapPositionHandleHorizontalRight = new System.Windows.Forms.RadioButton();
            this.swapPositionHandleVertical = new System.Windows.Forms.TableLayoutPanel();
            this.swapPositionHandleVerticalTop = new System.Windows.Forms.RadioButton();
            this.swapPositionHandleVerticalMiddle = new System.Windows.Forms.RadioButton();
            this.swapPositionHandleVerticalBottom = new System.Windows.Forms.RadioButton();
            this.roundedCornersGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.roundedCornersHigh = new System.Windows.Forms.RadioButton();
            this.roundedCornersLow = new System.Windows.Forms.RadioButton();
            this.roundedCornersMedium = new System.Windows.Forms.RadioButton();
            this.increaseMarginsGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.increaseMarginRight = new System.Windows.Forms.CheckBox();
            this.increaseMarginTop = new System.Windows.Forms.CheckBox();
            this.increaseMarginLeft = new System.Windows.Forms.CheckBox();
            this.increaseMarginBottom = new System.Windows.Forms.CheckBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.increaseSpaceHandleHorizontalLeft = new System.Windows.Forms.RadioButton();
            this.increaseSpaceHandleHorizontalRight = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.increaseSpaceHandleVerticalTop = new System.Windows.Forms.RadioButton();
            this.increaseSpaceHandleVerticalBottom = new System.Windows.Forms.RadioButton();
            this.forceTab = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.swapPositionHandleHorizontal.SuspendLayout();
            this.swapPositionHandleVertical.SuspendLayout();
            this.roundedCornersGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.increaseMarginsGroupBox.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.swapPositionHandleHorizontal);
            this.groupBox1.Controls.Add(this.swapPositionHandleVertical);
            this.groupBox1.Location = new System.Drawing.Point(15, 16);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(210, 122);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Swap position handle";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 69);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "Horizontal";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Vertical";
            // 
            // swapPositionHandleHorizontal
            // 
            this.swapPositionHandleHorizontal.ColumnCount = 3;
            this.swapPositionHandleHorizontal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.swapPositionHandleHorizontal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.swapPositionHandleHorizontal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.swapPositionHandleHorizontal.Controls.Add(this.swapPositionHandleHorizontalLeft, 0, 0);
            this.swapPositionHandleHorizontal.Controls.Add(this.swapPositionHandleHorizontalMiddle, 1, 0);
            this.swapPositionHandleHorizontal.Controls.Add(this.swapPositionHandleHorizontalRight, 2, 0);
            this.swapPositionHandleHorizontal.Location = new System.Drawing.Point(8, 85);
            this.swapPositionHandleHorizontal.Margin = new System.Windows.Forms.Padding(2);
            this.swapPositionHandleHorizontal.Name = "swapPositionHandleHorizontal";
            this.swapPositionHandleHorizontal.RowCount = 1;
            this.swapPositionHandleHorizontal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.swapPositionHandleHorizontal.Size = new System.Drawing.Size(195, 27);
            this.swapPositionHandleHorizontal.TabIndex = 1;
            // 
            // swapPositionHandleHorizontalLeft
            // 
            this.swapPositionHandleHorizontalLeft.AutoSize = true;
            this.swapPositionHandleHorizontalLeft.Checked = true;
            this.swapPositionHandleHorizontalLeft.Location = new System.Drawing.Point(2, 2);
            this.swapPositionHandleHorizontalLeft.Margin = new System.Windows.Forms.Padding(2);
            this.swapPositionHandleHorizontalLeft.Name = "swapPositionHandleHorizontalLeft";
            this.swapPositionHandleHorizontalLeft.Size = new System.Drawing.Size(43, 17);
            this.swapPositionHandleHorizontalLeft.TabIndex = 0;
            this.swapPositionHandleHorizontalLeft.TabStop = true;
            this.swapPositionHandleHorizontalLeft.Text = "Left";
            this.swapPositionHandleHorizontalLeft.UseVisualStyleBackColor = true;
            this.swapPositionHandleHorizontalLeft.CheckedChanged += new System.EventHandler(this.swapPositionHandleHorizontalGroup_CheckedChanged);
            // 
            // swapPositionHandleHorizontalMiddle
            // 
            this.swapPositionHandleHorizontalMiddle.AutoSize = true;
            this.swapPositionHandleHorizontalMiddle.Location = new System.Drawing.Point(67, 2);
            this.swapPositionHandleHorizontalMiddle.Margin = new System.Windows.Forms.Padding(2);
            this.swapPositionHandleHorizontalMiddle.Name = "swapPositionHandleHorizontalMiddle";
            this.swapPositionHandleHorizontalMiddle.Size = new System.Drawing.Size(56, 17);
            this.swapPositionHandleHorizontalMiddle.TabIndex = 1;
            this.swapPositionHandleHorizontalMiddle.Text = "Center";
            this.swapPositionHandleHorizontalMiddle.UseVisualStyleBackColor = true;
            this.swapPositionHandleHorizontalMiddle.CheckedChanged += new System.EventHandler(this.swapPositionHandleHorizontalGroup_CheckedChanged);
            // 
            // swapPositionHandleHorizontalRight
            // 
            this.swapPositionHandleHorizontalRight.AutoSize = true;
            this.swapPositionHandleHorizontalRight.Location = new System.Drawing.Point(132, 2);
            this.swapPositionHandleHorizontalRight.Margin = new System.Windows.Forms.Padding(2);
            this.swapPositionHandleHorizontalRight.Name = "swapPositionHandleHorizontalRight";
            this.swapPositionHandleHorizontalRight.Size = new System.Drawing.Size(50, 17);
            this.swapPositionHandleHorizontalRight.TabIndex = 2;
            this.swapPositionHandleHorizontalRight.Text = "Right";
            this.swapPositionHandleHorizontalRight.UseVisualStyleBackColor = true;
            this.swapPositionHandleHorizontalRight.CheckedChanged += new System.EventHandler(this.swapPositionHandleHorizontalGroup_CheckedChanged);
            // 
            // swapPositionHandleVertical
            // 
            this.swapPositionHandleVertical.ColumnCount = 3;
            this.swapPositionHandleVertical.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.swapPositionHandleVertical.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.swapPositionHandleVertical.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.swapPositionHandleVertical.Controls.Add(this.swapPositionHandleVerticalTop, 0, 0);
            this.swapPositionHandleVertical.Controls.Add(this.swapPositionHandleVerticalMiddle, 1, 0);
            this.swapPositionHandleVertical.Controls.Add(this.swapPositionHandleVerticalBottom, 2, 0);
            this.swapPositionHandleVertical.Location = new System.Drawing.Point(8, 32);
            this.swapPositionHandleVertical.Margin = new System.Windows.Forms.Padding(2);
            this.swapPositionHandleVertical.Name = "swapPositionHandleVertical";
            this.swapPositionHandleVertical.RowCount = 1;
            this.swapPositionHandleVertical.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.swapPositionHandleVertical.Size = new System.Drawing.Size(195, 26);
            this.swapPositionHandleVertical.TabIndex = 0;
            // 
            // swapPositionHandleVerticalTop
            // 
            this.swapPositionHandleVerticalTop.AutoSize = true;
            this.swapPositionHandleVerticalTop.Checked = true;
            this.swapPositionHandleVerticalTop.Location = new System.Drawing.Point(2, 2);
            this.swapPositionHandleVerticalTop.Margin = new System.Windows.Forms.Padding(2);
            this.swapPositionHandleVerticalTop.Name = "swapPositionHandleVerticalTop";
            this.swapPositionHandleVerticalTop.Size = new System.Drawing.Size(44, 17);
            this.swapPositionHandleVerticalTop.TabIndex = 0;
            this.swapPositionHandleVerticalTop.TabStop = true;
            this.swapPositionHandleVerticalTop.Text = "Top";
            this.swapPositionHandleVerticalTop.UseVisualStyleBackColor = true;
            this.swapPositionHandleVerticalTop.CheckedChanged += new System.EventHandler(this.swapPositionHandleVerticalGroup_CheckedChanged);
            // 
            // swapPositionHandleVerticalMiddle
            // 
            this.swapPositionHandleVerticalMiddle.AutoSize = true;
            this.swapPositionHandleVerticalMiddle.Location = new System.Drawing.Point(67, 2);
            this.swapPositionHandleVerticalMiddle.Margin = new System.Windows.Forms.Padding(2);
            this.swapPositionHandleVerticalMiddle.Name = "swapPositionHandleVerticalMiddle";
            this.swapPositionHandleVerticalMiddle.Size = new System.Drawing.Size(56, 17);
            this.swapPositionHandleVerticalMiddle.TabIndex = 1;
            this.swapPositionHandleVerticalMiddle.Text = "Middle";
            this.swapPositionHandleVerticalMiddle.UseVisualStyleBackColor = true;
            this.swapPositionHandleVerticalMiddle.CheckedChanged += new System.EventHandler(this.swapPositionHandleVerticalGroup_CheckedChanged);
            // 
            // swapPositionHandleVerticalBottom
            // 
            this.swapPositionHandleVerticalBottom.AutoSize = true;
            this.swapPositionHandleVerticalBottom.Location = new System.Drawing.Point(132, 2);
            this.swapPositionHandleVerticalBottom.Margin = new System.Windows.Forms.Padding(2);
            this.swapPositionHandleVerticalBottom.Name = "swapPositionHandleVerticalBottom";
            this.swapPositionHandleVerticalBottom.Size = new System.Drawing.Size(58, 17);
            this.swapPositionHandleVerticalBottom.TabIndex = 2;
            this.swapPositionHandleVerticalBottom.Text = "Bottom";
            this.swapPositionHandleVerticalBottom.UseVisualStyleBackColor = true;
            this.swapPositionHandleVerticalBottom.CheckedChanged += new System.EventHandler(this.swapPositionHandleVerticalGroup_CheckedChanged);
            // 
            // roundedCornersGroupBox
            // 
            this.roundedCornersGroupBox.Controls.Add(this.tableLayoutPanel2);
            this.roundedCornersGroupBox.Location = new System.Drawing.Point(15, 284);
            this.roundedCornersGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.roundedCornersGroupBox.Name = "roundedCornersGroupBox";
            this.roundedCornersGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.roundedCornersGroupBox.Size = new System.Drawing.Size(210, 49);
            this.roundedCornersGroupBox.TabIndex = 1;
            this.roundedCornersGroupBox.TabStop = false;
            this.roundedCornersGroupBox.Text = "Rounded corners";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Controls.Add(this.roundedCornersHigh, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.roundedCornersLow, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.roundedCornersMedium, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(8, 17);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(195, 24);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // roundedCornersHigh
            // 
            this.roundedCornersHigh.AutoSize = true;
            this.roundedCornersHigh.Location = new System.Drawing.Point(132, 2);
            this.roundedCornersHigh.Margin = new System.Windows.Forms.Padding(2);
            this.roundedCornersHigh.Name = "roundedCornersHigh";
            this.roundedCornersHigh.Size = new System.Drawing.Size(47, 17);
            this.roundedCornersHigh.TabIndex = 2;
            this.roundedCornersHigh.TabStop = true;
            this.roundedCornersHigh.Text = "High";
            this.roundedCornersHigh.UseVisualStyleBackColor = true;
            this.roundedCornersHigh.CheckedChanged += new System.EventHandler(this.roundedCornersGroup_CheckedChanged);
            // 
            // roundedCornersLow
            // 
            this.roundedCornersLow.AutoSize = true;
            this.roundedCornersLow.Location = new System.Drawing.Point(2, 2);
            this.roundedCornersLow.Margin = new System.Windows.Forms.Padding(2);
            this.roundedCornersLow.Name = "roundedCornersLow";
            this.roundedCornersLow.Size = new System.Drawing.Size(45, 17);
            this.roundedCornersLow.TabIndex = 0;
            this.roundedCornersLow.TabStop = true;
            this.roundedCornersLow.Text = "Low";
            this.roundedCornersLow.UseVisualStyleBackColor = true;
            this.roundedCornersLow.CheckedChanged += new System.EventHandler(this.roundedCornersGroup_CheckedChanged);
            // 
            // roundedCornersMedium
            // 
            this.roundedCornersMedium.AutoSize = true;
            this.roundedCornersMedium.Checked = true;
            this.roundedCornersMedium.Location = new System.Drawing.Point(67, 2);
            this.roundedCornersMedium.Margin = new System.Windows.Forms.Padding(2);
            this.roundedCornersMedium.Name = "roundedCornersMedium";
            this.roundedCornersMedium.Size = new System.Drawing.Size(46, 17);
            this.roundedCornersMedium.TabIndex = 1;
            this.roundedCornersMedium.TabStop = true;
            this.roundedCornersMedium.Text = "Med";
            this.roundedCornersMedium.UseVisualStyleBackColor = true;
            this.roundedCornersMedium.CheckedChanged += new System.EventHandler(this.roundedCornersGroup_CheckedChanged);
            // 
            // increaseMarginsGroupBox
            // 
            this.increaseMarginsGroupBox.Controls.Add(this.tableLayoutPanel3);
            this.increaseMarginsGroupBox.Location = new System.Drawing.Point(15, 349);
            this.increaseMarginsGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.increaseMarginsGroupBox.Name = "increaseMarginsGroupBox";
            this.increaseMarginsGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.increaseMarginsGroupBox.Size = new System.Drawing.Size(210, 73);
            this.increaseMarginsGroupBox.TabIndex = 2;
            this.increaseMarginsGroupBox.TabStop = false;
            this.increaseMarginsGroupBox.Text = "Increase margins";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.increaseMarginRight, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.increaseMarginTop, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.increaseMarginLeft, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.increaseMarginBottom, 1, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(8, 17);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(195, 48);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // increaseMarginRight
            // 
            this.increaseMarginRight.AutoSize = true;
            this.increaseMarginRight.Checked = true;
            this.increaseMarginRight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.increaseMarginRight.Location = new System.Drawing.Point(99, 26);
            this.increaseMarginRight.Margin = new System.Windows.Forms.Padding(2);
            this.increaseMarginRight.Name = "increaseMarginRight";
            this.increaseMarginRight.Size = new System.Drawing.Size(51, 17);
            this.increaseMarginRight.TabIndex = 3;
            this.increaseMarginRight.Text = "Right";
            this.increaseMarginRight.UseVisualStyleBackColor = true;
            this.increaseMarginRight.CheckedChanged += new System.EventHandler(this.increaseMarginsGroup_CheckedChanged);
            // 
            // increaseMarginTop
            // 
            this.increaseMarginTop.AutoSize = true;
            this.increaseMarginTop.Checked = true;
            this.increaseMarginTop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.increaseMarginTop.Location = new System.Drawing.Point(2, 2);
            this.increaseMarginTop.Margin = new System.Windows.Forms.Padding(2);
            this.increaseMarginTop.Name = "increaseMarginTop";
            this.increaseMarginTop.Size = new System.Drawing.Size(45, 17);
            this.increaseMarginTop.TabIndex = 0;
            this.increaseMarginTop.Text = "Top";
            this.increaseMarginTop.UseVisualStyleBackColor = true;
            this.increaseMarginTop.CheckedChanged += new System.EventHandler(this.increaseMarginsGroup_CheckedChanged);
            // 
            // increaseMarginLeft
            // 
            this.increaseMarginLeft.AutoSize = true;
            this.increaseMarginLeft.Checked = true;
            this.increaseMarginLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.increaseMarginLeft.Location = new System.Drawing.Point(2, 26);
            this.increaseMarginLeft.Margin = new System.Windows.Forms.Padding(2);
            this.increaseMarginLeft.Name = "increaseMarginLeft";
            this.increaseMarginLeft.Size = new System.Drawing.Size(44, 17);
            this.increaseMarginLeft.TabIndex = 2;
            this.increaseMarginLeft.Text = "Left";
            this.increaseMarginLeft.UseVisualStyleBackColor = true;
            this.increaseMarginLeft.CheckedChanged += new System.EventHandler(this.increaseMarginsGroup_CheckedChanged);
            // 
            // increaseMarginBottom
            // 
            this.increaseMarginBottom.AutoSize = true;
            this.increaseMarginBottom.Checked = true;
            this.increaseMarginBottom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.increaseMarginBottom.Location = new System.Drawing.Point(99, 2);
            this.increaseMarginBottom.Margin = new System.Windows.Forms.Padding(2);
            this.increaseMarginBottom.Name = "increaseMarginBottom";
            this.increaseMarginBottom.Size = new System.Drawing.Size(59, 17);
            this.increaseMarginBottom.TabIndex = 1;
            this.increaseMarginBottom.Text = "Bottom";
            this.increaseMarginBottom.UseVisualStyleBackColor = true;
            this.increaseMarginBottom.CheckedChanged += new System.EventHandler(this.increaseMarginsGroup_CheckedChanged);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(172, 455);
            this.closeButton.Margin = new System.Windows.Forms.Padding(2);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(56, 19);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.tableLayoutPanel4);
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Location = new System.Drawing.Point(15, 154);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(211, 114);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Increase space handle";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 65);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 14);
            this.label4.TabIndex = 3;
            this.label4.Text = "Horizontal";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 16);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Vertical";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.increaseSpaceHandleHorizontalLeft, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.increaseSpaceHandleHorizontalRight, 1, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(8, 81);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(195, 24);
            this.tableLayoutPanel4.TabIndex = 1;
            // 
            // increaseSpaceHandleHorizontalLeft
            // 
            this.increaseSpaceHandleHorizontalLeft.AutoSize = true;
            this.increaseSpaceHandleHorizontalLeft.Checked = true;
            this.increaseSpaceHandleHorizontalLeft.Location = new System.Drawing.Point(2, 2);
            this.increaseSpaceHandleHorizontalLeft.Margin = new System.Windows.Forms.Padding(2);
            this.increaseSpaceHandleHorizontalLeft.Name = "increaseSpaceHandleHorizontalLeft";
            this.increaseSpaceHandleHorizontalLeft.Size = new System.Drawing.Size(43, 17);
            this.increaseSpaceHandleHorizontalLeft.TabIndex = 0;
            this.increaseSpaceHandleHorizontalLeft.TabStop = true;
            this.increaseSpaceHandleHorizontalLeft.Text = "Left";
            this.increaseSpaceHandleHorizontalLeft.UseVisualStyleBackColor = true;
            this.increaseSpaceHandleHorizontalLeft.CheckedChanged += new System.EventHandler(this.increaseSpaceHandleHorizontalGroup_CheckedChanged);
            // 
            // increaseSpaceHandleHorizontalRight
            // 
            this.increaseSpaceHandleHorizontalRight.AutoSize = true;
            this.increaseSpaceHandleHorizontalRight.Location = new System.Drawing.Point(99, 2);
            this.increaseSpaceHandleHorizontalRight.Margin = new System.Windows.Forms.Padding(2);
            this.increaseSpaceHandleHorizontalRight.Name = "increaseSpaceHandleHorizontalRight";
            this.increaseSpaceHandleHorizontalRight.Size = new System.Drawing.Size(50, 17);
            this.increaseSpaceHandleHorizontalRight.TabIndex = 1;
            this.increaseSpaceHandleHorizontalRight.Text = "Right";
            this.increaseSpaceHandleHorizontalRight.UseVisualStyleBackColor = true;
            this.increaseSpaceHandleHorizontalRight.CheckedChanged += new System.EventHandler(this.increaseSpaceHandleHorizontalGroup_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.increaseSpaceHandleVerticalTop, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.increaseSpaceHandleVerticalBottom, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 32);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(195, 24);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // increaseSpaceHandleVerticalTop
            // 
            this.increaseSpaceHandleVerticalTop.AutoSize = true;
            this.increaseSpaceHandleVerticalTop.Checked = true;
            this.increaseSpaceHandleVerticalTop.Location = new System.Drawing.Point(2, 2);
            this.increaseSpaceHandleVerticalTop.Margin = new System.Windows.Forms.Padding(2);
            this.increaseSpaceHandleVerticalTop.Name = "increaseSpaceHandleVerticalTop";
            this.increaseSpaceHandleVerticalTop.Size = new System.Drawing.Size(44, 17);
            this.increaseSpaceHandleVerticalTop.TabIndex = 0;
            this.increaseSpaceHandleVerticalTop.TabStop = true;
            this.increaseSpaceHandleVerticalTop.Text = "Top";
            this.increaseSpaceHandleVerticalTop.UseVisualStyleBackColor = true;
            this.increaseSpaceHandleVerticalTop.CheckedChanged += new System.EventHandler(this.increaseSpaceHandleVerticalGroup_CheckedChanged);
            // 
            // increaseSpaceHandleVerticalBottom
            // 
            this.increaseSpaceHandleVerticalBottom.AutoSize = true;
            this.increaseSpaceHandleVerticalBottom.Location = new System.Drawing.Point(99, 2);
            this.increaseSpaceHandleVerticalBottom.Margin = new System.Windows.Forms.Padding(2);
            this.increaseSpaceHandleVerticalBottom.Name = "increaseSpaceHandleVerticalBottom";
            this.increaseSpaceHandleVerticalBottom.Size = new System.Drawing.Size(58, 17);
            this.increaseSpaceHandleVerticalBottom.TabIndex = 1;
            this.increaseSpaceHandleVerticalBottom.Text = "Bottom";
            this.increaseSpaceHandleVerticalBottom.UseVisualStyleBackColor = true;
            this.increaseSpaceHandleVerticalBottom.CheckedChanged += new System.EventHandler(this.increaseSpaceHandleVerticalGroup_CheckedChanged);
            // 
            // forceTab
            // 
            this.forceTab.AutoSize = true;
            this.forceTab.Checked = true;
            this.forceTab.CheckState = System.Windows.Forms.CheckState.Checked;
            this.forceTab.Location = new System.Drawing.Point(22, 431);
            this.forceTab.Margin = new System.Windows.Forms.Padding(2);
            this.forceTab.Name = "forceTab";
            this.forceTab.Size = new System.Drawing.Size(193, 17);
            this.forceTab.TabIndex = 5;
            this.forceTab.Text = "Keep Veldato Tab selected after insert";
            this.forceTab.UseVisualStyleBackColor = true;
            this.forceTab.CheckedChanged += new System.EventHandler(this.forceTab_CheckedChanged);
            // 
            // ShapesFunctionsSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.forceTab);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.increaseMarginsGroupBox);
            this.Controls.Add(this.roundedCornersGroupBox);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ShapesFunctionsSettingsControl";
            this.Size = new System.Drawing.Size(240, 504);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.swapPositionHandleHorizontal.ResumeLayout(false);
            this.swapPositionHandleHorizontal.PerformLayout();
            this.swapPositionHandleVertical.ResumeLayout(false);
            this.swapPositionHandleVertical.PerformLayout();
            this.roundedCornersGroupBox.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.increaseMarginsGroupBox.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        
        /// <summary>
        /// The handlers and RefreshChecked use these fields by name. Renaming a button means
        /// changing both the designer code and the matching handler branch.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox roundedCornersGroupBox;
        private System.Windows.Forms.GroupBox increaseMarginsGroupBox;
        private System.Windows.Forms.CheckBox increaseMarginRight;
        private System.Windows.Forms.CheckBox increaseMarginLeft;
        private System.Windows.Forms.CheckBox increaseMarginBottom;
        private System.Windows.Forms.CheckBox increaseMarginTop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.RadioButton roundedCornersHigh;
        private System.Windows.Forms.RadioButton roundedCornersLow;
        private System.Windows.Forms.RadioButton roundedCornersMedium;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel swapPositionHandleHorizontal;
        private System.Windows.Forms.RadioButton swapPositionHandleHorizontalLeft;
        private System.Windows.Forms.RadioButton swapPositionHandleHorizontalMiddle;
        private System.Windows.Forms.RadioButton swapPositionHandleHorizontalRight;
        private System.Windows.Forms.TableLayoutPanel swapPositionHandleVertical;
        private System.Windows.Forms.RadioButton swapPositionHandleVerticalTop;
        private System.Windows.Forms.RadioButton swapPositionHandleVerticalMiddle;
        private System.Windows.Forms.RadioButton swapPositionHandleVerticalBottom;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.RadioButton increaseSpaceHandleHorizontalLeft;
        private System.Windows.Forms.RadioButton increaseSpaceHandleHorizontalRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton increaseSpaceHandleVerticalTop;
        private System.Windows.Forms.RadioButton increaseSpaceHandleVerticalBottom;
        private System.Windows.Forms.CheckBox forceTab;
    }
}
