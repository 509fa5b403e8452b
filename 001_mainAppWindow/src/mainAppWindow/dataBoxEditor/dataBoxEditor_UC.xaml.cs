using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using A;
using helpers_extensions;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for dataBoxEditor_UC.xaml: the box editor of data, query, query detail and detail boxes
    /// (bound to the box): caption, table and card layout (templateBoxesDir tables\ and cards\, as the generator reads
    /// them), which item fills each place of the card layout, pager, security and the query of the details.
    /// </summary>
    public partial class dataBoxEditor_UC : UserControl
    {
        public dataBoxEditor_UC()
        {
            InitializeComponent();
        }

        private qsBox boxData { get; set; }

        public void setUp(qsBox box)
        {
            boxData = null;
            this.DataContext = null;
            _tableLayoutList.ItemsSource = fileDirIO.getDirectoriesList(fileDirIO.templateBoxesDir + "tables");
            _cardLayoutList.ItemsSource = fileDirIO.getDirectoriesList(fileDirIO.templateBoxesDir + "cards");
            _cmbSecurityBox.ItemsSource = box.theProject.boxes.Where(b => b.BoxType == Constants.BOX_TYPE_SIGNIN).ToList();
            List<string> queries = new List<string> { "" };
            queries.AddRange(box.theProject.dbQueries.Select(q => q.Name));
            _cmbDetailQuery.ItemsSource = queries;
            this.DataContext = box;    // before boxData: the card layout's binding then fills no rows that loadCardItems fills again
            boxData = box;
            loadCardItems();
        }

        private void _cardLayoutList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (boxData != null)
            {
                loadCardItems();
            }
        }

        // one row per place ("item" of the layout's layout.xml) of the card layout: the box item mapped to it
        private void loadCardItems()
        {
            _cardItemsPanel.Children.Clear();
            if (string.IsNullOrEmpty(boxData.newCardLayout))
            {
                return;
            }
            XElement layout = logger.loadXML(fileDirIO.templateBoxesDir + "cards/" + boxData.newCardLayout + "/layout.xml");
            if (layout.Element("items") == null)
            {
                return;
            }
            List<string> itemNames = new List<string> { "" };
            itemNames.AddRange(boxData.items.Select(item => item.Name));
            int counter = 0;
            foreach (XElement layoutItem in layout.Element("items").Descendants("item"))
            {
                counter++;
                string mapping = (string)layoutItem.Element("name");
                layoutItem_UC row = new layoutItem_UC(boxData);
                row._counterValue.Text = counter.ToString();
                row._cardLayout1.Text = mapping;
                row._stackCardLayout.Text = (string)layoutItem.Element("default");
                row._itemNameList.ItemsSource = itemNames;
                qsItem mapped = boxData.items.Find(item => item.cardLayoutMapping == mapping);
                row._itemNameList.SelectedItem = mapped == null ? "" : mapped.Name;
                row._cardLayout1.Tag = mapping; // set last: layoutItem_UC maps nothing while its Tag is null
                _cardItemsPanel.Children.Add(row);
            }
        }
    }
}
