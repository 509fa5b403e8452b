/*
 * Handles the context menu of a page-group node in the project tree by creating a new page in that
 * group. After the createNewPage dialog is confirmed, it builds a qsPage whose files sit under
 * "group\name\". It then fills those files in one of two ways: by copying an existing page of the
 * group, rewriting its image-directory path, or by expanding a template's placeholders. Both ways
 * also write a preview PHP file from a snippet. Finally it adds a tree node for the page, with
 * child nodes for its active divs, under the group's tree node and wires them to mainP's selection
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using A;
using System.Windows.Controls;
using System.Linq;
using helpers_extensions;
using System.Xml.Linq;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeItemGroup.xaml
    /// </summary>
    public partial class treeItemGroup : System.Windows.Controls.UserControl
    {
        #region Private vars

        private List<string> _includeJS = new List<string>();

        #endregion

        #region Getter/Setter

        /// <summary>
        /// mainP supplies the Selected handlers for new nodes, and theProject supplies the
        /// directories that every written path is built on.
        /// </summary>
        private mainProject mainP { get; set; }
        private A.qsProject theProject { get; set; }
        
        #endregion
        public treeItemGroup (A.qsProject project, mainProject appWindow)
        {
            theProject = project;
            mainP = appWindow;
            InitializeComponent();
        }

        private void _cmnuNewPage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The control's DataContext has to be a qsGroup, and the new page is added to that
            // group.
            qsGroup group = (qsGroup)this.DataContext;

            createNewPage newPageDialog = new createNewPage(group, theProject);
            // If the dialog is cancelled or closed, nothing is created.
            if (newPageDialog.ShowDialog() == true)
            {
                String newName = newPageDialog.newPageName;
                // existPageName chooses a page of this group to copy, while templatePageName is
                // only stored on the page. The value "-Blank File-" selects the template branch
                // instead of copying.
                String templateFileName = newPageDialog.existPageName;

                A.qsPage newPage = new A.qsPage(theProject);
                newPage.templateFileName = newPageDialog.templatePageName;
                newPage.Name = newName;
                // For group "Shop" and name "Cart", the paths become "Shop\Cart\Cart.php" (and
                // likewise .js, .css, .xml) and "Shop\Cart\images", all relative to
                // projectDirectory.
                newPage.scriptFileName = group.Name + "\\" + newName + "\\" + newName + ".php";
                newPage.scriptJSFileName = group.Name + "\\" + newName + "\\" + newName + ".js";
                newPage.scriptCSSFileName = group.Name + "\\" + newName + "\\" + newName + ".css";
                newPage.scriptXMLFileName = group.Name + "\\" + newName + "\\" + newName + ".xml";
                newPage.scriptImageDir = group.Name + "\\" + newName + "\\images";

                // The page joins the group's list before any file is written, so the Find below
                // searches a list that already holds it.
                group.PageList.Add(newPage);

                if (templateFileName != "-Blank File-")
                {
                    A.qsPage existingPage = group.PageList.Find(f=>f.Name == templateFileName);

                    String existText = fileDirIO.readFileStream(theProject.projectDirectory
                   + "\\"
                   + existingPage.scriptFileName);

                    // Only the image-directory path is rewritten: "Shop\Home\images" becomes
                    // "Shop\Cart\images" throughout the PHP, JS and CSS texts, so the copied files
                    // point at the copied images.
                    existText = existText.Replace(existingPage.scriptImageDir, newPage.scriptImageDir);
                    fileDirIO.writeFileStream(theProject.projectDirectory
                   + "\\"
                   + newPage.scriptFileName,
                   existText);

                    existText = fileDirIO.readFileStream(theProject.projectDirectory
                       + "\\"
                       + existingPage.scriptJSFileName);
                    existText = existText.Replace(existingPage.scriptImageDir, newPage.scriptImageDir);
                    fileDirIO.writeFileStream(theProject.projectDirectory
                       + "\\"
                       + newPage.scriptJSFileName,
                       existText);

                    existText = fileDirIO.readFileStream(theProject.projectDirectory
                       + "\\"
                       + existingPage.scriptCSSFileName);
                    existText = existText.Replace(existingPage.scriptImageDir, newPage.scriptImageDir);
                    fileDirIO.writeFileStream(theProject.projectDirectory
                       + "\\"
                       + newPage.scriptCSSFileName,
                       existText);


                    DirectoryInfo imageDir = new DirectoryInfo(theProject.projectDirectory
                   + "\\"
                   + existingPage.scriptImageDir);
                    // The whole image directory of the source page is copied into the new page's
                    // image directory.
                    fileDirIO.CopyAllFilesTo(imageDir, theProject.projectDirectory
                   + "\\"
                   + newPage.scriptImageDir, true);

                    // The source XML path comes from the CSS path, for example
                    // "Shop\Home\Home.css" becomes "Shop\Home\Home.xml". It is copied only if that
                    // file exists.
                    String xmlFileName = existingPage.scriptCSSFileName.Replace(".css", ".xml");
                    if (File.Exists(theProject.projectDirectory
                   + "\\"
                   + xmlFileName))
                    {
                        fileDirIO.copyFileTo(theProject.projectDirectory
                       + "\\"
                       + xmlFileName, theProject.projectDirectory
                       + "\\"
                       + newPage.scriptXMLFileName);
                    }

                    foreach (A.pageDiv div in existingPage.divs)
                    {
                        // Each div keeps its ID and Index but is marked Active whatever its source
                        // state was, so every copied div gets a tree node below.
                        newPage.divs.Add(new A.pageDiv()
                        {
                            ID = div.ID,
                            Index = div.Index,
                            Active = true,
                            parent = newPage
                        });
                    }


                    String phpPreviewText = fileDirIO.readFileStream(fileDirIO.phpSnippetDir
                        + "\\"
                        + "snippetPageQPro.txt");

                    // The preview file is the shared snippet with "[PAGENAME]" replaced, saved as
                    // "<PreviewDirPath>\<page name>.php". The template branch writes the same
                    // file.
                    phpPreviewText = phpPreviewText.Replace("[PAGENAME]", newPage.Name);
                    fileDirIO.writeFileStream(theProject.PreviewDirPath
                        + "\\"
                        + newPage.Name
                        + ".php",
                        phpPreviewText);

                }
                else
                {
                    String phpPreviewText = fileDirIO.readFileStream(fileDirIO.phpSnippetDir
                        + "\\"
                        + "snippetPageQPro.txt");

                    phpPreviewText = phpPreviewText.Replace("[PAGENAME]", newPage.Name);
                    fileDirIO.writeFileStream(theProject.PreviewDirPath
                        + "\\"
                        + newPage.Name
                        + ".php",
                        phpPreviewText);

                    // templatePagesDir is joined to the template name with no separator, so it has
                    // to end with one.
                    String text = fileDirIO.readFileStream(fileDirIO.templatePagesDir
                        + newPage.templateFileName
                        + "\\"
                        + "index.php");

                    // readTemplateDivs receives the raw template text, before any placeholder
                    // below is replaced.
                    newPage.readTemplateDivs(text);
                    text = text.Replace("#xml_","<?xml");
                    text = text.Replace("[IMAGEDIR]", newPage.scriptImageDir);

                    // The jQuery placeholders become paths under "\_js\" built from the project's
                    // local file names.
                    text = text.Replace("[JQUERYLOC]", "\\_js\\" + theProject.jQueryLocal);
                    text = text.Replace("[JQUERYTOOLSLOC]", "\\_js\\" + theProject.jQueryToolsLocal);
                    text = text.Replace("[SCRIPTJS]", newPage.scriptJSFileName);
                    text = text.Replace("[SCRIPTCSS]", newPage.scriptCSSFileName);

                    fileDirIO.writeFileStream(theProject.projectDirectory
                        + "\\"
                        + newPage.scriptFileName,
                        text);

                    String jsText = fileDirIO.readFileStream(fileDirIO.templatePagesDir
                        + newPage.templateFileName
                        + "\\"
                        + "index.js");

                    jsText = jsText.Replace("[IMAGEDIR]", newPage.scriptImageDir);
                    fileDirIO.writeFileStream(theProject.projectDirectory
                        + "\\"
                        + newPage.scriptJSFileName,
                        jsText);

                    DirectoryInfo imageDir = new DirectoryInfo(fileDirIO.templatePagesDir
                        + newPage.templateFileName
                        + "\\images");
                    // A template does not need an images folder; without one, nothing is copied.
                    if (imageDir.Exists)
                    {
                        fileDirIO.CopyAllFilesTo(imageDir, theProject.projectDirectory
                        + "\\"
                            + newPage.scriptImageDir, true);
                    }
                    
                    String cssText = fileDirIO.readFileStream(fileDirIO.templatePagesDir
                        + newPage.templateFileName
                        + "\\"
                        + "index.css");
                    
                    cssText = cssText.Replace("[IMAGEDIR]", newPage.scriptImageDir);

                    if (File.Exists(fileDirIO.templatePagesDir
                        + newPage.templateFileName
                        + "\\"
                        + "index.xml"))
                    {
                        // With advanceEdit, the template's variable values are written straight
                        // into the CSS and the XML is not copied. Otherwise the CSS keeps its
                        // "[[xQ_...]]" placeholders and the XML goes into the project beside it.
                        if (newPageDialog.advanceEdit == true)
                        {
                            XElement templateXML = logger.loadXML(fileDirIO.templatePagesDir
                                + newPage.templateFileName
                            + "\\"
                                + "index.xml");
                            var vars = from item in templateXML.Descendants("var")
                                          select item;

                            foreach(XElement templateVar in vars)
                            {
                                // A var with id "bg" and value "#fff" turns "[[xQ_bg]]" into
                                // "#fff". A var with no value element yields null, and the
                                // placeholder is then removed.
                                cssText = cssText.Replace("[[xQ_" + (string)templateVar.Element("id") + "]]", (string)templateVar.Element("value"));
                            }
                        }
                        else
                        {
                            fileDirIO.copyFileTo(fileDirIO.templatePagesDir
                            + newPage.templateFileName
                            + "\\"
                            + "index.xml",
                                theProject.projectDirectory
                                + "\\"
                                + newPage.scriptXMLFileName);
                        }
                        
                    }

                    // The CSS is written in all template cases, with only the image path replaced
                    // when the template has no index.xml.
                    fileDirIO.writeFileStream(theProject.projectDirectory
                        + "\\"
                        + newPage.scriptCSSFileName,
                        cssText);

                }

                treeItemPage pageHeader = new treeItemPage(newPage);
                pageHeader.DataContext = newPage;

                TreeViewItem pageNode = new TreeViewItem();
                pageNode.Header = pageHeader;
                // The page node and its div nodes all carry the page's GUID as Tag, so both
                // selection handlers can find the page.
                pageNode.Tag = newPage.GUID;
                pageNode.IsExpanded = true;
                pageNode.Selected += mainP.trvPage_Selected;

                // Only active divs are shown. In the template branch this depends on what
                // readTemplateDivs left in newPage.divs.
                List<A.pageDiv> activeDivs = newPage.divs.FindAll(f => f.Active == true);
                foreach (A.pageDiv div in activeDivs)
                {
                    treeItemDiv divHeader = new treeItemDiv();
                    divHeader.DataContext = div;

                    TreeViewItem divNode = new TreeViewItem();
                    divNode.Header = divHeader;
                    divNode.Tag = newPage.GUID;
                    divNode.Selected += mainP.trvStop_Selected;
                    pageNode.Items.Add(divNode);
                }
                ((qsGroup)this.DataContext).treeNode.Items.Add(pageNode);
            }
        }
    }
}
