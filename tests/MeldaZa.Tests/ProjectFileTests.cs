using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using A;
using DBClassLibrary;
using mainAppWindow;
using Xunit;

namespace MeldaZa.Tests
{
	// a saved project loads back with nothing lost: each part written by the program's own writer, in the file laid out as
	// qsProject.saveProject lays it out, read back by the reader qsProject.loadProject hands it to (qsProject's own loaders, run on a project whose
	// constructor did not run: it makes a WebBrowser; saveProject/loadProject show WPF message boxes, so they cannot run here)
	public class ProjectFileTests
	{
		// a project as loadProject leaves it before its loaders run
		static qsProject project(DataBaseBase database)
		{
			qsProject p = (qsProject)RuntimeHelpers.GetUninitializedObject(typeof(qsProject));
			p.projectDb = database;
			p.boxes = new List<qsBox>();
			p.dbTables = new List<dbTable>();
			p.dbViews = new List<dbView>();
			p.dbQueries = new List<qsQuery>();
			p.extObjects = new List<extObject>();
			p.plugIns = new List<qsPlugIn>();
			p.groups = new List<qsGroup>();
			return p;
		}

		// the database as MySQLdb.buildGenericDatabase leaves it
		static MySQLdb database(dataBaseTable[] tables, params dataBaseTable[] views)
		{
			MySQLdb db = new MySQLdb();
			db.genericDb.dataBaseTables.AddRange(tables);
			db.genericDb.dataBaseViews.AddRange(views);
			db.dataBaseList.Add(db.genericDb);
			return db;
		}

		static dataBaseTable dbTableOf(string name, params string[] columns)
		{
			return new dataBaseTable { Name = name, dataBaseColumns = columns.Select(c => new dataBaseColumn { Name = c }).ToList() };
		}

		static MySQLdb shop()
		{
			return database(new[] { dbTableOf("products", "id", "price", "added") }, dbTableOf("cheap_products", "id", "price"));
		}

		// qsProject's loaders in loadProject's order
		static void load(qsProject p, XElement file, params string[] loaders)
		{
			foreach (string loader in loaders)
			{
				typeof(qsProject).GetMethod(loader, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p, new object[] { file });
			}
		}

		// the file qsProject.saveProject writes (its element order and names), written out and read in again as text
		static XElement save(qsProject p)
		{
			XElement file = new XElement(StringTable.Get(4759),
				new XElement(StringTable.Get(596), "shop"),
				new XElement(StringTable.Get(2343), p.groups.Select(g => g.saveGroup())),
				new XElement(StringTable.Get(2452), p.dbTables.Select(t => t.saveTable())),
				new XElement(StringTable.Get(4774), p.dbViews.Select(v => v.saveView())),
				new XElement(StringTable.Get(4785), p.dbQueries.Select(q => q.serialize())),
				new XElement(StringTable.Get(2465), p.boxes.Select(b => b.genXML())),
				p.extObjects.Select(x => x.saveExtObject()));
			return XElement.Parse(file.ToString());
		}

		// one project holding every part that can be made here: table with datasets, view, query, extObject, menu and
		// sign-in boxes, and a group whose page has a div holding the menu box and a plug-in with its settings
		static qsProject savedProject()
		{
			MySQLdb db = shop();
			qsProject p = project(db);
			dbTable table = new dbTable { Name = "products", GUID = "t1" };
			table.dbTableBoxGUIDs.Add("b1");
			foreach (dataBaseColumn column in db.dataBaseList[0].dataBaseTables[0].dataBaseColumns)
			{
				table.tableDataSetList.Add(new dataSetClass(column, table));
			}
			table.tableDataSetList[1].decimalPlaces = "2";
			table.tableDataSetList[1].digitGrouping = ",";
			table.tableDataSetList[2].dateTimeFormat = "%d/%m/%Y";
			p.dbTables.Add(table);
			dbView view = new dbView { Name = "cheap_products", GUID = "v1" };
			view.dbTableBoxGUIDs.Add("b2");
			p.dbViews.Add(view);
			p.dbQueries.Add(new qsQuery { Name = "topSellers", boxGUID = "b3", queryStr = "SELECT id FROM products WHERE price > 10" });
			p.extObjects.Add(new extObject { Name = "gallery", GUID = "x1", ExtObjectType = "imageFolder" });

			MenuBox menu = new MenuBox(createProject.createBox(Constants.BOX_TYPE_MENU, "mainMenu"), p);
			menu.navItems.Add(new navItem { GUID = "n1", parent = PHPConstants.z_root, index = 0, page = "home", title = "Home", HTMLtitle = "Start", URL = "", target = "_self" });
			menu.navItems.Add(new navItem { GUID = "n2", parent = "n1", index = 0, page = "about", title = "About us", HTMLtitle = "", URL = "", target = "_blank" });
			menu.menuOrientation = "vertical";
			SigninBox signin = new SigninBox(createProject.createBox(Constants.BOX_TYPE_SIGNIN, "login"), p);
			signin.applySetup(new signinSetup { table = "users", userCol = "user", passCol = "pass", secureCol = "level", MD5encoded = true, signinPage = "home", signoutPage = "bye" });
			signin.usingResetPassword = true;
			signin.emailSubjectTxt = "Your password";
			signin.emailNotFoundTxt = "No such <b>address</b>";
			QueryBox query = new QueryBox(createProject.createBox(Constants.BOX_TYPE_QUERY, "topSellersBox"), p);
			query.pagerNextTxt = "More";
			query.pagerPageTxt = "Page";
			p.boxes.Add(menu);
			p.boxes.Add(signin);
			p.boxes.Add(query);
			p.plugIns.Add(new qsPlugIn { GUID = "plugin_contact" });

			qsGroup group = new qsGroup(new XElement(StringTable.Get(2356), new XElement(StringTable.Get(596), Constants.GROUP_WEBSITE), new XElement(StringTable.Get(605), "g1")), p);
			qsPage page = new qsPage(p) { Name = "home", templateFileName = "twoColumns", scriptFileName = "webPage_home_layout.html", scriptImageDir = "webPage_home_images", robotsDisallow = true };
			page.readTemplateDivs("<div>[[div:left]]</div><div>[[div:right]]</div>");
			pageDivBox divBox = page.addBox(menu, page.divs[0]);
			divBox.useInpageDetails = true;
			divBox.displayAsTable = false;
			divBox.cardsPerRow = "4";
			divBox.captionOverride = "Menu";
			page.addPlugIn(p.plugIns[0], page.divs[1]).response = new XElement("contactForm", new XElement("email", "me@localhost"));
			group.PageList.Add(page);
			p.groups.Add(group);
			return p;
		}

		[Fact]
		public void TablesViewsQueriesAndExtObjectsLoadBack()
		{
			XElement file = save(savedProject());
			qsProject p = project(shop());
			load(p, file, "loadTables", "loadViews", "loadQueries", "loadExtObjects");

			Assert.False(p.reloadReset);
			dbTable table = Assert.Single(p.dbTables);
			Assert.Equal(("products", "t1", "b1"), (table.Name, table.GUID, Assert.Single(table.dbTableBoxGUIDs)));
			Assert.Equal(new[] { "id", "price", "added" }, table.tableDataSetList.Select(ds => ds.Name));
			Assert.Equal(("2", ","), (table.tableDataSetList[1].decimalPlaces, table.tableDataSetList[1].digitGrouping));
			Assert.Equal("%d/%m/%Y", table.tableDataSetList[2].dateTimeFormat);
			Assert.Equal("0", table.tableDataSetList[0].decimalPlaces);
			dbView view = Assert.Single(p.dbViews);
			Assert.Equal(("cheap_products", "v1", "b2", 2), (view.Name, view.GUID, Assert.Single(view.dbTableBoxGUIDs), view.genericDatasetList.Count));
			qsQuery query = Assert.Single(p.dbQueries);
			Assert.Equal(("topSellers", "b3", "SELECT id FROM products WHERE price > 10"), (query.Name, query.boxGUID, query.queryStr));
			Assert.StartsWith(StringTable.Get(54078), query.GUID);
			extObject ext = Assert.Single(p.extObjects);
			Assert.Equal(("gallery", "x1", "imageFolder"), (ext.Name, ext.GUID, ext.ExtObjectType));
		}

		[Fact]
		public void BoxesAndGroupWithPageDivsAndPlugInSettingsLoadBack()
		{
			qsProject saved = savedProject();
			XElement file = save(saved);
			qsProject p = project(shop());
			p.plugIns.Add(saved.plugIns[0]);
			// loadInterfaces makes a box by its type attribute (its own body shows a WPF message box for unknown types)
			foreach (XElement boxXml in file.Element(StringTable.Get(2465)).Elements(StringTable.Get(2476)))
			{
				string type = (string)boxXml.Attribute(StringTable.Get(587));
				p.boxes.Add(type == StringTable.Get(2683) ? new MenuBox(boxXml, p) : type == Constants.BOX_TYPE_QUERY ? new QueryBox(boxXml, p) : new SigninBox(boxXml, p));
			}
			load(p, file, "loadGroups");

			Assert.False(p.reloadReset);
			qsBox menu = p.boxes[0];
			Assert.Equal((Constants.BOX_TYPE_MENU, "mainMenu", saved.boxes[0].GUID), (menu.BoxType, menu.Name, menu.GUID));
			Assert.Equal("vertical", menu.menuOrientation);
			navItem home = Assert.Single(menu.navItems, n => n.parent == PHPConstants.z_root);
			navItem about = Assert.Single(menu.navItems, n => n.parent == home.GUID);
			Assert.Equal(("home", "Home", "Start", "_self"), (home.page, home.title, home.HTMLtitle, home.target));
			Assert.Equal(("about", "About us", "_blank"), (about.page, about.title, about.target));
			qsBox signin = p.boxes[1];
			Assert.Equal((Constants.BOX_TYPE_SIGNIN, "users", "user", "pass", "level"), (signin.BoxType, signin.signinTable, signin.signinUserCol, signin.signinPasswordCol, signin.signinSecureCol));
			Assert.Equal((true, "home", "bye", true), (signin.signinEncodedMD5, signin.signinPage, signin.signoutPage, signin.usingResetPassword));
			Assert.Equal(("Your password", "No such <b>address</b>"), (signin.emailSubjectTxt, signin.emailNotFoundTxt));
			Assert.Equal(("More", "Prev", "Page"), (p.boxes[2].pagerNextTxt, p.boxes[2].pagerPreTxt, p.boxes[2].pagerPageTxt));

			qsGroup group = Assert.Single(p.groups);
			Assert.Equal((Constants.GROUP_WEBSITE, "g1"), (group.Name, group.GUID));
			qsPage page = Assert.Single(group.PageList);
			qsPage savedPage = saved.groups[0].PageList[0];
			Assert.Equal((savedPage.Name, savedPage.GUID, "twoColumns", "webPage_home_layout.html", "webPage_home_images", true), (page.Name, page.GUID, page.templateFileName, page.scriptFileName, page.scriptImageDir, page.robotsDisallow));
			Assert.Equal(new[] { ("left", 0, true), ("right", 1, true) }, page.divs.Select(d => (d.ID, d.Index, d.Active)));
			pageDivBox divBox = Assert.Single(page.divs[0].divBoxes);
			Assert.Same(menu, divBox.box);
			Assert.Equal((true, false, "4", "Menu", true, true), (divBox.useInpageDetails, divBox.displayAsTable, divBox.cardsPerRow, divBox.captionOverride, divBox.displayFilters, divBox.displaySorting));
			Assert.True(page.containsPlugIn("plugin_contact"));
			pageDivPlugin plugIn = Assert.Single(page.divs[1].divPlugIns);
			Assert.Equal("<contactForm><email>me@localhost</email></contactForm>", plugIn.response.ToString(SaveOptions.DisableFormatting));
		}

		// loadTables and loadViews follow the database: what it lost is dropped (and the project marked to reload), a table
		// it gained gets createProject.createTableBoxes' table and boxes, joined as loadInterfaces finds them (tableGUID)
		[Fact]
		public void LoadTablesAndViewsFollowTheDatabase()
		{
			XElement file = save(savedProject());
			qsProject p = project(database(new[] { dbTableOf("orders", "id", "total") }));
			load(p, file, "loadTables", "loadViews");

			Assert.True(p.reloadReset);
			Assert.Empty(p.dbViews);
			dbTable orders = Assert.Single(p.dbTables);
			Assert.Equal("orders", orders.Name);
			Assert.Equal(new[] { "id", "total" }, orders.tableDataSetList.Select(ds => ds.Name));
			List<XElement> boxes = file.Element(StringTable.Get(2465)).Elements(StringTable.Get(2476))
				.Where(b => (string)b.Element(StringTable.Get(6582)) == orders.GUID).ToList();
			Assert.Equal(new[] { Constants.BOX_TYPE_DATA, Constants.BOX_TYPE_ADD, Constants.BOX_TYPE_EDIT, Constants.BOX_TYPE_DETAIL, Constants.BOX_TYPE_DELETE },
				boxes.Select(b => (string)b.Attribute(StringTable.Get(587))));
			Assert.Equal(orders.dbTableBoxGUIDs, boxes.Select(b => (string)b.Element(StringTable.Get(605))));
			Assert.All(boxes, b => Assert.Equal(new[] { "id", "total" },
				b.Element(StringTable.Get(7055)).Elements(StringTable.Get(578)).Select(i => (string)i.Element(StringTable.Get(596)))));
		}

		// a table box's loader keeps its user items (newUserItem: dbColType and isUserItem, no column); its key stays a column:
		// searchkeyItem takes the key column, else the first column item, never a user item (loadItems cannot run here: qsItem's
		// XML constructor reaches ChangeItemType's MessageBox)
		[Fact]
		public void KeyItemIsNeverAUserItem()
		{
			qsBox box = (qsBox)RuntimeHelpers.GetUninitializedObject(typeof(DataBox));
			qsItem total = new qsItem { Name = "total", GUID = "u1", dbColType = true, isUserItem = true };
			qsItem price = new qsItem { Name = "price", GUID = "i2", dbColType = true, dbColumn = new dataBaseColumn { Name = "price" } };
			qsItem id = new qsItem { Name = "id", GUID = "i1", dbColType = true, dbColumn = new dataBaseColumn { Name = "id", isKey = true } };
			box.items = new List<qsItem> { total, price, id };
			box.searchkeyItem();
			Assert.Equal(("i1", true), (box.keyItemGUID, box.tableHasKey));

			box.items.Remove(id);
			box.searchkeyItem();
			Assert.Equal(("i2", false), (box.keyItemGUID, box.tableHasKey));
		}

		// a div whose box was deleted or whose plug-in is no longer installed loads without it and marks the project to reload
		[Fact]
		public void DivDropsBoxesAndPlugInsThatAreGone()
		{
			XElement file = save(savedProject());
			qsProject p = project(shop());
			load(p, file, "loadGroups");

			Assert.True(p.reloadReset);
			qsPage page = p.groups[0].PageList[0];
			Assert.Equal(2, page.divs.Count);
			Assert.All(page.divs, d => Assert.Empty(d.divBoxes));
			Assert.All(page.divs, d => Assert.Empty(d.divPlugIns));
		}
	}
}
