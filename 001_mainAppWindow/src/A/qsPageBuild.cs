using DBClassLibrary;
using helpers_extensions;
using mainAppWindow;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace A
{
    // the page builder: Preview Site, Refresh Website, Clean and Publish build every page (batch), Build page and the page's
    // Preview menu build one page and show it in the preview browser
    public partial class qsPage
    {
        public void buildPage(bool batch)
        {
            sitePage.resetSitePage();
            sitePage.pagename = Name;
            // the page's stub starts as Clean writes it (snippetPage.txt); the boxes' functions go in before its "?>"
            sitePage.core = fileDirIO.readFileStream(fileDirIO.phpSnippetDir + StringTable.Get(1503)).Replace(StringTable.Get(1534), Name);
            string boxCSS = "";
            Dictionary<string, string> divHTML = new Dictionary<string, string>();
            foreach (pageDiv div in divs)
            {
                string html = "";
                if (div.Active)
                {
                    // boxes and plug-ins in the order they were placed in the div
                    foreach (object content in div.divBoxes.Cast<object>().Concat(div.divPlugIns).OrderBy(c => c is pageDivBox ? ((pageDivBox)c).index : ((pageDivPlugin)c).index))
                    {
                        startBox();
                        pageDivPlugin divPlugIn = content as pageDivPlugin;
                        if (divPlugIn != null)
                        {
                            divPlugIn.plugIn.generatePlugin(divPlugIn.response);
                            html += sitePage.HTML;
                        }
                        else
                        {
                            html += buildBox((pageDivBox)content);
                        }
                        boxCSS += sitePage.CSS + "\r\n";
                    }
                }
                divHTML[div.ID] = html;
            }
            // the master boxes shown over a column that links to them
            foreach (qsBox child in sitePage.childList.Distinct().ToList())
            {
                startBox();
                theProject.language.getdbTableChildDataBox(child, Name);
            }
            writePage(divHTML, boxCSS);
            if (!batch)
            {
                showPage();
            }
        }

        // a box reads what the boxes before it left in sitePage; what it leaves for the page is taken after it
        private static void startBox()
        {
            sitePage.HTML = sitePage.CSS = sitePage.ajaxPHP = sitePage.ajaxPHPFileName = "";
            sitePage.export_csv = sitePage.export_xml = sitePage.tempDetailHTML = sitePage.detailHTML = "";
            sitePage.phpCoreVariables = sitePage.remapped_phpCoreVariables = sitePage.filterInputs = sitePage.cascadeFilter = "";
            sitePage.boxAdditionalOptions = sitePage.multipleOptions = sitePage.inlineDetails = "";
        }

        // the box's content for its div; its ajax and export files
        private string buildBox(pageDivBox divBox)
        {
            qsBox box = divBox.box;
            string actionFile = Name + "_" + box.tableWrapperDivID + "_ajax.php";
            box.saveLayouts(Name, divBox);
            if (!string.IsNullOrEmpty(sitePage.tempDetailHTML))
            {
                addToCore(sitePage.tempDetailHTML);
            }
            if (!string.IsNullOrEmpty(sitePage.ajaxPHPFileName) && !string.IsNullOrEmpty(sitePage.ajaxPHP))
            {
                // a list box: its script builds the box in the page, its ajax file sends the rows
                fileDirIO.writeFileStream(previewFile(sitePage.ajaxPHPFileName), sitePage.ajaxPHP);
                string exportName = sitePage.ajaxPHPFileName.Replace("_ajax.php", "");
                if (!string.IsNullOrEmpty(sitePage.export_csv))
                {
                    fileDirIO.writeFileStream(previewFile(exportName + "_csv.php"), sitePage.export_csv);
                }
                if (!string.IsNullOrEmpty(sitePage.export_xml))
                {
                    fileDirIO.writeFileStream(previewFile(exportName + "_xml.php"), sitePage.export_xml);
                }
                return "<script type=\"text/javascript\">bodyHTML = '';\r\n" + sitePage.HTML + "\r\ndocument.write(bodyHTML);</script>";
            }
            if (!string.IsNullOrEmpty(sitePage.detailHTML))
            {
                return sitePage.detailHTML;
            }
            if (box.BoxType == Constants.BOX_TYPE_ADD || box.BoxType == Constants.BOX_TYPE_EDIT)
            {
                // the add or edit box's ajax file shows its form and takes its posts
                return "<?php include('" + actionFile + "'); ?>";
            }
            return sitePage.HTML;
        }

        // PHP functions join the page's stub at top level: each starts by closing and reopening PHP, so the next box,
        // which the generator inserts before the first "?>", lands before it and not inside it
        private static void addToCore(string php)
        {
            sitePage.core = sitePage.core.Insert(sitePage.core.IndexOf("?>"), "\r\n?><?php\r\n" + php + "\r\n");
        }

        // the page's own files, where treeItemGroup writes them (their names start with the group's folder) and syncPageDivs reads them
        private string projectFile(string name)
        {
            return (theProject.projectDirectory + "\\" + name).Replace('\\', Path.DirectorySeparatorChar);
        }

        private string previewFile(string name)
        {
            return Path.Combine(theProject.PreviewDirPath, name.TrimStart('\\', '/').Replace('\\', Path.DirectorySeparatorChar));
        }

        // the page, its stub, config, script, styles and images in the preview folder
        private void writePage(Dictionary<string, string> divHTML, string boxCSS)
        {
            qsProject project = theProject;
            bool compress = project.publishingSite && project.compressCSSonPublish;

            // the stub holds the functions of the page's boxes, for the page and its ajax files
            if (!string.IsNullOrEmpty(sitePage.pluginPHPfunctions))
            {
                addToCore(sitePage.pluginPHPfunctions);
            }
            string stub = (StringTable.Get(1561) + Name + StringTable.Get(1590)).TrimStart('\\').Replace('\\', '/');
            fileDirIO.writeFileStream(previewFile(stub), sitePage.core);

            // every page and ajax file includes config.php: it loads the connection of the preview or of the published site
            string config = StringTable.Get(project.publishingSite ? 3971 : 4588);
            if (!fileDirIO.checkFileExists(previewFile(config)))
            {
                project.language.generateConfigFile(project.publishingSite ? project.publishConnectionXML : project.localConnectionXML, config, !project.publishingSite);
            }
            if (config != "config.php")
            {
                fileDirIO.writeFileStream(previewFile("config.php"), "<?php\r\ninclude_once('" + config.Replace('\\', '/') + "');\r\n?>");
            }

            // head: the runtime's page side, the site's styles (in the page's CSS when published compressed), the page's checks
            string head = "<script type=\"text/javascript\" src=\"" + StringTable.Get(61423).TrimStart('\\').Replace('\\', '/') + "?js\"></script>\r\n";
            string css = "";
            foreach (int style in new int[] { 62444, 62499, 62560 })
            {
                string styleFile = StringTable.Get(style).Substring(StringTable.Get(61549).Length + 1);
                if (compress)
                {
                    css += fileDirIO.readFileStream(previewFile(styleFile)) + "\r\n";
                }
                else
                {
                    head += "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + styleFile.Replace('\\', '/') + "\" />\r\n";
                }
            }
            if (!string.IsNullOrEmpty(sitePage.validatorJS))
            {
                head += pageScript(StringTable.Get(63880), "document.addEventListener('DOMContentLoaded', function () {\r\n" + sitePage.validatorJS + "\r\n});\r\n");
            }
            if (!string.IsNullOrEmpty(sitePage.overlayCustomJS))
            {
                head += pageScript(StringTable.Get(63905), sitePage.overlayCustomJS);
            }

            // the page script: the template with each div's boxes at its marker
            string script = fileDirIO.readFileStream(projectFile(scriptFileName));
            foreach (KeyValuePair<string, string> div in divHTML)
            {
                script = script.Replace(StringTable.Get(1673) + div.Key + StringTable.Get(1963), div.Value);
            }
            script = Regex.Replace(script, Regex.Escape(StringTable.Get(1673)) + ".*?" + Regex.Escape(StringTable.Get(1963)), "");
            int headAt = script.IndexOf("<head", StringComparison.OrdinalIgnoreCase);
            script = headAt == -1 ? head + script : script.Insert(script.IndexOf('>', headAt) + 1, "\r\n" + head);
            script = insertBefore(script, "</head>", sitePage.additionalHEAD);
            script = insertBefore(script, "</body>", sitePage.additionalHTML);
            string php = "<?php\r\n$page = '" + Name + "';\r\ninclude_once('config.php');\r\ninclude_once('" + stub + "');\r\n" + sitePage.pluginPHPActions + "\r\n?>";
            fileDirIO.writeFileStream(previewFile(Name + project.publishEXT), php + script);

            // the page's script and style files, at the places the template links them
            string js = fileDirIO.readFileStream(projectFile(scriptJSFileName)) + "\r\n" + sitePage.functionsJS + "\r\n" + sitePage.customJS + "\r\n";
            if (sitePage.usingRTE)
            {
                js += "document.addEventListener('DOMContentLoaded', function () {\r\n" + sitePage.rteMaxlenght + sitePage.rteRemove + "\r\n});\r\n";
            }
            js += "window.addEventListener('load', function () {\r\n" + sitePage.onLoadCustomJS + "\r\n});\r\n";
            fileDirIO.writeFileStream(previewFile(scriptJSFileName), js);
            // the boxes' layout images lie in the site's root (url(./<box>/...)): from the page's styles, up as many folders as it is deep
            string up = string.Concat(Enumerable.Repeat("../", scriptCSSFileName.TrimStart('\\').Split('\\').Length - 1));
            css += fileDirIO.readFileStream(projectFile(scriptCSSFileName)) + "\r\n" + boxCSS.Replace("url(./", "url(" + up) + sitePage.pluginCSS + "\r\n" + sitePage.overlaySize;
            fileDirIO.writeFileStream(previewFile(scriptCSSFileName), compress ? sitePage.compressCSS(css) : css);
            fileDirIO.CopyAllFilesTo(new DirectoryInfo(projectFile(scriptImageDir)), previewFile(scriptImageDir), true);
        }

        // a script of the page's own in the site's script folder; the line that loads it in the page's head
        private string pageScript(string suffix, string js)
        {
            string file = StringTable.Get(61210).TrimStart('\\') + "\\" + Name + suffix;
            fileDirIO.writeFileStream(previewFile(file), js);
            return "<script type=\"text/javascript\" src=\"" + file.Replace('\\', '/') + "\"></script>\r\n";
        }

        private static string insertBefore(string script, string tag, string text)
        {
            int at = script.LastIndexOf(tag, StringComparison.OrdinalIgnoreCase);
            return at == -1 ? script + text : script.Insert(at, text);
        }

        // the built page in the preview browser
        private void showPage()
        {
            Uri pageUri = new Uri(StringTable.Get(19062) + theProject.Name + StringTable.Get(8659) + Name + theProject.publishEXT, UriKind.Absolute);
            theProject.appWindow.previewBrowser.Navigate(pageUri);
            theProject.pageUri = pageUri;
            theProject.appWindow.previewBrowser.Tag = StringTable.Get(7520);
            theProject.appWindow.previewTab.IsSelected = true;
        }
    }
}
