using System.Xml.Linq;

using DBClassLibrary;

namespace mainAppWindow
{
    // display settings of one column of a table (number and date formats the generated SQL uses)
    public class dataSetClass
    {
        public dataBaseColumn genericColumn;
        public dbTable parentTable;

        public dataSetClass(dataBaseColumn column, dbTable table)
        {
            genericColumn = column;
            parentTable = table;
            Name = column.Name;
            digitGrouping = "";
            decimalPlaces = "0";
            negativeNumberFormat = "";
            dateTimeFormat = "%Y-%m-%d %H:%i:%s";
        }

        public dataSetClass(dataBaseColumn column, dbTable table, XElement dataSetXml) : this(column, table)
        {
            digitGrouping = (string)dataSetXml.Element("digitGrouping") ?? digitGrouping;
            decimalPlaces = (string)dataSetXml.Element("decimalPlaces") ?? decimalPlaces;
            negativeNumberFormat = (string)dataSetXml.Element("negativeNumberFormat") ?? negativeNumberFormat;
            dateTimeFormat = (string)dataSetXml.Element("dateTimeFormat") ?? dateTimeFormat;
        }

        public string Name { get; set; }
        public string digitGrouping { get; set; }
        public string decimalPlaces { get; set; }
        public string negativeNumberFormat { get; set; }
        public string dateTimeFormat { get; set; }

        public XElement saveDataSet()
        {
            return new XElement(StringTable.Get(2424),
                new XElement(StringTable.Get(24669), Name),
                new XElement("digitGrouping", digitGrouping),
                new XElement("decimalPlaces", decimalPlaces),
                new XElement("negativeNumberFormat", negativeNumberFormat),
                new XElement("dateTimeFormat", dateTimeFormat));
        }
    }
}
