using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using helpers_extensions;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for dataSetDateTime.xaml: the date format of a DateTime column; dataSetProperties keeps what is
    /// entered (in the dataset and in settings\classDBs.xml, whose formats are offered here).
    /// </summary>
    public partial class dataSetDateTime : UserControl
    {
        public dataSetDateTime(dataSetClass ds)
        {
            InitializeComponent();
            this.DataContext = ds;
            XElement formats = logger.loadXML(fileDirIO.settingsDir + "classDBs.xml");
            pnlDateFormat.ItemsSource = formats.Elements("DateTimeFormat").Select(f => (string)f).Distinct().ToList();
            pnlDateFormat.Text = ds.dateTimeFormat;
        }
    }
}
