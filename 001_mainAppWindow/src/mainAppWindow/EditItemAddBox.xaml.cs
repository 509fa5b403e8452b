using A;
using DBClassLibrary;
using helpers_extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Utils;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for EditItemAddBox.xaml
    /// </summary>
    public partial class EditItemAddBox : System.Windows.Controls.UserControl
    {
        private bool inProgress = false;
        public List<string> itemTypeList = new List<string> { Constants.ITEM_TYPE_READONLY, Constants.ITEM_TYPE_TEXT, Constants.ITEM_TYPE_TEXTBOX, Constants.ITEM_TYPE_FILEUPLOAD, Constants.ITEM_TYPE_RADIOBUTTON, Constants.ITEM_TYPE_CHECKBOX, Constants.ITEM_TYPE_PASSWORD, Constants.ITEM_TYPE_LISTMENU, Constants.ITEM_TYPE_DATE };
        public List<string> validationList = new List<string> { "none", "number", "text", "email", "regexp" }; // the values ItemFieldText generates from
        public List<string> textItemValueList = new List<string>();
        public List<string> checkboxItemValueList = new List<string>();
        public List<string> fileFormatTypes = new List<string> { "PNG", "JPG", "GIF" };

        private RelayCommand _cmdCloseCommand;
        private string dbFileName = "";
        public string testFileName { get; set; }
        public qsItem theItem { get; set; }
        public string temp { get; set; }
        private string watermarkPreview { get; set; }
        private bool testPageShown {get; set;}
        public EditItemAddBox()
        {
            InitializeComponent();
            _itemTypeList.ItemsSource = itemTypeList;
            
            clsAddBoxHelper ect = new clsAddBoxHelper();
            ect.dbFile = dbFileName;
            ect.WRDF_Context = WRDF_enumWRDFContextType.E;
            bool res = ect.loadTextItem();
            if (ect.checkPhotoOnly())
            {
                _uploadTypePanel.IsEnabled = false;
                _watermarkTypePanel.IsEnabled = false;
            }
            ect.CloseCIWDF();
            // the controls that edit the item (the DataContext) itself
            _chkItemOption.SetBinding(CheckBox.IsCheckedProperty, "required");
            _chkSectionOption.SetBinding(CheckBox.IsCheckedProperty, "autoComplete");
            _txtRegExp.SetBinding(TextBox.TextProperty, new Binding("validationPattern") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            _radioFirstOption.SetBinding(CheckBox.IsCheckedProperty, "radioIsUnique");
            _radioSecondOption.SetBinding(CheckBox.IsCheckedProperty, "radioDescending");
            _radioExtraText.SetBinding(TextBox.TextProperty, new Binding("radioWhereClause") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            _listFirstOption.SetBinding(CheckBox.IsCheckedProperty, "listIsUnique");
            _listSecondOption.SetBinding(CheckBox.IsCheckedProperty, "listDescending");
            _listExtraText.SetBinding(TextBox.TextProperty, new Binding("listWhereClause") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            // the choices whose lists change with the item write through _itemChoice_SelectionChanged once the item is set up
            _radioSelectedColumn.SelectionChanged += _itemChoice_SelectionChanged;
            _radioDisplayColumnList.SelectionChanged += _itemChoice_SelectionChanged;
            _radioOrderbyColumn.SelectionChanged += _itemChoice_SelectionChanged;
            _listSelectedColumn.SelectionChanged += _itemChoice_SelectionChanged;
            _listDisplayColumnList.SelectionChanged += _itemChoice_SelectionChanged;
            _listOrderbyColumn.SelectionChanged += _itemChoice_SelectionChanged;
            _cmbFileType.SelectionChanged += _itemChoice_SelectionChanged;
        }

        public void setUpEditorBox(qsItem item)
        {
            inProgress = false;
            testPageShown = false;
            theItem = item;
            this.DataContext = theItem;

            _itemTypeList.SelectedItem = theItem.itemType;
            showTypePanel(item.itemType);


            _cmbValidation.ItemsSource = validationList;
            _cmbValidation.SelectedItem = theItem.validationType;


            ObservableCollection<string> availTables = item.Parent.theProject.theDbTables;
            List<string> listAvailItems = availTables.Where(m => !m.Contains("#")).ToList();
            listAvailItems.Insert(0, "");

            _cmbRadioTableList.ItemsSource = listAvailItems;
            _cmbListTableList.ItemsSource = listAvailItems;
            loadRadioPanel();
            loadListPanel();
            List<string> validSelEls = new List<string>();
            validSelEls.Add("NONE");
            validSelEls.AddRange(theItem.Parent.items.Where(m => m.itemType == Constants.ITEM_TYPE_READONLY && m.Name != theItem.Name).Select(m => m.Name));
            _cmbValidationElements.ItemsSource = validSelEls;
            _cmbFileType.ItemsSource = fileFormatTypes;
            _cmbFileType.SelectedItem = fileFormatTypes.Find(f => "." + f.ToLower() == theItem.fileTypes);
            _watermarkFile.Text = theItem.watermarkFile;
            inProgress = true;
        }




        private void _addBoxItemEditorVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(@"http://www.youtube.com/watch?v=ZwrcskMtKfI");
        }

        private void _textTypeVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(@"http://www.youtube.com/watch?v=8F66vxb-UG4");
        }

        private void _textBoxTypeVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(@"http://www.youtube.com/watch?v=8F66vxb-UG4");
        }



        private void _readOnlyTypeVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(@"http://www.youtube.com/watch?v=HLF2dN3GxlU");
        }

        private void _radioTypeVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(@"http://www.youtube.com/watch?v=1FvYqjh4z-c");
        }

        private void _listTypeVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(@"http://www.youtube.com/watch?v=H_OHs-gH-Pw");
        }

        private void _dateTypeVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(@"http://www.youtube.com/watch?v=9EJQRMytxsw");
        }

        private void _checkboxTypeVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(@"http://www.youtube.com/watch?v=yu_zZUWHPZg");
        }

        private void _UploadTypeVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(@"http://www.youtube.com/watch?v=aec_C3EQqwo");
        }

        private void _passwordTypeVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(@"http://www.youtube.com/watch?v=skz3X0aA5lA");
        }
        #region Selection Changed
        private void _itemTypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (inProgress)
            {
                string newType = (string)e.AddedItems[0];
                if (newType != theItem.itemType)
                {
                    theItem.ChangeItemType(newType);
                    showTypePanel(theItem.itemType);
                }
            }
        }
        #region radio settings
        private void loadRadioPanel()
        {
            _radioPanel.DataContext = theItem;
            List<string> tableNames = new List<string>();
                if (theItem.radioSelectedTable == "NONE")
                {
                    tableNames.Add("NONE");
                }
            List<string> availTables = theItem.Parent.theProject.projectDb.genericDb.dataBaseTables.Select(m => m.Name).ToList();
            tableNames.AddRange(availTables);
            _lstRadioTableList.ItemsSource = tableNames;

            dataBaseTable table = theItem.Parent.theProject.projectDb.genericDb.dataBaseTables.Find(m => m.Name == theItem.radioSelectedTable);
            
                List<string> columnList = new List<string>();
                columnList.Add(StringTable.Get(9836));
                if (table != null)
                {
                    IEnumerable<string> availColumns = table.dataBaseColumns.Select(m => m.Name);
                    columnList.AddRange(availColumns);
                    _radioSelectedColumn.ItemsSource = availColumns.ToList<string>();
                    
                    _radioDisplayColumnList.ItemsSource = columnList;
                    _radioOrderbyColumn.ItemsSource = columnList;
                   

                }
                else
                {
              
                    _radioSelectedColumn.ItemsSource = columnList;
                    _radioDisplayColumnList.ItemsSource = columnList;
                    _radioOrderbyColumn.ItemsSource = columnList;
                }
            _lstRadioTableList.SelectedItem = theItem.radioSelectedTable;
            _radioSelectedColumn.SelectedItem = theItem.radioSelectedColumn;
            _radioDisplayColumnList.SelectedItem = theItem.radioDisplayColumn;
            _radioOrderbyColumn.SelectedItem = theItem.radioOrderbyColumn;
            _radioListType.IsChecked = theItem.radioListType;
            _radioTableType.IsChecked = !theItem.radioListType;
        }

        private void _radioListType_Checked(object sender, RoutedEventArgs e)
        {
            if (inProgress)
            {
                
                theItem.radioListType = true;
            }

        }

        private void _radioTableType_Checked(object sender, RoutedEventArgs e)
        {
            if (inProgress)
            {
                theItem.radioListType = false;
            }

        }

        private void _cmbRadioTableList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (inProgress)
            {
                theItem.radioSelectedTable = (string)e.AddedItems[0];
                dataBaseTable table = theItem.Parent.theProject.projectDb.genericDb.dataBaseTables.Find(m => m.Name == (string)e.AddedItems[0]);
                List<string> columnList = new List<string>();
                columnList.Add(StringTable.Get(9836)); // the generator's "no column"
                if (table != null)
                {
                    IEnumerable<string> availColumns = table.dataBaseColumns.Select(m => m.Name);
                    columnList.AddRange(availColumns);
                    _radioSelectedColumn.ItemsSource = availColumns.ToList<string>();
                    theItem.radioSelectedColumn = _radioSelectedColumn.Items[0].ToString();
                    _radioSelectedColumn.SelectedItem = theItem.radioSelectedColumn;
                    _radioDisplayColumnList.ItemsSource = columnList;
                    theItem.radioDisplayColumn = StringTable.Get(9836);
                    _radioDisplayColumnList.SelectedItem = theItem.radioDisplayColumn;
                    _radioOrderbyColumn.ItemsSource = columnList;
                    theItem.radioOrderbyColumn = StringTable.Get(9836);
                    _radioOrderbyColumn.SelectedItem = theItem.radioOrderbyColumn;
                }
                else
                {
                    theItem.radioSelectedColumn = "NONE";
                    theItem.radioDisplayColumn = "NONE";
                    theItem.radioOrderbyColumn = "NONE";
                    _radioSelectedColumn.ItemsSource = columnList;
                    _radioDisplayColumnList.ItemsSource = columnList;
                    _radioOrderbyColumn.ItemsSource = columnList;
                }
            }
        }
        #endregion radio settings
        #region list settings
        private void loadListPanel()
        {
            _listPanel.DataContext = theItem;
            List<string> tableNames = new List<string>();
            if (theItem.listSelectedTable == "NONE")
            {
                tableNames.Add("NONE");
            }
            List<string> availTables = theItem.Parent.theProject.projectDb.genericDb.dataBaseTables.Select(m => m.Name).ToList();
            tableNames.AddRange(availTables);
            _listTableList.ItemsSource = tableNames;

            dataBaseTable table = theItem.Parent.theProject.projectDb.genericDb.dataBaseTables.Find(m => m.Name == theItem.listSelectedTable);

            List<string> columnList = new List<string>();
            columnList.Add(StringTable.Get(9836));
            if (table != null)
            {
                IEnumerable<string> availColumns = table.dataBaseColumns.Select(m => m.Name);
                columnList.AddRange(availColumns);
                _listSelectedColumn.ItemsSource = availColumns.ToList<string>();
                
                _listDisplayColumnList.ItemsSource = columnList;
                _listOrderbyColumn.ItemsSource = columnList;
                
            }
            else
            {
                
                _listSelectedColumn.ItemsSource = columnList;
                _listDisplayColumnList.ItemsSource = columnList;
                _listOrderbyColumn.ItemsSource = columnList;
            }
            _listTableList.SelectedItem = theItem.listSelectedTable;
            _listSelectedColumn.SelectedItem = theItem.listSelectedColumn;
            _listDisplayColumnList.SelectedItem = theItem.listDisplayColumn;
            _listOrderbyColumn.SelectedItem = theItem.listOrderbyColumn;
            _listListType.IsChecked = theItem.listListType;
            _listTableType.IsChecked = !theItem.listListType;
        }

        private void _listListType_Checked(object sender, RoutedEventArgs e)
        {
            if (inProgress)
            {

                theItem.listListType = true;
            }
        }

        private void _listTableType_Checked(object sender, RoutedEventArgs e)
        {
            if (inProgress)
            {
                theItem.listListType = false;
            }
        }

        private void _cmbListTableList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (inProgress)
            {
                theItem.listSelectedTable = (string)e.AddedItems[0];
                dataBaseTable table = theItem.Parent.theProject.projectDb.genericDb.dataBaseTables.Find(m => m.Name == (string)e.AddedItems[0]);
                List<string> columnList = new List<string>();
                columnList.Add(StringTable.Get(9836)); // the generator's "no column"
                if (table != null)
                {
                    IEnumerable<string> availColumns = table.dataBaseColumns.Select(m => m.Name);
                    columnList.AddRange(availColumns);
                    _listSelectedColumn.ItemsSource = availColumns.ToList<string>();
                    theItem.listSelectedColumn = _listSelectedColumn.Items[0].ToString();
                    _listSelectedColumn.SelectedItem = theItem.listSelectedColumn;
                    _listDisplayColumnList.ItemsSource = columnList;
                    theItem.listDisplayColumn = StringTable.Get(9836);
                    _listDisplayColumnList.SelectedItem = theItem.listDisplayColumn;
                    _listOrderbyColumn.ItemsSource = columnList;
                    theItem.listOrderbyColumn = StringTable.Get(9836);
                    _listOrderbyColumn.SelectedItem = theItem.listOrderbyColumn;
                }
                else
                {
                    theItem.listSelectedColumn = "NONE";
                    theItem.listDisplayColumn = "NONE";
                    theItem.listOrderbyColumn = "NONE";
                    _listSelectedColumn.ItemsSource = columnList;
                    _listDisplayColumnList.ItemsSource = columnList;
                    _listOrderbyColumn.ItemsSource = columnList;
                }
            }
        }
        #endregion list settings
        // the column choices of the radio and list panels, and the file type (fileTypes, the upload input's accept)
        private void _itemChoice_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (inProgress && e.AddedItems.Count > 0)
            {
                string value = (string)e.AddedItems[0];
                if (sender == _radioSelectedColumn)
                    theItem.radioSelectedColumn = value;
                else if (sender == _radioDisplayColumnList)
                    theItem.radioDisplayColumn = value;
                else if (sender == _radioOrderbyColumn)
                    theItem.radioOrderbyColumn = value;
                else if (sender == _listSelectedColumn)
                    theItem.listSelectedColumn = value;
                else if (sender == _listDisplayColumnList)
                    theItem.listDisplayColumn = value;
                else if (sender == _listOrderbyColumn)
                    theItem.listOrderbyColumn = value;
                else if (sender == _cmbFileType)
                    theItem.fileTypes = "." + value.ToLower();
            }
        }

        private void _cmbValidation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0) // the item's validationType is not in the list
                return;
            theItem.validationType = (string)e.AddedItems[0];
            switch(theItem.validationType)
            {
                case "regexp":
                    _regExpBorder.IsEnabled = true;
                    break;
                default:
                    _regExpBorder.IsEnabled = false;
                    break;
            }
        }

        private void TestRegexp_Click(object sender, RoutedEventArgs e)
        {
            if (ExtesionMethods.compageRegex(_txtSample.Text, _txtRegExp.Text))
            {
                _txtTestResult.Text = _txtRegExp.Text + " matches for ";
            }
            else
            {
                _txtTestResult.Text = _txtRegExp.Text + " do not matches for ";
            }
        }

        private void showTypePanel(string itemType)
        {
            _sectionTypePanel.IsEnabled = false;
            _textTypePanel.IsEnabled = false;
            _textBoxPanel.IsEnabled = false;
            _uploadTypeTab.IsEnabled = false;
            _radioTab.IsEnabled = false;
            _checkBoxPanel.IsEnabled = false;
            _passwordPanel.IsEnabled = false;
            _listTab.IsEnabled = false;
            _datePanel.IsEnabled = false;
            switch (itemType)
            {
                case Constants.ITEM_TYPE_READONLY:
                    _sectionTypePanel.IsEnabled = true;
                    _sectionTypePanel.IsSelected = true;
                    break;
                case Constants.ITEM_TYPE_TEXT:
                    _textTypePanel.IsEnabled = true;
                    _textTypePanel.IsSelected = true;
                    break;
                case Constants.ITEM_TYPE_TEXTBOX:
                    _textBoxPanel.IsEnabled = true;
                    _textBoxPanel.IsSelected = true;
                    break;
                case Constants.ITEM_TYPE_FILEUPLOAD:
                    _uploadTypeTab.IsEnabled = true;
                    _uploadTypeTab.IsSelected = true;
                    break;
                case Constants.ITEM_TYPE_RADIOBUTTON:
                    _radioTab.IsEnabled = true;
                    _radioTab.IsSelected = true;
                    break;
                case Constants.ITEM_TYPE_CHECKBOX:
                    _checkBoxPanel.IsEnabled = true;
                    _checkBoxPanel.IsSelected = true;
                    break;
                case Constants.ITEM_TYPE_PASSWORD:
                    _passwordPanel.IsEnabled = true;
                    _passwordPanel.IsSelected = true;
                    break;
                case Constants.ITEM_TYPE_LISTMENU:
                    _listTab.IsEnabled = true;
                    _listTab.IsSelected = true;
                    break;
                case Constants.ITEM_TYPE_DATE:
                    _datePanel.IsEnabled = true;
                    _datePanel.IsSelected = true;
                    break;


            }


        }
        #endregion Selection Chnaged
        #region Close window
        public ICommand CloseCommand
        {
            get
            {
                if (_cmdCloseCommand == null)
                {
                    _cmdCloseCommand = new Utils.RelayCommand((param) => Closewindow(param), (param) => CanClosewindow(param));
                }
                return _cmdCloseCommand;
            }
        }

        private void Closewindow(object param)
        {
            TabItem tab = param as TabItem;
            if (tab != null)
            {
                TabControl tabControl = generalHelpers.getParentOfType(tab, "TabControl") as TabControl;
                tabControl.Items.Remove(param);
            }
        }

        private bool CanClosewindow(object param)
        {

            return false;
        }


     
        #endregion Close window

        private void _btnRadioWhereHelp_Click(object sender, RoutedEventArgs e)
        {
            wpfMessageBox mb = new wpfMessageBox("note", wpfMessageBoxImage.Information, "The item column is an internal Draralin name, while the table column is an existing database column. Only items with matching items and tables will be displayed correctly in the radio list.");
            mb.ShowDialog();
        }

        #region imageEditor
        private void _testImage_Click(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(testFileName))
            {
                return;
            }
            string jsonString = fileDirIO.readFileStream(theItem.Parent.theProject.previewImagePath + @"\ImageEditor\imageEditor.html");
            jsonString = jsonString.Replace("<!--THEIMAGEPATH-->", testFileName);

            string JSONSettings = "";
            string imageFormat = "";
            if (theItem.reformatOnUpload)
            {
                JSONSettings += "\"format\":\"" + theItem.newFormat + "\",";
                imageFormat = theItem.newFormat;
            }
            else
            {
                FileInfo fi = new FileInfo(testFileName);
                JSONSettings += "\"format\":\"" + fi.Extension.Replace(".", "") + "\",";
                imageFormat = fi.Extension.Replace(".", "");
            }

            if (!string.IsNullOrEmpty(theItem.jpgQuality))
            {
                JSONSettings += "\"quality\":\"" + theItem.jpgQuality + "\",";
            }

            if (theItem.createThumbs)
            {
                if (!string.IsNullOrEmpty(theItem.thumbHeight))
                {
                    JSONSettings += "\"thumbWidth\":\"" + theItem.thumbWidth + "\",";
                    JSONSettings += "\"thumbHeight\":\"" + theItem.thumbHeight + "\",";
                }
                else
                {
                    JSONSettings += "\"thumbWidth\":\"" + theItem.thumbWidth + "\",";
                }
                JSONSettings += "\"generateThumbnail\": 1,";
            }
            jsonString = jsonString.Replace("<!--ADDBOXSETTINGS-->", JSONSettings);

            JSONSettings = "";
            if (theItem.resizeOnUpload && !string.IsNullOrEmpty(theItem.imageWidth))
            {
                if (!string.IsNullOrEmpty(theItem.imageHeight))
                {
                    JSONSettings += "\"resizeWidth\":\"" + theItem.imageWidth + "\",";
                    JSONSettings += "\"resizeHeight\":\"" + theItem.imageHeight + "\",";
                }
                else
                {
                    JSONSettings += "\"resizeWidth\":\"" + theItem.imageWidth + "\",";
                }
            }
            else
            {
                JSONSettings += "\"resizeWidth\":false,";
            }

            if (theItem.addCopyright)
            {
                JSONSettings += "\"copyright\": true,\"copyrightString\":\"" + theItem.copyrightText.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\",\"copyrightMarginRight\":" + theItem.copyrightXpos + ",\"copyrightMarginBottom\":" + theItem.copyrightYpos + ",\"copyrightFontContext\":\"Arial Black\",\"copyrightFontSize\":" + theItem.copyrightFontSize + ",\"copyrightColor\":\"" + theItem.copyrightFontColor + "\",";

            }

            if (theItem.addWatermark)
            {
                string thisDir = Path.Combine(theItem.Parent.theProject.PreviewDirPath, theItem.watermarkFile.Replace(@"/", @"\"));
                JSONSettings += "\"watermark\":\"" + thisDir.Replace("\\", "\\\\") + "\",\"watermarkMarginRight\":" + theItem.watermarkXpos + ",\"watermarkMarginBottom\":" + theItem.watermarkYpos + ",\"transparency\":" + theItem.watermarkTrans + ",";
                
            }

            if (theItem.frameImage)
            {
                JSONSettings += "\"frame\": 1,\"borderWidth\":" + theItem.frameWidth + ",\"borderColour\":\"" + theItem.frameColor + "\",";
                if (theItem.frameBinder)
                {
                    JSONSettings += "\"binderCircles\": 1,";
                }
            }

            if (!string.IsNullOrEmpty(JSONSettings))
            {
                JSONSettings += "\"HelpfulAfterLoading\":1}";
            }


            jsonString = jsonString.Replace("<!--OTHERSETTINGS-->", JSONSettings);
            jsonString = jsonString.Replace("<!--IMAGEFORMAT-->", imageFormat);

            // the filled page goes beside the template, which keeps its placeholders for the next test
            fileDirIO.writeFileStream(theItem.Parent.theProject.previewImagePath + @"\ImageEditor\imageEditorTest.html", jsonString);
            if (!testPageShown || (string)theItem.Parent.theProject.appWindow.previewBrowser.Tag != "image")
            {
                Uri baseUri = new Uri(theItem.Parent.theProject.previewImagePath + @"\ImageEditor\imageEditorTest.html", UriKind.Absolute);
                theItem.Parent.theProject.appWindow.previewBrowser.Navigate(baseUri);
                testPageShown = true;
            }
            else
            {
                theItem.Parent.theProject.appWindow.previewBrowser.Refresh(true);
            }
            theItem.Parent.theProject.appWindow.previewBrowser.Tag = "image";
            theItem.Parent.theProject.appWindow.previewTab.IsSelected = true;
        }

        private void _selectTest_Click(object sender, RoutedEventArgs e)
        {
            testFileName = fileDirIO.openFileDialogImage();
                
        }

        private void _selectWatermark_Click(object sender, RoutedEventArgs e)
        {
            string filename = fileDirIO.openFileDialogImage("Select watermark image");
            if (!String.IsNullOrEmpty(filename))
            {
                bool copy = true;
                FileInfo fi = new FileInfo(filename);
                string destination = Path.Combine(theItem.Parent.theProject.PreviewDirPath, "ImageEditor", "images", fi.Name);
                if (File.Exists(destination))
                {
                    wpfMessageBox overwriteMessage = new wpfMessageBox("Warning",wpfMessageBoxImage.Question,fi.Name +" already exist, do you want to override the file?");
                    overwriteMessage.ShowDialog();
                    if (!overwriteMessage.result)
                    {
                        copy = false;
                    }
                    
                }
                if (copy)
                {
                    fileDirIO.copyFileTo(filename, destination);
                    theItem.watermarkFile = @"ImageEditor\images\" + fi.Name;
                    _watermarkFile.Text = theItem.watermarkFile;
                }
            }
        }

        #endregion editor
    }
}
