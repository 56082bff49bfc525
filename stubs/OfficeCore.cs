// Stand-in for the Office core library (Microsoft.Office.Core) that Office installs and these machines lack:
// the enumerations, the ribbon interfaces that Office hands to an add-in, and the file dialog,
// which wraps the Windows Forms open and save dialogs. Only the members that Veldato uses.
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoTriStateMixed = -2 }

    public enum MsoShapeType { msoShapeTypeMixed = -2, msoAutoShape = 1, msoGroup = 6, msoPicture = 13, msoPlaceholder = 14, msoTextBox = 17, msoTable = 19 }

    public enum MsoAutoShapeType { msoShapeMixed = -2, msoShapeRectangle = 1, msoShapeRoundedRectangle = 5, msoShapeOval = 9, msoShapeNotPrimitive = 138, msoShapePie = 142 }

    public enum MsoVerticalAnchor { msoAnchorTop = 1, msoAnchorMiddle = 3, msoAnchorBottom = 4 }

    public enum MsoLineDashStyle { msoLineSolid = 1, msoLineDash = 4 }

    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }

    public enum MsoFileDialogType { msoFileDialogSaveAs = 2, msoFileDialogFilePicker = 3 }

    public enum MsoReflectionType { msoReflectionTypeNone = 0 }

    public enum MsoSoftEdgeType { msoSoftEdgeTypeNone = 0 }

    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonUI
    {
        void Invalidate();

        void ActivateTab(string ControlID);
    }

    public interface IRibbonControl
    {
        string Id { get; }
    }

    public class FileDialog
    {
        // The save formats in the order of PowerPoint's own "Save as type" list, so that FilterIndex means the same.
        private static readonly string[] saveAsTypes =
        {
            "PowerPoint Presentation|*.pptx", "PowerPoint Macro-Enabled Presentation|*.pptm", "PowerPoint 97-2003 Presentation|*.ppt",
            "PDF|*.pdf", "XPS Document|*.xps", "PowerPoint Template|*.potx", "PowerPoint Macro-Enabled Template|*.potm",
            "PowerPoint 97-2003 Template|*.pot", "Office Theme|*.thmx", "PowerPoint Show|*.ppsx", "PowerPoint Macro-Enabled Show|*.ppsm",
            "PowerPoint 97-2003 Show|*.pps", "PowerPoint Add-in|*.ppam", "PowerPoint 97-2003 Add-in|*.ppa", "PowerPoint XML Presentation|*.xml",
            "MPEG-4 Video|*.mp4", "Windows Media Video|*.wmv", "Animated GIF Format|*.gif", "JPEG File Interchange Format|*.jpg",
            "PNG Portable Network Graphics Format|*.png", "TIFF Tag Image File Format|*.tif", "Device Independent Bitmap|*.bmp",
            "Windows Metafile|*.wmf", "Enhanced Windows Metafile|*.emf", "Scalable Vector Graphics Format|*.svg",
            "PowerPoint Picture Presentation|*.pptx", "Strict Open XML Presentation|*.pptx", "OpenDocument Presentation|*.odp"
        };

        private readonly MsoFileDialogType type;

        public FileDialog(MsoFileDialogType type)
        {
            this.type = type;
            this.Filters = new FileDialogFilters();
            this.SelectedItems = new FileDialogSelectedItems();
            this.FilterIndex = 1;
        }

        public string Title { get; set; }

        public string InitialFileName { get; set; }

        public bool AllowMultiSelect { get; set; }

        public int FilterIndex { get; set; }

        public FileDialogFilters Filters { get; private set; }

        public FileDialogSelectedItems SelectedItems { get; private set; }

        /// <summary>Shows the dialog: -1 when the user chose OK, 0 when cancelled.</summary>
        public int Show()
        {
            System.Windows.Forms.FileDialog dialog;
            if (this.type == MsoFileDialogType.msoFileDialogSaveAs)
            {
                dialog = new System.Windows.Forms.SaveFileDialog { Filter = string.Join("|", saveAsTypes) };
            }
            else
            {
                dialog = new System.Windows.Forms.OpenFileDialog { Multiselect = this.AllowMultiSelect, Filter = this.Filters.ToFilter() };
            }
            dialog.Title = this.Title;
            dialog.FileName = this.InitialFileName;
            dialog.FilterIndex = this.FilterIndex;
            using (dialog)
            {
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return 0;
                }
                this.FilterIndex = dialog.FilterIndex;
                this.SelectedItems.Items.Clear();
                this.SelectedItems.Items.AddRange(dialog.FileNames);
                return -1;
            }
        }
    }

    public class FileDialogFilters
    {
        private readonly List<string> filters = new List<string>();

        public void Clear()
        {
            this.filters.Clear();
        }

        /// <summary>
        /// Position is ignored and each filter is appended at the end, whereas Office inserts the
        /// filter at the given position.
        /// </summary>
        public void Add(string Description, string Extensions, object Position)
        {
            this.filters.Add(Description + "|" + Extensions.Replace(" ", string.Empty));
        }

        internal string ToFilter()
        {
            return this.filters.Count == 0 ? "All files|*.*" : string.Join("|", this.filters);
        }
    }

    public class FileDialogSelectedItems
    {
        internal readonly List<string> Items = new List<string>();

        public string Item(int Index)
        {
            return this.Items[Index - 1];
        }
    }
}
