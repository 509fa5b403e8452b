using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.IO;
using helpers_extensions;
using A;

namespace mainAppWindow
{
    public partial class imageManagerUC : System.Windows.Controls.UserControl
    {
        const string lockedFolderMarker = "LOCKED_FOLDER_MARKER";

        qsProject project { get; set; }
        public string currentDir { get; set;}
        string currentImage { get; set; }
        TreeViewItem currentTrvItem { get; set; }

		public imageManagerUC(qsProject p)
		{
			this.project = p;
			this.InitializeComponent();
		}

        private void _imageManagerVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo("imageManager");
        }
        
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
                string filename = file.Substring(file.LastIndexOf("\\") + 1, file.Length - file.LastIndexOf("\\") - 1);

                treeItemImage itemImg = new treeItemImage(this);
                itemImg._imageFileName.Text = filename;

                TreeViewItem trvItem = new TreeViewItem { Header = itemImg, Tag = file };
                trvItem.Selected += new System.Windows.RoutedEventHandler(img_Selected);
                int i = trv.Items.Add(trvItem);
            }
            buildImageTree(dirPath, trv);
        }

        public void buildImageTree(string dirPath, TreeViewItem trv)
        {
            
            string[] folders = System.IO.Directory.GetDirectories(dirPath);
            if (folders.Length > 0)
            {
                foreach (string folder in folders)
                {
                    string folderTag = folder.getStrBetweenTags(project.PreviewDirPath + "\\", "");

                    project.imageFolders.Add(folderTag.Replace("\\", "_"));
                    bool opened = true;
                    if (folderTag.IndexOf(lockedFolderMarker) != -1)
                    {
                        opened = false;
                    }
                   
                    string foldername = folder.Substring(folder.LastIndexOf("\\") + 1, folder.Length - folder.LastIndexOf("\\") - 1);
                    treeItemImageFolder itemImg = new treeItemImageFolder(this);
                    if (!opened)
                    {
                        itemImg._removeFolder.Visibility = Visibility.Collapsed;
                    }
                    itemImg._imageFolderFN.Text = foldername;

                    TreeViewItem trvItem = new TreeViewItem { Header = itemImg, Tag = folderTag, IsExpanded = opened }; 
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

        private void imageRoot_Selected(object sender, RoutedEventArgs e)
	    {
            TreeViewItem trv = sender as TreeViewItem;
            currentTrvItem = trv;
            currentDir = (string)trv.Tag;
            
            
	    }

        private void folder_Selected(object sender, RoutedEventArgs e)
        {
            TreeViewItem trv = sender as TreeViewItem;
            currentTrvItem = trv;
            currentDir = (string)trv.Tag;
            e.Handled = true;
        }
        
        private void img_Selected(object sender, RoutedEventArgs e)
        {
            TreeViewItem trv = sender as TreeViewItem;
            currentTrvItem = trv;
            treeItemImage ti = trv.Header as treeItemImage;
            string iname = ti._imageFileName.Text;
            
            currentImage = trv.Tag as string;
            displaySelectedImage(iname);
            TreeViewItem p =  trv.Parent as TreeViewItem;
            currentDir = (string)p.Tag;
            e.Handled = true;
        }

        public void displaySelectedImage(string name)
        {
            MemoryStream ms = new System.IO.MemoryStream();
            FileStream fileStream = new System.IO.FileStream(currentImage, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            ms.SetLength(fileStream.Length);
            int i = fileStream.Read(ms.GetBuffer(), 0, (int)fileStream.Length);
            ms.Flush();
            fileStream.Close();
            
            System.Windows.Controls.Image image1 = new System.Windows.Controls.Image();
            BitmapImage logo = new BitmapImage();

            logo.BeginInit();
            logo.StreamSource = ms;
            logo.EndInit();

            image1.Source = logo;

            image1.Stretch = System.Windows.Media.Stretch.None;

            this._imageContainer.Children.Clear();
            int x = this._imageContainer.Children.Add(image1);
            _lable.Text = "Selected Image: " + name +", " + logo.PixelWidth.ToString() + " x " + logo.PixelHeight.ToString();
        }

        public void addImagesToFolder()
        {
            List<string> selectedFiles = fileDirIO.openFileDialogMulipleImage();
           
            
            if (selectedFiles.Count > 0)
            {
                foreach (string file in selectedFiles)
                {
                    bool copy = true;
                    FileInfo fi = new FileInfo(file);
                    string preveiwFile = System.IO.Path.Combine(project.PreviewDirPath,currentDir,fi.Name);
                    bool exists = File.Exists(preveiwFile);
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
                        TreeViewItem trvItem = currentTrvItem;
                        if (currentTrvItem.Header is treeItemImage)
                        {
                            trvItem = currentTrvItem.Parent as TreeViewItem;
                        }

                        fileDirIO.copyFileTo(file, preveiwFile);
                        if (!exists)
                        {
                            treeItemImage itemfImg = new treeItemImage(this);
                            
                            itemfImg._imageFileName.Text = fi.Name;

                            TreeViewItem trvItemF = new TreeViewItem { Header = itemfImg, Tag = preveiwFile };
                            trvItemF.Selected += new System.Windows.RoutedEventHandler(img_Selected);
                            trvItem.Items.Insert(0, trvItemF);

                            trvItemF.IsSelected = true;
                        }
                    }
                }
            }
        }

        public void deleteImage()
        {
            string s = "";
            s += @"Would you like to delete '" + ExtesionMethods.getStrBetweenTags(currentImage, project.PreviewDirPath + "\\", "") + "' image file.";

            wpfMessageBox messageBox = new wpfMessageBox("", wpfMessageBoxImage.Question, s);
            messageBox.ShowDialog();
            
            if (messageBox.result)
            {
                 TreeViewItem p = currentTrvItem.Parent as TreeViewItem;
                p.Items.Remove(currentTrvItem);
                fileDirIO.deleteFile(currentImage);
                this._imageContainer.Children.Clear();
                this._lable.Text = "";
            }
        }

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

                treeItemImageFolder itemImg = new treeItemImageFolder(this);
                itemImg._imageFolderFN.Text = folderName;

                TreeViewItem trvItem1 = new TreeViewItem { Header = itemImg, Tag = System.IO.Path.Combine((string)trvItem.Tag, folderName), IsExpanded = true };
                trvItem1.Selected += new System.Windows.RoutedEventHandler(folder_Selected);
                int ix = trvItem.Items.Add(trvItem1);

                string folderTag = (string)trvItem1.Tag;
                project.imageFolders.Add(folderTag.Replace("\\", "_"));

            }
        }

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
                TreeViewItem p = currentTrvItem.Parent as TreeViewItem;
                p.Items.Remove(currentTrvItem);
                fileDirIO.deleteDir(folder);

                var markFieldSQL = from sql in project.imageFolders
                                   where sql == folderTag || sql.StartsWith(folderTag + "_")
                                   select sql;

                foreach (string s in markFieldSQL.ToList())
                {
                    project.imageFolders.Remove(s);
                }
            }
        }

    }
}
