/*
 * Holds table and view metadata read from and written to XML: a name, a GUID, and the GUIDs of
 * boxes that use the table or view. dbTable also carries two column and dataset lists, one written
 * by saveTable and one by getTableDataSetXML. dbView reuses the same fields but reads and writes a
 * viewGUID element and saves no datasets. LanguageBase declares the per-box code generators that
 * each output language must implement, plus two preview path properties.
 */
using A;
using System.Collections.Generic;
using System.Xml.Linq;

using DBClassLibrary;

namespace mainAppWindow
{
    public class dbTable
    {
		/// <summary>
		/// Written into the datasets element by saveTable; the XML constructor does not refill it,
		/// so it starts empty after loading.
		/// </summary>
		public List<dataSetClass> tableDataSetList = new List<dataSetClass>();
		/// <summary>
		/// Source of the column elements emitted by getTableDataSetXML.
		/// </summary>
		public List<dataBaseColumn> genericDatasetList = new List<dataBaseColumn>();

        public dbTable()
        { }

        /// <summary>
        /// A missing name or theItemGUID element casts to null. uniqueName derives from Name, so
        /// "orders" gives "orders_DBTable_". boxGUID elements are collected at any depth, in
        /// document order, with duplicates kept.
        /// </summary>
        public dbTable(XElement XMLTable)
        {
            Name = (string)XMLTable.Element("name");
			uniqueName = Name + "_DBTable_";
            GUID = (string)XMLTable.Element("theItemGUID");
            var boxGUIDs = XMLTable.Descendants("boxGUID");
            foreach (XElement el in boxGUIDs)
            {
                dbTableBoxGUIDs.Add(el.Value);
            }
        }

        private string _name;
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
		
		private string _uniqueName;
        public string uniqueName
        {
            get { return _uniqueName; }
            set { _uniqueName = value; }
        }
		
        private string _GUID;
        public string GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }
		
		public List<string> dbTableBoxGUIDs = new List<string>();
        
		/// <summary>
		/// Writes name, theItemGUID, the datasets element and then each boxGUID; uniqueName is not
		/// saved and is rebuilt from name on load.
		/// </summary>
		public XElement saveTable()
        {
            XElement dataSets = new XElement(StringTable.Get(2407));
            foreach (var ds in tableDataSetList)
            {
                dataSets.Add(ds.saveDataSet());
            }
            XElement boxEl = new XElement(StringTable.Get(2396),
                new XElement("name", Name),
                new XElement("theItemGUID", GUID));
				boxEl.Add(dataSets);
            foreach (string el in dbTableBoxGUIDs)
            {
                boxEl.Add(new XElement("boxGUID", el));
            }
            return boxEl;
        }

        public XElement getTableDataSetXML()
        {
            // The element's text is the table Name, followed by one child per generic column.
            XElement dataSetXML = new XElement("tableDataSet", Name);
            foreach (var ds in genericDatasetList)
            {
                dataSetXML.Add(ds.getColumnXML());
            }
            return dataSetXML;
        }
    }
    public class dbView : dbTable    // a view: a table the project only reads, kept in qsProject.dbViews and saved as <view>
    {
        public dbView()
        { }

        /// <summary>
        /// Unlike the dbTable constructor, this leaves uniqueName unset.
        /// </summary>
        public dbView(XElement XMLTable)
        {
            Name = (string)XMLTable.Element("name");
            GUID = (string)XMLTable.Element("viewGUID");
            var boxGUIDs = XMLTable.Descendants("boxGUID");
            foreach (XElement el in boxGUIDs)
            {
                dbTableBoxGUIDs.Add(el.Value);
            }
        }

        /// <summary>
        /// Saves only name, viewGUID and box GUIDs, which matches what the dbView constructor reads
        /// back.
        /// </summary>
        public XElement saveView()
        {
            XElement boxEl = new XElement(StringTable.Get(2483),
                new XElement("name", Name),
                new XElement("viewGUID", GUID));
            foreach (string el in dbTableBoxGUIDs)
            {
                boxEl.Add(new XElement("boxGUID", el));
            }
            return boxEl;
        }
    }
	
	/// <summary>
	/// Each subclass supplies the generators for one output language; the preview folder and editor
	/// path are stored without validation.
	/// </summary>
	public abstract class LanguageBase
    {
        public abstract void getdbTableDataBox(qsBox box, string pageName, pageDivBox divBox);
        public abstract void getdbTableChildDataBox(qsBox box, string pageName);

        private string _previewProjectFolder;
        public string previewProjectFolder
        {
            get { return _previewProjectFolder; }
            set { _previewProjectFolder = value; }
        }

        private string _previewEditorPath;
        public string previewEditorPath
        {
            get { return _previewEditorPath; }
            set { _previewEditorPath = value; }
        }

        public abstract void getdbQueryDataBox(qsBox box, string pageName, pageDivBox divBox);
        public abstract void getdbCardDataBox(qsBox box, string pageName, pageDivBox divBox);
        public abstract void getdbQueryCardDataBox(qsBox box, string pageName, pageDivBox divBox);
        public abstract void getAddEditBox(qsBox box);
        public abstract void generateEditorConfigBox(qsBox box);
        public abstract void getDeleteBox(qsBox box);
        public abstract void getDetailBox(qsBox box, string pageName, pageDivBox divBox);
        public abstract void getQueryDetailBox(qsBox box, string pageName, pageDivBox divBox);
        public abstract void generateConfigFile(XElement conn, string outPHPfile, bool withEditor);
        public abstract void getMenuBox(qsBox box, string pageName, pageDivBox divBox);
        public abstract void getSigninBox(qsBox box, string pageName, pageDivBox divBox);
    }
}
