using DBClassLibrary;
using mainAppWindow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;

namespace A
{
    // a group of pages (the main group is Constants.GROUP_WEBSITE)
    public class qsGroup
    {
        public string Name { get; set; }
        public string GUID { get; set; }
        public List<qsPage> PageList = new List<qsPage>();
        public TreeViewItem treeNode { get; set; }

        public qsGroup(XElement groupXml, qsProject project)
        {
            Name = (string)groupXml.Element(StringTable.Get(596));
            GUID = (string)groupXml.Element(StringTable.Get(605));
            foreach (XElement pageXml in groupXml.Elements("page"))
            {
                PageList.Add(new qsPage(pageXml, project));
            }
        }

        public XElement saveGroup()
        {
            XElement groupXml = new XElement(StringTable.Get(2356),
                new XElement(StringTable.Get(596), Name),
                new XElement(StringTable.Get(605), GUID));
            foreach (qsPage page in PageList)
            {
                groupXml.Add(page.savePage());
            }
            return groupXml;
        }
    }

    // a page of a group: its script files and the divs of its template, each holding boxes and plug-ins
    public partial class qsPage
    {
        public qsProject theProject { get; set; }
        public string Name { get; set; }
        public string GUID { get; set; }
        public string templateFileName { get; set; }
        public string scriptFileName { get; set; }
        public string scriptJSFileName { get; set; }
        public string scriptCSSFileName { get; set; }
        public string scriptXMLFileName { get; set; }
        public string scriptImageDir { get; set; }
        public bool robotsDisallow { get; set; }
        public List<pageDiv> divs = new List<pageDiv>();

        public qsPage(qsProject project)
        {
            theProject = project;
            GUID = Guid.NewGuid().ToString();
        }

        public qsPage(XElement pageXml, qsProject project)
        {
            theProject = project;
            Name = (string)pageXml.Element(StringTable.Get(596));
            GUID = (string)pageXml.Element(StringTable.Get(605));
            templateFileName = (string)pageXml.Element("templateFileName");
            scriptFileName = (string)pageXml.Element("scriptFileName");
            scriptJSFileName = (string)pageXml.Element("scriptJSFileName");
            scriptCSSFileName = (string)pageXml.Element("scriptCSSFileName");
            scriptXMLFileName = (string)pageXml.Element("scriptXMLFileName");
            scriptImageDir = (string)pageXml.Element("scriptImageDir");
            robotsDisallow = pageXml.Element("robotsDisallow") != null && (bool)pageXml.Element("robotsDisallow");
            foreach (XElement divXml in pageXml.Elements("div"))
            {
                divs.Add(new pageDiv(divXml, this));
            }
        }

        public XElement savePage()
        {
            XElement pageXml = new XElement("page",
                new XElement(StringTable.Get(596), Name),
                new XElement(StringTable.Get(605), GUID),
                new XElement("templateFileName", templateFileName),
                new XElement("scriptFileName", scriptFileName),
                new XElement("scriptJSFileName", scriptJSFileName),
                new XElement("scriptCSSFileName", scriptCSSFileName),
                new XElement("scriptXMLFileName", scriptXMLFileName),
                new XElement("scriptImageDir", scriptImageDir),
                new XElement("robotsDisallow", robotsDisallow));
            foreach (pageDiv div in divs)
            {
                pageXml.Add(div.saveDiv());
            }
            return pageXml;
        }

        // the divs of a page template (the ids between its div markers, in their order): a div not yet on the page is added
        // at the place of its marker; syncPageDivs then drops the divs the template no longer has
        public List<string> readTemplateDivs(string templateText)
        {
            List<string> divIDs = new List<string>();
            int start = templateText.IndexOf(StringTable.Get(1673));
            while (start != -1)
            {
                start += StringTable.Get(1673).Length;
                int end = templateText.IndexOf(StringTable.Get(1963), start);
                if (end == -1)
                {
                    break;
                }
                string divID = templateText.Substring(start, end - start);
                if (divs.Find(d => d.ID == divID) == null)
                {
                    divs.Add(new pageDiv() { ID = divID, Index = divIDs.Count, Active = true, parent = this });
                }
                divIDs.Add(divID);
                start = templateText.IndexOf(StringTable.Get(1673), end);
            }
            return divIDs;
        }

        public bool containsBox(string guid)
        {
            return divs.Any(d => d.divBoxes.Any(db => db.box.GUID == guid));
        }

        public pageDivBox addBox(qsBox box, pageDiv div)
        {
            pageDivBox divBox = new pageDivBox(box, true);
            divBox.index = div.divBoxes.Count + div.divPlugIns.Count;
            div.divBoxes.Add(divBox);
            return divBox;
        }

        public bool containsPlugIn(string guid)
        {
            return divs.Any(d => d.divPlugIns.Any(dp => dp.plugIn.GUID == guid));
        }

        public pageDivPlugin addPlugIn(qsPlugIn plugIn, pageDiv div)
        {
            pageDivPlugin divPlugIn = new pageDivPlugin();
            divPlugIn.plugIn = plugIn;
            divPlugIn.index = div.divBoxes.Count + div.divPlugIns.Count;
            div.divPlugIns.Add(divPlugIn);
            return divPlugIn;
        }
    }

    // a div of a page template
    public class pageDiv
    {
        public string ID { get; set; }
        public int Index { get; set; }
        public bool Active { get; set; }
        public qsPage parent { get; set; }
        public List<pageDivBox> divBoxes = new List<pageDivBox>();
        public List<pageDivPlugin> divPlugIns = new List<pageDivPlugin>();

        public pageDiv()
        {
        }

        public pageDiv(XElement divXml, qsPage page)
        {
            parent = page;
            ID = (string)divXml.Element("ID");
            Index = (int)divXml.Element(StringTable.Get(652));
            Active = (bool)divXml.Element("Active");
            foreach (XElement boxXml in divXml.Elements(StringTable.Get(19917)))
            {
                qsBox box = page.theProject.boxes.Find(b => b.GUID == (string)boxXml.Attribute(StringTable.Get(15437)));
                if (box == null)
                {
                    page.theProject.reloadReset = true;
                    continue;
                }
                divBoxes.Add(new pageDivBox(box, boxXml));
            }
            foreach (XElement plugInXml in divXml.Elements("plugIn"))
            {
                qsPlugIn plugIn = page.theProject.plugIns.Find(p => p.GUID == (string)plugInXml.Element(StringTable.Get(605)));
                if (plugIn == null)
                {
                    page.theProject.reloadReset = true;
                    continue;
                }
                divPlugIns.Add(new pageDivPlugin() { plugIn = plugIn, index = (int)plugInXml.Element(StringTable.Get(652)), response = plugInXml.Element("response").Elements().FirstOrDefault() ?? new XElement("empty") });
            }
        }

        public XElement saveDiv()
        {
            XElement divXml = new XElement("div",
                new XElement("ID", ID),
                new XElement(StringTable.Get(652), Index),
                new XElement("Active", Active));
            foreach (pageDivBox divBox in divBoxes)
            {
                divXml.Add(divBox.saveDivBox());
            }
            foreach (pageDivPlugin divPlugIn in divPlugIns)
            {
                divXml.Add(new XElement("plugIn",
                    new XElement(StringTable.Get(605), divPlugIn.plugIn.GUID),
                    new XElement(StringTable.Get(652), divPlugIn.index),
                    new XElement("response", divPlugIn.response)));
            }
            return divXml;
        }
    }

    // a plug-in placed in a page div, with the settings its editor returned for this place
    public class pageDivPlugin
    {
        public qsPlugIn plugIn { get; set; }
        public int index { get; set; }
        public TreeViewItem thisNode { get; set; }
        public XElement response = new XElement("empty");
    }
}
