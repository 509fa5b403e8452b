using A;
using DBClassLibrary;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using helpers_extensions;

namespace mainAppWindow
  {
  public partial class signinBoxEditor_UC : UserControl
    {
    #region construction
    public signinBoxEditor_UC()
        {
        IsSetup = false;
        InitializeComponent();

        List<string> dirPaths= fileDirIO.getDirectoriesList(fileDirIO.templateSigninDir);

        TemplateSigninList.Clear();

        foreach (string item in dirPaths)
          {
          signinLayout nl = new signinLayout(item, fileDirIO.templateSigninDir);
          TemplateSigninList.Add(nl);
          }
        layoutList.DataContext = TemplateSigninList;
        layoutList.SelectedIndex = 0;

        
        }
      #endregion

    #region properties
    public qsBox boxData { get; set; }
    #endregion

    #region object persistence
    public void setUp(qsBox boxData1)
        {
        IsSetup = false;
        this.boxData = boxData1;
        nameGroup.DataContext = this.boxData;

        signinLayout theLayout = TemplateSigninList.Where(x => x.name == this.boxData.newCardLayout).FirstOrDefault();
        if (theLayout != null)
          {
          layoutList.SelectedItem = theLayout;
          layoutList.ScrollIntoView(theLayout);
          }
        description.Text = theLayout == null ? "" : theLayout.description;

        List<string> lAllFields = new List<string>() { StringTable.Get(20833) };
        qsGroup g = this.boxData.theProject.groups.First();
        foreach (qsPage p in g.PageList)
          {
          lAllFields.Add(p.Name);
          }

        dbTextBoxCmb.ItemsSource = lAllFields;
        tbTextBoxCmb.ItemsSource = lAllFields;

        loadLayoutParams();

        cmbDBTables.ItemsSource = this.boxData.theProject.projectDb.dataBaseList.First().dataBaseTables;
        cmbDBTables.SelectedValue = this.boxData.signinTable;
        cmbDBColumns.SelectedValue = this.boxData.signinUserCol;
        cmbDBOption1.SelectedValue = this.boxData.signinPasswordCol;
        cmbDBOption2.SelectedValue = this.boxData.signinSecureCol;

        signinBoxGrid.DataContext = boxData1;

        if (boxData1.theProject.genBrowser.Parent != null)
          {
          Grid oldParent = generalHelpers.getParentOfType(this.boxData.theProject.genBrowser, StringTable.Get(20874)) as Grid;
          oldParent.Children.Remove(this.boxData.theProject.genBrowser);
          }
        signinBoxGrid.Children.Add(this.boxData.theProject.genBrowser);
        IsSetup = true;
        setLayoutPreview();
        }


    #endregion

    #region event handling
    private void _signinBoxEditorVHelp_Click(object sender, RoutedEventArgs e)
        {
        help.setShowVideo(StringTable.Get(20883));
        }

    private void _layoutList_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
      if (IsSetup)
        {
        var selectedItem = (sender as ListBox);
        signinLayout sel = (signinLayout)selectedItem.SelectedItem;
        description.Text = sel.description;

        if (sel.name != boxData.newCardLayout)
          {

          var differentItems = boxData.loginProps.Where(x => x.newValue !=x.defaultValue).Select(x=>x.newValue);
          string dif= differentItems.FirstOrDefault();
          if (!string.IsNullOrEmpty(dif))
            {
            string strreset = StringTable.Get(20914);
            wpfMessageBox msg = new wpfMessageBox(StringTable.Get(11654), wpfMessageBoxImage.Information, strreset);
            bool? dlgresult = msg.ShowDialog();
            bool result = msg.result;
            if (!result)
              {
              layoutList.SelectedItem = e.RemovedItems[0];
              return;
              }
            }
          boxData.newCardLayout = sel.name;
          loadingBrowser = true;
          setLayoutPreview();
          boxData.loginValues.Clear();
          loadLayoutParams();
          }
        }
      }


    

    private void _cmbDBTables_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
      if (e.AddedItems.Count > 0)
        {
        dataBaseTable o = (dataBaseTable)e.AddedItems[0];
        cmbDBColumns.ItemsSource = o.dataBaseColumns;
        cmbDBOption1.ItemsSource = o.dataBaseColumns;
        cmbDBOption2.ItemsSource = o.dataBaseColumns;
        } 
      _cmbDBColumns_SelectionChanged(sender, e);
      }

    // the user table and its user name, password and security level columns that the page's signin() reads
    private void _cmbDBColumns_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
      if (IsSetup)
        {
        boxData.signinTable = (string)cmbDBTables.SelectedValue;
        boxData.signinUserCol = (string)cmbDBColumns.SelectedValue;
        boxData.signinPasswordCol = (string)cmbDBOption1.SelectedValue;
        boxData.signinSecureCol = (string)cmbDBOption2.SelectedValue;
        }
      }

    private void _btnChangeImage_Click(object sender, RoutedEventArgs e)
        {
        Button b= (Button)sender;
        XML_ItemProperty itemProp = (XML_ItemProperty)b.DataContext;
        string newImagePath= fileDirIO.openFileDialogImage();
        if (!string.IsNullOrEmpty(newImagePath))
          {
          itemProp.newValue = newImagePath;
          }
        }

    private void _btnRefresh_Click(object sender, RoutedEventArgs e)
      {
      loadingBrowser = true;
      setLayoutPreview();
      }
  #endregion

    #region private methods

    private void setLayoutPreview()
        {
        sitePage.resetSitePage();
      boxData.saveLayouts("cardHolder", new pageDivBox());
      string cssHtml = StringTable.Get(21139) + sitePage.CSS;
      cssHtml = cssHtml + @"<div class='canvasArea'>";
      cssHtml = cssHtml + sitePage.HTML;
      cssHtml = cssHtml + @"</div>";
      fileDirIO.writeFileStream(fileDirIO.templateSigninDir + @"signinTest.htm", cssHtml);
      var cssUri = new Uri(fileDirIO.templateSigninDir + @"signinTest.htm", UriKind.Absolute);
      if (loadingBrowser)
        {
        boxData.theProject.genBrowser.LoadCompleted += new LoadCompletedEventHandler(genBrowser_LoadCompleted);

        loadingBrowser = false;
        }
      boxData.theProject.genBrowser.Navigate(cssUri);
        }

    void genBrowser_LoadCompleted(object sender, NavigationEventArgs e)
      {
      boxData.theProject.genBrowser.LoadCompleted -= new LoadCompletedEventHandler(genBrowser_LoadCompleted);

      boxData.theProject.genBrowser.Refresh(true);
      }
    #endregion

    #region private fields
    private void loadLayoutParams()
      {
      XElement el = logger.loadXML(fileDirIO.templateSigninDir + boxData.newCardLayout + @"\LAYOUT_REQUIREMENTS.XML");
      boxData.loginProps = el.Descendants("param").Select(x => new XML_ItemProperty(x,boxData.loginValues)).ToList();
      paramLayoutItems.ItemsSource = boxData.loginProps;

      }
    #endregion


    #region private fields
    private bool IsSetup;
    private bool loadingBrowser = true;
    private ObservableCollection<signinLayout> TemplateSigninList = new ObservableCollection<signinLayout>();


    #endregion
    }
  }
