// The example: a small Windows Forms program that does PowerPoint's part for the add-in and no more.
// It starts the stand-in PowerPoint, loads Veldato as Office would, opens the deck file named on the
// command line and shows one window with the add-in's ribbon, the slides, their shapes and the task panes.
using System;
using System.Windows.Forms;
using Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace VeldatoExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            PowerPoint.Application powerPoint = new PowerPoint.Application();

            Veldato.ThisAddIn addIn = new Veldato.ThisAddIn();
            addIn.Start(powerPoint);
            IRibbonExtensibility ribbon = (IRibbonExtensibility)addIn.RequestService(typeof(IRibbonExtensibility).GUID);

            HostWindow window = new HostWindow(powerPoint, addIn, ribbon, ribbon.GetCustomUI("Microsoft.PowerPoint.Presentation"));
            if (args.Length > 0)
            {
                powerPoint.Presentations.Open(args[0]);
            }
            else
            {
                powerPoint.Presentations.Add();
            }
            Application.Run(window);
        }
    }
}
