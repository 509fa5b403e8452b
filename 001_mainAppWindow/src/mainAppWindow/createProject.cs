/*
 * Builds the LINQ to XML fragments that describe tables, boxes and items in a project document.
 * createTable and createTableBoxes take a caller-supplied holder element, append generated boxes
 * and a quick selector or table record to named child containers, and return the same holder. The
 * box builders give each element a fresh GUID and fill in fixed default settings. Their item lists
 * come either from a database table's columns or from a list of names. Items are built by
 * createItem, with literal tag names, or by createBoxItem, with tag names read from StringTable,
 * and createBox numbers its items by position.
 */
namespace mainAppWindow
{
    using A;
    using DBClassLibrary;
    using helpers_extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Holds a name and seven flags, one per box kind, all true until a caller clears them.
    /// </summary>
    public class tableBoxes
    {
        public tableBoxes(string name)
        {
            this.name = name;
            this.allBox = true;
            this.dataBox = true;
            this.addBox = true;
            this.editBox = true;
            this.detailBox = true;
            this.searchBox = true;
            this.deleteBox = true;
        }

        public string name { get; set; }
        public bool allBox { get; set; }
        public bool dataBox { get; set; }
        public bool addBox { get; set; }
        public bool editBox { get; set; }
        public bool detailBox { get; set; }
        public bool searchBox { get; set; }
        public bool deleteBox { get; set; }
    }

    /// <summary>
    /// Holds a name and a single data flag, which starts as true.
    /// </summary>
    public class viewBoxes
    {
        public viewBoxes(string name)
        {
            this.name = name;
            this.dataBox = true;
        }

        public string name { get; set; }
        public bool dataBox { get; set; }
    }

    public static class createProject
    {
        
        /// <summary>
        /// Adds a quick selector, an all-items box and three more boxes (data, delete, edit) for
        /// one table to Holder. Holder must already have menuContainer and qsContainer children;
        /// XElement.Element returns null otherwise and the Add calls throw NullReferenceException.
        /// The quick selector is appended last so that by then it holds the controlGUID of every
        /// box: the all-items ID here, then one more from each createBoxtable call.
        /// </summary>
        public static XElement createTable(XElement Holder, string tableName, DBClassLibrary.dataBaseTable genericTable)
        {
            //Create the QS element
            string qsIDBase = "qs";

            // This ID is also the dateTimeGUID of every box built for this table, which ties the
            // boxes back to this quick selector.
            string QSElementID = qsIDBase + Guid.NewGuid().ToString();

            XElement qsEl = new XElement("quickSelector");
            qsEl.Add(new XElement("titleText", tableName));
            qsEl.Add(new XElement("pageGUID", QSElementID));
            //create the all items control ID as a GUID
            string dbIDBase = "db";
            // Written both into the quick selector and into the all-items box, so the two refer to
            // the same control.
            string allItemsID = dbIDBase + Guid.NewGuid().ToString();
            qsEl.Add(new XElement("controlGUID", allItemsID));


            //Create XML for All Item Box
            XElement allItemsTable = new XElement("menuControl");
            allItemsTable.Add(new XAttribute("type", "allItems"));
            allItemsTable.Add(new XElement("titleText", "All Items"));
            allItemsTable.Add(new XElement("controlGUID", allItemsID));
            allItemsTable.Add(new XElement("dateTimeGUID", QSElementID));
            allItemsTable.Add(new XElement("imageURL", ""));
            allItemsTable.Add(new XElement("hyperLink", "False"));
            allItemsTable.Add(new XElement("sourceURL", ""));
            allItemsTable.Add(new XElement("target", "False"));
            allItemsTable.Add(new XElement("cssClass", tableName));
            allItemsTable.Add(new XElement("boxContainer",
                new XElement("dataBox", "True"),
                new XElement("hasRelation", "False"),
                new XElement("pageGUID", "DynamicPage_"),
                new XElement("displayResults", false),
                new XElement("addToResultLimit", false),
                new XElement("displayBox", true),
                new XElement("controlGUID", "9a28aa02-78bc-4d3f-8390-dc3c44897d9d"),
                new XElement("displayFunction", "Standard")
                ));

            // items
            XElement items = createItems(genericTable);

            // These six extra items are not columns: dbColType false gives them type oCol and
            // displayitem false. Names with a space, such as View Button, get itemid unknownItem
            // from createItem, while Date keeps Date.
            items.Add(new XElement(createItem("Display ID", false, false)));
            items.Add(new XElement(createItem("Date", false, false)));
            items.Add(new XElement(createItem("Title", false, false)));
            items.Add(new XElement(createItem("Summary", false, false)));
            items.Add(new XElement(createItem("View Button", false, false)));
            items.Add(new XElement(createItem("Ajax Button", false, false)));

            allItemsTable.Add(new XElement(items));

            Holder.Element("menuContainer").Add(allItemsTable);


            // added all boxes
            //data box
            Holder.Element("menuContainer").Add(createBoxtable(genericTable, qsEl, "dataBox", "Box Title Variable", QSElementID));
            // Each createBoxtable call also appends the new box's controlGUID to qsEl, so the
            // selector ends up listing four control IDs in this order: all items, data, delete,
            // edit.
            Holder.Element("menuContainer").Add(createBoxtable(genericTable, qsEl, "deleteBox", "Delete Item", QSElementID));
            Holder.Element("menuContainer").Add(createBoxtable(genericTable, qsEl, "editBox", "Edit Item", QSElementID));
            
            
            Holder.Element("qsContainer").Add(qsEl); // add the qs to the container

            return Holder;
        }

        /// <summary>
        /// Builds one box with an item per column of genericTable. As a side effect it adds the
        /// box's new control ID to quickSelector, so the caller must pass the selector before
        /// storing it. The cssClass is the title with _CSS appended, e.g. Edit Item gives Edit
        /// Item_CSS. Unlike the all-items box, this box carries no boxContainer settings.
        /// </summary>
        public static XElement createBoxtable(DBClassLibrary.dataBaseTable genericTable,XElement quickSelector, string type, string name, string qsElementID)
        {
            string dbIDBase = "db";
            string dbItemID = dbIDBase + Guid.NewGuid().ToString(); // for data box

            quickSelector.Add(new XElement("controlGUID", dbItemID));
                // create new box
                XElement newBox = new XElement("menuControl");
                newBox.Add(new XAttribute("type", type));
                newBox.Add(new XElement("titleText", name));
                newBox.Add(new XElement("controlGUID", dbItemID));
                newBox.Add(new XElement("dateTimeGUID", qsElementID));
                newBox.Add(new XElement("imageURL", ""));
                newBox.Add(new XElement("hyperLink", "False"));
                newBox.Add(new XElement("sourceURL", ""));
                newBox.Add(new XElement("target", "False"));
                newBox.Add(new XElement("hasTable", "editAddTarget"));
                newBox.Add(new XElement("cssClass", name + "_CSS"));
                newBox.Add(new XElement(createItems(genericTable)));

            return newBox;
        }

        /// <summary>
        /// Like createBoxtable, but takes item names as strings, touches no quick selector, uses
        /// the title as cssClass unchanged, and adds the same boxContainer defaults as the
        /// all-items box. Names containing (/ are trimmed by createItems before they become items.
        /// </summary>
        public static XElement createBoxOther(List<string> itemsIn, string type, string name, string qsElementID)
        {
            string dbIDBase = "db";
            string dbItemID = dbIDBase + Guid.NewGuid().ToString(); // for data box

            // create new box
            XElement newBox = new XElement("menuControl");
            newBox.Add(new XAttribute("type", type));
            newBox.Add(new XElement("titleText", name));
            newBox.Add(new XElement("controlGUID", dbItemID));
            newBox.Add(new XElement("dateTimeGUID", qsElementID));
            newBox.Add(new XElement("imageURL", ""));
            newBox.Add(new XElement("hyperLink", "False"));
            newBox.Add(new XElement("sourceURL", ""));
            newBox.Add(new XElement("target", "False"));
            newBox.Add(new XElement("hasTable", "editAddTarget"));
            newBox.Add(new XElement("cssClass", name));
                        newBox.Add(new XElement("boxContainer",
                new XElement("dataBox", "True"),
                new XElement("hasRelation", "False"),
                new XElement("pageGUID", "DynamicPage_"),
                new XElement("displayResults", false),
                new XElement("addToResultLimit", false),
                new XElement("displayBox", true),
                new XElement("controlGUID", "9a28aa02-78bc-4d3f-8390-dc3c44897d9d"),
                new XElement("displayFunction", "Standard")
                ));

                newBox.Add(new XElement(createItems(itemsIn)));

            return newBox;
        }

        /// <summary>
        /// Builds a box with no itemList and no hasTable entry. With no quick selector, its
        /// dateTimeGUID is the type followed by an underscore, e.g. type search gives search_. Its
        /// boxContainer lacks the displayFunction entry that the other builders add.
        /// </summary>
        public static XElement createBoxOther(string type, string name)
        {
            string dbIDBase = "db";
            string dbItemID = dbIDBase + Guid.NewGuid().ToString(); // for data box

            // create new box
            XElement newBox = new XElement("menuControl");
            newBox.Add(new XAttribute("type", type));
            newBox.Add(new XElement("titleText", name));
            newBox.Add(new XElement("controlGUID", dbItemID));
            newBox.Add(new XElement("dateTimeGUID", type + "_"));
            newBox.Add(new XElement("imageURL", ""));
            newBox.Add(new XElement("hyperLink", "False"));
            newBox.Add(new XElement("sourceURL", ""));
            newBox.Add(new XElement("target", "False"));
            newBox.Add(new XElement("cssClass", name));
                        newBox.Add(new XElement("boxContainer",
                new XElement("dataBox", "True"),
                new XElement("hasRelation", "False"),
                new XElement("pageGUID", "DynamicPage_"),
                new XElement("displayResults", false),
                new XElement("addToResultLimit", false),
                new XElement("displayBox", true),
                new XElement("controlGUID", "9a28aa02-78bc-4d3f-8390-dc3c44897d9d")
                ));

            return newBox;
        }

        /// <summary>
        /// Produces one dbCol item per column, in the order genericTable.dataBaseColumns yields
        /// them; an empty column list gives an empty itemList.
        /// </summary>
        public static XElement createItems(DBClassLibrary.dataBaseTable genericTable)
        {
            XElement items = new XElement("itemList");

            foreach (DBClassLibrary.dataBaseColumn itemIn in genericTable.dataBaseColumns)
            {
                items.Add(createItem(itemIn.Name, true, false));
            }
            return items;
        }

        public static XElement createItems(List<string> itemsIn)
        {
            XElement items = new XElement("itemList");

            foreach (string itemIn in itemsIn)
            {
                string item = itemIn;
                // For names holding (/, the text that getStrBetweenTags returns for an empty start
                // tag and (/ as end tag is removed wherever it occurs in the name; other names
                // pass through unchanged.
                if (itemIn.Contains("(/"))
                {
                    item = itemIn.Replace(itemIn.getStrBetweenTags("", "(/",true),"");
                }
                items.Add(createItem(item, true, false));
            }
            return items;
        }

        // the project file's own names (qsProject.loadTables, qsProject.loadInterfaces, qsBox and qsItem read them): a table with its boxes
        public static XElement createTableBoxes(XElement Holder, string tableName, DBClassLibrary.dataBaseTable genericTable, params string[] boxTypes)
        {
            // When no box types are given, the five default types from Constants are used, so a
            // call with only the table arguments still creates a full set of boxes.
            if (boxTypes.Length == 0)
            {
                boxTypes = new string[] { Constants.BOX_TYPE_DATA, Constants.BOX_TYPE_ADD, Constants.BOX_TYPE_EDIT, Constants.BOX_TYPE_DETAIL, Constants.BOX_TYPE_DELETE };
            }
            // Every box for this table uses this GUID as its source, and the table record stores
            // it too, which is how the boxes and the table are linked.
            string tableGUID = Guid.NewGuid().ToString();
            XElement table = new XElement(StringTable.Get(2396),
                new XElement("name", tableName),
                new XElement("theItemGUID", tableGUID));
            List<string> columns = genericTable.dataBaseColumns.Select(c => c.Name).ToList();
            foreach (string type in boxTypes)
            {
                XElement box = createBox(columns, type, type, tableGUID);
                // The table keeps each box's ID, read from the box's child named by
                // StringTable.Get(605), in the same order as boxTypes; the box itself goes into
                // Holder's box container.
                table.Add(new XElement("boxGUID", (string)box.Element(StringTable.Get(605))));
                Holder.Element(StringTable.Get(2465)).Add(box);
            }
            // The table record is added after the loop, once it lists every box. Both containers
            // must already exist under Holder, or the Add calls throw.
            Holder.Element(StringTable.Get(2452)).Add(table);
            return Holder;
        }

        // a box of the given type over a table or query (sourceGUID) with one item per column
        public static XElement createBox(List<string> itemsIn, string type, string name, string sourceGUID)
        {
            XElement box = new XElement(PHPConstants.z_itemsBoxRootTag,
                new XAttribute(PHPConstants.z_typeAttribute, type),
                new XElement(PHPConstants.z_itemNameTag, name),
                new XElement(PHPConstants.z_itemGUIDTag, Guid.NewGuid().ToString()),
                new XElement(PHPConstants.z_itemSourceTag, sourceGUID),
                new XElement(PHPConstants.z_tabCaptionTag, ""),
                new XElement(PHPConstants.z_itemNewTableLayoutTag, "default"),
                new XElement(PHPConstants.z_itemNewCardLayoutTag, "default"),
                new XElement(PHPConstants.z_viewPagerTag,
                    new XElement(PHPConstants.z_pagerPlacementTag, "bottom"),
                    new XElement(PHPConstants.z_pagerAlignmentTag, PHPConstants.z_defaultPagerAlignment),
                    new XElement(PHPConstants.z_pagerStyleTag, PHPConstants.z_defaultPagerStyle),
                    new XElement(PHPConstants.z_pagerMidRangeTag, "5"),
                    new XElement(PHPConstants.z_pagerItemsPerPageTag, false),
                    new XElement(PHPConstants.z_pagerJumpMenuTag, false),
                    new XElement(PHPConstants.z_pagerShowAllTag, false),
                    new XElement(PHPConstants.z_pagerValuesTag, "10,20,50"),
                    new XElement(PHPConstants.z_pagerDefaultTag, "10"),
                    new XElement(PHPConstants.z_pagerNextTxtTag, "Next"),
                    new XElement(PHPConstants.z_pagerPreTxtTag, "Prev")));
            XElement items = new XElement(PHPConstants.z_itemsTag);
            int index = 0;
            foreach (string itemIn in itemsIn)
            {
                // Same trimming as createItems(List): names holding (/ lose the text
                // getStrBetweenTags returns before that marker.
                string item = itemIn.Contains("(/") ? itemIn.Replace(itemIn.getStrBetweenTags("", "(/", true), "") : itemIn;
                XElement itemXml = createBoxItem(item, true, false);
                // createBoxItem starts every item at 0 in this element. Overwriting it with a
                // running index numbers the items by position, so columns ID, Name and Email get
                // 0, 1 and 2.
                itemXml.Element(StringTable.Get(652)).Value = (index++).ToString();
                items.Add(itemXml);
            }
            box.Add(items);
            return box;
        }

        /// <summary>
        /// Shorthand for a box with no items and an empty source GUID.
        /// </summary>
        public static XElement createBox(string type, string name)
        {
            return createBox(new List<string>(), type, name, "");
        }

        // an item as qsItem reads it (a text item showing a column, or a non-column item)
        public static XElement createBoxItem(string Name, bool dbColType, bool isUserItem)
        {
            Name = Name.Replace("(dis)", "");
            return new XElement(StringTable.Get(578),
                new XAttribute(StringTable.Get(587), StringTable.Get(126)),
                new XElement(StringTable.Get(596), Name),
                new XElement(StringTable.Get(605), Guid.NewGuid().ToString()),
                new XElement(StringTable.Get(614), Name),
                new XElement(StringTable.Get(637), Name.Replace(" ", "_")),
                new XElement(StringTable.Get(652), 0),
                new XElement(StringTable.Get(663), dbColType),
                new XElement(StringTable.Get(682), isUserItem),
                new XElement(StringTable.Get(718), true),
                new XElement(StringTable.Get(549), ""),
                new XElement(StringTable.Get(750), false),
                new XElement(StringTable.Get(775), false),
                new XElement(StringTable.Get(804), ""),
                new XElement(StringTable.Get(928),
                    new XElement(StringTable.Get(945), 0),
                    new XElement(StringTable.Get(6835), "")));
        }

        /// <summary>
        /// Strips (dis) markers, then uses the name as titleText and databasecolumn. itemid keeps
        /// the name only when it has no space; otherwise it becomes unknownItem, so First Name(dis)
        /// gives title First Name and itemid unknownItem.
        /// </summary>
        public static XElement createItem(string Name, bool dbColType, bool isUserItem)
        {
            Name = Name.Replace("(dis)", "");
            string newName = Name;

            if (Name.Contains(" "))
            {
                newName = "unknownItem";
            }

            string itemGUID = Guid.NewGuid().ToString();
            string newDbColType = "dbCol";
            // dbColType sets both the type attribute (dbCol or oCol) and displayitem, so
            // non-column items start with displayitem false.
            if (!dbColType)
            {
                newDbColType = "oCol";
            }
            XElement newItem = new XElement("item",
                new XAttribute("type", newDbColType),
                new XElement("titleText", Name),
                new XElement("itemGUID", itemGUID),
                new XElement("itemid", newName),
                new XElement("databasecolumn", Name),
                new XElement("previewlimit", 0),
                new XElement("displayitem", dbColType),
                new XElement("useritem", isUserItem),
                new XElement("skipitem", false),
                new XElement("visable", true),
                new XElement("selecteddata", new XCData("")),
                new XElement("skipondetails", false),
                new XElement("useByFilter", false),
                new XElement("selectedvalue", ""),
                new XElement("datasetProp",
                new XElement("isDropDown", false),
                new XElement("isAggragate", false),
                new XElement("datasetmapper", ""),
                new XElement("relkey", "")),
                new XElement("resetStatus",
                new XElement("canReset", 0),
                new XElement("resetType", "none"),
                new XElement("useColor", false)));
            return newItem;
        }
    }
}
