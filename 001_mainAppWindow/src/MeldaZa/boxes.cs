using DBClassLibrary;
using mainAppWindow;
using System.Xml.Linq;

namespace A
{
    // the boxes I.loadInterfaces, FC, treeItemMenus and treeItemSignins create by type; each writes itself through the project's LanguageBase
    internal class Q : M, N    // Data box
    {
        public Q(XElement element, dbTable table, I project) : base(element, table.GUID, project)
        {
            allowedToDrop = true;
            loadItems(element, table.genericDatasetList);
            searchkeyItem();
        }
        public override void AE(string name, pageDivBox divBox)
        {
            if (divBox.displayAsTable)
                theProject.B.getdbTableDataBox(this, name, divBox);
            else
                theProject.B.getdbCardDataBox(this, name, divBox);
        }
    }

    internal class RB : M, N    // Add box
    {
        public RB(XElement element, dbTable table, I project) : base(element, table.GUID, project)
        {
            allowedToDrop = true;
            loadItems(element, table.genericDatasetList);
            searchkeyItem();
        }
        public override void AE(string name, pageDivBox divBox)
        {
            theProject.B.getAddEditBox(this);
            if (divBox.box == null)    // the add-box editor's preview; on a page the box keeps its own style
                theProject.B.generateEditorConfigBox(this);
        }
    }

    internal class HD : RB    // Edit box: generated as the add box is (getAddEditBox)
    {
        public HD(XElement element, dbTable table, I project) : base(element, table, project)
        {
        }
    }

    internal class FD : M, N    // Detail box
    {
        public FD(XElement element, dbTable table, I project) : base(element, table.GUID, project)
        {
            allowedToDrop = true;
            loadItems(element, table.genericDatasetList);
            searchkeyItem();
        }
        public override void AE(string name, pageDivBox divBox)
        {
            theProject.B.getDetailBox(this, name, divBox);
        }
    }

    internal class PD : M, N    // Query box
    {
        public PD(XElement element, I project) : base(element, project)
        {
            allowedToDrop = true;
            loadItems(element, null);
        }
        public override void AE(string name, pageDivBox divBox)
        {
            if (divBox.displayAsTable)
                theProject.B.getdbQueryDataBox(this, name, divBox);
            else
                theProject.B.getdbQueryCardDataBox(this, name, divBox);
        }
    }

    internal class V : M, N    // QueryDetail box
    {
        public V(XElement element, I project) : base(element, project)
        {
            allowedToDrop = true;
            loadItems(element, null);
        }
        public override void AE(string name, pageDivBox divBox)
        {
            theProject.B.getQueryDetailBox(this, name, divBox);
        }
    }

    internal class ND : M, N    // Menu box
    {
        public ND(XElement element, I project) : base(element, project)
        {
            allowedToDrop = true;
            loadItems(element, null);
        }
        public override void AE(string name, pageDivBox divBox)
        {
            theProject.B.getMenuBox(this, name, divBox);
        }
    }

    internal class OB : M, N    // Signin box
    {
        public OB(XElement element, I project) : base(element, project)
        {
            allowedToDrop = true;
            loadItems(element, null);
        }
        public void QF(signinSetup setup)
        {
            signinTable = setup.table;
            signinUserCol = setup.userCol;
            signinPasswordCol = setup.passCol;
            signinSecureCol = setup.secureCol;
            signinEncodedMD5 = setup.MD5encoded;
            signinPage = setup.signinPage;
            signoutPage = setup.signoutPage;
        }
        public override void AE(string name, pageDivBox divBox)
        {
            theProject.B.getSigninBox(this, name, divBox);
        }
    }

    internal class c : M, N    // Data box on a database view
    {
        public c(XElement element, dbView view, I project) : base(element, project)
        {
            allowedToDrop = true;
            sourceGUID = view.GUID;
            tableName = view.Name;
            tableWrapperDivID = (view.Name + "_DBTable_" + localName).Replace(" ", "_").ToLower();
            loadItems(element, view.genericDatasetList);
            searchkeyItem();
        }
        public override void AE(string name, pageDivBox divBox)
        {
            if (divBox.displayAsTable)
                theProject.B.getdbTableDataBox(this, name, divBox);
            else
                theProject.B.getdbCardDataBox(this, name, divBox);
        }
    }
}
