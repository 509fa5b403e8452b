using DBClassLibrary;
using mainAppWindow;
using System.Xml.Linq;

namespace A
{
    // the boxes qsProject.loadInterfaces, qsQuery, treeItemMenus and treeItemSignins create by type; each writes itself through the project's LanguageBase
    internal class DataBox : qsBox, IBoxLayout    // Data box
    {
        public DataBox(XElement element, dbTable table, qsProject project) : base(element, table.GUID, project)
        {
            allowedToDrop = true;
            loadItems(element, table.genericDatasetList);
            searchkeyItem();
        }
        public override void saveLayouts(string name, pageDivBox divBox)
        {
            if (divBox.displayAsTable)
                theProject.language.getdbTableDataBox(this, name, divBox);
            else
                theProject.language.getdbCardDataBox(this, name, divBox);
        }
    }

    internal class AddBox : qsBox, IBoxLayout    // Add box
    {
        public AddBox(XElement element, dbTable table, qsProject project) : base(element, table.GUID, project)
        {
            allowedToDrop = true;
            loadItems(element, table.genericDatasetList);
            searchkeyItem();
        }
        public override void saveLayouts(string name, pageDivBox divBox)
        {
            theProject.language.getAddEditBox(this);
            if (divBox.box == null)    // the add-box editor's preview; on a page the box keeps its own style
                theProject.language.generateEditorConfigBox(this);
        }
    }

    internal class EditBox : AddBox    // Edit box: generated as the add box is (getAddEditBox)
    {
        public EditBox(XElement element, dbTable table, qsProject project) : base(element, table, project)
        {
        }
    }

    internal class DetailBox : qsBox, IBoxLayout    // Detail box
    {
        public DetailBox(XElement element, dbTable table, qsProject project) : base(element, table.GUID, project)
        {
            allowedToDrop = true;
            loadItems(element, table.genericDatasetList);
            searchkeyItem();
        }
        public override void saveLayouts(string name, pageDivBox divBox)
        {
            theProject.language.getDetailBox(this, name, divBox);
        }
    }

    internal class QueryBox : qsBox, IBoxLayout    // Query box
    {
        public QueryBox(XElement element, qsProject project) : base(element, project)
        {
            allowedToDrop = true;
            loadItems(element, null);
        }
        public override void saveLayouts(string name, pageDivBox divBox)
        {
            if (divBox.displayAsTable)
                theProject.language.getdbQueryDataBox(this, name, divBox);
            else
                theProject.language.getdbQueryCardDataBox(this, name, divBox);
        }
    }

    internal class QueryDetailBox : qsBox, IBoxLayout    // QueryDetail box
    {
        public QueryDetailBox(XElement element, qsProject project) : base(element, project)
        {
            allowedToDrop = true;
            loadItems(element, null);
        }
        public override void saveLayouts(string name, pageDivBox divBox)
        {
            theProject.language.getQueryDetailBox(this, name, divBox);
        }
    }

    internal class MenuBox : qsBox, IBoxLayout    // Menu box
    {
        public MenuBox(XElement element, qsProject project) : base(element, project)
        {
            allowedToDrop = true;
            loadItems(element, null);
        }
        public override void saveLayouts(string name, pageDivBox divBox)
        {
            theProject.language.getMenuBox(this, name, divBox);
        }
    }

    internal class SigninBox : qsBox, IBoxLayout    // Signin box
    {
        public SigninBox(XElement element, qsProject project) : base(element, project)
        {
            allowedToDrop = true;
            loadItems(element, null);
        }
        public void applySetup(signinSetup setup)
        {
            signinTable = setup.table;
            signinUserCol = setup.userCol;
            signinPasswordCol = setup.passCol;
            signinSecureCol = setup.secureCol;
            signinEncodedMD5 = setup.MD5encoded;
            signinPage = setup.signinPage;
            signoutPage = setup.signoutPage;
        }
        public override void saveLayouts(string name, pageDivBox divBox)
        {
            theProject.language.getSigninBox(this, name, divBox);
        }
    }

    internal class ViewDataBox : qsBox, IBoxLayout    // Data box on a database view
    {
        public ViewDataBox(XElement element, dbView view, qsProject project) : base(element, project)
        {
            allowedToDrop = true;
            sourceGUID = view.GUID;
            tableName = view.Name;
            tableWrapperDivID = (view.Name + "_DBTable_" + localName).Replace(" ", "_").ToLower();
            loadItems(element, view.genericDatasetList);
            searchkeyItem();
        }
        public override void saveLayouts(string name, pageDivBox divBox)
        {
            if (divBox.displayAsTable)
                theProject.language.getdbTableDataBox(this, name, divBox);
            else
                theProject.language.getdbCardDataBox(this, name, divBox);
        }
    }

    internal class DeleteBox : qsBox, IBoxLayout
    {
        public DeleteBox()
        {
        }
        public DeleteBox(XElement element, dbTable table, qsProject project) : base(element, table.GUID, project)
        {
            allowedToDrop = false;
            CustomCode code = new CustomCode();
            code.CodeType = StringTable.Get(8862);
            code.EventName = StringTable.Get(8875);
            customCode.Add(code);
            foreach (XElement columnElement in element.Descendants(StringTable.Get(7055)).Descendants(StringTable.Get(578)))
            {
                qsItem item = new qsItem(columnElement, this);
                item.dbColumn = table.genericDatasetList.Find(column => column.Name == item.Name);
                if (item.dbColumn == null)
                {
                    project.reloadReset = true;
                }
                else
                {
                    this.items.Add(item);
                }
            }
            searchkeyItem();
        }
        public override void saveLayouts(string name, mainAppWindow.pageDivBox divBox)
        {
            theProject.language.getDeleteBox(this);
        }
        public override void returnLayoutXML(XElement element)
        {
        }
    }
}
