/*
 * Acts as the COM-visible ribbon callback object for a PowerPoint add-in. PowerPoint gets the
 * ribbon XML from GetCustomUI and hands over the IRibbonUI in Ribbon_Load. After that it calls the
 * boolean and string callbacks to decide which controls are enabled, visible or labelled, and the
 * _Click handlers when a control is pressed. RefreshLocals takes a snapshot of the application,
 * active presentation, slides, selection, selected shape range and active slide into private
 * fields, and most predicates and handlers read those fields instead of querying PowerPoint again.
 * Some handlers refresh the snapshot first, while others act on whatever the most recent refresh
 * left behind. The real work is delegated to static helper classes, task panes and dialogs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace Veldato
{
    /// <summary>
    /// ComVisible exposes the class to the Office COM ribbon loader, which calls GetCustomUI and
    /// then invokes callbacks by the names written in the ribbon XML, so a public callback here can
    /// only be renamed together with the attribute that refers to it.
    /// </summary>
    [ComVisible(true)]
    public class VeldatoRibbon : IRibbonExtensibility
    {
        /// <summary>
        /// The ribbon interface Office supplies in Ribbon_Load; Office uses it to invalidate
        /// controls so their enabled, visible and label callbacks run again.
        /// </summary>
        private IRibbonUI ribbon;
        /// <summary>
        /// The fields from here to activePresentation stay null until RefreshLocals first runs, and
        /// they then hold the values captured by its most recent call.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application application;
        private Selection selection;
        /// <summary>
        /// Null when nothing or only whole slides are selected. Every predicate treats null as "no
        /// shapes selected" and returns false.
        /// </summary>
        private ShapeRange selectedShapeRange;
        /// <summary>
        /// Keeps its previous value, or null, when the current view has no single slide, because
        /// the catch in RefreshLocals leaves it untouched.
        /// </summary>
        private Slide activeSlide;
        private Slides allSlides;
        private Presentation activePresentation;

        #region Constructors

        /// <summary>
        /// Office creates the instance through COM, which needs a public parameterless constructor;
        /// all state is filled in later by Ribbon_Load and RefreshLocals.
        /// </summary>
        public VeldatoRibbon()
        {
        }

        #endregion

        #region IRibbonExtensibility Members

        public IRibbonUI Ribbon
        {
            get { return ribbon; }
            set { ribbon = value; }
        }

        /// <summary>
        /// The ribbonID is ignored, so every ribbon Office asks for gets the same embedded XML; the
        /// result is null if no resource with that name exists, because GetResourceText returns
        /// null when nothing matches.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            return GetResourceText("Veldato.VeldatoRibbon.xml");
        }

        /// <summary>
        /// Besides keeping the IRibbonUI, registers this instance on the add-in object so code
        /// elsewhere in the add-in can reach the ribbon, for example to refresh the snapshot or
        /// invalidate controls.
        /// </summary>
        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            ribbon = ribbonUI;
            Globals.ThisAddIn.Ribbon = this;
        }

        /// <summary>
        /// Image callback; the returned bitmap comes from the project's compiled resources.
        /// </summary>
        public Bitmap VeldatoIcon(IRibbonControl control)
        {
            return Properties.Resources.veldato_icon;
        }

        /// <summary>
        /// License state is read live from the license manager on every call; the *ExtraGroup
        /// predicates below combine it with selection checks.
        /// </summary>
        public bool GetLicensed(IRibbonControl control)
        {
            return Globals.ThisAddIn.LicenseManager.Licensed;
        }

        /// <summary>
        /// Must run before any predicate or handler that reads the cached fields, otherwise they
        /// see null or an older selection. Each call overwrites every field except activeSlide,
        /// which is only replaced when the view exposes a slide.
        /// </summary>
        public void RefreshLocals()
        {
            this.application = Globals.ThisAddIn.Application;
            allSlides = Globals.ThisAddIn.Application.ActivePresentation.Slides;
            this.selection = Globals.ThisAddIn.Application.ActiveWindow.Selection;

            // ShapeRange is read only when the selection holds shapes or text; a text selection
            // still yields the range of the shape that contains the text. For an empty or
            // slides-only selection the field is cleared, so the predicates do not report a stale
            // shape range.
            if (this.selection.Type == PpSelectionType.ppSelectionNone || this.selection.Type == PpSelectionType.ppSelectionSlides)
                this.selectedShapeRange = null;
            else
                this.selectedShapeRange = Globals.ThisAddIn.Application.ActiveWindow.Selection.ShapeRange;

            try
            {
                // Reading View.Slide throws in views that do not show a single slide, so the
                // assignment is wrapped on its own and does not stop the rest of the refresh.
                this.activeSlide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (Exception e)
            {
                // The active view does not show a single slide
            }

            // Read last, after the selection and slide, from the same application object as
            // allSlides.
            activePresentation = Globals.ThisAddIn.Application.ActivePresentation;

        }
        #endregion

        #region Helptools


        /// <summary>
        /// Returns true at the first of three matches, checked in order: any top-level selected
        /// shape with a text frame, any member of a selected group with a text frame, or a range
        /// that contains a table. Tables count here even though a table shape does not report a
        /// text frame itself.
        /// </summary>
        public bool HasTextFrame(IRibbonControl control)
        {
            if (this.selectedShapeRange != null)
            {
                foreach (Shape shape in this.selectedShapeRange)
                {
                    if (shape.HasTextFrame == MsoTriState.msoTrue)
                        return true;
                }
            }

            // This branch only applies when the range as a whole reports msoGroup; the exception
            // from GroupItems is swallowed so the check falls through to the table test.
            if (this.selectedShapeRange != null && this.selectedShapeRange.Type == MsoShapeType.msoGroup)
            {
                try
                {
                    foreach (Shape shape in this.selectedShapeRange.GroupItems)
                    {
                        if (shape.HasTextFrame == MsoTriState.msoTrue)
                            return true;
                    }
                }
                catch (Exception e)
                {
                    // Fails if you try to access group items from a picture within a group
                }
            }

            // HasTable is asked of the whole range, so a selection containing a table makes this
            // predicate true even when no shape has a text frame.
            if (this.selectedShapeRange != null && this.selectedShapeRange.HasTable == MsoTriState.msoTrue)
                return true;

            else
                return false;
        }

        /// <summary>
        /// Same first two checks as HasTextFrame without the table test, so a selection holding
        /// only a table returns false here.
        /// </summary>
        public bool HasTextFrameNoTables(IRibbonControl control)
        {
            if (this.selectedShapeRange != null)
            {
                foreach (Shape shape in this.selectedShapeRange)
                {
                    if (shape.HasTextFrame == MsoTriState.msoTrue)
                        return true;
                }
            }

            if (this.selectedShapeRange != null && this.selectedShapeRange.Type == MsoShapeType.msoGroup)
            {
                try
                {
                    foreach (Shape shape in this.selectedShapeRange.GroupItems)
                    {
                        if (shape.HasTextFrame == MsoTriState.msoTrue)
                            return true;
                    }
                }
                catch (Exception e)
                {
                    // Fails if you try to access group items from a picture within a group
                }
            }

            return false;
        }

        /// <summary>
        /// The count predicates all return false for a null range. With three shapes selected,
        /// AtLeastTwoShapes and AtLeastOneShape are true, while ExactlyOneShape and
        /// ExactlyTwoShapes are false.
        /// </summary>
        public bool AtLeastTwoShapes(IRibbonControl control)
        {
            if (this.selectedShapeRange != null)
            {
                if (this.selectedShapeRange.Count >= 2)
                    return true;

                else
                    return false;
            }
            return false;
        }

        public bool ExactlyOneShape(IRibbonControl control)
        {
            if (this.selectedShapeRange != null)
            {
                if (this.selectedShapeRange.Count == 1)
                    return true;

                else
                    return false;
            }
            return false;
        }

        public bool ExactlyTwoShapes(IRibbonControl control)
        {
            if (this.selectedShapeRange != null)
            {
                if (this.selectedShapeRange.Count == 2)
                    return true;

                else
                    return false;
            }
            return false;
        }

        public bool AtLeastOneShape(IRibbonControl control)
        {
            if (this.selectedShapeRange != null)
            {
                if (this.selectedShapeRange.Count >= 1)
                    return true;

                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// True only if every selected shape's AutoShapeType is a plain rectangle; the first shape
        /// of any other type returns false, and so does an empty or null range.
        /// </summary>
        public bool AtLeastOneShapeAndRectangle(IRibbonControl control)
        {
            if (this.selectedShapeRange != null)
            {
                if (this.selectedShapeRange.Count >= 1)
                {
                    foreach (Shape s in selectedShapeRange)
                    {
                        if (s.AutoShapeType != MsoAutoShapeType.msoShapeRectangle)
                            return false;
                    }
                    return true;
                }
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Any group among the selected shapes disables the control; a selection with no groups and
        /// at least one shape returns true.
        /// </summary>
        public bool AtLeastOneShapeNoGroups(IRibbonControl control)
        {
            if (this.selectedShapeRange != null)
            {
                if (this.selectedShapeRange.Count >= 1)
                {
                    foreach (Shape s in selectedShapeRange)
                    {
                        if (s.Type == MsoShapeType.msoGroup)
                            return false;
                    }
                    return true;
                }
                else
                    return false;
            }
            return false;
        }

        public bool AtLeastOneShapeNoTable(IRibbonControl control)
        {
            if (this.selectedShapeRange != null)
            {
                if (this.selectedShapeRange.Count >= 1)
                {
                    // ShapeRange is a COM collection indexed from 1 to Count inclusive, hence the
                    // 1-based loop bounds.
                    for (int i = 1; i <= this.selectedShapeRange.Count; i++)
                    {
                        if (this.selectedShapeRange[i].HasTable == MsoTriState.msoTrue)
                            return false;
                    }
                    return true;
                }
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// True only for a single selected shape that holds a table; two shapes, even if both are
        /// tables, return false.
        /// </summary>
        public bool IsTable(IRibbonControl control)
        {
            if (this.selectedShapeRange != null)
            {
                if (this.selectedShapeRange.Count == 1 && this.selectedShapeRange[1].HasTable == MsoTriState.msoTrue)
                    return true;

                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// If activeSlide is still null, or the view has no slides, the exception is caught and the
        /// method reports no title.
        /// </summary>
        public bool HasTitle(IRibbonControl control)
        {
            try
            {
                if (this.activeSlide.Shapes.HasTitle == MsoTriState.msoTrue)
                    return true;
            }
            catch (Exception e)
            {
                // Not in slide view
            }
            return false;
        }

        public bool HasVersioning(IRibbonControl control)
        {
            try
            {
                // The file name without extension must contain exactly one match of v or V
                // followed by two digits and then a non-digit or a word boundary. "Deck_v03" gives
                // one match and returns true. "Deck_v3" and "Deck_v123" give none, and "a_v01_v02"
                // gives two, so all three return false.
                if (Regex.Matches(Path.GetFileNameWithoutExtension(this.application.ActivePresentation.Name), @"[vV][0-9]{2}(\D|\b)").Count == 1)
                    return true;
            }
            catch (Exception e)
            {
            }
            return false;
        }

        /// <summary>
        /// True for any non-null selection whose range as a whole does not report itself as a
        /// group, including a range of several shapes.
        /// </summary>
        public bool SelectShapesGroupCriteria(IRibbonControl control)
        {
            if (this.selectedShapeRange != null && this.selectedShapeRange.Type != MsoShapeType.msoGroup)
                return true;
            else
                return false;
        }

        public bool TableExtraGroup(IRibbonControl control)
        {
            // Gates the table group of controls: a license plus exactly one selected table.
            if (GetLicensed(control) && IsTable(control))
                return true;

            else
                return false;
        }

        public bool ShapeExtraGroup(IRibbonControl control)
        {
            // Short-circuit order matters: AtLeastOneShapeNoTable returns false on a null range,
            // so the Type read on selectedShapeRange is only reached once the range is known to
            // exist.
            if (GetLicensed(control) && AtLeastOneShapeNoTable(control) && this.selectedShapeRange.Type != MsoShapeType.msoPicture)
                return true;

            else
                return false;
        }

        public bool TextExtraGroup(IRibbonControl control)
        {
            // Gates the text group: a license plus any text frame or table in the selection, as
            // HasTextFrame defines it.
            if (GetLicensed(control) && HasTextFrame(control))
                return true;

            else
                return false;
        }

        public bool PictureExtraGroup(IRibbonControl control)
        {
            // The null check comes before the Type read for the same reason as above; only a range
            // that reports itself as a picture qualifies.
            if (GetLicensed(control) && this.selectedShapeRange != null && this.selectedShapeRange.Type == MsoShapeType.msoPicture)
                return true;

            else
                return false;
        }

        /// <summary>
        /// Lets the ribbon enable its email-related controls depending on whether the Outlook check
        /// succeeds.
        /// </summary>
        public bool IsOutlookPresent(IRibbonControl control)
        {
            return OutlookInterface.IsOutlookPresent();
        }

        public string TemplateName(IRibbonControl control)
        {
            // Label callback for the three quick-template buttons: the configured name is shown,
            // or the control id itself when no name is set. Any other id also gets its own id
            // back.
            switch (control.Id)
            {
                case "template1":
                    if (Globals.ThisAddIn.QuickTemplates.Template1Name == null)
                        return control.Id;
                    else
                        return Globals.ThisAddIn.QuickTemplates.Template1Name;

                case "template2":
                    if (Globals.ThisAddIn.QuickTemplates.Template2Name == null)
                        return control.Id;
                    else
                        return Globals.ThisAddIn.QuickTemplates.Template2Name;

                case "template3":
                    if (Globals.ThisAddIn.QuickTemplates.Template3Name == null)
                        return control.Id;
                    else
                        return Globals.ThisAddIn.QuickTemplates.Template3Name;

                default:
                    return control.Id;
            }
        }

        public bool TemplateVisible(IRibbonControl control)
        {
            // Visibility comes straight from each template's enabled flag; unknown ids are hidden.
            switch (control.Id)
            {
                case "template1":
                    return Globals.ThisAddIn.QuickTemplates.Template1Enabled;

                case "template2":
                    return Globals.ThisAddIn.QuickTemplates.Template2Enabled;

                case "template3":
                    return Globals.ThisAddIn.QuickTemplates.Template3Enabled;

                default:
                    return false;
            }
        }

        #endregion

        #region Handlers
        /// <summary>
        /// Handlers that call RefreshLocals first act on the selection as it is at the moment of
        /// the click.
        /// </summary>
        public void SameHeight_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.SetSameDimension(this.selectedShapeRange, DrawingTools.Dimension.Height);
        }

        public void SameWidth_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.SetSameDimension(this.selectedShapeRange, DrawingTools.Dimension.Width);
        }

        public void TouchDown_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.StackObjects(this.selectedShapeRange, DrawingTools.Position.Bottom);
        }

        public void TouchUp_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.StackObjects(this.selectedShapeRange, DrawingTools.Position.Top);
        }

        public void TouchRight_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.StackObjects(this.selectedShapeRange, DrawingTools.Position.Right);
        }

        public void TouchLeft_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.StackObjects(this.selectedShapeRange, DrawingTools.Position.Left);
        }

        /// <summary>
        /// This handler and several below do not refresh, so they act on the shape range captured
        /// by the most recent RefreshLocals call.
        /// </summary>
        public void TextAlignBottom_Click(IRibbonControl control)
        {
            DrawingTools.VerticalAlignment(this.selectedShapeRange, DrawingTools.Position.Bottom);
        }

        public void TextAlignTop_Click(IRibbonControl control)
        {
            DrawingTools.VerticalAlignment(this.selectedShapeRange, DrawingTools.Position.Top);
        }

        public void TextAlignMiddle_Click(IRibbonControl control)
        {
            DrawingTools.VerticalAlignment(this.selectedShapeRange, DrawingTools.Position.Middle);
        }

        public void RemoveInternalMargins_Click(IRibbonControl control)
        {
            DrawingTools.RemoveInternalMargins(this.selectedShapeRange);
        }

        public void IncreaseInternalMargins_Click(IRibbonControl control)
        {
            // The shared shapes settings object supplies the parameters for the margin increase;
            // the same object is passed to RoundShapes and Swap.
            DrawingTools.IncreaseInternalMargins(this.selectedShapeRange, Globals.ThisAddIn.ShapesFunctionsSettings);
        }

        public void IncreaseOpacity_Click(IRibbonControl control)
        {
            DrawingTools.IncreaseOpacity(this.selectedShapeRange);
        }

        public void DecreaseOpacity_Click(IRibbonControl control)
        {
            DrawingTools.DecreaseOpacity(this.selectedShapeRange);
        }

        public void RemoveOutline_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.RemoveOutline(this.selectedShapeRange);
        }

        public void RemoveAnimations_Click(IRibbonControl control)
        {
            // Applies to every slide captured in allSlides, not just the selection.
            PresentationTools.RemoveAnimations(allSlides);
        }

        public void HideShapes_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.HideShapes(this.selectedShapeRange);
        }

        public void ShowAllShapes_Click(IRibbonControl control)
        {
            // Uses the slide range of the cached selection, so it acts on the slides selected at
            // the last refresh.
            DrawingTools.ShowAllShapes(this.selection.SlideRange);
        }

        public void RoundShapes_Click(IRibbonControl control)
        {
            DrawingTools.RoundShapes(this.selectedShapeRange, Globals.ThisAddIn.ShapesFunctionsSettings);
        }

        public void ToggleAutoFit_Click(IRibbonControl control)
        {
            DrawingTools.ToggleFunctions(this.selectedShapeRange, DrawingTools.ToggleType.AutoFit);
        }

        public void ToggleWordWrap_Click(IRibbonControl control)
        {
            DrawingTools.ToggleFunctions(this.selectedShapeRange, DrawingTools.ToggleType.WordWrap);
        }

        public void ToggleLockRatio_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.ToggleFunctions(this.selectedShapeRange, DrawingTools.ToggleType.LockRatio);
        }

        public void IncreaseSpace_Click(IRibbonControl control)
        {
            TextTools.EditSpace(this.selectedShapeRange, TextTools.Editing.Increase);
        }

        public void DecreaseSpace_Click(IRibbonControl control)
        {
            TextTools.EditSpace(this.selectedShapeRange, TextTools.Editing.Decrease);
        }

        public void IncreaseShapesVerticalSpace_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.IncreaseShapesVerticalSpace(this.selectedShapeRange);
        }

        public void IncreaseShapesHorizontalSpace_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.IncreaseShapesHorizontalSpace(this.selectedShapeRange);
        }

        public void DecreaseShapesVerticalSpace_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.DecreaseShapesVerticalSpace(this.selectedShapeRange);
        }

        public void DecreaseShapesHorizontalSpace_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.DecreaseShapesHorizontalSpace(this.selectedShapeRange);
        }

        public void Swap_Click(IRibbonControl control)
        {
            RefreshLocals();
            DrawingTools.Swap(this.selectedShapeRange, Globals.ThisAddIn.ShapesFunctionsSettings);
        }

        public void RemoveDoubleBlank_Click(IRibbonControl control)
        {
            // Yes processes every slide; No processes only the cached active slide.
            if (MessageBox.Show("Do you want to do it for all slides", "Remove Double Blanks", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                PresentationTools.RemoveDoubleBlank(allSlides);
            else
                PresentationTools.RemoveDoubleBlank(activeSlide);
        }

        public void SplitInBoxes_Click(IRibbonControl control)
        {
            TextTools.SplitInBoxes(this.selectedShapeRange, activeSlide);
        }

        public void MergeBoxes_Click(IRibbonControl control)
        {
            TextTools.MergeBoxes(this.selectedShapeRange, activeSlide);
        }

        public void EmptyText_Click(IRibbonControl control)
        {
            DrawingTools.EmptyText(this.selectedShapeRange);
        }

        public void CopyToAllSlides_Click(IRibbonControl control)
        {
            RefreshLocals();
            // Yes means the first slide is left out when the selection is copied across the
            // presentation.
            bool skipFirstSlide = (MessageBox.Show("Skip the cover slide?", "Copy To All Slides", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
            PresentationTools.CopyToAllSlides(this.selection, allSlides, skipFirstSlide);
        }

        public void SendEmail_Click(IRibbonControl control)
        {
            RefreshLocals();
            // The task pane is looked up by the active presentation and its control cast to
            // SendEmailControl, so a pane hosting that control must already exist for this
            // presentation. The file name and the all-slides flag are set before the pane is
            // shown, so it opens with those values.
            SendEmailControl sendEmailControl = (SendEmailControl)Globals.ThisAddIn.VeldatoTaskPanes.SendEmailTaskPanesDictionary[this.activePresentation].Control;
            sendEmailControl.Filename = Path.GetFileNameWithoutExtension(Globals.ThisAddIn.Application.ActivePresentation.Name);
            sendEmailControl.AllSlides = true;
            Globals.ThisAddIn.VeldatoTaskPanes.ShowPane(this.activePresentation, VeldatoTaskPanes.PaneType.SendEmail);
        }

        public void CloneProperties_Click(IRibbonControl control)
        {
            RefreshLocals();
            Globals.ThisAddIn.VeldatoTaskPanes.ShowPane(this.activePresentation, VeldatoTaskPanes.PaneType.CloneProperties);
        }

        public void FormatTitles_Click(IRibbonControl control)
        {
            // The title shape of the cached active slide serves as the formatting source applied
            // across all slides, so that slide must have a title.
            bool skipFirstSlide = (MessageBox.Show("Skip the cover slide?", "Format all Titles", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
            PresentationTools.FormatTitles(this.activeSlide.Shapes.Title, allSlides, skipFirstSlide);
        }

        public void RemoveShapeEffects_Click(IRibbonControl control)
        {
            RefreshLocals();
            // Falls back to every shape on the active slide when nothing is selected; the count
            // check then skips the call for a slide with no shapes at all.
            ShapeRange shapes = (selectedShapeRange != null && selectedShapeRange.Count > 0) ? selectedShapeRange : activeSlide.Shapes.Range();
            if (shapes.Count > 0)
                DrawingTools.RemoveShapeEffects(shapes);
        }

        public void MakeAgenda_Click(IRibbonControl control)
        {
            PresentationTools.MakeAgenda(this.activeSlide, allSlides);
        }

        public void SaveSelectedSlides_Click(IRibbonControl control)
        {
            PresentationTools.SaveSlides(this.application);
        }

        public void SaveNewVersion_Click(IRibbonControl control)
        {
            PresentationTools.SaveNewVersion(this.application);
        }

        public void ProgressIndicator_Click(IRibbonControl control)
        {
            // The dialog is built for every control id but shown only for the two custom cases,
            // and it is disposed after the switch on every path, including when the user cancels.
            NumDialog numDialog = new NumDialog("Custom Percentage", "Please enter the desired custom percentage", 0, 100, 50);
            switch (control.Id)
            {
                case "EmptyHB":
                    // The fixed buttons map to 0, 25, 50, 75 and 100 for both indicator types; any
                    // id not listed falls through the switch and draws nothing.
                    DrawingTools.ProgressIndicator(this.activeSlide, 0, DrawingTools.ProgressType.HarveyBall);
                    break;
                case "FullHB":
                    DrawingTools.ProgressIndicator(this.activeSlide, 100, DrawingTools.ProgressType.HarveyBall);
                    break;
                case "OneQuarterHB":
                    DrawingTools.ProgressIndicator(this.activeSlide, 25, DrawingTools.ProgressType.HarveyBall);
                    break;
                case "HalfHB":
                    DrawingTools.ProgressIndicator(this.activeSlide, 50, DrawingTools.ProgressType.HarveyBall);
                    break;
                case "ThreeQuarterHB":
                    DrawingTools.ProgressIndicator(this.activeSlide, 75, DrawingTools.ProgressType.HarveyBall);
                    break;
                case "CustomHB":
                    // Cancelling leaves the switch without drawing; otherwise the number entered
                    // in the dialog is used as the percentage.
                    if (numDialog.ShowDialog() == DialogResult.Cancel)
                        break;
                    DrawingTools.ProgressIndicator(this.activeSlide, numDialog.DialogNumValue, DrawingTools.ProgressType.HarveyBall);
                    break;
                case "EmptyPB":
                    DrawingTools.ProgressIndicator(this.activeSlide, 0, DrawingTools.ProgressType.ProgressBar);
                    break;
                case "FullPB":
                    DrawingTools.ProgressIndicator(this.activeSlide, 100, DrawingTools.ProgressType.ProgressBar);
                    break;
                case "OneQuarterPB":
                    DrawingTools.ProgressIndicator(this.activeSlide, 25, DrawingTools.ProgressType.ProgressBar);
                    break;
                case "HalfPB":
                    DrawingTools.ProgressIndicator(this.activeSlide, 50, DrawingTools.ProgressType.ProgressBar);
                    break;
                case "ThreeQuarterPB":
                    DrawingTools.ProgressIndicator(this.activeSlide, 75, DrawingTools.ProgressType.ProgressBar);
                    break;
                case "CustomPB":
                    if (numDialog.ShowDialog() == DialogResult.Cancel)
                        break;
                    DrawingTools.ProgressIndicator(this.activeSlide, numDialog.DialogNumValue, DrawingTools.ProgressType.ProgressBar);
                    break;
            }
            numDialog.Dispose();
        }

        public void FitTable_Click(IRibbonControl control)
        {
            // Assumes the first selected shape holds a table, as the IsTable gate on the ribbon
            // ensures; the row count bounds the dialog.
            Table table = this.selectedShapeRange[1].Table;
            using (NumDialog fitTableNumDialog = new NumDialog("Select number of Rows", "How many rows do you want to keep in this slide?", 1, table.Rows.Count, 1, table.Rows.Count, true))
            {
                if (fitTableNumDialog.ShowDialog() == DialogResult.Cancel)
                    return;

                // The rows to keep must fit in the rows left after the header rows. For a 10-row
                // table with 2 header rows, asking for 9 gives 10 - 2 = 8 < 9 and shows the
                // warning without changing anything; asking for 8 goes ahead.
                if (table.Rows.Count - fitTableNumDialog.HeaderRowsCount < fitTableNumDialog.DialogNumValue)
                {
                    MessageBox.Show("The selected rows number exceeds the available one.", "VeldatoToolkit", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The using block disposes the dialog both after this call and on the early
                // returns above.
                TableTools.FitTable(table, this.activeSlide, fitTableNumDialog.DialogNumValue, fitTableNumDialog.KeepHeaders, fitTableNumDialog.HeaderRowsCount);
            }
        }

        public void ConvertTable_Click(IRibbonControl control)
        {
            // Passes the first selected shape and the cached active slide; like the other table
            // handlers it relies on the ribbon gate for a single table.
            TableTools.ConvertTable(this.selectedShapeRange[1], this.activeSlide);
        }

        public void FormatTable_Click(IRibbonControl control)
        {
            Table table = this.selectedShapeRange[1].Table;
            // The number of other slides offered is bounded by the slide count of the active
            // presentation.
            NumDialog formatTableNumDialog = new NumDialog("Select number of Slides", "In how many other slides there is this table?", 1, Globals.ThisAddIn.Application.ActivePresentation.Slides.Count, 1, table.Rows.Count);

            if (formatTableNumDialog.ShowDialog() == DialogResult.Cancel)
                return;

            // The active slide's number tells FormatTable where the source table sits among all
            // slides.
            TableTools.FormatTable(this.selectedShapeRange[1], this.activeSlide.SlideNumber, allSlides, formatTableNumDialog.DialogNumValue, formatTableNumDialog.HeaderRowsCount);
        }

        public void AboutScreen_Click(IRibbonControl control)
        {
            SplashScreen aboutScreen = new SplashScreen();
            if (Globals.ThisAddIn.LicenseManager.Licensed)
            {
                // ParseExact requires the expiry string to be exactly in year-month-day digit
                // form, and it throws a FormatException otherwise, so a malformed expiry stops the
                // About screen before it is shown.
                DateTime date = DateTime.ParseExact(Globals.ThisAddIn.LicenseManager.ExpiryDate, "yyyyMMdd", null);
                aboutScreen.Label1.Text = "Licensed to: " + Globals.ThisAddIn.LicenseManager.Office365User;
                aboutScreen.Label2.Text = "License valid until: " + date.ToLongDateString();
            }
            else
                aboutScreen.Label1.Text = "UNLICENSED PRODUCT";

            aboutScreen.Label3.Text = "Version: 2.0.3";
            aboutScreen.AutoClose = false;
            aboutScreen.Show();
        }

        public void EnterLicenseKey_Click(IRibbonControl control)
        {
            Globals.ThisAddIn.LicenseManager.ShowLicenseDialog();
        }

        public void Shapes_Group_DialogLauncherClick(IRibbonControl control)
        {
            // Refreshes first because the pane is looked up by the active presentation.
            RefreshLocals();
            Globals.ThisAddIn.VeldatoTaskPanes.ShowPane(this.activePresentation, VeldatoTaskPanes.PaneType.ShapesFunctionsSettings);
        }

        public void SelectSame_Click(IRibbonControl control)
        {
            SelectionTools.SelectionCriteria criteria;
            // Maps each menu control id to the matching selection criterion; an unrecognised id
            // falls back to AutoShapeType rather than doing nothing.
            switch (control.Id)
            {
                case "AutoShapeType":
                    criteria = SelectionTools.SelectionCriteria.AutoShapeType;
                    break;
                case "ShapeSize":
                    criteria = SelectionTools.SelectionCriteria.ShapeSize;
                    break;
                case "ShapeHeight":
                    criteria = SelectionTools.SelectionCriteria.ShapeHeight;
                    break;
                case "ShapeWidth":
                    criteria = SelectionTools.SelectionCriteria.ShapeWidth;
                    break;
                case "FillColor":
                    criteria = SelectionTools.SelectionCriteria.FillColor;
                    break;
                case "FontType":
                    criteria = SelectionTools.SelectionCriteria.FontType;
                    break;
                case "FontSize":
                    criteria = SelectionTools.SelectionCriteria.FontSize;
                    break;
                case "FontColor":
                    criteria = SelectionTools.SelectionCriteria.FontColor;
                    break;
                case "Text":
                    criteria = SelectionTools.SelectionCriteria.Text;
                    break;
                case "LineWeight":
                    criteria = SelectionTools.SelectionCriteria.LineWeight;
                    break;
                case "LineColor":
                    criteria = SelectionTools.SelectionCriteria.LineColor;
                    break;
                case "DashStyle":
                    criteria = SelectionTools.SelectionCriteria.DashStyle;
                    break;
                default:
                    criteria = SelectionTools.SelectionCriteria.AutoShapeType;
                    break;
            }
            // The current shapes and the cached active slide are passed together with the chosen
            // criterion.
            SelectionTools.SelectSame(this.selectedShapeRange, this.activeSlide, criteria);
        }

        public void QuickTemplatesSettings_Click(IRibbonControl control)
        {
            RefreshLocals();
            Globals.ThisAddIn.VeldatoTaskPanes.ShowPane(this.activePresentation, VeldatoTaskPanes.PaneType.QuickTemplatesSettings);
        }

        public void OpenTemplate_Click(IRibbonControl control)
        {
            string filename = null;
            // Defaults to read-only. An id not handled by the switch leaves filename null, so Open
            // fails and the catch shows the error, because that id is not the custom template.
            var readOnly = MsoTriState.msoTrue;

            switch (control.Id)
            {
                case "template1":
                    filename = Globals.ThisAddIn.QuickTemplates.Template1File;
                    readOnly = (Globals.ThisAddIn.QuickTemplates.Template1Readonly) ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                    break;

                case "template2":
                    filename = Globals.ThisAddIn.QuickTemplates.Template2File;
                    readOnly = (Globals.ThisAddIn.QuickTemplates.Template2Readonly) ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                    break;
                case "template3":
                    filename = Globals.ThisAddIn.QuickTemplates.Template3File;
                    readOnly = (Globals.ThisAddIn.QuickTemplates.Template3Readonly) ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                    break;

                case "Custom_template":
                    // The custom template lives in a fixed file under the user's roaming
                    // application data folder and is always opened writable so it can be edited
                    // and saved.
                    filename = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EazyToolkitPP\CustomTemplate.pptx";
                    readOnly = MsoTriState.msoFalse;
                    break;
            }

            try
            {
                // The arguments are FileName, ReadOnly, Untitled and WithWindow: the file keeps
                // its own name and opens in a visible window.
                this.application.Presentations.Open(filename, readOnly, MsoTriState.msoFalse, MsoTriState.msoTrue);
            }
            catch (Exception e)
            {
                // A missing custom template is created on first use. Any other failure, or any
                // failure for the numbered templates, only shows the error box.
                if (control.Id == "Custom_template" && !File.Exists(filename))
                {
                    // The file doesn't exist yet - Create new Presentation, Save it, Open it
                    Presentation pres = this.application.Presentations.Add();
                    // The enum value is used as a 1-based position in the CustomLayouts
                    // collection, so this takes the master's second custom layout rather than
                    // looking one up by type.
                    CustomLayout layout = pres.SlideMaster.CustomLayouts[PpSlideLayout.ppLayoutText];
                    Slide newSlide = pres.Slides.AddSlide(1, layout);
                    // The first placeholder gets the explanatory text at 16 pt, and the second
                    // placeholder is then deleted, leaving a single text box on the slide.
                    newSlide.Shapes[1].TextFrame.TextRange.Font.Size = 16;
                    newSlide.Shapes[1].TextFrame.TextRange.Text = "This is a custom template presentation, you can edit and save it to have all your custom shapes and layouts at your fingertips.";
                    newSlide.Shapes[2].Delete();
                    // CreateDirectory does nothing if the folder already exists; it must run
                    // before SaveAs because SaveAs cannot create the folder. The new presentation
                    // stays open after saving, so the user sees it straight away.
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EazyToolkitPP");
                    pres.SaveAs(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EazyToolkitPP\CustomTemplate.pptx", PpSaveAsFileType.ppSaveAsDefault);
                }
                else
                    MessageBox.Show("Failed to open file.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void UserManual_Click(IRibbonControl control)
        {
            // The install folder comes from the registry; if that lookup returns null, the
            // concatenation leaves only the bare file name, which then fails to start and shows
            // the error box.
            string filename = CommonTools.GetKeyFromWindowsRegistry("InstallDir") + @"\EazyToolkitforPowerPoint_UserManual.pdf";
            try
            {
                // Process.Start with a file path opens the file in the program the shell
                // associates with it; any failure, such as a missing file or no associated viewer,
                // is reported in the message box.
                Process.Start(filename);
            }
            catch (Exception e)
            {
                MessageBox.Show("Failed to open file.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void ChangeLog_Click(IRibbonControl control)
        {
            string filename = CommonTools.GetKeyFromWindowsRegistry("InstallDir") + @"\changelog.txt";
            try
            {
                Process.Start(filename);
            }
            catch (Exception e)
            {
                MessageBox.Show("Failed to open file.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void EmailSupport_Click(IRibbonControl control)
        {
            // Both buttons open a new mail to the same support address with a different subject;
            // any other id does nothing.
            switch (control.Id)
            {
                case "suggestButton":
                    OutlookInterface.ComposeEmail("Veldato Support - Feature suggestion", "support@addin-support.example");
                    break;
                case "reportBugButton":
                    OutlookInterface.ComposeEmail("Veldato Support - Bug Report", "support@addin-support.example");
                    break;
            }

        }

        public async void CheckUpdates_Click(IRibbonControl control)
        {
            // A registry value overrides the built-in update URL when present, because ?? uses the
            // fallback only when the lookup returns null.
            await OnlineFunctions.CheckUpdates(9, CommonTools.GetKeyFromWindowsRegistry("UpdateUrl") ?? "https://updates.addin-support.example/latestversion", true);
        }

        public void GoToWebsite_Click(IRibbonControl control)
        {
            // Opening a URL through Process.Start hands it to the default browser; unlike the file
            // handlers, failures here are not caught.
            Process.Start("https://www.addin-support.example");
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Looks for the manifest resource whose name matches ignoring case and returns its full
        /// text from the first match. It returns null when no resource name matches. The using
        /// block closes the stream after reading.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
