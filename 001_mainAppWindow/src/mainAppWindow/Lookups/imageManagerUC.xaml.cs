/*
 * WPF control that mirrors the project's preview image folders as a tree and lets the user view
 * and add images, delete them, and create or remove folders. buildTreeView runs first: it fills a
 * caller-supplied root item and, through the recursive buildImageTree, rebuilds
 * project.imageFolders as folder tags with backslashes turned into underscores. Selecting an item
 * updates the shared currentTrvItem, currentDir and currentImage, and every action works from that
 * selection. Folder tags are paths relative to project.PreviewDirPath; image tags are file paths.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.IO;
using helpers_extensions;
using A;

namespace mainAppWindow
{
    public partial class imageManagerUC : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Any folder whose relative tag contains this text is shown collapsed with its remove
        /// buttons hidden. Tags hold the whole relative path, so subfolders of such a folder match
        /// too.
        /// </summary>
        const string lockedFolderMarker = "LOCKED_FOLDER_MARKER";

        qsProject project { get; set; }
        /// <summary>
        /// Relative path of the selected folder, or of the selected image's parent, which the add
        /// and remove actions combine with PreviewDirPath.
        /// </summary>
        public string currentDir { get; set;}
        string currentImage { get; set; }
        /// <summary>
        /// Last selected tree item; actions that need a folder step up to its parent when it holds
        /// an image.
        /// </summary>
        TreeViewItem currentTrvItem { get; set; }

		public imageManagerUC(qsProject project)
		{
			this.project = project;
			this.InitializeComponent();
		}

        private void _imageManagerVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo("imageManager");
        }
        
        /// <summary>
        /// imageFolders is reset to the single entry images on each call. The root's own images are
        /// added before buildImageTree appends subfolders, so at every level images come before
        /// folders.
        /// </summary>
        public void buildTreeView(string dirPath, TreeViewItem trv)
        {
            currentTrvItem = trv;
            trv.Selected += new System.Windows.RoutedEventHandler(imageRoot_Selected);
            project.imageFolders.Clear();
            project.imageFolders.Add("images");
            List<string> files = new List<string>();
            files = fileDirIO.getFilesWithMultipleExtensions(dirPath, ".png", ".jpg", ".gif");
            foreach (string file in files)
            {
                // Takes everything after the last backslash, so images\logo.png gives logo.png. A
                // path with no backslash is kept whole because LastIndexOf returns -1.
                string filename = file.Substring(file.LastIndexOf("\\") + 1, file.Length - file.LastIndexOf("\\") - 1);

                treeItemImage itemImg = new treeItemImage(this);
                itemImg._imageFileName.Text = filename;

                TreeViewItem trvItem = new TreeViewItem { Header = itemImg, Tag = file };
                trvItem.Selected += new System.Windows.RoutedEventHandler(img_Selected);
                int i = trv.Items.Add(trvItem);
            }
            buildImageTree(dirPath, trv);
        }

        /// <summary>
        /// Walks depth-first. Each subfolder node gets its images and is added under trv, and only
        /// then is filled with its own subfolders by the recursive call, so imageFolders lists tags
        /// in pre-order.
        /// </summary>
        public void buildImageTree(string dirPath, TreeViewItem trv)
        {
            
            string[] folders = System.IO.Directory.GetDirectories(dirPath);
            if (folders.Length > 0)
            {
                foreach (string folder in folders)
                {
                    // The tag is cut from the full folder path using PreviewDirPath plus a
                    // backslash as the start marker. It is later recombined with PreviewDirPath,
                    // so it serves as a relative path such as icons\small, stored below as
                    // icons_small.
                    string folderTag = folder.getStrBetweenTags(project.PreviewDirPath + "\\", "");

                    project.imageFolders.Add(folderTag.Replace("\\", "_"));
                    bool opened = true;
                    if (folderTag.IndexOf(lockedFolderMarker) != -1)
                    {
                        opened = false;
                    }
                   
                    string foldername = folder.Substring(folder.LastIndexOf("\\") + 1, folder.Length - folder.LastIndexOf("\\") - 1);
                    treeItemImageFolder folderItem = new treeItemImageFolder(this);
                    if (!opened)
                    {
                        folderItem._removeFolder.Visibility = Visibility.Collapsed;
                    }
                    folderItem._imageFolderFN.Text = foldername;

                    TreeViewItem trvItem = new TreeViewItem { Header = folderItem, Tag = folderTag, IsExpanded = opened }; 
                    trvItem.Selected += new System.Windows.RoutedEventHandler(folder_Selected);
                    List<string> files = new List<string>();
                    files = fileDirIO.getFilesWithMultipleExtensions(folder, ".png", ".jpg", ".gif");
                    foreach (string file in files)
                    {
                        string filename = file.Substring(file.LastIndexOf("\\") + 1, file.Length - file.LastIndexOf("\\") - 1);

                        treeItemImage itemfImg = new treeItemImage(this);
                        if (!opened)
                        {
                            itemfImg._removeImage.Visibility = Visibility.Collapsed;
                        }
                        itemfImg._imageFileName.Text = filename;

                        TreeViewItem trvfItem = new TreeViewItem { Header = itemfImg, Tag = file };
                        trvfItem.Selected += new System.Windows.RoutedEventHandler(img_Selected);
                        int i = trvItem.Items.Add(trvfItem);
                    }

                    int t = trv.Items.Add(trvItem);
                    
                    
                    buildImageTree(folder, trvItem);
                }
            }
        }

        /// <summary>
        /// Reads whatever string the caller placed in the root item's Tag; the event is left
        /// unhandled.
        /// </summary>
        private void imageRoot_Selected(object sender, RoutedEventArgs e)
	    {
            TreeViewItem trv = sender as TreeViewItem;
            currentTrvItem = trv;
            currentDir = (string)trv.Tag;
            
            
	    }

        /// <summary>
        /// Selected is a bubbling routed event. Marking it handled stops ancestor folders and the
        /// root from overwriting currentTrvItem and currentDir with their own values.
        /// </summary>
        private void folder_Selected(object sender, RoutedEventArgs e)
        {
            TreeViewItem trv = sender as TreeViewItem;
            currentTrvItem = trv;
            currentDir = (string)trv.Tag;
            e.Handled = true;
        }
        
        /// <summary>
        /// currentDir becomes the parent item's Tag, so with an image selected, adding images
        /// targets the folder that holds it.
        /// </summary>
        private void img_Selected(object sender, RoutedEventArgs e)
        {
            TreeViewItem trv = sender as TreeViewItem;
            currentTrvItem = trv;
            treeItemImage imageItem = trv.Header as treeItemImage;
            string imageName = imageItem._imageFileName.Text;
            
            currentImage = trv.Tag as string;
            displaySelectedImage(imageName);
            TreeViewItem parent =  trv.Parent as TreeViewItem;
            currentDir = (string)parent.Tag;
            e.Handled = true;
        }

        /// <summary>
        /// Copies the whole file into a MemoryStream and closes the file before decoding. The
        /// bitmap therefore reads from memory, and the file is not held open while shown.
        /// </summary>
        public void displaySelectedImage(string name)
        {
            MemoryStream ms = new System.IO.MemoryStream();
            FileStream fileStream = new System.IO.FileStream(currentImage, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            ms.SetLength(fileStream.Length);
            int i = fileStream.Read(ms.GetBuffer(), 0, (int)fileStream.Length);
            ms.Flush();
            fileStream.Close();
            
            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
            BitmapImage bitmap = new BitmapImage();

            bitmap.BeginInit();
            bitmap.StreamSource = ms;
            bitmap.EndInit();

            image.Source = bitmap;

            // Stretch None shows the image at its own pixel size; the label then reads like
            // Selected Image: logo.png, 64 x 32.
            image.Stretch = System.Windows.Media.Stretch.None;

            this._imageContainer.Children.Clear();
            int x = this._imageContainer.Children.Add(image);
            _lable.Text = "Selected Image: " + name +", " + bitmap.PixelWidth.ToString() + " x " + bitmap.PixelHeight.ToString();
        }

        /// <summary>
        /// Each chosen file is copied to PreviewDirPath\currentDir\its name, and an empty selection
        /// does nothing. An existing file is overwritten only after the user agrees, and it keeps
        /// its existing tree item.
        /// </summary>
        public void addImagesToFolder()
        {
            List<string> selectedFiles = fileDirIO.openFileDialogMulipleImage();
           
            
            if (selectedFiles.Count > 0)
            {
                foreach (string file in selectedFiles)
                {
                    bool copy = true;
                    FileInfo fi = new FileInfo(file);
                    string previewFile = System.IO.Path.Combine(project.PreviewDirPath,currentDir,fi.Name);
                    bool exists = File.Exists(previewFile);
                    if (exists)
                    {
                        wpfMessageBox messageBox = new wpfMessageBox("", wpfMessageBoxImage.Question, fi.Name + " already exists, would like to overwrite?");
                        messageBox.ShowDialog();
                        if (!messageBox.result)
                        {
                            copy = false;
                        }

                    }
                    if (copy)
                    {
                        // A new item selects itself, which runs img_Selected and moves
                        // currentTrvItem to that image. This check sends later files in the same
                        // batch back to its parent folder.
                        TreeViewItem trvItem = currentTrvItem;
                        if (currentTrvItem.Header is treeItemImage)
                        {
                            trvItem = currentTrvItem.Parent as TreeViewItem;
                        }

                        fileDirIO.copyFileTo(file, previewFile);
                        if (!exists)
                        {
                            treeItemImage itemfImg = new treeItemImage(this);
                            
                            itemfImg._imageFileName.Text = fi.Name;

                            TreeViewItem trvItemF = new TreeViewItem { Header = itemfImg, Tag = previewFile };
                            trvItemF.Selected += new System.Windows.RoutedEventHandler(img_Selected);
                            // Index 0 puts a newly added image at the top of its folder, ahead of
                            // the subfolders.
                            trvItem.Items.Insert(0, trvItemF);

                            trvItemF.IsSelected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expects currentImage and currentTrvItem to point at a selected image. The prompt shows
        /// the path relative to PreviewDirPath, and on confirmation the tree item, the file and the
        /// preview are removed.
        /// </summary>
        public void deleteImage()
        {
            string message = "";
            message += @"Would you like to delete '" + ExtesionMethods.getStrBetweenTags(currentImage, project.PreviewDirPath + "\\", "") + "' image file.";

            wpfMessageBox messageBox = new wpfMessageBox("", wpfMessageBoxImage.Question, message);
            messageBox.ShowDialog();
            
            if (messageBox.result)
            {
                 TreeViewItem parent = currentTrvItem.Parent as TreeViewItem;
                parent.Items.Remove(currentTrvItem);
                fileDirIO.deleteFile(currentImage);
                this._imageContainer.Children.Clear();
                this._lable.Text = "";
            }
        }

        /// <summary>
        /// A name rejected by project.validFolderRegex, or one whose folder already exists, shows
        /// an error and returns before anything is created.
        /// </summary>
        public void createImageFolder()
        {
            newImageFolder newFolder = new newImageFolder("");
            bool? result = newFolder.ShowDialog();
            if (result.HasValue && result.Value)
            {
                string folderName = newFolder.txtFolderName.Text;

                if (!ExtesionMethods.compageRegex(folderName, project.validFolderRegex))
                {
                    wpfMessageBox messageBoxError = new wpfMessageBox("", wpfMessageBoxImage.Error, "'" + project.validFolderRegex + "' is a valid folder name.");
                    var showError = messageBoxError.ShowDialog();
                    return;
                }
                // With an image selected, the new folder goes beside it, in the image's parent
                // folder.
                TreeViewItem trvItem = currentTrvItem;
                if (currentTrvItem.Header is treeItemImage)
                {
                    trvItem = currentTrvItem.Parent as TreeViewItem;
                }
                
                string folder = System.IO.Path.Combine(project.PreviewDirPath, (string)trvItem.Tag, folderName);
                if (System.IO.Directory.Exists(folder))
                {
                    wpfMessageBox messageBoxError = new wpfMessageBox("", wpfMessageBoxImage.Error, "Please try a different folder name, this folder already exists, " + folder);
                    var showError = messageBoxError.ShowDialog();
                    return;
                }
                
                System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(folder);

                treeItemImageFolder folderItem = new treeItemImageFolder(this);
                folderItem._imageFolderFN.Text = folderName;

                // The tag joins the parent's relative tag with the name, so icons plus small gives
                // icons\small, matching the tags buildImageTree makes.
                TreeViewItem newFolderTrvItem = new TreeViewItem { Header = folderItem, Tag = System.IO.Path.Combine((string)trvItem.Tag, folderName), IsExpanded = true };
                newFolderTrvItem.Selected += new System.Windows.RoutedEventHandler(folder_Selected);
                int ix = trvItem.Items.Add(newFolderTrvItem);

                string folderTag = (string)newFolderTrvItem.Tag;
                project.imageFolders.Add(folderTag.Replace("\\", "_"));

            }
        }

        /// <summary>
        /// Expects a folder selection, since currentDir and currentTrvItem are used together. The
        /// node is detached from its parent, the directory is passed to fileDirIO.deleteDir, and
        /// matching tags are dropped.
        /// </summary>
        public void RemoveImageFolder()
        {
            wpfMessageBox messageBox = new wpfMessageBox("", wpfMessageBoxImage.Question,
               @"Would you like to remove this folder and all contents."
               );
            var show = messageBox.ShowDialog();

            if (messageBox.result)
            {
                string folder = System.IO.Path.Combine(project.PreviewDirPath, currentDir);
                string folderTag = currentDir.Replace("\\", "_");
                TreeViewItem parent = currentTrvItem.Parent as TreeViewItem;
                parent.Items.Remove(currentTrvItem);
                fileDirIO.deleteDir(folder);

                // Matches the folder's own tag and every descendant tag, so removing icons drops
                // both icons and icons_small.
                var removedFolders = from tag in project.imageFolders
                                     where tag == folderTag || tag.StartsWith(folderTag + "_")
                                     select tag;

                // ToList materialises the matches first, so imageFolders is not changed while the
                // query over it is still being enumerated.
                foreach (string imageFolder in removedFolders.ToList())
                {
                    project.imageFolders.Remove(imageFolder);
                }
            }
        }

    }
}
