/*
 * Opens help pages in the system's default handler. loadHelpXML must run before setShowVideo or
 * setShowKnowledge, because both look up an item element by its id child in the loaded XML and
 * pass the resulting address to openHelp. openHelp tries a shell launch first. For failures other
 * than Win32Exception it retries through an explicit browser executable and logs only if that
 * retry also fails.
 */
using System;
using System.Linq;

namespace mainAppWindow
{
    public static class help
	{
        private static System.Xml.Linq.XElement _helpXML;

        public static System.Xml.Linq.XElement helpXML
        {
            get { return _helpXML; }
            set { _helpXML = value; }
        }
        
        public static void loadHelpXML()
        {
            string fileName = "help.xml";
            // The file is read from the settings directory and kept in the shared helpXML property
            // that both lookup methods query.
            helpXML = logger.loadXML(System.IO.Path.Combine(helpers_extensions.fileDirIO.settingsDir,fileName));
        }

        public static void helpMenu()
        {
            help.openHelp("http://www.helpdesk.example/download/install-guide/");
        }
        public static void setShowVideo(string id)
        {
            var items =helpXML.Elements("item").Where(p => p.Element("id").Value == id);
            var video_link = items.First().Element("id").Value;

            help.openHelp("http://www.helpdesk.example/how-to/?video=" + video_link);
        }
        public static void setShowKnowledge(string id)
        {
            var items = helpXML.Elements("item").Where(p => p.Element("id").Value == id);
            // First throws if no item has a matching id; the text of the knowledge element is
            // opened as given.
            var knowledge_link = items.First().Element("knowledge").Value;

            help.openHelp(knowledge_link);
        }
        private static void openHelp(string url)
        {
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception oEX)
            {
                // Getting win32 exception because no process was launched.
                if (oEX.GetType().ToString() != "System.ComponentModel.Win32Exception")
                {
                    try
                    {
                        System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("IExplore.exe", url);
                        System.Diagnostics.Process.Start(startInfo);
                    }
                    catch (Exception ex)
                    {
                        logger.logError("Error trying to open help, tech error(s):" + ex.Message);
                    }
                }
            }
        }
	}
}
