/*
 * Lets the user choose a sign-in template and configure a sign-in box. The constructor lists each
 * template folder as a layout. setUp binds a qsBox, fills the page and database pickers, and hosts
 * the project's shared browser. Picking a layout stores its name, reloads its parameters and
 * rebuilds the preview page. IsSetup stays false while controls are filled, so handlers don't
 * write into the box, and setUp must run before any handler that uses boxData.
 */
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
        // Kept false until setUp finishes, so the SelectedIndex change below is ignored by
        // _layoutList_SelectionChanged, which needs boxData.
        IsSetup = false;
        InitializeComponent();

        // Each subfolder of the template directory is one layout, and the folder name becomes the
        // layout name.
        List<string> dirPaths= fileDirIO.getDirectoriesList(fileDirIO.templateSigninDir);

        TemplateSigninList.Clear();

        foreach (string item in dirPaths)
          {
          signinLayout layout = new signinLayout(item, fileDirIO.templateSigninDir);
          TemplateSigninList.Add(layout);
          }
        layoutList.DataContext = TemplateSigninList;
        layoutList.SelectedIndex = 0;

        
        }
      #endregion

    #region properties
    public qsBox boxData { get; set; }
    #endregion

    #region object persistence
    public void setUp(qsBox box)
        {
        IsSetup = false;
        this.boxData = box;
        nameGroup.DataContext = this.boxData;

        // With no layout matching the stored name, the list keeps its current selection and the
        // description is blank.
        signinLayout theLayout = TemplateSigninList.Where(x => x.name == this.boxData.newCardLayout).FirstOrDefault();
        if (theLayout != null)
          {
          layoutList.SelectedItem = theLayout;
          layoutList.ScrollIntoView(theLayout);
          }
        description.Text = theLayout == null ? "" : theLayout.description;

        // The page choices put one fixed entry ahead of the first group's pages, and both page
        // combos share this list; First() throws if the project has no groups.
        List<string> pageNames = new List<string>() { StringTable.Get(20833) };
        qsGroup group = this.boxData.theProject.groups.First();
        foreach (qsPage page in group.PageList)
          {
          pageNames.Add(page.Name);
          }

        dbTextBoxCmb.ItemsSource = pageNames;
        tbTextBoxCmb.ItemsSource = pageNames;

        loadLayoutParams();

        // The table is set before the column values because _cmbDBTables_SelectionChanged fills
        // the three column lists from the chosen table; only the first database's tables are
        // offered.
        cmbDBTables.ItemsSource = this.boxData.theProject.projectDb.dataBaseList.First().dataBaseTables;
        cmbDBTables.SelectedValue = this.boxData.signinTable;
        cmbDBColumns.SelectedValue = this.boxData.signinUserCol;
        cmbDBOption1.SelectedValue = this.boxData.signinPasswordCol;
        cmbDBOption2.SelectedValue = this.boxData.signinSecureCol;

        signinBoxGrid.DataContext = box;

        // The project has one browser control, and a WPF element can have only one parent, so the
        // browser is removed from its old Grid before being added here.
        if (box.theProject.genBrowser.Parent != null)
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
        var list = (sender as ListBox);
        signinLayout layout = (signinLayout)list.SelectedItem;
        description.Text = layout.description;

        // If the first parameter that differs from its default has a non-empty value, the user
        // must confirm. Declining re-selects the old item, which fires this handler again but
        // stops at once, because that name still equals newCardLayout.
        if (layout.name != boxData.newCardLayout)
          {

          var changedValues = boxData.loginProps.Where(x => x.newValue !=x.defaultValue).Select(x=>x.newValue);
          string changedValue= changedValues.FirstOrDefault();
          if (!string.IsNullOrEmpty(changedValue))
            {
            string resetMessage = StringTable.Get(20914);
            wpfMessageBox msg = new wpfMessageBox(StringTable.Get(11654), wpfMessageBoxImage.Information, resetMessage);
            bool? dlgresult = msg.ShowDialog();
            bool result = msg.result;
            if (!result)
              {
              layoutList.SelectedItem = e.RemovedItems[0];
              return;
              }
            }
          // loadLayoutParams reads the folder named by newCardLayout, so the name is stored first,
          // and loginValues is emptied before the new parameters are built against it.
          boxData.newCardLayout = layout.name;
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
        dataBaseTable table = (dataBaseTable)e.AddedItems[0];
        cmbDBColumns.ItemsSource = table.dataBaseColumns;
        cmbDBOption1.ItemsSource = table.dataBaseColumns;
        cmbDBOption2.ItemsSource = table.dataBaseColumns;
        } 
      // Runs after every table change, even one with no added item, so all four selections are
      // copied into the box.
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
        Button button= (Button)sender;
        XML_ItemProperty itemProp = (XML_ItemProperty)button.DataContext;
        // An empty or null path, as when no file is chosen, leaves the property unchanged.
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
        // The box's layouts are rendered into sitePage under "cardHolder". A string-table prefix,
        // the CSS, and the HTML wrapped in a canvasArea div are then written to signinTest.htm,
        // which the browser opens.
        sitePage.resetSitePage();
      boxData.saveLayouts("cardHolder", new pageDivBox());
      string cssHtml = StringTable.Get(21139) + sitePage.CSS;
      cssHtml = cssHtml + @"<div class='canvasArea'>";
      cssHtml = cssHtml + sitePage.HTML;
      cssHtml = cssHtml + @"</div>";
      fileDirIO.writeFileStream(fileDirIO.templateSigninDir + @"signinTest.htm", cssHtml);
      var cssUri = new Uri(fileDirIO.templateSigninDir + @"signinTest.htm", UriKind.Absolute);
      // The handler is attached only while loadingBrowser is set, and the flag is cleared so
      // repeated previews don't stack handlers.
      if (loadingBrowser)
        {
        boxData.theProject.genBrowser.LoadCompleted += new LoadCompletedEventHandler(genBrowser_LoadCompleted);

        loadingBrowser = false;
        }
      boxData.theProject.genBrowser.Navigate(cssUri);
        }

    void genBrowser_LoadCompleted(object sender, NavigationEventArgs e)
      {
      // The handler detaches itself, then Refresh(true) reloads without the cache so the rewritten
      // file is shown.
      boxData.theProject.genBrowser.LoadCompleted -= new LoadCompletedEventHandler(genBrowser_LoadCompleted);

      boxData.theProject.genBrowser.Refresh(true);
      }
    #endregion

    #region private methods
    private void loadLayoutParams()
      {
      // Example: layout "Blue" reads templateSigninDir + "Blue\LAYOUT_REQUIREMENTS.XML", and each
      // param element becomes one XML_ItemProperty tied to loginValues.
      XElement requirements = logger.loadXML(fileDirIO.templateSigninDir + boxData.newCardLayout + @"\LAYOUT_REQUIREMENTS.XML");
      boxData.loginProps = requirements.Descendants("param").Select(x => new XML_ItemProperty(x,boxData.loginValues)).ToList();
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
