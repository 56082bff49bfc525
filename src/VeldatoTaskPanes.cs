/*
 * Creates, shows, hides and removes four custom task panes (send email, clone properties, shape
 * functions settings, quick templates settings) for each PowerPoint presentation.
 * AddCustomTaskPanes builds the four panes on the presentation's first window and files each one
 * in a per-type dictionary keyed by that presentation. ShowPane, HidePane and
 * RemoveOrphanedTaskPanes look panes up in those dictionaries, so AddCustomTaskPanes must have run
 * for a presentation before any of them is called; otherwise the dictionary indexer throws
 * KeyNotFoundException. ShowPane hides the other three panes before showing the chosen one, and
 * three of the panes refresh their control whenever their visibility changes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools;

namespace Veldato
{
    internal partial class VeldatoTaskPanes
    {
        /// <summary>
        /// Selects which of the four per-presentation panes ShowPane or HidePane acts on.
        /// </summary>
        public enum PaneType { SendEmail, CloneProperties, ShapesFunctionsSettings, QuickTemplatesSettings }

        /// <summary>
        /// Holds the control from the most recent AddCustomTaskPanes call and is overwritten for
        /// each new presentation; the per-presentation controls are reached through the
        /// dictionaries' panes.
        /// </summary>
        SendEmailControl sendEmailControl;

        /// <summary>
        /// Like the control field, this holds only the latest created pane, while the dictionary
        /// below keeps one pane for every presentation.
        /// </summary>
        private CustomTaskPane sendEmailTaskPane;
        private Dictionary<Presentation, CustomTaskPane>
            sendEmailTaskPanesDictionary;

        /// <summary>
        /// The setter can swap in a different dictionary; ShowPane and HidePane read the backing
        /// field, so they see the same object either way.
        /// </summary>
        public Dictionary<Presentation, Microsoft.Office.Tools.CustomTaskPane>
            SendEmailTaskPanesDictionary
        {
            get { return sendEmailTaskPanesDictionary; }
            set { sendEmailTaskPanesDictionary = value; }
        }

        /// <summary>
        /// Overwritten for each presentation; the VisibleChanged handler gets its control from the
        /// sender pane instead of from this field.
        /// </summary>
        ClonePropertiesControl clonePropertiesControl;

        private CustomTaskPane clonePropertiesTaskPane;
        private Dictionary<Presentation, CustomTaskPane>
            clonePropertiesTaskPanesDictionary;

        public Dictionary<Presentation, Microsoft.Office.Tools.CustomTaskPane>
            ClonePropertiesTaskPanesDictionary
        {
            get { return clonePropertiesTaskPanesDictionary; }
            set { clonePropertiesTaskPanesDictionary = value; }
        }

        /// <summary>
        /// Same per-call overwrite rule as the other control fields.
        /// </summary>
        ShapesFunctionsSettingsControl shapesFunctionsSettingsControl;

        private CustomTaskPane shapesFunctionsSettingsTaskPane;
        private Dictionary<Presentation, CustomTaskPane>
            shapesFunctionsSettingsTaskPanesDictionary;

        public Dictionary<Presentation, Microsoft.Office.Tools.CustomTaskPane>
            ShapesFunctionsSettingsTaskPanesDictionary
        {
            get { return shapesFunctionsSettingsTaskPanesDictionary; }
            set { shapesFunctionsSettingsTaskPanesDictionary = value; }
        }

        /// <summary>
        /// Same per-call overwrite rule as the other control fields.
        /// </summary>
        QuickTemplatesSettingsControl quickTemplatesSettingsControl;

        private CustomTaskPane quickTemplatesSettingsTaskPane;
        private Dictionary<Presentation, CustomTaskPane>
            quickTemplatesSettingsTaskPanesDictionary;

        public Dictionary<Presentation, Microsoft.Office.Tools.CustomTaskPane>
            QuickTemplatesSettingsTaskPanesDictionary
        {
            get { return quickTemplatesSettingsTaskPanesDictionary; }
            set { quickTemplatesSettingsTaskPanesDictionary = value; }
        }

        /// <summary>
        /// Only creates the four empty dictionaries; no pane exists until AddCustomTaskPanes runs
        /// for a presentation.
        /// </summary>
        public VeldatoTaskPanes()
        {
            SendEmailTaskPanesDictionary = new Dictionary<Presentation,
                Microsoft.Office.Tools.CustomTaskPane>();

            ClonePropertiesTaskPanesDictionary = new Dictionary<Presentation,
                Microsoft.Office.Tools.CustomTaskPane>();

            ShapesFunctionsSettingsTaskPanesDictionary = new Dictionary<Presentation,
                Microsoft.Office.Tools.CustomTaskPane>();

            QuickTemplatesSettingsTaskPanesDictionary = new Dictionary<Presentation,
                Microsoft.Office.Tools.CustomTaskPane>();
        }

        /// <summary>
        /// Call once per presentation: a second call with the same key makes Dictionary.Add throw
        /// ArgumentException. Each pane is attached to presentation.Windows[1], the first window
        /// (PowerPoint collections are 1-based), so it appears only in that window.
        /// </summary>
        public void AddCustomTaskPanes(Presentation presentation)
        {
            sendEmailControl = new SendEmailControl();
            // The pane is registered with the add-in's CustomTaskPanes collection and must later
            // be removed from it as well as from the dictionary.
            sendEmailTaskPane = Globals.ThisAddIn.CustomTaskPanes.Add(sendEmailControl,
                "Send by email", presentation.Windows[1]);
            SendEmailTaskPanesDictionary.Add(presentation, sendEmailTaskPane);


            // Unlike the send email pane, the next three panes get a VisibleChanged handler that
            // refreshes their control.
            clonePropertiesControl = new ClonePropertiesControl();
            clonePropertiesTaskPane = Globals.ThisAddIn.CustomTaskPanes.Add(clonePropertiesControl,
                "Clone properties", presentation.Windows[1]);
            ClonePropertiesTaskPanesDictionary.Add(presentation, clonePropertiesTaskPane);
            // VisibleChanged fires on hiding as well as showing, so the handler also runs when
            // ShowPane hides this pane to show another one.
            clonePropertiesTaskPane.VisibleChanged += ClonePropertiesTaskPane_VisibleChanged;


            shapesFunctionsSettingsControl = new ShapesFunctionsSettingsControl();
            shapesFunctionsSettingsTaskPane = Globals.ThisAddIn.CustomTaskPanes.Add(shapesFunctionsSettingsControl,
                "Shape functions settings", presentation.Windows[1]);
            ShapesFunctionsSettingsTaskPanesDictionary.Add(presentation, shapesFunctionsSettingsTaskPane);
            shapesFunctionsSettingsTaskPane.VisibleChanged += ShapesFunctionsSettingsTaskPane_VisibleChanged;


            quickTemplatesSettingsControl = new QuickTemplatesSettingsControl();
            quickTemplatesSettingsTaskPane = Globals.ThisAddIn.CustomTaskPanes.Add(quickTemplatesSettingsControl,
                "Quick templates settings", presentation.Windows[1]);
            QuickTemplatesSettingsTaskPanesDictionary.Add(presentation, quickTemplatesSettingsTaskPane);
            quickTemplatesSettingsTaskPane.VisibleChanged += QuickTemplatesSettingsTaskPane_VisibleChanged;
        }

        /// <summary>
        /// Reads the control from the sender pane, so one handler serves the panes of every
        /// presentation. Passes the active window's current selection to the control each time
        /// visibility changes.
        /// </summary>
        private void ClonePropertiesTaskPane_VisibleChanged(object sender, System.EventArgs e)
        {
            (((sender as CustomTaskPane).Control) as ClonePropertiesControl).EnableSelectableOnly(Globals.ThisAddIn.Application.ActiveWindow.Selection);
        }

        /// <summary>
        /// Reloads the template list whenever the pane is shown or hidden, so the list reflects the
        /// current state when the pane opens.
        /// </summary>
        private void QuickTemplatesSettingsTaskPane_VisibleChanged(object sender, System.EventArgs e)
        {
            (((sender as CustomTaskPane).Control) as QuickTemplatesSettingsControl).RefreshTemplates();
        }

        /// <summary>
        /// Refreshes the control's checked state on each visibility change.
        /// </summary>
        private void ShapesFunctionsSettingsTaskPane_VisibleChanged(object sender, System.EventArgs e)
        {
            (((sender as CustomTaskPane).Control) as ShapesFunctionsSettingsControl).RefreshChecked();
        }

        /// <summary>
        /// Removes the panes from the add-in's collection first, while the dictionaries still hold
        /// the references, and then drops the dictionary entries. It throws KeyNotFoundException if
        /// no panes were added for this presentation.
        /// </summary>
        public void RemoveOrphanedTaskPanes(Presentation presentation)
        {
            Globals.ThisAddIn.CustomTaskPanes.Remove(SendEmailTaskPanesDictionary[presentation]);
            Globals.ThisAddIn.CustomTaskPanes.Remove(ClonePropertiesTaskPanesDictionary[presentation]);
            Globals.ThisAddIn.CustomTaskPanes.Remove(ShapesFunctionsSettingsTaskPanesDictionary[presentation]);
            Globals.ThisAddIn.CustomTaskPanes.Remove(QuickTemplatesSettingsTaskPanesDictionary[presentation]);

            SendEmailTaskPanesDictionary.Remove(presentation);
            ClonePropertiesTaskPanesDictionary.Remove(presentation);
            ShapesFunctionsSettingsTaskPanesDictionary.Remove(presentation);
            QuickTemplatesSettingsTaskPanesDictionary.Remove(presentation);
        }

        /// <summary>
        /// Gives the chosen pane a width based on screen DPI, hides the other three panes of the
        /// same presentation, then shows the chosen one. As long as panes are shown only through
        /// this method, at most one of the four is visible per presentation.
        /// </summary>
        public void ShowPane(Presentation presentation, PaneType paneType)
        {
            int customDpiX;
            // Graphics.FromHwnd with IntPtr.Zero measures the desktop screen, and the using block
            // releases the Graphics object right away.
            using (Graphics screen = Graphics.FromHwnd(System.IntPtr.Zero))
            {
                customDpiX = (int)screen.DpiX;
            }
            int paneWidth;

            // Maps horizontal DPI to pane width: 96 gives 280, 120 gives 340, and 144 or any other
            // value gives 400. For example, 168 DPI (175%) falls to the default branch and gets
            // 400.
            switch (customDpiX)
            {
                case 96: //100%
                    paneWidth = 280;
                    break;
                case 120: //125%
                    paneWidth = 340;
                    break;
                case 144: //150%
                    paneWidth = 400;
                    break;
                default:
                    paneWidth = 400;
                    break;
            }

            // Each case hides the other three panes first, which also fires their VisibleChanged
            // handlers. It writes Width only when it differs and sets Visible last, so the pane
            // opens at the computed width.
            switch (paneType)
            {
                case PaneType.SendEmail:
                    if (clonePropertiesTaskPanesDictionary[presentation].Visible)
                    {
                        clonePropertiesTaskPanesDictionary[presentation].Visible = false;
                    }
                    if (shapesFunctionsSettingsTaskPanesDictionary[presentation].Visible)
                    {
                        shapesFunctionsSettingsTaskPanesDictionary[presentation].Visible = false;
                    }
                    if (quickTemplatesSettingsTaskPanesDictionary[presentation].Visible)
                    {
                        quickTemplatesSettingsTaskPanesDictionary[presentation].Visible = false;
                    }
                    // Comparing first skips a redundant resize when the width already matches, for
                    // example after an earlier ShowPane at the same DPI.
                    if (sendEmailTaskPanesDictionary[presentation].Width != paneWidth)
                    {
                        sendEmailTaskPanesDictionary[presentation].Width = paneWidth;
                    }
                    sendEmailTaskPanesDictionary[presentation].Visible = true;
                    break;
                case PaneType.CloneProperties:
                    if (shapesFunctionsSettingsTaskPanesDictionary[presentation].Visible)
                    {
                        shapesFunctionsSettingsTaskPanesDictionary[presentation].Visible = false;
                    }
                    if (sendEmailTaskPanesDictionary[presentation].Visible)
                    {
                        sendEmailTaskPanesDictionary[presentation].Visible = false;
                    }
                    if (quickTemplatesSettingsTaskPanesDictionary[presentation].Visible)
                    {
                        quickTemplatesSettingsTaskPanesDictionary[presentation].Visible = false;
                    }
                    if (clonePropertiesTaskPanesDictionary[presentation].Width != paneWidth)
                    {
                        clonePropertiesTaskPanesDictionary[presentation].Width = paneWidth;
                    }
                    clonePropertiesTaskPanesDictionary[presentation].Visible = true;
                    break;
                case PaneType.ShapesFunctionsSettings:
                    if (sendEmailTaskPanesDictionary[presentation].Visible)
                    {
                        sendEmailTaskPanesDictionary[presentation].Visible = false;
                    }
                    if (clonePropertiesTaskPanesDictionary[presentation].Visible)
                    {
                        clonePropertiesTaskPanesDictionary[presentation].Visible = false;
                    }
                    if (quickTemplatesSettingsTaskPanesDictionary[presentation].Visible)
                    {
                        quickTemplatesSettingsTaskPanesDictionary[presentation].Visible = false;
                    }
                    if (shapesFunctionsSettingsTaskPanesDictionary[presentation].Width != paneWidth)
                    {
                        shapesFunctionsSettingsTaskPanesDictionary[presentation].Width = paneWidth;
                    }
                    shapesFunctionsSettingsTaskPanesDictionary[presentation].Visible = true;
                    break;
                case PaneType.QuickTemplatesSettings:
                    if (sendEmailTaskPanesDictionary[presentation].Visible)
                    {
                        sendEmailTaskPanesDictionary[presentation].Visible = false;
                    }
                    if (clonePropertiesTaskPanesDictionary[presentation].Visible)
                    {
                        clonePropertiesTaskPanesDictionary[presentation].Visible = false;
                    }
                    if (shapesFunctionsSettingsTaskPanesDictionary[presentation].Visible)
                    {
                        shapesFunctionsSettingsTaskPanesDictionary[presentation].Visible = false;
                    }
                    if (quickTemplatesSettingsTaskPanesDictionary[presentation].Width != paneWidth)
                    {
                        quickTemplatesSettingsTaskPanesDictionary[presentation].Width = paneWidth;
                    }
                    quickTemplatesSettingsTaskPanesDictionary[presentation].Visible = true;
                    break;
                // Reached only by a PaneType value outside the four named ones; nothing changes.
                default:
                    break;
            }
        }

        /// <summary>
        /// Hides just the chosen pane and leaves its width and the other panes unchanged. Setting
        /// Visible to false on a pane that is already hidden is harmless here.
        /// </summary>
        public void HidePane(Presentation presentation, PaneType paneType)
        {
            switch (paneType)
            {
                case PaneType.SendEmail:
                    sendEmailTaskPanesDictionary[presentation].Visible = false;
                    break;
                case PaneType.CloneProperties:
                    clonePropertiesTaskPanesDictionary[presentation].Visible = false;
                    break;
                case PaneType.ShapesFunctionsSettings:
                    shapesFunctionsSettingsTaskPanesDictionary[presentation].Visible = false;
                    break;
                case PaneType.QuickTemplatesSettings:
                    quickTemplatesSettingsTaskPanesDictionary[presentation].Visible = false;
                    break;
                // Values outside the enum leave all panes as they are.
                default:
                    break;
            }


        }
    }
}
