using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Norrimex
{
    /// <summary>
    /// Walks the visual tree of a window to find its controls by type and name.
    /// </summary>
    public static class AnControlSupport
    {
        /// <summary>The first child of type T with the given name, or null.</summary>
        public static T FindChild<T>(DependencyObject cParent, string csName) where T : FrameworkElement
        {
            foreach (T cChild in GetVisualChildren<T>(cParent))
            {
                if (cChild.Name == csName)
                    return cChild;
            }
            // A window not shown yet has no visual tree: its named elements are found by name.
            return (cParent as FrameworkElement)?.FindName(csName) as T;
        }

        /// <summary>Every descendant of type T, depth first.</summary>
        public static IEnumerable<T> GetVisualChildren<T>(DependencyObject cParent) where T : DependencyObject
        {
            if (cParent == null)
                yield break;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(cParent); i++)
            {
                DependencyObject cChild = VisualTreeHelper.GetChild(cParent, i);
                if (cChild is T)
                    yield return (T)cChild;
                foreach (T cSub in GetVisualChildren<T>(cChild))
                    yield return cSub;
            }
        }

        public static T GetVisualChild<T>(DependencyObject cParent) where T : DependencyObject
        {
            foreach (T cChild in GetVisualChildren<T>(cParent))
                return cChild;
            return null;
        }
    }
}
