/*
 * Keeps process-wide error and info message lists in static fields and turns them into text for a
 * modal dialog and an outgoing email. logError appends the message and then shows a dialog with
 * only the newest error, so each call blocks until that dialog is closed. logInfo only appends,
 * and getEnv fills the info list with environment details. sendErrors joins both lists into one
 * message body, and loadXML reports XML parse failures through logError.
 */
using System;
using System.Net.Mail;
using System.Xml;
using System.Xml.Linq;
using helpers_extensions;
using System.Collections.Generic;
using System.Linq;

namespace mainAppWindow
{
    public static class logger
    {
        /// <summary>
        /// Shared static state for the whole process; entries are only ever added here, so both
        /// logs grow until the process ends.
        /// </summary>
        public static List<string> errors = new List<string>();
        public static List<string> info = new List<string>();

        public static void logError(string message)
        {
            errors.Add(message);
            // Must follow the Add, since the dialog text comes from errors.Last().
            loadWindow();
        }

        public static void logInfo(string message)
        {
            info.Add(message);
        }

        public static string getInfoLog()
        {
            string retval = "";
            foreach (var msg in info)
            {
                retval = retval + Environment.NewLine + msg;
            }
            return retval;
        }

        /// <summary>
        /// With all set, every entry is joined, each preceded by a newline. Otherwise only the last
        /// error is returned, and an empty list makes Last() throw InvalidOperationException.
        /// </summary>
        public static string getErrorLog(bool all)
        {
            string retval = "";
            if (all)
            {
                foreach (var msg in errors)
                {
                    retval = retval + Environment.NewLine + msg;
                }
            }
            else
            {
                retval = Environment.NewLine + errors.Last();
            }
            return retval;
        }

        static void loadWindow()
        {
            wpfMessageBox errorBox = new wpfMessageBox("Obneria Plug & Play Builder", wpfMessageBoxImage.Error, getErrorLog(false));
            errorBox.ShowDialog();
        }

        /// <summary>
        /// The body holds every error and then every info line; the message is disposed in finally
        /// even when Send throws, and the exception still propagates to the caller.
        /// </summary>
        public static void sendErrors()
        {
            using (SmtpClient smtp = new SmtpClient("smtp.gmail.com", 587))
            {
                string addr_from = "support@builder-maker.example";
                string addr_to = "support@client-company.example";
                MailMessage message = new MailMessage(addr_from, addr_to);
                try
                {
                    message.Subject = "Obneria Plug & Play Builder";
                    message.Body = "Errors: " + getErrorLog(true) + Environment.NewLine + Environment.NewLine + "Info: " + getInfoLog();
                    smtp.Send(message);
                }
                finally
                {
                    if (message != null) message.Dispose();
                }
            }
        }

        /// <summary>
        /// Records one info entry per environment property, plus the command-line arguments and
        /// logical drives as comma-joined lists.
        /// </summary>
        public static void getEnv()
        {
            logInfo("CurrentDirectory:" + Environment.CurrentDirectory);
            logInfo("CommandLine:" + Environment.CommandLine);
            logInfo("MachineName:" + Environment.MachineName);
            logInfo("ProcessorCount:" + Environment.ProcessorCount);
            logInfo("SystemDirectory:" + Environment.SystemDirectory);
            logInfo("TickCount:" + Environment.TickCount);
            logInfo("UserDomainName:" + Environment.UserDomainName);
            logInfo("UserInteractive:" + Environment.UserInteractive);
            logInfo("UserName:" + Environment.UserName);
            logInfo("Version:" + Environment.Version);
            logInfo("WorkingSet:" + Environment.WorkingSet);
            logInfo("Expand '%windir%\\system32':" + Environment.ExpandEnvironmentVariables(@"%windir%\system32"));

            string[] args = Environment.GetCommandLineArgs();
            logInfo("GetCommandLineArgs: " + String.Join(", ", args));

            string[] drives = Environment.GetLogicalDrives();
            logInfo("GetLogicalDrives: " + String.Join(", ", drives));
        }

        public static XElement loadXML(string filename)
        {
            // Returned as is when the file does not exist or fails to parse, so callers always get
            // an element and must detect this placeholder content themselves.
            XElement xml = new XElement("react", new XElement("message", "error loading file"));
            try
            {
                if (fileDirIO.checkFileExists(filename))
                {
                    #pragma warning disable
                    xml = XElement.Load(filename);
                    #pragma warning restore
                }
            }
            catch (XmlException xe)
            {
                // Only XmlException is caught here; other load failures such as IO errors
                // propagate to the caller.
                logger.logError("Error loading xml: " + xe.Message + Environment.NewLine + xe.SourceUri);
            }
            return xml;
        }
    }
}
