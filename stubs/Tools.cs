// Stand-in for the VSTO runtime (Microsoft.Office.Tools), which these machines lack: the add-in base class
// that gives an add-in its host application and task panes, starts it and asks it for its ribbon.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools
{
    public abstract class AddInBase
    {
        protected AddInBase()
        {
            this.CustomTaskPanes = new CustomTaskPaneCollection();
        }

        /// <summary>
        /// Start raises Startup at once and synchronously; VSTO's add-in base also offers a
        /// Shutdown event, which this stub lacks.
        /// </summary>
        public event EventHandler Startup;

        public Microsoft.Office.Interop.PowerPoint.Application Application { get; private set; }

        public CustomTaskPaneCollection CustomTaskPanes { get; private set; }

        /// <summary>Called by the host when it loads the add-in.</summary>
        public void Start(Microsoft.Office.Interop.PowerPoint.Application application)
        {
            this.Application = application;
            if (this.Startup != null)
            {
                this.Startup(this, EventArgs.Empty);
            }
        }

        /// <summary>Called by the host to get the add-in's services, the ribbon among them.</summary>
        public object RequestService(Guid serviceGuid)
        {
            return serviceGuid == typeof(IRibbonExtensibility).GUID ? this.CreateRibbonExtensibilityObject() : null;
        }

        protected virtual IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return null;
        }
    }

    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>
    {
        private readonly List<CustomTaskPane> panes = new List<CustomTaskPane>();

        public CustomTaskPane Add(UserControl control, string title, object window)
        {
            CustomTaskPane pane = new CustomTaskPane(control, title, window);
            this.panes.Add(pane);
            return pane;
        }

        public bool Remove(CustomTaskPane customTaskPane)
        {
            customTaskPane.Visible = false;
            return this.panes.Remove(customTaskPane);
        }

        public IEnumerator<CustomTaskPane> GetEnumerator()
        {
            return this.panes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class CustomTaskPane
    {
        private bool visible;

        internal CustomTaskPane(UserControl control, string title, object window)
        {
            this.Control = control;
            this.Title = title;
            this.Window = window;
            this.Width = control.Width;
        }

        public event EventHandler VisibleChanged;

        public UserControl Control { get; private set; }

        public string Title { get; private set; }

        public object Window { get; private set; }

        public int Width { get; set; }

        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                if (this.visible == value)
                {
                    return;
                }
                this.visible = value;
                if (this.VisibleChanged != null)
                {
                    this.VisibleChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
