/*
 * Tests the add-in's start, the task panes it gives each windowed presentation and drops on close,
 * and what the ribbon's getEnabled and getVisible callbacks report for each kind of selection. The
 * license test builds its own PowerPoint and add-in so that its key is stored before Start runs.
 */
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;

namespace Veldato.Tests
{
    /// <summary>The start, the task panes of each presentation and the ribbon's state callbacks.</summary>
    public class StartTests : AddInTest
    {
        [Fact]
        public void AStoredKeyThatIsNotValidLeavesTheToolsStopped()
        {
            // The stored value is one the license check rejects. It goes in before Start so this
            // fresh add-in finds it when it starts.
            CommonTools.StoreKeyInWindowsRegistry("LicenseKey", "bm90IGEga2V5");
            Microsoft.Office.Interop.PowerPoint.Application powerPoint = new Microsoft.Office.Interop.PowerPoint.Application();
            ThisAddIn addIn = new ThisAddIn();
            addIn.Start(powerPoint);
            powerPoint.Presentations.Open(Path.Combine(this.Folder, "Sample_v01.pptx"));

            // Without a license, no quick templates are built and no task pane is created, even
            // after a presentation opens.
            Assert.False(addIn.LicenseManager.Licensed);
            Assert.Null(addIn.QuickTemplates);
            Assert.Empty(addIn.CustomTaskPanes);
        }

        [Fact]
        public void EachPresentationWithAWindowHasItsTaskPanesUntilItCloses()
        {
            string path = Path.Combine(this.Folder, "Sample_v01.pptx");
            Presentation second = this.PowerPoint.Presentations.Open(path);
            // The copy opened without a window gets no panes. Eight panes is four for each of the
            // two windowed presentations, as the drop to four on closing one shows.
            this.PowerPoint.Presentations.Open(path, WithWindow: MsoTriState.msoFalse);
            Assert.Equal(8, this.AddIn.CustomTaskPanes.Count());
            Assert.Equal(second.Windows[1], this.AddIn.VeldatoTaskPanes.SendEmailTaskPanesDictionary[second].Window);

            second.Close();
            Assert.Equal(4, this.AddIn.CustomTaskPanes.Count());
            Assert.False(this.AddIn.VeldatoTaskPanes.ClonePropertiesTaskPanesDictionary.ContainsKey(second));
        }

        [Fact]
        public void ASelectionChangeRefreshesTheRibbonAndKeepsTheVeldatoTabWhileSet()
        {
            // The count is read first so that exactly one invalidation can be tied to this one
            // selection.
            int invalidated = this.RibbonUI.Invalidated;
            this.Select(this.Shape(2, "Rectangle 2"));
            Assert.Equal(invalidated + 1, this.RibbonUI.Invalidated);
            Assert.Equal("VeldatoTab", this.RibbonUI.ActiveTab);

            this.AddIn.ShapesFunctionsSettings.KeepVeldatoTab = false;
            // Clearing the tab first means a null afterwards shows the add-in did not reselect its
            // tab once KeepVeldatoTab is off.
            this.RibbonUI.ActiveTab = null;
            this.Select(this.Shape(2, "Rectangle 3"));
            Assert.Null(this.RibbonUI.ActiveTab);
        }

        [Theory]
        [InlineData("none", false, false, false, false, false, false)]
        [InlineData("one", true, false, true, false, false, true)]
        [InlineData("two", true, true, false, true, false, true)]
        [InlineData("table", true, false, true, false, true, true)]
        public void RibbonStateFollowsTheSelection(string selection, bool one, bool two, bool exactlyOne, bool exactlyTwo, bool table, bool text)
        {
            if (selection == "table")
            {
                this.Select(this.Shape(3, "Table 2"));
            }
            else if (selection != "none")
            {
                // The "one" row selects only Rectangle 2, and the "two" row selects both
                // rectangles.
                this.Select(new[] { this.Shape(2, "Rectangle 2"), this.Shape(2, "Rectangle 3") }.Take(selection == "one" ? 1 : 2).ToArray());
            }
            // Each expected value pairs with the id at the same position. For "two", SplitInBoxes
            // and FitTable are disabled and the rest enabled, except CloneProprierties, which
            // every row expects disabled.
            Assert.Equal(
                new object[] { one, two, exactlyOne, exactlyTwo, table, text, one, false },
                new[] { "HideShapes", "SameHeight", "SplitInBoxes", "Swap", "FitTable", "TextAlignTop", "SelectSame_Menu", "CloneProprierties" }.Select(id => this.Callback(id, "getEnabled")));
            Assert.Equal(false, this.Callback("Text_Group", "getVisible"));
        }
    }
}
