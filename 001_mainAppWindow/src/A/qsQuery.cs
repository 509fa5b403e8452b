/*
 * Holds one stored database query (its name, its own GUID, the GUID of the box built from it, and
 * the query text) and turns raw query text into a project box with a tree node. The XElement
 * constructor and serialize use the same four child element names, so a serialized query reloads
 * with the same fields. createNodeFromString cleans the text and splits its column list into
 * columns. It gives generated aliases to expression columns and rewrites the text. It then builds
 * a QueryBox or a QueryDetailBox, adds the query and the box to the project, and returns a tree
 * node wired to the main window's selection handlers.
 */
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
        /// <summary>
        /// A new query gets a GUID made of a fixed table prefix plus Guid.NewGuid, and
        /// createNodeFromString passes this GUID into createBox.
        /// </summary>
        public qsQuery() {
            GUID = StringTable.Get(54078) + Guid.NewGuid().ToString();
        }

        /// <summary>
        /// A missing child element leaves its field null, because the explicit string cast of a
        /// null XElement gives null.
        /// </summary>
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

        /// <summary>
        /// Overwrites Name and queryStr, and later boxGUID. type picks the box kind: one table
        /// value gives a QueryBox with a default item, and any other value gives a QueryDetailBox.
        /// </summary>
        public TreeViewItem createNodeFromString(string type, string name, string queryStr, qsProject project, mainProject actions) {
            this.Name = name;
            
            this.queryStr = Regex.Replace(queryStr, StringTable.Get(19964), StringTable.Get(8317));

            string columnsStr = this.queryStr.getStrBetweenTagsNoCase(StringTable.Get(54027), StringTable.Get(54042), false);
            char[] chars = columnsStr.ToCharArray();

            var columns = new List<string>();
            bool isExpression = false;
            string column = "";
            string alias = "";
            string joinedColumns = "";
            // depth counts open parentheses so that commas inside a call do not end a column. i
            // numbers the generated aliases.
            int depth = 0;
            int i = 0;



            // Example: for "a, count(x,y), t.b" the first top-level comma ends a, which gets no
            // alias. The comma inside count(x,y) is kept because depth is 1. The next top-level
            // comma ends count(x,y), an expression, which gets alias number 0. t.b is finished
            // after the loop and gets number 1 because of its dot. Parentheses are copied into the
            // column; only top-level commas are dropped.
            foreach (char c in chars) {
                bool isComma = false;
                switch (c) {
                    case '(':
                        depth++;
                        isExpression = true;
                        break;
                    case ')':
                        depth--;
                        break;
                    case ',':
                        isComma = true;
                        break;
                    case '.':
                        isExpression = true;
                        break;
                }

                // A column counts as an expression if it holds a parenthesis or a dot. It gets an
                // alias only if it does not already contain the alias marker, checked ignoring
                // case.
                if (isComma && depth == 0) {
                    column = Regex.Replace(column, StringTable.Get(19964), StringTable.Get(8317)).Trim();
                    alias = "";

                    if (isExpression) {
                        if (!column.Contains(StringTable.Get(27669),StringComparison.OrdinalIgnoreCase)) {
                            alias = StringTable.Get(54055) + i.ToString() + StringTable.Get(27678);
                            i++;
                        }
                    }
                    columns.Add(column + alias);
                    // joinedColumns collects every column except the last, each followed by the
                    // separator entry, so the last column is joined on separately after the loop.
                    joinedColumns += columns.Last() + StringTable.Get(5791);
                    column = "";
                    isExpression = false;
                    continue;
                }
                column = column + c;
            }

            // The last column has no trailing comma, so it is finished here under the same rules,
            // and i is not advanced. An empty column list still yields one empty column.
            alias = "";
            if (isExpression) {
                if (!column.Contains(StringTable.Get(27669), StringComparison.OrdinalIgnoreCase)) {
                    alias = StringTable.Get(54055) + i.ToString() + StringTable.Get(27678);
                }
            }
            columns.Add(Regex.Replace(column, StringTable.Get(19964), StringTable.Get(8317)).Trim() + alias);

            // Replaces the original column text with the rebuilt, aliased list, framed on both
            // sides by the replacement entry, then applies one more fixed replacement to the whole
            // query.
            this.queryStr = this.queryStr.Replace(columnsStr, StringTable.Get(8317) + joinedColumns + columns.Last() + StringTable.Get(8317));
            this.queryStr = this.queryStr.Replace(StringTable.Get(6195), StringTable.Get(29150));

            TreeViewItem treeNode = new TreeViewItem();

            if (type == StringTable.Get(2649)) {
                // The default item is added to the box element before QueryBox is built, so it is
                // part of the element the constructor receives.
                var queryBoxElement = createProject.createBox(columns, StringTable.Get(2649), Name, GUID);
                var itemDefaultElement = new XElement(createProject.createBoxItem(StringTable.Get(2528), false, false));
                itemDefaultElement.Element(StringTable.Get(718)).Value = StringTable.Get(23598);
                queryBoxElement.Element(StringTable.Get(7055)).Add(itemDefaultElement);
                var queryBox = new QueryBox(queryBoxElement, project);
                boxGUID = queryBox.GUID;

                project.dbQueries.Add(this);
                project.boxes.Add(queryBox);

                var queryBoxHeader = new mainAppWindow.treeItemQueryBox(project, actions);
                queryBoxHeader.DataContext = queryBox;
                treeNode.Header = queryBoxHeader;

                // Tag holds the box GUID and boxNode points back to this node, so the node and the
                // box can each reach the other.
                treeNode.Tag = queryBox.GUID;
                queryBox.boxNode = treeNode;
                
                treeNode.Selected += actions.trvBox_Selected;
                
                foreach (qsItem item in queryBox.items) {
                    
                    var itemHeader = new treeItemItem();
                    itemHeader.DataContext = item;
                    var itemNode = new TreeViewItem();
                    itemNode.Header = itemHeader;
                    itemNode.Selected += actions.trvItem_Selected;
                    treeNode.Items.Add(itemNode);
                }
            }

            else {
                // Follows the same steps as the other branch, but builds a QueryDetailBox with a
                // different box type entry and no default item.
                var queryBoxElement = mainAppWindow.createProject.createBox(columns, StringTable.Get(2660), Name, GUID);
                var queryBox = new QueryDetailBox(queryBoxElement, project);
                boxGUID = queryBox.GUID;

                project.dbQueries.Add(this);
                project.boxes.Add(queryBox);

                var queryDetailBoxHeader = new mainAppWindow.treeItemQueryDetailBox(project, actions);
                queryDetailBoxHeader.DataContext = queryBox;
                treeNode.Header = queryDetailBoxHeader;
 
                treeNode.Tag = queryBox.GUID;
                queryBox.boxNode = treeNode;

                treeNode.Selected += actions.trvBox_Selected;

                foreach (qsItem item in queryBox.items) {
                    var itemHeader = new treeItemItem();
                    itemHeader.DataContext = item;
                    var itemNode = new TreeViewItem();
                    itemNode.Header = itemHeader;
                    itemNode.Selected += actions.trvItem_Selected;
                    treeNode.Items.Add(itemNode);
                }
            }
            return treeNode;
        }
    }
}
