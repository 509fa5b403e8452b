using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace helpers_extensions
{
    /// <summary>
    /// The program's folders and the file, folder and file-dialog operations the program uses.
    /// baseDir and projectsDir end without a separator (callers append "\name"); every other folder ends with one, since
    /// callers append bare file names to them (callers that append "\name" there give a doubled separator, which Windows
    /// paths accept).
    /// </summary>
    public static class fileDirIO
    {
        private static readonly string sep = Path.DirectorySeparatorChar.ToString();

        /// <summary>the program's folder (holds the default archives and the plug-ins)</summary>
        public static string appDir { get; private set; }
        /// <summary>the user's data folder: the three default archives are unpacked here</summary>
        public static string baseDir { get; private set; }
        public static string settingsDir { get; private set; }
        public static string projectsDir { get; private set; }
        public static string templatesDir { get; private set; }
        public static string templateBoxesDir { get; private set; }
        public static string templatePagesDir { get; private set; }
        public static string templateSigninDir { get; private set; }
        public static string templateDetailsDir { get; private set; }
        public static string templateEditDir { get; private set; }
        public static string commonDir { get; private set; }
        public static string phpSnippetDir { get; private set; }
        public static string htmlSnippetDir { get; private set; }
        public static string javascriptSnippetDir { get; private set; }
        public static string pluginDir { get; private set; }
        /// <summary>the open project's folder; empty until a project is loaded</summary>
        public static string currentProjectDir { get; set; } = "";

        /// <summary>Sets every folder: the user's data lives in Documents\&lt;dataFolderName&gt;.</summary>
        public static void setDirectories(string dataFolderName)
        {
            appDir = AppDomain.CurrentDomain.BaseDirectory;
            baseDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), dataFolderName);
            settingsDir = baseDir + sep + "settings" + sep;
            projectsDir = baseDir + sep + "projects";
            templatesDir = baseDir + sep + "templates" + sep;
            templateBoxesDir = templatesDir + "boxes" + sep;
            templatePagesDir = templatesDir + "pages" + sep;
            templateSigninDir = templateBoxesDir + "signin" + sep;
            templateDetailsDir = templateBoxesDir + "details" + sep;
            templateEditDir = templateBoxesDir + "edit" + sep;
            commonDir = templatesDir + "common" + sep;
            phpSnippetDir = templatesDir + "snippets" + sep + "php" + sep;
            htmlSnippetDir = templatesDir + "snippets" + sep + "html" + sep;
            javascriptSnippetDir = templatesDir + "snippets" + sep + "javascript" + sep;
            pluginDir = Path.Combine(appDir, "plugins") + sep;
        }

        public static bool checkDirExists(string path)
        {
            return Directory.Exists(path);
        }

        public static bool checkFileExists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>Creates the folder; false when it already existed.</summary>
        public static bool createDir(string path)
        {
            if (Directory.Exists(path))
            {
                return false;
            }
            Directory.CreateDirectory(path);
            return true;
        }

        public static void deleteDir(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        public static void deleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>Moves a folder, also to another drive.</summary>
        public static void moveDir(string from, string to)
        {
            CopyAllFilesTo(new DirectoryInfo(from), to, true);
            deleteDir(from);
        }

        /// <summary>Copies the folder's files and sub-folders into destDir; existing files are replaced only with overwrite.</summary>
        public static void CopyAllFilesTo(DirectoryInfo source, string destDir, bool overwrite)
        {
            if (!source.Exists)
            {
                return;
            }
            Directory.CreateDirectory(destDir);
            foreach (FileInfo file in source.GetFiles())
            {
                string target = Path.Combine(destDir, file.Name);
                if (overwrite || !File.Exists(target))
                {
                    file.CopyTo(target, true);
                }
            }
            foreach (DirectoryInfo dir in source.GetDirectories())
            {
                CopyAllFilesTo(dir, Path.Combine(destDir, dir.Name), overwrite);
            }
        }

        public static void copyFileTo(string source, string destination)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(destination));
            File.Copy(source, destination, true);
        }

        /// <summary>The file's text; "" when there is no such file.</summary>
        public static string readFileStream(string path)
        {
            if (!File.Exists(path))
            {
                return "";
            }
            return File.ReadAllText(path);
        }

        /// <summary>Writes the text (UTF-8, no byte-order mark), creating the folder if needed.</summary>
        public static void writeFileStream(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>Full paths of the files in the folder (not its sub-folders) matching the pattern.</summary>
        public static List<string> getAllFullPathFilenames(string dir, string pattern)
        {
            if (!Directory.Exists(dir))
            {
                return new List<string>();
            }
            return Directory.GetFiles(dir, pattern).ToList();
        }

        /// <summary>Names of the files in the folder matching the pattern, with or without their extension.</summary>
        public static List<string> getAllFilenames(string dir, string pattern, bool withExtension)
        {
            return getAllFullPathFilenames(dir, pattern)
                .Select(f => withExtension ? Path.GetFileName(f) : Path.GetFileNameWithoutExtension(f)).ToList();
        }

        /// <summary>Full paths (ending with a separator) of every folder below the folder, at any depth.</summary>
        public static List<string> getAllDirectories(DirectoryInfo dir)
        {
            return dir.GetDirectories("*", SearchOption.AllDirectories).Select(d => d.FullName + sep).ToList();
        }

        /// <summary>Names (not paths) of the folder's sub-folders, sorted.</summary>
        public static List<string> getDirectoriesList(string dir)
        {
            if (!Directory.Exists(dir))
            {
                return new List<string>();
            }
            return new DirectoryInfo(dir).GetDirectories().Select(d => d.Name).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>Full paths of the files in the folder whose extension (".png") is one of those given.</summary>
        public static List<string> getFilesWithMultipleExtensions(string dir, params string[] extensions)
        {
            if (!Directory.Exists(dir))
            {
                return new List<string>();
            }
            return Directory.GetFiles(dir)
                .Where(f => extensions.Any(e => string.Equals(Path.GetExtension(f), e, StringComparison.OrdinalIgnoreCase))).ToList();
        }

        /// <summary>
        /// Asks for a file of type *.ext, opening in baseDir\folder; returns the (first) file's name without its folder,
        /// "" when cancelled.
        /// </summary>
        public static string openFileDialog(string folder, string filterName, string ext, bool multiSelect, string title)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = title;
            dialog.InitialDirectory = Path.Combine(baseDir, folder);
            dialog.Filter = filterName + " (*." + ext + ")|*." + ext;
            dialog.Multiselect = multiSelect;
            if (dialog.ShowDialog() != true)
            {
                return "";
            }
            return Path.GetFileName(dialog.FileName);
        }

        private const string imageFilter = "Images (*.png;*.jpg;*.gif)|*.png;*.jpg;*.gif";

        /// <summary>Asks for one image; its full path, "" when cancelled.</summary>
        public static string openFileDialogImage(string title = "Select an image")
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = title;
            dialog.Filter = imageFilter;
            return dialog.ShowDialog() == true ? dialog.FileName : "";
        }

        /// <summary>Asks for images; their full paths, none when cancelled.</summary>
        public static List<string> openFileDialogMulipleImage()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Select images";
            dialog.Filter = imageFilter;
            dialog.Multiselect = true;
            return dialog.ShowDialog() == true ? dialog.FileNames.ToList() : new List<string>();
        }
    }
}
