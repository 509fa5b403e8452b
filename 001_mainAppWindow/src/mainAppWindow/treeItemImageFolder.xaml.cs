/*
 * Context-menu handlers for a folder entry in the image tree. Each handler first selects the
 * TreeViewItem that contains this control, then asks the imageManagerUC passed to the constructor
 * to create, fill or remove a folder.
 */
using helpers_extensions;
using System.Windows;
using System.Windows.Controls;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeItemImageFolder.xaml
    /// </summary>
    public partial class treeItemImageFolder : UserControl
    {
        public treeItemImageFolder(imageManagerUC imageManager)
	{
            InitializeComponent();
		 manager = imageManager;
	}

 private        imageManagerUC manager = null;

    private void _cmnuNewFolder_Click(object sender, RoutedEventArgs e)
    {
	// getParentOfType walks up to the containing TreeViewItem; the as-cast yields null if none is
	// found, and the next line then throws.
	TreeViewItem folderNode = this.getParentOfType("TreeViewItem") as TreeViewItem;
	folderNode.IsSelected = true;
	
		manager.createImageFolder();
    }

    private void _cmnuAddImages_Click(object sender, RoutedEventArgs e)
    {TreeViewItem folderNode = this.getParentOfType("TreeViewItem") as TreeViewItem;
	folderNode.IsSelected = true;
	
	manager.addImagesToFolder();
    }

    private void _cmnuDeleteFolder_Click(object sender, RoutedEventArgs e)
        {TreeViewItem folderNode = this.getParentOfType("TreeViewItem") as TreeViewItem;
	folderNode.IsSelected = true;
	
		manager.RemoveImageFolder();
    }
}
}
