using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using A;
using DBClassLibrary;
using helpers_extensions;
using mainAppWindow;
using Xunit;

// the test classes share static state (fileDirIO's folders, sitePage): they run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeldaZa.Tests
{
	// what the page builder takes from a plug-in placed in a div, and generator rules whose bodies name no WPF type
	public class SiteGenerationTests
	{
		static string RepoFile(string path)
		{
			string dir = Directory.GetCurrentDirectory();
			while (!File.Exists(Path.Combine(dir, "MeldaZa.sln")))
			{
				dir = Path.GetDirectoryName(dir);
			}
			return Path.Combine(dir, path);
		}

		// a project as loadProject leaves it (its constructor makes the preview's WebBrowser, which does not run here)
		static qsProject NewProject(string root)
		{
			fileDirIO.setDirectories(RepoFile("001_mainAppWindow/defaultFiles"));
			qsProject project = (qsProject)RuntimeHelpers.GetUninitializedObject(typeof(qsProject));
			project.Name = "shop";
			project.publishEXT = ".php";
			project.PreviewDirPath = Path.Combine(root, "preview");
			project.projectDirectory = Path.Combine(root, "project");
			project.smtp = "mail.test";
			project.smtpPort = "25";
			project.localConnectionXML = XElement.Parse("<connection><Host>127.0.0.1</Host><Port>3306</Port><Database>shop</Database><Username>web</Username><Password>pw</Password></connection>");
			project.language = new PHP { previewProjectFolder = project.PreviewDirPath, previewEditorPath = Path.Combine(root, "editor") };
			project.boxes = new System.Collections.Generic.List<qsBox>();
			project.dbViews = new List<dbView>();
			project.groups = new System.Collections.Generic.List<qsGroup> { new qsGroup(new XElement("group",
				new XElement(StringTable.Get(596), Constants.GROUP_WEBSITE), new XElement("page", new XElement(StringTable.Get(596), "home"))), project) };
			return project;
		}

		static string TempDir()
		{
			string dir = Path.Combine(System.AppContext.BaseDirectory, "sites", System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static qsPlugIn PlugIn(string folder, qsProject project)
		{
			qsPlugIn plugIn = new qsPlugIn { pluginXML = XElement.Load(RepoFile(folder + "/plugin.xml")), GUID = "plugin_" + folder };
			typeof(qsPlugIn).GetProperty("theProject", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(plugIn, project);
			return plugIn;
		}

		static MenuBox Menu(qsProject project)
		{
			XElement nav = new XElement(PHPConstants.z_navTag,
				new XElement(PHPConstants.z_navItemPageTag, "about"), new XElement(PHPConstants.z_navItemCaptionTag, "About"),
				new XElement(PHPConstants.z_navItemIndexTag, 1),
				new XElement(PHPConstants.z_navItemChildTag,
					new XElement(PHPConstants.z_navItemPageTag, ""), new XElement(PHPConstants.z_navItemCaptionTag, "Contact"),
					new XElement(PHPConstants.z_navItemIndexTag, 0), new XElement(PHPConstants.z_navItemUrlTag, "contact.php")));
			XElement home = new XElement(PHPConstants.z_navTag,
				new XElement(PHPConstants.z_navItemPageTag, "home"), new XElement(PHPConstants.z_navItemCaptionTag, "Home"),
				new XElement(PHPConstants.z_navItemIndexTag, 0));
			return new MenuBox(new XElement("box", new XAttribute(PHPConstants.z_typeAttribute, Constants.BOX_TYPE_MENU),
				new XElement(PHPConstants.z_itemNameTag, "Top Menu"), new XElement(PHPConstants.z_itemsNavTag, nav, home)), project);
		}

		// an item as the model holds it (its constructor reaches ChangeItemType, whose MessageBox does not run here)
		static qsItem Column(qsBox box, string name, int index)
		{
			qsItem item = new qsItem { Parent = box, GUID = "item_" + name, Name = name, VarName = name, displayName = name.ToUpper(), Index = index, dbColType = true, isUsed = true, itemType = Constants.ITEM_TYPE_READONLY, cascadeItemName = StringTable.Get(12036) };
			item.itemControl = new ReadOnlyField { theItem = item };
			box.items.Add(item);
			return item;
		}

		static void AssertPhpParses(string file)
		{
			Process php = Process.Start(new ProcessStartInfo("php", "-l \"" + file + "\"") { RedirectStandardOutput = true, RedirectStandardError = true });
			string output = php.StandardOutput.ReadToEnd() + php.StandardError.ReadToEnd();
			php.WaitForExit();
			Assert.True(php.ExitCode == 0, output);
		}

		// each plug-in's plugin.xml: the settings saved for the div, or the defaults, land where the page builder reads them
		[Theory]
		[InlineData("003_HelloWorld", "<response><paypal_email>shop@example.test</paypal_email></response>")]
		[InlineData("004_GoogleAnalytics", "<empty/>")]
		[InlineData("006_Controls", "<response><merchant_ID>1234</merchant_ID></response>")]
		[InlineData("007_part", "<empty/>")]
		[InlineData("005_part", "<response><recipient_email_address>owner@example.test</recipient_email_address></response>")]
		public void PlugInOutputGoesToThePlacesItsXmlNames(string folder, string response)
		{
			qsProject project = NewProject(TempDir());
			qsPlugIn plugIn = PlugIn(folder, project);
			sitePage.resetSitePage();
			plugIn.generatePlugin(XElement.Parse(response));
			string output = sitePage.HTML + sitePage.additionalHEAD + sitePage.additionalHTML + sitePage.pluginCSS;
			Assert.DoesNotContain("[[", output);
			switch (folder)
			{
				case "003_HelloWorld":
					Assert.Contains("name=\"business\" value=\"shop@example.test\"", sitePage.HTML);
					break;
				case "004_GoogleAnalytics":
					Assert.Equal("<!-- no google analytics script found -->", sitePage.additionalHEAD);
					break;
				case "006_Controls":
					Assert.Contains("cart.js?mid=1234", sitePage.additionalHEAD);
					Assert.Contains("currency=\"USD\"", sitePage.additionalHEAD);
					Assert.Contains("googlecart-widget", sitePage.HTML);
					Assert.Contains(".google_cart { float: right; }", sitePage.pluginCSS);
					break;
				case "007_part":
					Assert.Equal("", sitePage.HTML);
					Assert.Equal("<!-- no WibiyaToolbar script found -->", sitePage.additionalHTML);
					break;
				case "005_part":
					Assert.Contains("<a href=\"#\" class=\"contact_form_01_link\"", sitePage.HTML);
					string mailer = File.ReadAllText(Path.Combine(project.PreviewDirPath, "contact_form_01.php"));
					Assert.Contains("ini_set(\"SMTP\", \"mail.test\"); ini_set(\"smtp_port\", \"25\");", mailer);
					Assert.Contains("mail('owner@example.test', 'Contact form'", mailer);
					break;
			}
		}

		// a {...} expression keeps its columns whole: round([qty]) reads the row's qty
		[Fact]
		public void ParseExpressionClosesTheColumnsOfABracedExpression()
		{
			string parsed = sitePage.parseExpression("{round([qty])}", "php");
			Assert.Contains("round( $php['qty'])", parsed);
		}

		// a menu box read from the project file lists its items, the children of an item nested under it, the page being built marked
		[Fact]
		public void MenuBoxListsItsItemsNestedAndMarksTheCurrentPage()
		{
			MenuBox menu = Menu(NewProject(TempDir()));
			sitePage.resetSitePage();
			sitePage.pagename = "home";
			new PHP().getMenuBox(menu, "home", new pageDivBox());
			Assert.Equal("<ul class=\"qsMenu \" id=\"top_menu\">"
				+ "<li><a href=\"home.php\" title=\"\" class=\"current\">Home</a></li>"
				+ "<li><a href=\"about.php\" title=\"\">About</a><ul><li><a href=\"contact.php\" title=\"\">Contact</a></li></ul></li></ul>", sitePage.HTML);
		}

		// a sign-in box read from the project file: its layout's form with the settings saved for it, the greeting once signed in,
		// and the page's call that signs in against the box's user table and goes on to the page set for it
		[Fact]
		public void SigninBoxWritesItsLayoutAndThePagesSigninCall()
		{
			qsProject project = NewProject(TempDir());
			XElement login = new XElement(PHPConstants.z_itemLoginTag,
				new XElement(PHPConstants.z_loginUserFileTag, "users"), new XElement(PHPConstants.z_loginUserNameTag, "user"),
				new XElement(PHPConstants.z_loginPasswordTag, "pass"), new XElement(PHPConstants.z_loginSecureTag, "level"),
				new XElement(PHPConstants.z_loginEncodedMD5Tag, true), new XElement(PHPConstants.z_loginOntoPage, "home"),
				new XElement(PHPConstants.z_loginOutPage, StringTable.Get(20833)), new XElement(PHPConstants.z_loginUsePasswordReset, false),
				new XElement(PHPConstants.z_loginEmailHTMLTxt, false),
				new XElement(PHPConstants.z_optTag, new XElement(PHPConstants.z_optTagTag, "button_text"), new XElement(PHPConstants.z_optParamTag, "Log in")));
			SigninBox signin = new SigninBox(new XElement("box", new XAttribute(PHPConstants.z_typeAttribute, Constants.BOX_TYPE_SIGNIN),
				new XElement(PHPConstants.z_itemNameTag, "members"), login), project);
			sitePage.resetSitePage();
			new PHP().getSigninBox(signin, "home", new pageDivBox());
			Assert.Contains("<input type=\"submit\" value=\"Log in\" />", sitePage.HTML);
			Assert.Contains("<label>User name <input type=\"text\" name=\"qs_user\" /></label>", sitePage.HTML);
			Assert.StartsWith("<?php if (qsSignedIn('members')) { ?><div class=\"members\">Welcome <?php echo htmlspecialchars($_SESSION['sGroup_members']); ?>", sitePage.HTML);
			Assert.Contains(".members { border", sitePage.CSS);
			Assert.Equal("$signinMessage_members = signin('members', 'users', 'user', 'pass', 'level', true, 'home.php', '');\r\n", sitePage.pluginPHPActions);
		}

		// the page builder: each div's boxes and plug-ins at the div's marker in the page script, the runtime and the site's styles
		// in its head, the box functions in the page's stub, config.php loading the preview's connection, the boxes' styles in the page's
		[Fact]
		public void BuildPageWritesThePageWithEachDivsContentAtItsMarker()
		{
			string root = TempDir();
			qsProject project = NewProject(root);
			string template = File.ReadAllText(RepoFile("001_mainAppWindow/defaultFiles/templates/pages/default/index.php"))
				.Replace("[SCRIPTCSS]", "Website\\home\\home.css").Replace("[SCRIPTJS]", "Website\\home\\home.js");
			string pageDir = Path.Combine(project.projectDirectory, StringTable.Get(1484).Trim('\\'), "home");
			Directory.CreateDirectory(pageDir);
			File.WriteAllText(Path.Combine(pageDir, "home.php"), template);
			File.WriteAllText(Path.Combine(pageDir, "home.css"), "body { color: #333; }");
			qsPage page = project.groups[0].PageList[0];
			page.scriptFileName = "Website\\home\\home.php";
			page.scriptJSFileName = "Website\\home\\home.js";
			page.scriptCSSFileName = "Website\\home\\home.css";
			page.scriptImageDir = "Website\\home\\images";
			page.readTemplateDivs(template);
			MenuBox menu = Menu(project);
			page.addBox(menu, page.divs.Find(d => d.ID == "menu"));
			page.addPlugIn(PlugIn("003_HelloWorld", project), page.divs.Find(d => d.ID == "footer")).response = XElement.Parse("<response><paypal_email>shop@example.test</paypal_email></response>");

			page.buildPage(true);

			string built = File.ReadAllText(Path.Combine(project.PreviewDirPath, "home.php"));
			Assert.DoesNotContain(StringTable.Get(1673), built);
			Assert.Contains("<div id=\"menu\"><ul class=\"qsMenu \" id=\"top_menu\"><li><a href=\"home.php\"", built);
			Assert.Contains("<div id=\"footer\"><form class=\"paypal_cart\"", built);
			Assert.Contains("<head>\r\n<script type=\"text/javascript\" src=\"includes/sitewide_functions.php?js\"></script>\r\n<link rel=\"stylesheet\" type=\"text/css\" href=\"styles/reset.css\" />", built);
			Assert.StartsWith("<?php\r\n$page = 'home';\r\ninclude_once('config.php');\r\ninclude_once('pageStub/home_stub.php');", built);
			Assert.True(File.Exists(Path.Combine(project.PreviewDirPath, "pageStub", "home_stub.php")));
			Assert.Contains("include_once('config/config.php');", File.ReadAllText(Path.Combine(project.PreviewDirPath, "config.php")));
			Assert.Contains("#top_menu a.current { font-weight: bold; }", File.ReadAllText(Path.Combine(project.PreviewDirPath, "Website", "home", "home.css")));
		}

		// a box over a table or view as New Project makes it (createProject.createBox), read by qsBox's constructor as the box's own
		// constructor reads it; the test adds its items (their constructor reaches WPF)
		static T DataBox<T>(qsProject project, string source, string type = Constants.BOX_TYPE_DATA) where T : qsBox
		{
			T box = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
			XElement xml = createProject.createBox(new List<string>(), type, "list", source);
			object[] args = project.dbTables.Exists(t => t.GUID == source) ? new object[] { xml, source, project } : new object[] { xml, project };
			typeof(qsBox).GetConstructor(args.Select(a => a.GetType()).ToArray()).Invoke(box, args);
			box.tableWrapperDivID = "orders_list";
			return box;
		}

		// the box alone in the content div of the page "home" made from the default template, then the page built
		static void BuildOnHomePage(qsProject project, qsBox box)
		{
			qsPage page = project.groups[0].PageList[0];
			string pageDir = Path.Combine(project.projectDirectory, "Website", "home");
			Directory.CreateDirectory(pageDir);
			File.WriteAllText(Path.Combine(pageDir, "home.php"), File.ReadAllText(RepoFile("001_mainAppWindow/defaultFiles/templates/pages/default/index.php")));
			File.WriteAllText(Path.Combine(pageDir, "home.css"), "");
			page.scriptFileName = "Website\\home\\home.php";
			page.scriptJSFileName = "Website\\home\\home.js";
			page.scriptCSSFileName = "Website\\home\\home.css";
			page.scriptImageDir = "Website\\home\\images";
			page.readTemplateDivs(File.ReadAllText(Path.Combine(pageDir, "home.php")));
			page.addBox(box, page.divs.Find(d => d.ID == "content"));
			page.buildPage(true);
		}

		static dbTable Orders()
		{
			return new dbTable(new XElement("table", new XElement("name", "orders"), new XElement("theItemGUID", "table_orders")));
		}

		// a Data box with a text filter, a list filter and a sortable column: its page, stub and ajax file are PHP that parses, the
		// filters are statements that set the $filter the runtime ANDs into the query, and the box script holds no single quote;
		// secured by a sign-in box since deleted, it is shown to any signed-in user
		[Fact]
		public void DataBoxWithFiltersAndSortingWritesValidPhp()
		{
			qsProject project = NewProject(TempDir());
			DataBox box = FilteredOrders(project);
			box.securityLevel = 1;
			box.securityBoxGUID = "signin_deleted";
			BuildOnHomePage(project, box);

			string ajax = Path.Combine(project.PreviewDirPath, "home_orders_list_ajax.php");
			foreach (string file in new[] { ajax, Path.Combine(project.PreviewDirPath, "home.php"), Path.Combine(project.PreviewDirPath, "pageStub", "home_stub.php") })
			{
				AssertPhpParses(file);
			}
			Assert.Contains("$filter['customer'][] = (array)", File.ReadAllText(ajax));
			Assert.Contains("$filter['status'] =", File.ReadAllText(ajax));
			Assert.Contains("$security = 'pageTable';", File.ReadAllText(ajax));
			Assert.Contains(",'Prev','Next');", File.ReadAllText(ajax));
			Assert.Contains("th { background: #dde url(../../orders_list/header.gif)", File.ReadAllText(Path.Combine(project.PreviewDirPath, "Website", "home", "home.css")));
			Assert.True(File.Exists(Path.Combine(project.PreviewDirPath, "orders_list", "header.gif")));
			Assert.DoesNotContain("'", sitePage.filterInputs);
			Assert.Contains("<td class='filterCell' id='filterCell_status'><select name=\"orders_status\"", File.ReadAllText(Path.Combine(project.PreviewDirPath, "pageStub", "home_stub.php")));
		}

		// the orders Data box: sorts on id, a text filter on customer, a list filter on status
		static DataBox FilteredOrders(qsProject project)
		{
			project.dbTables = new List<dbTable> { Orders() };
			DataBox box = DataBox<DataBox>(project, "table_orders");
			Column(box, "id", 0).sortByColumn = true;
			qsItem customer = Column(box, "customer", 1);
			customer.filterByColumn = customer.filterByText = true;
			qsItem status = Column(box, "status", 2);
			status.filterByColumn = status.listIsUnique = true;
			status.listSelectedTable = "orders";
			status.listSelectedColumn = "status";
			status.listDisplayColumn = status.listOrderbyColumn = StringTable.Get(9836);
			return box;
		}

		// runs PHP in the preview folder: the code, or the box's ajax file as its page posts to it (post: a query string)
		static string RunPhp(qsProject project, string code, string post = "")
		{
			ProcessStartInfo start = new ProcessStartInfo("php") { RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = project.PreviewDirPath };
			start.ArgumentList.Add("-r");
			start.ArgumentList.Add("parse_str('" + post + "', $_POST); $_REQUEST = $_POST; " + code);
			Process php = Process.Start(start);
			string output = php.StandardOutput.ReadToEnd() + php.StandardError.ReadToEnd();
			php.WaitForExit();
			return output;
		}

		static string DbSetting(string name, string fallback)
		{
			return System.Environment.GetEnvironmentVariable("MELDAZA_DB_" + name) ?? fallback;
		}

		// the project's connection: the test's MariaDB (the README's MELDAZA_DB_* settings)
		static void UseTestDatabase(qsProject project)
		{
			project.localConnectionXML = new XElement("connection", new XElement("Host", DbSetting("HOST", "127.0.0.1")), new XElement("Port", DbSetting("PORT", "33306")),
				new XElement("Database", DbSetting("NAME", "meldatest")), new XElement("Username", DbSetting("USER", "meldaza")), new XElement("Password", DbSetting("PASSWORD", "meldaza")));
		}

		// the built preview laid out as Clean lays it out: the runtime in includes/, the connection in config/
		static void AddRuntime(qsProject project)
		{
			Directory.CreateDirectory(Path.Combine(project.PreviewDirPath, "includes"));
			File.Copy(fileDirIO.phpSnippetDir + "sitewide_functions.php", Path.Combine(project.PreviewDirPath, "includes", "sitewide_functions.php"));
			Directory.CreateDirectory(Path.Combine(project.PreviewDirPath, "config"));
			File.Copy(Path.Combine(project.PreviewDirPath, "config\\config.php"), Path.Combine(project.PreviewDirPath, "config", "config.php"));    // the folder it names on Windows
		}

		// the orders box on the test's MariaDB (the README's MELDAZA_DB_* settings), its preview laid out as Clean lays it out:
		// every row shows once over the pages in each sort (the status column repeats values), a text filter finds part of a
		// name, or its start with startsWithFilter, and a list filter the whole value
		[Fact]
		public void DataBoxListsEachRowOnceOverItsPagesAndFiltersOnTheDatabase()
		{
			qsProject project = NewProject(TempDir());
			UseTestDatabase(project);
			DataBox box = FilteredOrders(project);
			BuildOnHomePage(project, box);
			AddRuntime(project);
			Assert.Equal("", RunPhp(project, "include 'config.php'; runQuery('DROP TABLE IF EXISTS orders'); runQuery('CREATE TABLE orders (id INT AUTO_INCREMENT PRIMARY KEY, customer VARCHAR(20), status VARCHAR(10))');"
				+ "runQuery(\"INSERT INTO orders (customer, status) VALUES ('Ann', 'new'), ('Joanna', 'new'), ('Bob', 'new'), ('Annabel', 'paid'), ('Dan', 'paid'), ('Bob', 'paid'),"
				+ "('Ann', 'paid'), ('Eve', 'sent'), ('Al', 'sent'), ('Cy', 'sent'), ('Ed', 'sent'), ('Flo', 'sent')\");"));
			string list = "include 'home_orders_list_ajax.php';";
			System.Func<string, string> ids = html => string.Join(" ", System.Text.RegularExpressions.Regex.Matches(html, "<tr><td class='tdCell'>(\\d+)<").Select(m => m.Groups[1].Value));

			foreach (string sort in new[] { "", "status&qs_dir=desc", "customer" })
			{
				string shown = string.Join(" ", new[] { 1, 2, 3 }.Select(page => ids(RunPhp(project, list, "items_per_page=5&qs_page=" + page + "&qs_sort=" + sort))));
				Assert.Equal("1 2 3 4 5 6 7 8 9 10 11 12", string.Join(" ", shown.Split(' ').OrderBy(int.Parse)));
			}
			Assert.Equal("1 2 4 7", ids(RunPhp(project, list, "qs_sort=id&orders_customer=ANN&items_per_page=20")));
			Assert.Equal("1 2 3", ids(RunPhp(project, list, "qs_sort=id&orders_status=new")));
			Assert.Equal("", ids(RunPhp(project, list, "orders_status=ne")));
			box.items[1].startsWithFilter = true;
			project.groups[0].PageList[0].buildPage(true);
			Assert.Equal("1 4 7", ids(RunPhp(project, list, "qs_sort=id&orders_customer=ann")));
		}

		// a Data box on a database view (qsProject.dbViews) writes like one on a table: it reads the view, each value in a cell of its row,
		// and an expression over the row's columns reads them
		[Fact]
		public void DataBoxOnAViewReadsTheViewAndItsRowsExpressions()
		{
			qsProject project = NewProject(TempDir());
			project.dbTables = new List<dbTable> { Orders() };
			project.dbViews = new List<dbView> { new dbView { Name = "cheap_orders", GUID = "view_cheap" } };
			ViewDataBox box = DataBox<ViewDataBox>(project, "view_cheap", PHPConstants.z_dataViewBoxType);
			Column(box, "id", 0);
			qsItem total = Column(box, "total", 1);
			total.isUserItem = true;
			total.dbColType = false;
			total.userExpression = "[qty]*[price]";

			BuildOnHomePage(project, box);

			string stub = File.ReadAllText(Path.Combine(project.PreviewDirPath, "pageStub", "home_stub.php"));
			AssertPhpParses(Path.Combine(project.PreviewDirPath, "pageStub", "home_stub.php"));
			Assert.Contains("$query = \"SELECT * FROM cheap_orders  WHERE 1=1\";", File.ReadAllText(Path.Combine(project.PreviewDirPath, "home_orders_list_ajax.php")));
			Assert.Matches(@"\$php = \$row;\s+\$id = \$row\['id'\];\s+\$total =  \$php\['qty'\]\* \$php\['price'\];", stub);
			Assert.Contains("<tr><td class='tdCell'><?php echo $id; ?></td><td class='tdCell'><?php echo $total; ?></td></tr>", stub);
		}

		// the orders Add box with its key, the auto-increment id
		static AddBox OrdersAddBox(qsProject project)
		{
			project.dbTables = new List<dbTable> { Orders() };
			AddBox box = DataBox<AddBox>(project, "table_orders");
			box.tableWrapperDivID = "orders_add";
			box.keyItem = Column(box, "id", 0);
			box.keyItem.dbColumn = new dataBaseColumn { Name = "id", isKey = true, isAutoIncrement = true };
			return box;
		}

		// an add box's list and radio inputs over tables: the list's WHERE before its GROUP BY, a required radio marks the input
		// required (its value stays the column's), a fixed list's edit selects the row's [[value:]], not the option's label, and
		// a text box's edit shows the row's value
		[Fact]
		public void AddBoxListInputsQueryAndSelectByValue()
		{
			qsProject project = NewProject(TempDir());
			AddBox box = OrdersAddBox(project);
			qsItem status = Column(box, "status", 1);
			status.itemControl = new ListMenuField { theItem = status };
			status.listSelectedTable = "statuses";
			status.listSelectedColumn = status.listDisplayColumn = status.listOrderbyColumn = "code";
			status.listIsUnique = true;
			status.listWhereClause = "active = 1";
			qsItem colour = Column(box, "colour", 2);
			colour.itemControl = new ListMenuField { theItem = colour };
			colour.listListType = true;
			colour.listList = "Red [[value:r]]\r\nGreen [[value:g]]";
			qsItem size = Column(box, "size", 3);
			size.itemControl = new field_Radio { theItem = size };
			size.radioSelectedTable = "sizes";
			size.radioSelectedColumn = size.radioDisplayColumn = "code";
			size.radioOrderbyColumn = StringTable.Get(9836);
			size.radioIsUnique = size.required = true;
			size.radioWhereClause = "active = 1";
			qsItem note = Column(box, "note", 4);
			note.itemControl = new TextBoxField { theItem = note };
			note.textareaMaxInputLength = "";
			foreach (qsItem item in box.items)
			{
				item.dbColumn = item.dbColumn ?? new dataBaseColumn { Name = item.Name };
			}
			sitePage.resetSitePage();
			sitePage.pagename = "home";

			project.language.getAddEditBox(box);

			string file = Path.Combine(project.PreviewDirPath, "home_orders_add_ajax.php");
			string form = File.ReadAllText(file);
			AssertPhpParses(file);
			Assert.Contains("SELECT code FROM statuses WHERE active = 1 GROUP BY code ORDER BY code ASC", form);
			Assert.Contains("SELECT code FROM sizes WHERE active = 1 GROUP BY code\"", form);
			Assert.Contains("value=\"'.htmlentities(  $r['code']) .'\" required=\"required'.'\"/>'", form);
			Assert.Contains("<option value=\"g\"<?=     $row['colour']=='g'?", form);
			Assert.Contains(" value='<?php echo htmlspecialchars($row['note'], ENT_QUOTES);?>'></div>", form);
		}

		// an add box's upload item, its form posted to a web server: a file of the item's type is stored in its folder, a file
		// of another type is not
		[Fact]
		public void AddBoxStoresAnUploadOfTheItemsFileTypeOnly()
		{
			qsProject project = NewProject(TempDir());
			UseTestDatabase(project);
			AddBox box = OrdersAddBox(project);
			qsItem pic = Column(box, "pic", 1);
			pic.itemControl = new FileUploadField { theItem = pic };
			pic.itemType = Constants.ITEM_TYPE_FILEUPLOAD;
			pic.uploadFolder = "uploads";
			pic.fileTypes = ".png";
			pic.dbColumn = new dataBaseColumn { Name = "pic" };
			BuildOnHomePage(project, box);
			AddRuntime(project);
			Directory.CreateDirectory(Path.Combine(project.PreviewDirPath, "uploads"));
			Assert.Equal("", RunPhp(project, "include 'config.php'; runQuery('DROP TABLE IF EXISTS orders'); runQuery('CREATE TABLE orders (id INT AUTO_INCREMENT PRIMARY KEY, pic VARCHAR(40))');"));
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			Process server = Process.Start(new ProcessStartInfo("php", "-S 127.0.0.1:" + port) { WorkingDirectory = project.PreviewDirPath, RedirectStandardError = true, RedirectStandardOutput = true });
			try
			{
				bool listening = false;
				for (int tries = 0; !listening && tries < 50; tries++)
				{
					try
					{
						new TcpClient("127.0.0.1", port).Dispose();
						listening = true;
					}
					catch (SocketException)
					{
						System.Threading.Thread.Sleep(100);
					}
				}
				using HttpClient client = new HttpClient();
				foreach (string file in new[] { "photo.png", "notes.txt" })
				{
					MultipartFormDataContent form = new MultipartFormDataContent { { new StringContent("add"), "qs_action" }, { new ByteArrayContent(new byte[] { 1, 2, 3 }), "pic", file } };
					client.PostAsync("http://127.0.0.1:" + port + "/home_orders_add_ajax.php", form).Result.EnsureSuccessStatusCode();
				}
			}
			finally
			{
				server.Kill();
			}
			Assert.True(File.Exists(Path.Combine(project.PreviewDirPath, "uploads", "photo.png")));
			Assert.False(File.Exists(Path.Combine(project.PreviewDirPath, "uploads", "notes.txt")));
		}

		// a detail box: its getDetail_ function, given the row, shows the row's text, image and an expression over its columns;
		// its ajax file, on the database, reads the row of the column and value that showDetail posts
		[Fact]
		public void DetailBoxFunctionShowsTheRowsValues()
		{
			qsProject project = NewProject(TempDir());
			UseTestDatabase(project);
			project.dbTables = new List<dbTable> { Orders() };
			DetailBox box = DataBox<DetailBox>(project, "table_orders");
			box.tableWrapperDivID = "orders_detail";
			qsItem title = Column(box, "title", 0);
			qsItem image = Column(box, "pic", 1);
			qsItem total = Column(box, "total", 2);
			title.itemType = total.itemType = Constants.ITEM_TYPE_TEXT;
			image.itemType = Constants.ITEM_TYPE_IMAGE;
			image.imagePath = "pics/";
			total.isUserItem = true;
			total.userExpression = "[qty]*[price]";
			title.cardLayoutMapping = "title";
			image.cardLayoutMapping = "image";
			total.cardLayoutMapping = "text";

			BuildOnHomePage(project, box);

			string stub = Path.Combine(project.PreviewDirPath, "pageStub", "home_stub.php");
			AssertPhpParses(stub);
			string output = RunPhp(project, "include 'pageStub/home_stub.php'; getDetail_home_orders_detail(array('title' => 'Lamp', 'pic' => 'lamp.png', 'qty' => 2, 'price' => 3));");
			Assert.Equal("<div class=\"orders_detail\">\n<h3>Lamp</h3>\n<img src=\"pics/lamp.png\" alt=\"\" />\n<p>6</p>\n<p></p>\n</div>", output.Replace("\r", ""));

			AddRuntime(project);
			Assert.Equal("", RunPhp(project, "include 'config.php'; runQuery('DROP TABLE IF EXISTS orders'); runQuery('CREATE TABLE orders (id INT AUTO_INCREMENT PRIMARY KEY, title VARCHAR(20))');"
				+ "runQuery(\"INSERT INTO orders (title) VALUES ('Lamp'), ('O\\\\'Neil\\\\'s lamp')\");"));
			Assert.EndsWith("|2", RunPhp(project, "include 'home_orders_detail_ajax.php'; echo '|' . $detailResult['id'];", "detail_where=title%3DO%27Neil%27s+lamp"));
		}
	}
}
