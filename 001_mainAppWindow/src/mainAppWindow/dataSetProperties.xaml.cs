/*
 * Shows a dialog with a property editor suited to a data set's column type and, when confirmed,
 * can record a date format. setUP calls getPropertiesEditor, which stores the data set, the
 * trimmed type name and the chosen control in fields, then puts that control in the panel. The
 * button handler reads those fields later, so setUP must run before it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace mainAppWindow {
    public partial class dataSetProperties : Window {
        public dataSetProperties() {
            InitializeComponent();
        }

        public string type { get; set; }

        private UserControl control { get; set; }
        private dataSetClass theDataSet { get; set; }

        public void setUP(dataSetClass dataSet) {
            UserControl editor = this.getPropertiesEditor(dataSet);
            pnlPannel.Children.Clear();
            pnlPannel.Children.Add(editor);
        }

        private void _btnDataset_Click(object sender, RoutedEventArgs e) {
            // The cast is valid because getPropertiesEditor created a dataSetDateTime whenever
            // type is "DateTime". A non-empty format is appended as a DateTimeFormat element to
            // classDBs.xml and also set on the data set. Other types close with DialogResult true
            // and save nothing.
            if (type == "DateTime") {
                dataSetDateTime dateEditor = (dataSetDateTime)control;
                if (!string.IsNullOrEmpty(dateEditor.pnlDateFormat.Text)) {
                    XElement formats = logger.loadXML(helpers_extensions.fileDirIO.settingsDir + "classDBs.xml");
                    formats.Add(new XElement("DateTimeFormat", dateEditor.pnlDateFormat.Text));
                    formats.Save(helpers_extensions.fileDirIO.settingsDir + "classDBs.xml");
                    this.theDataSet.dateTimeFormat = dateEditor.pnlDateFormat.Text;
                }
            }
            this.DialogResult = true;
        }

        public UserControl getPropertiesEditor(dataSetClass ds) {
            this.control = new UserControl();
            this.theDataSet = ds;
            // Removes every "System." occurrence, so "System.Int32" becomes "Int32" and matches a
            // case label below.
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
                // Boolean shares the numeric editor with the integer and floating types.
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
                // An unrecognised type shows a message, then falls back to the blank control so
                // the panel still gets an editor.
                default:
                    MessageBox.Show("BBDB had an issue loading, type:" + type);
                    control = new blankUC();
                    break;
            }
            return control;
        }
    }
}
