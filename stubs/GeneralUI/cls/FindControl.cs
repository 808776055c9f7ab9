// Stand-in for the GeneralUI library: finds controls in the visual tree.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace GeneralUI.cls
{
    public class FindControl
    {
        /// <summary>
        /// Every visual descendant of parent that is a T, depth first; empty, never null.
        /// </summary>
        public static List<T> findChildred<T>(DependencyObject parent) where T : DependencyObject
        {
            List<T> found = new List<T>();
            if (parent == null)
            {
                return found;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T)
                {
                    found.Add((T)child);
                }
                found.AddRange(findChildred<T>(child));
            }
            return found;
        }
    }
}
