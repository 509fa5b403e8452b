/*
 * Edits the root-level menu entries of a box: setUp stores and binds the box, fills the page
 * choices and shows the root entries sorted by index. The add and remove buttons change the box's
 * navItems list directly and then rebuild the grid, so setUp must run before either button is
 * used.
 */
namespace mainAppWindow
{
    using System.Windows;
    using System.Windows.Controls;
	using DBClassLibrary;
	using helpers_extensions;
    using A;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Interaction logic for menuEditor.xaml
    /// </summary>
    // the editor of the Menu tab (menu boxes): orientation and the menu's entries (navItems at the root: page,
    // caption, HTML title, URL, target, in order), bound to the box
    public partial class menuEditor : UserControl
    {
        public menuEditor()
        {
            this.InitializeComponent();
        }

        private qsBox boxData { get; set; }

        public void setUp(qsBox box)
        {
            boxData = box;
            this.DataContext = box;
            // the leading empty entry lets a row have no page selected
            List<string> pages = new List<string> { "" };
            pages.AddRange(box.theProject.groups[0].PageList.Select(p => p.Name));
            _pageColumn.ItemsSource = pages;
            showNavItems();
        }

        private void showNavItems()
        {
            // the grid gets a sorted copy, so it must be reassigned after each change to navItems
            _navItemsGrid.ItemsSource = boxData.navItems.Where(n => n.parent == PHPConstants.z_root).OrderBy(n => n.index).ToList();
        }

        private void _btnAddNavItem_Click(object sender, RoutedEventArgs e)
        {
            navItem item = new navItem();
            item.GUID = Guid.NewGuid().ToString();
            item.parent = PHPConstants.z_root;
            // appends at the end; with root indexes 0..2 the new item gets 3
            item.index = boxData.navItems.Count(n => n.parent == PHPConstants.z_root);
            boxData.navItems.Add(item);
            showNavItems();
        }

        private void _btnRemoveNavItem_Click(object sender, RoutedEventArgs e)
        {
            navItem item = _navItemsGrid.SelectedItem as navItem;
            if (item == null)
            {
                return;
            }
            // removes the item and its direct children only; deeper descendants stay in the list
            boxData.navItems.RemoveAll(n => n == item || n.parent == item.GUID);
            // renumbers root items so indexes stay contiguous: removing 1 from 0,1,2 leaves 0,1
            int index = 0;
            foreach (navItem n in boxData.navItems.Where(n => n.parent == PHPConstants.z_root).OrderBy(n => n.index))
            {
                n.index = index++;
            }
            showNavItems();
        }

        private void _cmnuNewMenu_Click(object sender, RoutedEventArgs e)
        {
			
        }
    }

}
