/*
 * Task-pane control that copies chosen shape and text attributes from one PowerPoint shape onto
 * others. Ten checkboxes become the flag dictionary passed to ShapeProperties. Pick hands the
 * first selected shape to PickParameters, and Set hands every selected shape to SetParameters,
 * both through the single shapeProperties field declared with the designer fields.
 * EnableSelectableOnly gates the two buttons by the current selection, and two CheckedChanged
 * handlers keep Select all in step with the ten boxes without triggering each other.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Veldato
{
    public partial class ClonePropertiesControl : UserControl
    {

        #region Initializers

        public ClonePropertiesControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Functions
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Asks VeldatoTaskPanes to hide the CloneProperties pane of the active presentation.
            Globals.ThisAddIn.VeldatoTaskPanes.HidePane(Globals.ThisAddIn.Application.ActivePresentation, VeldatoTaskPanes.PaneType.CloneProperties);
        }

        private void pickButton_Click(object sender, EventArgs e)
        {

            Selection shapeSelection = Globals.ThisAddIn.Application.ActiveWindow.Selection;

            // Each key is paired with whether its box is ticked, so an unticked attribute is
            // passed as false rather than left out.
            Dictionary<string, bool> parameterDict = new Dictionary<string, bool>();

            parameterDict.Add("shapePosition", positionCheckBox.Checked);
            parameterDict.Add("shapeSize", sizeCheckBox.Checked);
            parameterDict.Add("autoShapeType", typeCheckBox.Checked);
            parameterDict.Add("fillColor", fillColorCheckBox.Checked);
            parameterDict.Add("lineStyle", outlineCheckBox.Checked);
            parameterDict.Add("textStyle", styleCheckBox.Checked);
            parameterDict.Add("anchor", anchorCheckBox.Checked);
            parameterDict.Add("margins", marginsCheckBox.Checked);
            parameterDict.Add("lineSpacing", lineSpacingCheckBox.Checked);
            parameterDict.Add("bullets", bulletCheckBox.Checked);

            // ShapeRange is 1-based, so this is the first selected shape; EnableSelectableOnly
            // enables Pick only when exactly one shape is selected.
            Shape currentShape = shapeSelection.ShapeRange[1];

            // Set uses this same shapeProperties instance, so a Pick and a later Set act on one
            // object.
            shapeProperties.PickParameters(currentShape, parameterDict);
        }

        private void setButton_Click(object sender, EventArgs e)
        {
            Selection shapeSelection = Globals.ThisAddIn.Application.ActiveWindow.Selection;

            Dictionary<string, bool> parameterDict = new Dictionary<string, bool>();

            parameterDict.Add("shapePosition", positionCheckBox.Checked);
            parameterDict.Add("shapeSize", sizeCheckBox.Checked);
            parameterDict.Add("autoShapeType", typeCheckBox.Checked);
            parameterDict.Add("fillColor", fillColorCheckBox.Checked);
            parameterDict.Add("lineStyle", outlineCheckBox.Checked);
            parameterDict.Add("textStyle", styleCheckBox.Checked);
            parameterDict.Add("anchor", anchorCheckBox.Checked);
            parameterDict.Add("margins", marginsCheckBox.Checked);
            parameterDict.Add("lineSpacing", lineSpacingCheckBox.Checked);
            parameterDict.Add("bullets", bulletCheckBox.Checked);

            // Every selected shape gets the same flags, read from the boxes as they are now rather
            // than as they were at Pick time.
            foreach (Shape shape in shapeSelection.ShapeRange)
            {
                shapeProperties.SetParameters(shape, parameterDict);
            }
                
        }

        /// <summary>
        /// A selection that is not of shapes disables both buttons. With shapes, Set is enabled for
        /// any count but Pick only for exactly one, so two selected shapes leave Pick off and Set
        /// on.
        /// </summary>
        public void EnableSelectableOnly(Selection selection)
        {
            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                pickButton.Enabled = false;
                setButton.Enabled = false;
            }
            else
            {
                pickButton.Enabled = selection.ShapeRange.Count == 1;
                setButton.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Each assignment that changes a box raises that box's CheckedChanged and runs
        /// uncheckSelectAll_CheckedChanged, which leaves Select all as it is because it already
        /// matches.
        /// </summary>
        private void selectAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            positionCheckBox.Checked = selectAllCheckBox.Checked;
            sizeCheckBox.Checked = selectAllCheckBox.Checked;
            typeCheckBox.Checked = selectAllCheckBox.Checked;
            fillColorCheckBox.Checked = selectAllCheckBox.Checked;
            outlineCheckBox.Checked = selectAllCheckBox.Checked;
            styleCheckBox.Checked = selectAllCheckBox.Checked;
            anchorCheckBox.Checked = selectAllCheckBox.Checked;
            marginsCheckBox.Checked = selectAllCheckBox.Checked;
            lineSpacingCheckBox.Checked = selectAllCheckBox.Checked;
            bulletCheckBox.Checked = selectAllCheckBox.Checked;
        }

        private void uncheckSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;

            // Detached while this handler writes selectAllCheckBox, so clearing it does not run
            // selectAllCheckBox_CheckedChanged and clear the rest. For example, unticking Size
            // with all ten ticked leaves the other nine ticked.
            selectAllCheckBox.CheckedChanged -= new System.EventHandler(this.selectAllCheckBox_CheckedChanged);

            if (!checkBox.Checked)
            {
                selectAllCheckBox.Checked = false;
            }
            // Ticking the last unticked box ticks Select all again.
            if (positionCheckBox.Checked && sizeCheckBox.Checked && typeCheckBox.Checked && fillColorCheckBox.Checked && outlineCheckBox.Checked
                && styleCheckBox.Checked && anchorCheckBox.Checked && marginsCheckBox.Checked 
                && lineSpacingCheckBox.Checked && bulletCheckBox.Checked)
            {
                selectAllCheckBox.Checked = true;
            }

            selectAllCheckBox.CheckedChanged += new System.EventHandler(this.selectAllCheckBox_CheckedChanged);
        }
    }
}
