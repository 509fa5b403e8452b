using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using A;
using mainAppWindow;
using Xunit;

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

		// each plug-in's plugin.xml: the settings saved for the div, or the defaults, land where the page builder reads them
		[Theory]
		[InlineData("003_HelloWorld", "<response><paypal_email>shop@example.test</paypal_email></response>")]
		[InlineData("004_GoogleAnalytics", "<empty/>")]
		[InlineData("006_Controls", "<response><merchant_ID>1234</merchant_ID></response>")]
		[InlineData("007_part", "<empty/>")]
		public void PlugInOutputGoesToThePlacesItsXmlNames(string folder, string response)
		{
			qsPlugIn plugIn = new qsPlugIn { pluginXML = XElement.Load(RepoFile(folder + "/plugin.xml")) };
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
			}
		}

		// a {...} expression keeps its columns whole: round([qty]) reads the row's qty
		[Fact]
		public void ParseExpressionClosesTheColumnsOfABracedExpression()
		{
			string parsed = sitePage.parseExpression("{round([qty])}", "php");
			Assert.Contains("round(php['qty'])", parsed);
		}

		// a menu box read from the project file lists its items, the children of an item nested under it, the page being built marked
		[Fact]
		public void MenuBoxListsItsItemsNestedAndMarksTheCurrentPage()
		{
			I project = (I)RuntimeHelpers.GetUninitializedObject(typeof(I));
			project.publishEXT = ".php";
			XElement nav = new XElement(PHPConstants.z_navTag,
				new XElement(PHPConstants.z_navItemPageTag, "about"), new XElement(PHPConstants.z_navItemCaptionTag, "About"),
				new XElement(PHPConstants.z_navItemIndexTag, 1),
				new XElement(PHPConstants.z_navItemChildTag,
					new XElement(PHPConstants.z_navItemPageTag, ""), new XElement(PHPConstants.z_navItemCaptionTag, "Contact"),
					new XElement(PHPConstants.z_navItemIndexTag, 0), new XElement(PHPConstants.z_navItemUrlTag, "contact.php")));
			XElement home = new XElement(PHPConstants.z_navTag,
				new XElement(PHPConstants.z_navItemPageTag, "home"), new XElement(PHPConstants.z_navItemCaptionTag, "Home"),
				new XElement(PHPConstants.z_navItemIndexTag, 0));
			XElement boxXml = new XElement("box", new XAttribute(PHPConstants.z_typeAttribute, Constants.BOX_TYPE_MENU),
				new XElement(PHPConstants.z_itemNameTag, "Top Menu"), new XElement(PHPConstants.z_itemsNavTag, nav, home));
			ND menu = new ND(boxXml, project);
			sitePage.resetSitePage();
			sitePage.pagename = "home";
			new PHP().getMenuBox(menu, "home", new pageDivBox());
			Assert.Equal("<ul class=\"qsMenu \" id=\"top_menu\">"
				+ "<li><a href=\"home.php\" title=\"\" class=\"current\">Home</a></li>"
				+ "<li><a href=\"about.php\" title=\"\">About</a><ul><li><a href=\"contact.php\" title=\"\">Contact</a></li></ul></li></ul>", sitePage.HTML);
		}
	}
}
