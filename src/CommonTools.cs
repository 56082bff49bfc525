using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using System.Linq;

namespace Veldato
{
    class CommonTools
    {
        public enum SortOrderType : int
        {
            SortTop = 0,
            SortLeft = 1,
            SortBottom = 2,
            SortRight = 3
        }

        /// <summary>
        /// Selection sort returning 1-based indices into the range, nearest the chosen edge first.
        /// Ties keep the lower index because the comparisons are strict. Tops 50, 10, 30 give [2,
        /// 3, 1], and an empty range gives an empty list. Each pass rescans every unsorted shape,
        /// so n shapes take about n² position reads.
        /// </summary>
        public static List<int> SortShapesByPosition(ShapeRange SelectedShapes, SortOrderType SortOrder)
        {
            List<int> SortedShapes = new List<int>();
            // The candidate always starts as the lowest unsorted index, which is 1 on the first
            // pass.
            int top_left_most = 1;

            while (SortedShapes.Count < SelectedShapes.Count) // While there are still shapes we haven't sorted
            {
                for (int i = 1; i <= SelectedShapes.Count; i++) // Goes trough all elements in the selection
                {
                    if (!SortedShapes.Contains(i)) // If this shape hasn't been sorted
                    {
                        if (SortOrder == SortOrderType.SortTop) // Sorting from top
                        {
                            if (SelectedShapes[i].Top < SelectedShapes[top_left_most].Top) // If index 'i' is more towards top then index 'top_left_most'
                            {
                                top_left_most = i; // Save index as element that's positioned highest
                            }
                        }
                        else if (SortOrder == SortOrderType.SortLeft) // Sorting from left
                        {
                            if (SelectedShapes[i].Left < SelectedShapes[top_left_most].Left) // If index 'i' is more towards left then index 'top_left_most'
                            {
                                top_left_most = i; // Save index as element that's positioned left most
                            }
                        }
                        else if (SortOrder == SortOrderType.SortBottom) // Sorting from bottom
                        {
                            if (SelectedShapes[i].Top > SelectedShapes[top_left_most].Top) // If index 'i' is more towards bottom then index 'top_left_most'
                            {
                                top_left_most = i; // Save index as element that's positioned lowest
                            }
                        }
                        else if (SortOrder == SortOrderType.SortRight) // Sorting from right
                        {
                            if (SelectedShapes[i].Left > SelectedShapes[top_left_most].Left) // If index 'i' is more towards right then index 'top_left_most'
                            {
                                top_left_most = i; // Save index as element that's positioned right most
                            }
                        }
                    }
                }
                SortedShapes.Add(top_left_most); // Save sorted index
                top_left_most = 1; // Reset 'top_left_most' for next shape

                // Without this reset the candidate could be an already sorted index that no shape
                // beats, and it would be added twice.
                while (SortedShapes.Contains(top_left_most)) // If 'top_left_most' has already been sorted,
                {
                    top_left_most++; // Find first index that hasn't been sorted
                }
            }
            return SortedShapes;
        }

        /// <summary>
        /// Returns the SlideIDs of allSlides minus those of toRemoveSlides, in presentation order.
        /// Each slide to remove is expected to be among allSlides.
        /// </summary>
        public static List<int> SlidesDiffList(Slides allSlides, SlideRange toRemoveSlides)
        {
            List<int> slidesList = new List<int>();
            foreach (Slide slide in allSlides)
            {
                slidesList.Add(slide.SlideID);
            }

            foreach (Slide slide in toRemoveSlides)
            {
                slidesList.RemoveAt(slidesList.FindIndex(x => x == slide.SlideID));
            }
            
            return slidesList;
        }

        /// <summary>
        /// Resolves a dotted path one segment at a time: "A.B" looks up A on baseType, then B on
        /// A's property type. The last lookup returns null when the property is absent.
        /// </summary>
        public static System.Reflection.PropertyInfo GetNestedProperty(Type baseType, string propertyName)
        {
            string[] components = propertyName.Split('.');

            if (components.Length > 1)
            {
                return GetNestedProperty(
                    baseType.GetProperty(components[0]).PropertyType,
                    string.Join(".", components.Skip(1).Aggregate((a, i) => a + '.' + i)));
            }
            else
            {
                return baseType.GetProperty(propertyName);
            }
        }

        /// <summary>
        /// Creates the subkey under HKEY_CURRENT_USER on first use. Values are stored as strings.
        /// </summary>
        public static void StoreKeyInWindowsRegistry(string key, string value)
        {
            RegistryKey Registry = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\PowerPoint\Addins\DorreFen", true);
            if (Registry == null)
            {
                Registry = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\PowerPoint\Addins\DorreFen");
            }
            Registry.SetValue(key, value);
            Registry.Close();
        }

        /// <summary>
        /// Returns null when the subkey or the value is missing, otherwise the stored value as a
        /// string.
        /// </summary>
        public static string GetKeyFromWindowsRegistry(string key)
        {
            RegistryKey Registry = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\PowerPoint\Addins\DorreFen");
            if (Registry == null)
            {
                return null;
            }
            if (Registry.GetValue(key) == null)
            {
                Registry.Close();
                return null;
            }
            string value = Registry.GetValue(key).ToString();
            Registry.Close();
            return value;
        }
    }
}
