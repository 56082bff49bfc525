/*
 * Serves as the add-in's entry class. It registers itself in Globals, and on Startup it checks the
 * license. Only when the license is valid does it create the settings, the quick templates and the
 * task-pane registry and attach four PowerPoint application events. After that, a new or opened
 * presentation gets task panes, closing a presentation removes them, and each selection change
 * refreshes the ribbon and the clone-properties pane. Ribbon must be set before the first
 * selection change, because that handler dereferences it.
 */
using System.Text.Json;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools;

namespace Veldato
{
    public partial class ThisAddIn : AddInBase
    {
        private VeldatoRibbon ribbon;
        private LicenseManager licenseManager;
        private QuickTemplates quickTemplates;
        private ShapesFunctionsSettings shapesFunctionsSettings;
        private VeldatoTaskPanes veldatoTaskPanes;

        public ThisAddIn()
        {
            // The instance is registered in the constructor, before Startup fires, so code reached
            // during start-up can already find it through Globals.ThisAddIn.
            Globals.ThisAddIn = this;
            this.Startup += new System.EventHandler(this.ThisAddIn_Startup);
        }

        public VeldatoRibbon Ribbon
        {
            get { return ribbon; }
            set { ribbon = value; }
        }

        internal LicenseManager LicenseManager
        {
            get { return licenseManager; }
            set { licenseManager = value; }
        }

        internal QuickTemplates QuickTemplates
        {
            get { return quickTemplates; }
            set { quickTemplates = value; }
        }

        internal ShapesFunctionsSettings ShapesFunctionsSettings
        {
            get { return shapesFunctionsSettings; }
            set { shapesFunctionsSettings = value; }
        }

        internal VeldatoTaskPanes VeldatoTaskPanes
        {
            get { return veldatoTaskPanes; }
            set { veldatoTaskPanes = value; }
        }

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            this.LicenseManager = new LicenseManager();
            // Without an OK status nothing else starts: no handlers are attached, and
            // QuickTemplates, ShapesFunctionsSettings and VeldatoTaskPanes stay null until
            // InitializeVeldato runs.
            if (this.LicenseManager.CheckLicense(CommonTools.GetKeyFromWindowsRegistry("LicenseKey"), this.Application.Version) == LicenseStatus.LicenseOK)
            {
                this.InitializeVeldato();
            }
        }

        /// <summary>
        /// Starts the tools: called at start-up with a valid license, or once a valid license key is entered
        /// </summary>
        public void InitializeVeldato()
        {
            this.ShapesFunctionsSettings = new ShapesFunctionsSettings();

            string templatesJson = CommonTools.GetKeyFromWindowsRegistry("QuickTemplates");
            // The templates are stored as one JSON string. When the lookup gives null, an empty
            // set is made; a string that is not valid JSON makes JsonSerializer throw
            // JsonException here.
            this.QuickTemplates = (templatesJson == null) ? new QuickTemplates() : JsonSerializer.Deserialize<QuickTemplates>(templatesJson);

            // This is created before the handlers below are attached, because each of them reads
            // it.
            this.VeldatoTaskPanes = new VeldatoTaskPanes();

            // New and opened presentations share one handler, so both get the same panes.
            this.Application.AfterNewPresentation += new EApplication_AfterNewPresentationEventHandler(this.Application_AddCustomTaskPanes);
            this.Application.AfterPresentationOpen += new EApplication_AfterPresentationOpenEventHandler(this.Application_AddCustomTaskPanes);
            this.Application.PresentationClose += new EApplication_PresentationCloseEventHandler(this.Application_PresentationClose);
            this.Application.WindowSelectionChange += new EApplication_WindowSelectionChangeEventHandler(this.Application_WindowSelectionChange);
        }

        public void Application_AddCustomTaskPanes(Presentation presentation)
        {
            // A presentation opened without a window (a temporary copy) gets no task panes
            if (presentation.Windows.Count > 0)
            {
                this.VeldatoTaskPanes.AddCustomTaskPanes(presentation);
            }
        }

        private void Application_PresentationClose(Presentation presentation)
        {
            // The send-email dictionary is the test for whether this presentation was given panes
            // at all, so presentations opened without a window are skipped.
            if (this.VeldatoTaskPanes.SendEmailTaskPanesDictionary.ContainsKey(presentation))
            {
                this.VeldatoTaskPanes.RemoveOrphanedTaskPanes(presentation);
            }
        }

        private void Application_WindowSelectionChange(Selection selection)
        {
            // RefreshLocals runs first; Invalidate then makes Office ask again for the state of
            // every ribbon control.
            this.Ribbon.RefreshLocals();
            this.Ribbon.Ribbon.Invalidate();

            CustomTaskPane clonePropertiesTaskPane;
            // The new selection is passed to the clone-properties pane of the active presentation,
            // if that presentation has one.
            if (this.VeldatoTaskPanes.ClonePropertiesTaskPanesDictionary.TryGetValue(this.Application.ActivePresentation, out clonePropertiesTaskPane))
            {
                ((ClonePropertiesControl)clonePropertiesTaskPane.Control).EnableSelectableOnly(selection);
            }

            // With KeepVeldatoTab set, every selection change brings the Veldato tab back to the
            // front, even after the user has picked another tab.
            if (this.ShapesFunctionsSettings.KeepVeldatoTab)
            {
                this.Ribbon.Ribbon.ActivateTab("VeldatoTab");
            }
        }

        /// <summary>
        /// Each call makes a new VeldatoRibbon; this method does not store it in Ribbon.
        /// </summary>
        protected override IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new VeldatoRibbon();
        }
    }

    internal sealed partial class Globals
    {
        /// <summary>
        /// Only one instance is held: the most recently constructed add-in replaces any earlier
        /// one.
        /// </summary>
        private static ThisAddIn thisAddIn;

        internal static ThisAddIn ThisAddIn
        {
            get { return thisAddIn; }
            set { thisAddIn = value; }
        }
    }
}
