using DBClassLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using helpers_extensions;
using System.Windows.Controls;
using mainAppWindow;


namespace A
{
    public class qsQuery
    {
        public qsQuery() {
            GUID = StringTable.Get(54078) + Guid.NewGuid().ToString();
        }

        public qsQuery(XElement element) {
            Name = (string)element.Element(StringTable.Get(596));
            GUID  = (string)element.Element(StringTable.Get(53995));
            boxGUID = (string)element.Element(StringTable.Get(6571));
            queryStr = (string)element.Element(StringTable.Get(54010));
        }

        private string _name;
        public string Name {
            get { return _name; }
            set { _name = value; }
        }

        private string _GUID;
        public string GUID {
            get { return _GUID; }
            set { _GUID = value; }
        }

        private string _boxGUID;
        public string boxGUID {
            get { return _boxGUID; }
            set { _boxGUID = value; }
        }

        private string _queryStr;
        public string queryStr {
            get { return _queryStr; }
            set { _queryStr = value; }
        }

        public XElement serialize() {
            XElement element = new XElement(StringTable.Get(2492),
                    new XElement(StringTable.Get(596), Name),
                    new XElement(StringTable.Get(53995), GUID),
                    new XElement(StringTable.Get(6571), boxGUID),
                    new XElement(StringTable.Get(54010), queryStr)
                    );
            return element;
        }

        public TreeViewItem createNodeFromString(string type, string name, string queryStr, qsProject project, mainProject actions) {
            this.Name = name;
            
            this.queryStr = Regex.Replace(queryStr, StringTable.Get(19964), StringTable.Get(8317));

            string whereStr = this.queryStr.getStrBetweenTagsNoCase(StringTable.Get(54027), StringTable.Get(54042), false);
            char[] ca = whereStr.ToCharArray();

            var tempList = new List<string>();
            bool isOther = false;
            string tempStr = "";
            string selStr = "";
            string returnStr = "";
            int inten = 0;
            int i = 0;



            foreach (char c in ca) {
                bool newStr = false;
                switch (c) {
                    case '(':
                        inten++;
                        isOther = true;
                        break;
                    case ')':
                        inten--;
                        break;
                    case ',':
                        newStr = true;
                        break;
                    case '.':
                        isOther = true;
                        break;
                }

                if (newStr && inten == 0) {
                    tempStr = Regex.Replace(tempStr, StringTable.Get(19964), StringTable.Get(8317)).Trim();
                    selStr = "";

                    if (isOther) {
                        if (!tempStr.Contains(StringTable.Get(27669),StringComparison.OrdinalIgnoreCase)) {
                            selStr = StringTable.Get(54055) + i.ToString() + StringTable.Get(27678);
                            i++;
                        }
                    }
                    tempList.Add(tempStr + selStr);
                    returnStr += tempList.Last() + StringTable.Get(5791);
                    tempStr = "";
                    isOther = false;
                    continue;
                }
                tempStr = tempStr + c;
            }

            selStr = "";
            if (isOther) {
                if (!tempStr.Contains(StringTable.Get(27669), StringComparison.OrdinalIgnoreCase)) {
                    selStr = StringTable.Get(54055) + i.ToString() + StringTable.Get(27678);
                }
            }
            tempList.Add(Regex.Replace(tempStr, StringTable.Get(19964), StringTable.Get(8317)).Trim() + selStr);

            this.queryStr = this.queryStr.Replace(whereStr, StringTable.Get(8317) + returnStr + tempList.Last() + StringTable.Get(8317));
            this.queryStr = this.queryStr.Replace(StringTable.Get(6195), StringTable.Get(29150));

            TreeViewItem retItem = new TreeViewItem();

            if (type == StringTable.Get(2649)) {
                var queryBoxElement = createProject.createBox(tempList, StringTable.Get(2649), Name, GUID);
                var itemDefaultElement = new XElement(createProject.createBoxItem(StringTable.Get(2528), false, false));
                itemDefaultElement.Element(StringTable.Get(718)).Value = StringTable.Get(23598);
                queryBoxElement.Element(StringTable.Get(7055)).Add(itemDefaultElement);
                var queryBox = new QueryBox(queryBoxElement, project);
                boxGUID = queryBox.GUID;

                project.dbQueries.Add(this);
                project.boxes.Add(queryBox);

                var queryBoxHeader = new mainAppWindow.treeItemQueryBox(project, actions);
                queryBoxHeader.DataContext = queryBox;
                retItem.Header = queryBoxHeader;

                retItem.Tag = queryBox.GUID;
                queryBox.boxNode = retItem;
                
                retItem.Selected += actions.trvBox_Selected;
                
                foreach (qsItem item in queryBox.items) {
                    
                    var itemHeaderS = new treeItemItem();
                    itemHeaderS.DataContext = item;
                    var newItemS = new TreeViewItem();
                    newItemS.Header = itemHeaderS;
                    TreeViewItem treeNodeS = newItemS;
                    treeNodeS.Selected += actions.trvItem_Selected;
                    int index = retItem.Items.Add(treeNodeS);
                }
            }

            else {
                var queryBoxElement = mainAppWindow.createProject.createBox(tempList, StringTable.Get(2660), Name, GUID);
                var queryBox = new QueryDetailBox(queryBoxElement, project);
                boxGUID = queryBox.GUID;

                project.dbQueries.Add(this);
                project.boxes.Add(queryBox);

                var dQueryBoxHeader = new mainAppWindow.treeItemQueryDetailBox(project, actions);
                dQueryBoxHeader.DataContext = queryBox;
                retItem.Header = dQueryBoxHeader;
 
                retItem.Tag = queryBox.GUID;
                queryBox.boxNode = retItem;

                retItem.Selected += actions.trvBox_Selected;

                foreach (qsItem item in queryBox.items) {
                    var itemHeaderD = new treeItemItem();
                    itemHeaderD.DataContext = item;
                    var newItemD = new TreeViewItem();
                    newItemD.Header = itemHeaderD;
                    TreeViewItem treeNodeD = newItemD;
                    treeNodeD.Selected += actions.trvItem_Selected;
                    int index = retItem.Items.Add(treeNodeD);
                }
            }
            return retItem;
        }
    }
}
