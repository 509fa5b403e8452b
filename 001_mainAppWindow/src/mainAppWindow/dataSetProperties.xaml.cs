using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using helpers_extensions;

namespace mainAppWindow {
    public partial class dataSetProperties : Window {
        public dataSetProperties() {
            InitializeComponent();
        }

        public string type { get; set; }

        private UserControl control { get; set; }
        private dataSetClass dast { get; set; }

        public void setUP(dataSetClass dataSet) {
            UserControl UC = this.getPropertiesEditor(dataSet);
            pnlPannel.Children.Clear();
            pnlPannel.Children.Add(UC);
        }

        private void _btnDataset_Click(object sender, RoutedEventArgs e) {
            if (type == "DateTime") {
                dataSetDateTime dTC = (dataSetDateTime)control;
                if (!string.IsNullOrEmpty(dTC.pnlDateFormat.Text)) {
                    XElement x = logger.loadXML(helpers_extensions.fileDirIO.settingsDir + "classDBs.xml");
                    x.Add(new XElement("DateTimeFormat", dTC.pnlDateFormat.Text));
                    x.Save(helpers_extensions.fileDirIO.settingsDir + "classDBs.xml");
                    this.dast.dateTimeFormat = dTC.pnlDateFormat.Text;
                }
            }
            this.DialogResult = true;
        }

        public UserControl getPropertiesEditor(dataSetClass ds) {
            this.control = new UserControl();
            this.dast = ds;
            this.type = ds.genericColumn.dataType.Replace("System.", "");
            switch (this.type) {
                case "DateTime":
                    control = new dataSetDateTime(ds);
                    break;
                case "Int16":
                    control = new dataSetNumber(ds);
                    break;
                case "Int32":
                    control = new dataSetNumber(ds);
                    break;
                case "Int64":
                    control = new dataSetNumber(ds);
                    break;
                case "Single":
                    control = new dataSetNumber(ds);
                    break;
                case "Double":
                    control = new dataSetNumber(ds);
                    break;
                case "Decimal":
                    control = new dataSetNumber(ds);
                    break;
                case "Boolean":
                    control = new dataSetNumber(ds);
                    break;
                case "String":
                    control = new blankUC();
                    break;
                case "Char":
                    control = new blankUC();
                    break;
                case "Object":
                    control = new blankUC();
                    break;
                default:
                    MessageBox.Show("BBDB had an issue loading, type:" + type);
                    control = new blankUC();
                    break;
            }
            return control;
        }
    }
}
