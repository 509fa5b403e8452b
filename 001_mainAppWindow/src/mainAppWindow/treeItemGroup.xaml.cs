using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using A;
using DBClassLibrary;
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

        private mainProject mainP { get; set; }
        private A.qsProject theProject { get; set; }
        
        #endregion
        public treeItemGroup (A.qsProject project, mainProject mp)
        {
            theProject = project;
            mainP = mp;
            InitializeComponent();
        }

        private void _cmnuNewPage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            qsGroup tempProject = (qsGroup)this.DataContext;

            createNewPage iNP = new createNewPage(tempProject, theProject);
            if (iNP.ShowDialog() == true)
            {
                String newName = iNP.newPageName;
                String templateFileName = iNP.existPageName;

                A.qsPage createProject = new A.qsPage(theProject);
                createProject.templateFileName = iNP.templatePageName;
                createProject.Name = newName;
                createProject.scriptFileName = tempProject.Name + "\\" + newName + "\\" + newName + ".php";
                createProject.scriptJSFileName = tempProject.Name + "\\" + newName + "\\" + newName + ".js";
                createProject.scriptCSSFileName = tempProject.Name + "\\" + newName + "\\" + newName + ".css";
                createProject.scriptXMLFileName = tempProject.Name + "\\" + newName + "\\" + newName + ".xml";
                createProject.scriptImageDir = tempProject.Name + "\\" + newName + "\\images";

                tempProject.PageList.Add(createProject);

                if (templateFileName != "-Blank File-")
                {
                    A.qsPage existProject = tempProject.PageList.Find(f=>f.Name == templateFileName);

                    String existText = fileDirIO.readFileStream(theProject.projectDirectory
                   + "\\"
                   + existProject.scriptFileName);

                    existText = existText.Replace(existProject.scriptImageDir, createProject.scriptImageDir);
                    fileDirIO.writeFileStream(theProject.projectDirectory
                   + "\\"
                   + createProject.scriptFileName,
                   existText);

                    existText = fileDirIO.readFileStream(theProject.projectDirectory
                       + "\\"
                       + existProject.scriptJSFileName);
                    existText = existText.Replace(existProject.scriptImageDir, createProject.scriptImageDir);
                    fileDirIO.writeFileStream(theProject.projectDirectory
                       + "\\"
                       + createProject.scriptJSFileName,
                       existText);

                    existText = fileDirIO.readFileStream(theProject.projectDirectory
                       + "\\"
                       + existProject.scriptCSSFileName);
                    existText = existText.Replace(existProject.scriptImageDir, createProject.scriptImageDir);
                    fileDirIO.writeFileStream(theProject.projectDirectory
                       + "\\"
                       + createProject.scriptCSSFileName,
                       existText);


                    DirectoryInfo d = new DirectoryInfo(theProject.projectDirectory
                   + "\\"
                   + existProject.scriptImageDir);
                    fileDirIO.CopyAllFilesTo(d, theProject.projectDirectory
                   + "\\"
                   + createProject.scriptImageDir, true);

                    String xmlFileName = existProject.scriptCSSFileName.Replace(".css", ".xml");
                    if (File.Exists(theProject.projectDirectory
                   + "\\"
                   + xmlFileName))
                    {
                        fileDirIO.copyFileTo(theProject.projectDirectory
                       + "\\"
                       + xmlFileName, theProject.projectDirectory
                       + "\\"
                       + createProject.scriptXMLFileName);
                    }

                    foreach (A.pageDiv qProject in existProject.divs)
                    {
                        createProject.divs.Add(new A.pageDiv()
                        {
                            ID = qProject.ID,
                            Index = qProject.Index,
                            Active = true,
                            parent = createProject
                        });
                    }


                    String phpPreviewText = fileDirIO.readFileStream(fileDirIO.phpSnippetDir
                        + "\\"
                        + "snippetPageQPro.txt");

                    phpPreviewText = phpPreviewText.Replace("[PAGENAME]", createProject.Name);
                    fileDirIO.writeFileStream(theProject.PreviewDirPath
                        + "\\"
                        + createProject.Name
                        + ".php",
                        phpPreviewText);

                }
                else
                {
                    String phpPreviewText = fileDirIO.readFileStream(fileDirIO.phpSnippetDir
                        + "\\"
                        + "snippetPageQPro.txt");

                    phpPreviewText = phpPreviewText.Replace("[PAGENAME]", createProject.Name);
                    fileDirIO.writeFileStream(theProject.PreviewDirPath
                        + "\\"
                        + createProject.Name
                        + ".php",
                        phpPreviewText);

                    String text = fileDirIO.readFileStream(fileDirIO.templatePagesDir
                        + createProject.templateFileName
                        + "\\"
                        + "index.php");

                    createProject.readTemplateDivs(text);
                    text = text.Replace("#xml_","<?xml");
                    text = text.Replace("[IMAGEDIR]", createProject.scriptImageDir);

                    text = text.Replace("[JQUERYLOC]", "\\_js\\" + theProject.jQueryLocal);
                    text = text.Replace("[JQUERYTOOLSLOC]", "\\_js\\" + theProject.jQueryToolsLocal);
                    text = text.Replace("[SCRIPTJS]", createProject.scriptJSFileName);
                    text = text.Replace("[SCRIPTCSS]", createProject.scriptCSSFileName);

                    fileDirIO.writeFileStream(theProject.projectDirectory
                        + "\\"
                        + createProject.scriptFileName,
                        text);

                    String jsText = fileDirIO.readFileStream(fileDirIO.templatePagesDir
                        + createProject.templateFileName
                        + "\\"
                        + "index.js");

                    jsText = jsText.Replace("[IMAGEDIR]", createProject.scriptImageDir);
                    fileDirIO.writeFileStream(theProject.projectDirectory
                        + "\\"
                        + createProject.scriptJSFileName,
                        jsText);

                    DirectoryInfo d = new DirectoryInfo(fileDirIO.templatePagesDir
                        + createProject.templateFileName
                        + "\\images");
                    if (d.Exists)
                    {
                        fileDirIO.CopyAllFilesTo(d, theProject.projectDirectory
                        + "\\"
                            + createProject.scriptImageDir, true);
                    }
                    
                    String cssText = fileDirIO.readFileStream(fileDirIO.templatePagesDir
                        + createProject.templateFileName
                        + "\\"
                        + "index.css");
                    
                    cssText = cssText.Replace("[IMAGEDIR]", createProject.scriptImageDir);

                    if (File.Exists(fileDirIO.templatePagesDir
                        + createProject.templateFileName
                        + "\\"
                        + "index.xml"))
                    {
                        if (iNP.advanceEdit == true)
                        {
                            XElement xmlT = logger.loadXML(fileDirIO.templatePagesDir
                                + createProject.templateFileName
                            + "\\"
                                + "index.xml");
                            var vars = from item in xmlT.Descendants("var")
                                          select item;

                            foreach(XElement varVar in vars)
                            {
                                cssText = cssText.Replace("[[xQ_" + (string)varVar.Element("id") + "]]", (string)varVar.Element("value"));
                            }
                        }
                        else
                        {
                            fileDirIO.copyFileTo(fileDirIO.templatePagesDir
                            + createProject.templateFileName
                            + "\\"
                            + "index.xml",
                                theProject.projectDirectory
                                + "\\"
                                + createProject.scriptXMLFileName);
                        }
                        
                    }

                    fileDirIO.writeFileStream(theProject.projectDirectory
                        + "\\"
                        + createProject.scriptCSSFileName,
                        cssText);

                }

                treeItemPage mypage = new treeItemPage(createProject);
                mypage.DataContext = createProject;

                TreeViewItem pageTvi = new TreeViewItem();
                pageTvi.Header = mypage;
                pageTvi.Tag = createProject.GUID;
                pageTvi.IsExpanded = true;
                pageTvi.Selected += mainP.trvPage_Selected;

                List<A.pageDiv> myStops = createProject.divs.FindAll(f => f.Active == true);
                foreach (A.pageDiv qProject in myStops)
                {
                    treeItemDiv mybox = new treeItemDiv();
                    mybox.DataContext = qProject;

                    TreeViewItem boxTvi = new TreeViewItem();
                    boxTvi.Header = mybox;
                    boxTvi.Tag = createProject.GUID;
                    boxTvi.Selected += mainP.trvStop_Selected;
                    pageTvi.Items.Add(boxTvi);
                }
                int newItem = ((qsGroup)this.DataContext).treeNode.Items.Add(pageTvi);
            }
        }
    }
}
