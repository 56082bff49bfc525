using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Veldato
{
    static class PresentationTools
    {
        #region
        /// <summary>
        /// Opens a save dialog to save a copy of selected slides
        /// </summary>
        /// <param name="application"></param>
        public static void SaveSlides(PowerPoint.Application application)
        {
            // Opens save dialogue asking for name and path ----------------------------------------------
            var fileDialog = application.FileDialog[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogSaveAs];
            fileDialog.Title = "Save selected slides";
            fileDialog.InitialFileName = $"{Path.GetFileNameWithoutExtension(application.ActivePresentation.Name)} - Slides";

            var fileType = PowerPoint.PpSaveAsFileType.ppSaveAsExternalConverter;
            // ppSaveAsExternalConverter marks an unsupported format, so the dialog is shown again
            // until the user picks a supported one or cancels.
            while (fileType == PowerPoint.PpSaveAsFileType.ppSaveAsExternalConverter)
            {
                if (fileDialog.Show() == 0) return; // If user cancels
                fileType = GetFileTypeBySaveAsIndex(fileDialog.FilterIndex); // ppSaveAsExternalConverter if not supported
                if (fileType == PowerPoint.PpSaveAsFileType.ppSaveAsExternalConverter)
                {
                    MessageBox.Show($"File format selected not supported for this function.{Environment.NewLine}Please select another file format.", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // Select slides to remove --------------------------------------------------------

            // Get list of slides ids
            var slides = application.ActivePresentation.Slides; // Get all slides objects
            var selSlides = application.ActiveWindow.Selection.SlideRange; // Get selected slides objects
            // The unselected slides are the ones removed from the copy, so only the selection
            // survives in the saved file.
            var slideIDsToRemove = GetSlidesDiffList(slides, selSlides);

            // Duplicate (save a copy as) of the presentation as pptx -------------------------------

            // Creates a random name for the copy using system's temp folder
            string copyPath = $@"{Path.GetTempPath()}\EazyToolkitPP\{Path.GetRandomFileName()}"; // GetTempPath returns a path ending with \

            // Grab the path for the chosen target path
            var targetPath = fileDialog.SelectedItems.Item(1);

            // Save copy as pptx with random name
            application.ActivePresentation.SaveCopyAs(copyPath, PowerPoint.PpSaveAsFileType.ppSaveAsOpenXMLPresentation); // Save to random name to grab the new file path

            // The original presentation stays open and untouched; all deletions happen on this
            // copy opened from the temp file.
            var newPresentation = application.Presentations.Open(copyPath, Microsoft.Office.Core.MsoTriState.msoFalse); // Open new presentation

            // Delete unused slides on new presentation
            foreach (var slideId in slideIDsToRemove)
            {
                // Slides are located by ID rather than position because positions shift after each
                // deletion.
                newPresentation.Slides.FindBySlideID(slideId).Delete();
            }

            // Remove blank sections in case slides of a manipulated section
            for (int i = newPresentation.SectionProperties.Count; i >= 1; i--)
            {
                // Sections are walked from last to first because deleting one renumbers the
                // sections after it; an empty section holds no slides to lose.
                if (newPresentation.SectionProperties.SlidesCount(i) == 0)
                {
                    newPresentation.SectionProperties.Delete(i, true);
                }
            }

            // Save new presentation with correct type on chosen path, delete temp copy and close copied presentation
            newPresentation.SaveAs(targetPath, fileType, Microsoft.Office.Core.MsoTriState.msoTriStateMixed);
            // After SaveAs the open copy points at targetPath, so the temp file is no longer held
            // and can be deleted.
            File.Delete(copyPath);
            newPresentation.Close();

            // If user chooses to open newly saved presentation, open it
            var openChoice = MessageBox.Show("Do you want to open it?", "Save Slides", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (openChoice == DialogResult.Yes)
            {
                application.Presentations.Open(targetPath, WithWindow: Microsoft.Office.Core.MsoTriState.msoTrue);
            }
        }
        /// <summary>
        /// Returns the PpSaveAsFileType value based on the saveAs index of FileDialog
        /// </summary>
        /// <param name="saveAsIndex"></param>
        /// <returns></returns>
        public static PowerPoint.PpSaveAsFileType GetFileTypeBySaveAsIndex(int saveAsIndex)
        {
            // Keys are positions in the Save As dialog's filter list; any other position falls to
            // ppSaveAsExternalConverter, which SaveSlides treats as unsupported.
            switch (saveAsIndex)
            {
                case 1:
                    return PowerPoint.PpSaveAsFileType.ppSaveAsOpenXMLPresentation;
                case 2:
                    return PowerPoint.PpSaveAsFileType.ppSaveAsOpenXMLPresentationMacroEnabled;
                case 3:
                    return PowerPoint.PpSaveAsFileType.ppSaveAsPresentation;
                case 4:
                    return PowerPoint.PpSaveAsFileType.ppSaveAsPDF;
                case 6:
                    return PowerPoint.PpSaveAsFileType.ppSaveAsOpenXMLTemplate;
                case 26:
                    return PowerPoint.PpSaveAsFileType.ppSaveAsOpenXMLPicturePresentation;
                case 28:
                    return PowerPoint.PpSaveAsFileType.ppSaveAsOpenDocumentPresentation;
                default:
                    return PowerPoint.PpSaveAsFileType.ppSaveAsExternalConverter; // stands for a format not supported
            }
        }
        /// <summary>
        /// Returns the SlideID list with no matching ids between two slide objects
        /// </summary>
        /// <param name="allSlides"></param>
        /// <param name="toRemoveSlides"></param>
        /// <returns></returns>
        public static List<int> GetSlidesDiffList(PowerPoint.Slides allSlides, PowerPoint.SlideRange toRemoveSlides)
        {
            var slideIDsToRemove = new List<int>(); // List of all slides objects ids
            foreach (PowerPoint.Slide slide in allSlides)
            {
                slideIDsToRemove.Add(slide.SlideID); // Populate list of slide objects ids
            }
            foreach (PowerPoint.Slide slide in toRemoveSlides)
            {
                // Each selected ID must appear in allSlides: FindIndex returns -1 otherwise and
                // RemoveAt throws.
                slideIDsToRemove.RemoveAt(slideIDsToRemove.FindIndex(x => x == slide.SlideID)); // Remove ids of selected slides
            }
            return slideIDsToRemove;
        }
        #endregion

        /// <summary>
        /// Removes all remaining animations
        /// </summary>
        /// <param name="slides"></param>
        public static void RemoveAnimations(PowerPoint.Slides slides)
        {
            foreach (PowerPoint.Slide slide in slides)
            {
                slide.SlideShowTransition.EntryEffect = PowerPoint.PpEntryEffect.ppEffectNone;
                foreach (PowerPoint.Shape shape in slide.Shapes)
                {
                    shape.AnimationSettings.Animate = Microsoft.Office.Core.MsoTriState.msoFalse;
                }
            }
        }
        /// <summary>
        /// Paste selection on desire slides
        /// </summary>
        /// <param name="selection">Selection to be pasted.</param>
        /// <param name="slides">Slides where selection will be pasted.</param>
        /// <param name="skipCover">Ignore cover slide.</param>
        public static void CopyToAllSlides(PowerPoint.Selection selection, PowerPoint.Slides slides, bool skipCover)
        {
            // The selection goes through the clipboard, replacing whatever it held.
            selection.Copy();

            foreach (PowerPoint.Slide slide in slides)
            {
                if (skipCover && slide.SlideNumber == 1) continue;
                // The source slide is skipped so the shapes aren't duplicated onto themselves.
                if (slide.SlideID == selection.SlideRange.SlideID) continue;
                try
                {
                    slide.Shapes.Paste();
                }
                catch (COMException)
                {
                    // The first failed paste stops the loop; slides already processed keep their
                    // pasted copies.
                    MessageBox.Show("Please select valid shapes.", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
        }
        /// <summary>
        /// Copies all formatting from origin shape, only to titles.
        /// </summary>
        /// <param name="originShape">Shape to copy format from.</param>
        /// <param name="slides">The slides.</param>
        /// <param name="skipCover">if set to <c>true</c> skips cover slide.</param>
        public static void FormatTitles(PowerPoint.Shape originShape, PowerPoint.Slides slides, bool skipCover)
        {
            var properties = new ShapeProperties();
            // Every property group is turned on, so titles receive the full formatting of
            // originShape.
            var parameters = new Dictionary<string, bool>()
            {
                {"shapePosition", true },
                {"shapeSize", true },
                {"autoShapeType", true },
                {"fillColor", true },
                {"lineStyle", true },
                {"textStyle", true },
                {"anchor", true },
                {"margins", true },
                {"lineSpacing", true },
                {"bullets", true },
            };
            properties.PickParameters(originShape, parameters);

            foreach (PowerPoint.Slide slide in slides)
            {
                if (skipCover && slide.SlideNumber == 1) continue;
                // Slides without a title placeholder are left unchanged.
                if (slide.Shapes.HasTitle != Microsoft.Office.Core.MsoTriState.msoTrue) continue;

                properties.SetParameters(slide.Shapes.Title, parameters);
            }
        }
        /// <summary>
        /// Creates a list of next slides titles and respective slides numbers from given slide.
        /// </summary>
        /// <param name="activeSlide">Slide to get next slides.</param>
        /// <param name="slides">The presentation.</param>
        public static void MakeAgenda(PowerPoint.Slide activeSlide, PowerPoint.Slides slides)
        {
            var titles = new List<string>();
            var indexes = new List<int>();
            foreach (PowerPoint.Slide slide in slides)
            {
                // Only slides after the active one are listed; titles and indexes stay parallel,
                // one entry per slide, with "No title" filling in when there is no title text.
                if (slide.SlideNumber <= activeSlide.SlideNumber) continue;
                indexes.Add(slide.SlideNumber);
                if (slide.Shapes.HasTitle == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (slide.Shapes.Title.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        titles.Add(slide.Shapes.Title.TextFrame.TextRange.Text);
                    }
                    else
                    {
                        titles.Add("No title");
                    }
                }
                else
                {
                    titles.Add("No title");
                }
            }
            if (titles.Count == 0) return;

            // Both boxes start at the same spot; the indexes box is moved right once the titles
            // box has sized itself to its text.
            var tempTitles = activeSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 200, 150, 50, 50);
            var tempIndexes = activeSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 200, 150, 50, 50);

            for (int i = 0; i < titles.Count; i++)
            {
                var titlesRange = tempTitles.TextFrame.TextRange;
                titlesRange.Text += $"{titles[i]}\r\n";
                var indexesRange = tempIndexes.TextFrame.TextRange;
                indexesRange.Text += $"{indexes[i]}\r\n";
            }

            tempTitles.TextFrame.AutoSize = PowerPoint.PpAutoSize.ppAutoSizeShapeToFitText;
            tempTitles.TextFrame.WordWrap = Microsoft.Office.Core.MsoTriState.msoFalse;
            // Gap of 50 points: a titles box at Left 200 that grows to Width 180 puts the indexes
            // box at 430.
            tempIndexes.Left = tempTitles.Left + 50 + tempTitles.Width;
        }

        /// <summary>
        /// Remove all double blank spaces from texts
        /// </summary>
        /// <param name="slides"></param>
        public static void RemoveDoubleBlank(PowerPoint.Slides slides)
        {
            foreach (PowerPoint.Slide slide in slides)
            {
                foreach (PowerPoint.Shape shape in slide.Shapes)
                {
                    if (shape.HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        // Table text lives in cells, so tables are cleaned through
                        // TableTools.CycleTable instead of the shape's own text frame.
                        TableTools.CycleTable(shape.Table, RemoveDoubleBlanksShape);
                    }
                    else if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        RemoveDoubleBlanksShape(shape);
                    }
                }
            }
        }
        /// <summary>
        /// Remove all double blank spaces from texts
        /// </summary>
        public static void RemoveDoubleBlank(PowerPoint.Slide slide)
        {
            foreach (PowerPoint.Shape shape in slide.Shapes)
            {
                if (shape.HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    TableTools.CycleTable(shape.Table, RemoveDoubleBlanksShape);
                }
                else if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    RemoveDoubleBlanksShape(shape);
                }
            }
        }
        private static void RemoveDoubleBlanksShape(PowerPoint.Shape shape)
        {
            // Matches runs of two or more whitespace characters other than CR, LF and vertical
            // tab, so paragraph and line breaks are kept.
            var blankMatches = Regex.Matches(shape.TextFrame.TextRange.Text, "[^\\S\\r\\n\\v]{2,}");
            var matches = new List<string>();

            foreach (Match item in blankMatches)
            {
                matches.Add(item.Value);
            }

            // Longest runs are replaced first: for "a    b  c", replacing "  " first could hit
            // part of the four-space run and leave three spaces that no longer match any listed
            // value.
            matches.Sort(delegate (string x, string y) {
                return y.Length.CompareTo(x.Length);
            });

            foreach (var item in matches)
            {
                shape.TextFrame.TextRange.Replace(item, " ");
            }
        }

        public static void SaveNewVersion(PowerPoint.Application application)
        {
            var oldName = application.ActivePresentation.Name;
            // A v or V followed by exactly two digits and then a non-digit or word end; only the
            // first such match is used, and v123 does not match.
            var versionMatch = Regex.Match(oldName, @"[vV][0-9]{2}(\D|\b)");
            if (!versionMatch.Success)
            {
                MessageBox.Show("The file name has no version number!", "VeldatoToolkit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var versionNumber = int.Parse(versionMatch.Value.Substring(1,2));
            versionNumber++;
            // E.g. "Deck v07.pptx" becomes "Deck v08.pptx"; only the two digits after the v are
            // replaced, so the case of v is kept.
            var newVersion = versionNumber.ToString().PadLeft(2, '0');
            var newName = $"{application.ActivePresentation.Path}\\{oldName.Remove(versionMatch.Index + 1, 2).Insert(versionMatch.Index + 1, newVersion)}";
            // An existing file with the new name is never overwritten.
            if (File.Exists(newName))
            {
                MessageBox.Show("The file already exists!", "VeldatoToolkit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            application.ActivePresentation.SaveAs(newName);
        }
    }
}
