using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using DBClassLibrary;
using helpers_extensions;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for dataSetNumber.xaml: digit grouping, decimal places and negative-number format of a numeric
    /// column (bound to its dataset); the groupings are the number formats of the settings file qsItem's SQL formatting reads.
    /// </summary>
    public partial class dataSetNumber : UserControl
    {
        public dataSetNumber(dataSetClass ds)
        {
            InitializeComponent();
            XElement numberFormats = logger.loadXML(fileDirIO.settingsDir + StringTable.Get(43496));
            List<string> groupings = new List<string> { "" };
            groupings.AddRange(numberFormats.Elements(StringTable.Get(43535)).Select(f => (string)f.Element(StringTable.Get(71993))));
            _cmbDigitGrouping.ItemsSource = groupings;
            _cmbNegativeFormat.ItemsSource = new List<string> { "", StringTable.Get(43696) };
            this.DataContext = ds;
        }
    }
}
