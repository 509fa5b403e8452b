/*
 * Loads a plug-in from a folder under fileDirIO.pluginDir: plugin.xml describes it, and a DLL
 * supplies a UserControl that is created and queried through reflection. openEditor feeds project
 * data and earlier settings into that control through reflected properties, shows it inside a
 * plugInEditor dialog and keeps the control's XML in dllResponse when the dialog is accepted.
 * generatePlugin takes a response element, fills the [[tag]] placeholders in each code section of
 * pluginXML, and adds the results to sitePage buffers or writes them to a file in the preview
 * directory. openEditor relies on plugInDLL having been created by the constructor.
 */
using A;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Windows.Controls;
using System.Reflection;
using helpers_extensions;

namespace mainAppWindow
{
    public class qsPlugIn
    {
        /// <summary>
        /// Supplies the image folders, tables, SMTP settings and preview path that the plug-in
        /// output uses.
        /// </summary>
        qsProject theProject { get; set; }

        public string Name { get; set; }
        public string version { get; set; }
        public string author { get; set; }
        public string GUID { get; set; }

        /// <summary>
        /// Copied from the plug-in's usesTableSet field; when true openEditor passes dataset XML
        /// for every project table.
        /// </summary>
        public bool usingTableLists { get; set; }

        public bool usingImageLists { get; set; }

        public UserControl plugInDLL { get; set; }
        /// <summary>
        /// Parsed plugin.xml; generatePlugin reads its code sections and field definitions.
        /// </summary>
        public XElement pluginXML { get; set; }

        //does the user want to allow more than one instance of this plugin on the site
        public bool allowMultiple { get; set; }

        public qsPlugIn() { }

        /// <summary>
        /// dllName is the folder name; the XML name element gives both the DLL file name and the
        /// namespace of UserControl1, with spaces turned into underscores. Example: name "My
        /// Plugin" loads "My Plugin.dll" and creates "My_Plugin.UserControl1".
        /// </summary>
        public qsPlugIn(string dllName, qsProject project)
        {
            theProject = project;
            pluginXML = logger.loadXML(fileDirIO.pluginDir + dllName + "\\plugin.xml");
            string dllClassName = (string)pluginXML.Element("name");

            // A missing element means false; a present one goes through XElement's boolean
            // conversion, which accepts text such as "true" or "1".
            allowMultiple = (pluginXML.Element("allowMultiple") == null) ? false : (bool)pluginXML.Element("allowMultiple");

            // Any failure in loading or reflection is only logged, so the object can be left half
            // filled, for example with plugInDLL set but Name still null.
            try
            {
                Assembly assembly = Assembly.LoadFile(Path.Combine(fileDirIO.pluginDir, dllName, dllClassName + ".dll"));
                plugInDLL = (UserControl)assembly.CreateInstance(dllClassName.Replace(' ', '_') + ".UserControl1");

                // These public fields are read by name; if one is absent GetField returns null and
                // the resulting exception lands in the catch below.
                Name = plugInDLL.GetType().GetField("varName").GetValue(plugInDLL).ToString();
                version = plugInDLL.GetType().GetField("version").GetValue(plugInDLL).ToString();
                author = plugInDLL.GetType().GetField("author").GetValue(plugInDLL).ToString();
                GUID = plugInDLL.GetType().GetField("GUID").GetValue(plugInDLL).ToString();

                // usesTableSet and usesImageSet must be bool fields, as their values are unboxed
                // directly.
                usingTableLists = (bool)plugInDLL.GetType().GetField("usesTableSet").GetValue(plugInDLL);
                usingImageLists = (bool)plugInDLL.GetType().GetField("usesImageSet").GetValue(plugInDLL);
            }
            catch (Exception ex)
            {
                logger.logError("plugin Constructor " + dllClassName + " : " + ex.ToString());
            }
        }

        public void openEditor(XElement xmlIn)
        {
            if (usingImageLists)
            {
                // Folders whose path contains "project_images" are left out.
                List<string> allDirs = theProject.imageFolders.Where(f => f.IndexOf("project_images") == -1).ToList();
                XElement imagesXML = new XElement("imageDiretories");
                foreach (string dir in allDirs)
                {
                    imagesXML.Add(new XElement("dir", dir));
                    // The same growing element is assigned on every pass, so after the loop the
                    // property holds all directories; with no directories the property is never
                    // set.
                    plugInDLL.GetType().GetProperty("imagesXML").SetValue(plugInDLL, imagesXML, null);
                }
            }

            if (usingTableLists)
            {
                XElement tableSetsXML = new XElement("tableSets");
                foreach (dbTable tbl in theProject.dbTables)
                {
                    tableSetsXML.Add(tbl.getTableDataSetXML());
                }
                plugInDLL.GetType().GetProperty("datasetsXML").SetValue(plugInDLL, tableSetsXML, null);
            }

            // dllResponse starts as the input XML, so cancelling the dialog keeps the previous
            // settings.
            dllResponse = xmlIn;
            plugInDLL.GetType().GetProperty("inXML").SetValue(plugInDLL, xmlIn, null);

            //launch setUP function
            plugInDLL.GetType().GetMethod("setUp").Invoke(plugInDLL, null);

            plugInEditor editor = new plugInEditor();
            editor.setup(this);
            editor.ppgBorder.Children.Add(plugInDLL);
            // ShowDialog returns a nullable bool; only an explicit true takes the control's getXML
            // result.
            if (editor.ShowDialog() == true)
            {
                dllResponse = (XElement)plugInDLL.GetType().GetMethod("getXML").Invoke(plugInDLL, null);
            }
            // A WPF element can have only one parent, so the control is detached here to let a
            // later call place it in a new editor.
            editor.ppgBorder.Children.Remove(plugInDLL);
        }

        public XElement dllResponse = new XElement("empty");
        private string validationKey = "YOUR_VALIDATION_KEY";
        /// <summary>
        /// For each section type and position, only the first matching node is used, and every
        /// field with that same position fills its placeholders before the text is stored.
        /// </summary>
        public void generatePlugin(XElement response)
        {
            XElement htmlNode;
            htmlNode = pluginXML.Descendants("pluginHTML").Where(xl => (string)xl.Attribute("position") == "inDiv").FirstOrDefault();
            if (htmlNode != null)
            {
                // Unlike the other sections, the inDiv HTML replaces sitePage.HTML instead of
                // appending to it.
                sitePage.HTML = (string)htmlNode;
                IEnumerable<XElement> fields = pluginXML.Descendants("field").Where(field => (string)field.Attribute("position") == "inDiv");
                foreach (XElement field in fields)
                {
                    sitePage.HTML = responseToTag(sitePage.HTML, field, response);
                }
            }

            htmlNode = pluginXML.Descendants("pluginHTML").Where(xl => (string)xl.Attribute("position") == "inHead").FirstOrDefault();
            if (htmlNode != null)
            {
                string headHTML = (string)htmlNode;
                IEnumerable<XElement> fields = pluginXML.Descendants("field").Where(field => (string)field.Attribute("position") == "inHead");
                foreach (XElement field in fields)
                {
                    headHTML = responseToTag(headHTML, field, response);
                }
                sitePage.additionalHEAD += headHTML;
            }

            htmlNode = pluginXML.Descendants("pluginHTML").Where(xl => (string)xl.Attribute("position") == "inPage").FirstOrDefault();
            if (htmlNode != null)
            {
                string inPageHTML = (string)htmlNode;
                IEnumerable<XElement> fields = pluginXML.Descendants("field").Where(field => (string)field.Attribute("position") == "inPage");
                foreach (XElement field in fields)
                {
                    inPageHTML = responseToTag(inPageHTML, field, response);
                }
                sitePage.additionalHTML += inPageHTML;
            }

            htmlNode = pluginXML.Descendants("pluginJAVASCRIPT").Where(xl => (string)xl.Attribute("position") == "inFunctionJS").FirstOrDefault();
            if (htmlNode != null)
            {
                string inFunctJS = (string)htmlNode;
                IEnumerable<XElement> fields = pluginXML.Descendants("field").Where(field => (string)field.Attribute("position") == "inFunctionJS");
                foreach (XElement field in fields)
                {
                    inFunctJS = responseToTag(inFunctJS, field, response);
                }
                sitePage.functionsJS += inFunctJS;
            }

            htmlNode = pluginXML.Descendants("pluginJAVASCRIPT").Where(xl => (string)xl.Attribute("position") == "inOnLoad").FirstOrDefault();
            if (htmlNode != null)
            {
                string onLoadJS = (string)htmlNode;
                IEnumerable<XElement> fields = pluginXML.Descendants("field").Where(field => (string)field.Attribute("position") == "inOnLoad");
                foreach (XElement field in fields)
                {
                    onLoadJS = responseToTag(onLoadJS, field, response);
                }
                sitePage.onLoadCustomJS += onLoadJS;
            }

            htmlNode = pluginXML.Descendants("pluginJAVASCRIPT").Where(xl => (string)xl.Attribute("position") == "inValidator").FirstOrDefault();
            if (htmlNode != null)
            {
                string valJS = (string)htmlNode;
                IEnumerable<XElement> fields = pluginXML.Descendants("field").Where(field => (string)field.Attribute("position") == "inValidator");
                foreach (XElement field in fields)
                {
                    valJS = responseToTag(valJS, field, response);
                }
                sitePage.validatorJS += valJS;
            }

            htmlNode = pluginXML.Descendants("pluginJAVASCRIPT").Where(xl => (string)xl.Attribute("position") == "inOverlay").FirstOrDefault();
            if (htmlNode != null)
            {
                string overJS = (string)htmlNode;
                IEnumerable<XElement> fields = pluginXML.Descendants("field").Where(field => (string)field.Attribute("position") == "inOverlay");
                foreach (XElement field in fields)
                {
                    overJS = responseToTag(overJS, field, response);
                }
                sitePage.overlayCustomJS += overJS;
            }

            htmlNode = pluginXML.Descendants("pluginJAVASCRIPT").Where(xl => (string)xl.Attribute("position") == "inCustom").FirstOrDefault();
            if (htmlNode != null)
            {
                string customJS = (string)htmlNode;
                IEnumerable<XElement> fields = pluginXML.Descendants("field").Where(field => (string)field.Attribute("position") == "inCustom");
                foreach (XElement field in fields)
                {
                    customJS = responseToTag(customJS, field, response);
                }
                sitePage.customJS += customJS;
            }

            htmlNode = pluginXML.Descendants("pluginPHP").Where(xl => (string)xl.Attribute("position") == "inAction").FirstOrDefault();
            if (htmlNode != null)
            {
                string inAction = (string)htmlNode;
                IEnumerable<XElement> fields = pluginXML.Descendants("field").Where(field => (string)field.Attribute("position") == "inAction");
                foreach (XElement field in fields)
                {
                    inAction = responseToTag(inAction, field, response);
                }
                sitePage.pluginPHPActions += inAction;
            }

            htmlNode = pluginXML.Descendants("pluginPHP").Where(xl => (string)xl.Attribute("position") == "inFunction").FirstOrDefault();
            if (htmlNode != null)
            {
                string inFunc = (string)htmlNode;
                IEnumerable<XElement> fields = pluginXML.Descendants("field").Where(field => (string)field.Attribute("position") == "inFunction");
                foreach (XElement field in fields)
                {
                    inFunc = responseToTag(inFunc, field, response);
                }
                sitePage.pluginPHPfunctions += inFunc;
            }

            htmlNode = pluginXML.Descendants("pluginPHP").Where(xl => (string)xl.Attribute("position") == "inFile").FirstOrDefault();
            if (htmlNode != null)
            {
                // An inFile node holds a filename child and a code child instead of direct text.
                string fileName = (string)htmlNode.Element("filename");
                string codeStr = (string)htmlNode.Element("code");
                IEnumerable<XElement> fields = pluginXML.Descendants("field").Where(field => (string)field.Attribute("position") == "inFile");
                foreach (XElement field in fields)
                {
                    codeStr = responseToTag(codeStr, field, response);
                }

                //special for setting SMTP in head
                if (codeStr.IndexOf("//[[STMP_settings]]") != -1 && !theProject.publishingSite)
                {
                    codeStr = codeStr.ReplaceFirst("//[[STMP_settings]]", "ini_set(\"SMTP\", \"" + theProject.smtp + "\"); ini_set(\"smtp_port\", \"" + theProject.smtpPort + "\");");
                }

                // The file is written into PreviewDirPath under the name from the filename
                // element.
                fileDirIO.writeFileStream(Path.Combine(theProject.PreviewDirPath, fileName), codeStr);
            }

            // CSS is read as a direct child of the root without a position attribute, but fields
            // marked inCSS still fill it.
            htmlNode = pluginXML.Element("pluginCSS");
            if (htmlNode != null)
            {
                string pluginCSSstr = (string)htmlNode;
                IEnumerable<XElement> fields = pluginXML.Descendants("field").Where(field => (string)field.Attribute("position") == "inCSS");
                foreach (XElement field in fields)
                {
                    pluginCSSstr = responseToTag(pluginCSSstr, field, response);
                }
                sitePage.pluginCSS += pluginCSSstr;
            }
        }

        /// <summary>
        /// Only fields of type "Text" or "text" change the code; other types return it untouched.
        /// The value comes from the response child named by tag, else from the field's default.
        /// Example: tag "title" with response &lt;title&gt;Hi&lt;/title&gt; turns every "[[title]]"
        /// into "Hi"; if neither the response child nor a default exists, the value is null and
        /// Replace removes the placeholders.
        /// </summary>
        private string responseToTag(string codeStr, XElement field, XElement response)
        {
            string tag = (string)field.Element("tag");
            switch ((string)field.Element("type"))
            {
                case "Text":
                case "text":
                    string value = (response.Element(tag) == null) ? (string)field.Element("default") : (string)response.Element(tag);
                    codeStr = codeStr.Replace("[[" + tag + "]]", value);
                    break;
                default: break;
            }

            return codeStr;
        }
    }
}
