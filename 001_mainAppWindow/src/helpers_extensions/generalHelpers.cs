using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace helpers_extensions
{
    public static class generalHelpers
    {
        /// <summary>
        /// The element itself or its nearest ancestor whose type is named typeName (visual tree, else logical tree);
        /// null when there is none.
        /// </summary>
        public static DependencyObject getParentOfType(this DependencyObject child, string typeName)
        {
            DependencyObject current = child;
            while (current != null && current.GetType().Name != typeName)
            {
                DependencyObject parent = (current is Visual || current is Visual3D) ? VisualTreeHelper.GetParent(current) : null;
                current = parent ?? LogicalTreeHelper.GetParent(current);
            }
            return current;
        }
    }
}
