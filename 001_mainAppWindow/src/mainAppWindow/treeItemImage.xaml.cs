/*
 * Tree-node control whose context menu selects its enclosing TreeViewItem and then calls
 * deleteImage on the owning imageManagerUC.
 */
using DBClassLibrary;
using System.Windows;
using System.Windows.Controls;

namespace mainAppWindow
{
	public partial class treeItemImage : UserControl
	{
		private imageManagerUC manager;

		public treeItemImage(imageManagerUC manager)
		{
			this.manager = manager;
			InitializeComponent();
		}

		private void _cmnuDeleteImage_Click(object sender, RoutedEventArgs e)
		{
			// The ancestor is looked up by entry 2115 and cast with as, then selected before
			// deleteImage runs.
			TreeViewItem imageNode = global::helpers_extensions.generalHelpers.getParentOfType(this, StringTable.Get(2115)) as TreeViewItem;
			imageNode.IsSelected = true;
			this.manager.deleteImage();
		}
	}
}
