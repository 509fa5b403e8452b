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
        public treeItemImageFolder(imageManagerUC m)
	{
            InitializeComponent();
		 manager = m;
	}

 private        imageManagerUC manager = null;

    private void _cmnuNewFolder_Click(object sender, RoutedEventArgs e)
    {
	TreeViewItem tvi = ((DependencyObject)this).getParentOfType("TreeViewItem") as TreeViewItem;
	tvi.IsSelected = true;
	
		manager.createImageFolder();
    }

    private void _cmnuAddImages_Click(object sender, RoutedEventArgs e)
    {TreeViewItem tvi = ((DependencyObject)this).getParentOfType("TreeViewItem") as TreeViewItem;
	tvi.IsSelected = true;
	
	manager.addImagesToFolder();
    }

    private void _cmnuDeleteFolder_Click(object sender, RoutedEventArgs e)
        {TreeViewItem tvi = ((DependencyObject)this).getParentOfType("TreeViewItem") as TreeViewItem;
	tvi.IsSelected = true;
	
		manager.RemoveImageFolder();
    }
}
}
