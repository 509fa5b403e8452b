// Placeholder declarations until issue 5 (001 helpers, licensing replacement, data files and the program's start) lands:
// only the signatures the callers use (notes 01 §3-4.1, 03 §2.6); every body throws NotImplementedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace helpers_extensions
{
    public static class fileDirIO
    {
        public static string appDir { get { throw new NotImplementedException(); } }
        public static string baseDir { get { throw new NotImplementedException(); } }
        public static string settingsDir { get { throw new NotImplementedException(); } }
        public static string projectsDir { get { throw new NotImplementedException(); } }
        public static string commonDir { get { throw new NotImplementedException(); } }
        public static string phpSnippetDir { get { throw new NotImplementedException(); } }
        public static string pluginDir { get { throw new NotImplementedException(); } }
        public static string templatesDir { get { throw new NotImplementedException(); } }
        public static string templateBoxesDir { get { throw new NotImplementedException(); } }
        public static string templatePagesDir { get { throw new NotImplementedException(); } }
        public static string templateSigninDir { get { throw new NotImplementedException(); } }
        public static string templateDetailsDir { get { throw new NotImplementedException(); } }
        public static string templateEditDir { get { throw new NotImplementedException(); } }
        public static string htmlSnippetDir { get { throw new NotImplementedException(); } }
        public static string javascriptSnippetDir { get { throw new NotImplementedException(); } }
        public static string currentProjectDir { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public static void setDirectories(string path) { throw new NotImplementedException(); }
        public static bool checkDirExists(string path) { throw new NotImplementedException(); }
        public static bool checkFileExists(string path) { throw new NotImplementedException(); }
        public static bool createDir(string path) { throw new NotImplementedException(); }
        public static void deleteDir(string path) { throw new NotImplementedException(); }
        public static void deleteFile(string path) { throw new NotImplementedException(); }
        public static void moveDir(string from, string to) { throw new NotImplementedException(); }
        public static void CopyAllFilesTo(DirectoryInfo source, string destDir, bool overwrite) { throw new NotImplementedException(); }
        public static void copyFileTo(string source, string dest) { throw new NotImplementedException(); }
        public static string readFileStream(string path) { throw new NotImplementedException(); }
        public static void writeFileStream(string path, string text) { throw new NotImplementedException(); }
        public static List<string> getAllFullPathFilenames(string dir, string pattern) { throw new NotImplementedException(); }
        public static List<string> getAllFilenames(string dir, string pattern, bool fullPath) { throw new NotImplementedException(); }
        public static List<string> getAllDirectories(DirectoryInfo dir) { throw new NotImplementedException(); }
        public static List<string> getDirectoriesList(string dir) { throw new NotImplementedException(); }
        public static List<string> getFilesWithMultipleExtensions(string dir, params string[] extensions) { throw new NotImplementedException(); }
        public static string openFileDialog(string initialDir, string filter, string ext, bool multi, string title) { throw new NotImplementedException(); }
        public static string openFileDialogImage(string title = "") { throw new NotImplementedException(); }
        public static List<string> openFileDialogMulipleImage() { throw new NotImplementedException(); }
    }

    public static class ExtesionMethods
    {
        public static string ReplaceFirst(this string text, string find, string replace) { throw new NotImplementedException(); }
        public static string ReplaceLast(this string text, string find, string replace) { throw new NotImplementedException(); }
        public static bool compageRegex(this string input, string pattern) { throw new NotImplementedException(); }
        public static string getStrBetweenTags(this string text, string start, string end, bool includeTags = false) { throw new NotImplementedException(); }
        public static string getStrBetweenTagsNoCase(this string text, string start, string end, bool includeTags = false) { throw new NotImplementedException(); }
        public static void Refresh(this UIElement element) { throw new NotImplementedException(); }
        public static string URLencode(this string text) { throw new NotImplementedException(); }
    }

    public static class generalHelpers
    {
        public static DependencyObject getParentOfType(this DependencyObject child, string typeName) { throw new NotImplementedException(); }
    }
}

namespace Utils
{
    public class RelayCommand : ICommand
    {
        public RelayCommand(Action<object> execute, Predicate<object> canExecute) { throw new NotImplementedException(); }
        public event EventHandler CanExecuteChanged { add { } remove { } }
        public bool CanExecute(object parameter) { throw new NotImplementedException(); }
        public void Execute(object parameter) { throw new NotImplementedException(); }
    }
}

namespace mainAppWindow
{
    public class Browser
    {
        public string Name { get; set; }
        public string ExePath { get; set; }
    }

    public static class IBChecker
    {
        public static void BrowserDeserialization(out List<Browser> browsers) { throw new NotImplementedException(); }
        public static List<Browser> getNewBrowser() { throw new NotImplementedException(); }
    }

    public class ZipStorer : IDisposable
    {
        public class ZipFileEntry { public string FilenameInZip; }
        public static ZipStorer Open(string path) { throw new NotImplementedException(); }
        public List<ZipFileEntry> ReadCentralDir() { throw new NotImplementedException(); }
        public bool ExtractFile(ZipFileEntry entry, string destPath) { throw new NotImplementedException(); }
        public void Dispose() { throw new NotImplementedException(); }
    }

    public enum licenseStorageMode { Registry }
    public enum licenseStatus { Valid }
    public class licenseManager
    {
        public string licenseFile { get; set; }
        public licenseStorageMode storageMode { get; set; }
        public string licenseCode { get; set; }
        public string validationKey { get; set; }
        public licenseStatus status { get; set; }
        public bool load() { throw new NotImplementedException(); }
        public void save() { throw new NotImplementedException(); }
        public bool validate(licenseRequest request) { throw new NotImplementedException(); }
        public bool isFreeVersion() { throw new NotImplementedException(); }
        public void dispose() { throw new NotImplementedException(); }
    }
    public class licenseRequest
    {
        public licenseRequest(licenseManager license) { throw new NotImplementedException(); }
        public string productId { get; set; }
        public string serviceUrl { get; set; }
    }
    public enum licenseMode { Standard }
    public enum licenseState { None }
    public class licenseValidator
    {
        public string productKey { get; set; }
        public licenseMode mode { get; set; }
        public licenseState state { get; set; }
        public string expectedHash { get; set; }
        public string computeHash() { throw new NotImplementedException(); }
        public void validate() { throw new NotImplementedException(); }
        public bool isValid() { throw new NotImplementedException(); }
        public void close() { throw new NotImplementedException(); }
    }
    public enum StoreRoot { CurrentUser }
    public class SettingsStore
    {
        public string keyName { get; set; }
        public StoreRoot root { get; set; }
        public void open() { throw new NotImplementedException(); }
        public bool isRestricted() { throw new NotImplementedException(); }
        public void close() { throw new NotImplementedException(); }
    }
}

namespace A
{
    internal static class StreamHelper
    {
        internal static byte[] ReadAll(Stream stream) { throw new NotImplementedException(); }
    }

    internal enum QC { A }
    internal enum AH { A, B }

    internal class BH : System.Windows.Forms.Control
    {
        public BH(string caption, int value, int max) { throw new NotImplementedException(); }
    }

    internal static class XG
    {
        internal static byte[] I(byte[] signature, byte[] key) { throw new NotImplementedException(); }
        internal static byte[] H(byte[] hash, byte[] key) { throw new NotImplementedException(); }
    }

    internal class WG
    {
        internal static WG O(byte[] data) { throw new NotImplementedException(); }
        internal byte[] Q() { throw new NotImplementedException(); }
    }

    internal static class MG
    {
        internal static string G { get { throw new NotImplementedException(); } }
        internal static bool K(string text) { throw new NotImplementedException(); }
        internal static string NB(string text) { throw new NotImplementedException(); }
        internal static string MB(string text) { throw new NotImplementedException(); }
    }

    internal class TF
    {
        public string WC { get; set; }
        public string C { get { throw new NotImplementedException(); } }
        public string OG { get; set; }
        public PF GG { get; set; }
        public string YC { get; set; }
        public string DG { get; set; }
        public string ZH { get; set; }
        public string NG { get; set; }
        public string KG { get; set; }
        public string RE { get { throw new NotImplementedException(); } }
        public QC JC { get { throw new NotImplementedException(); } }
        public object GB { get { throw new NotImplementedException(); } }
        public DateTime ME { get { throw new NotImplementedException(); } }
        public DateTime KE { get { throw new NotImplementedException(); } }
        public bool QE { get { throw new NotImplementedException(); } }
        public bool QD { get { throw new NotImplementedException(); } }
        public bool UD { get { throw new NotImplementedException(); } }
        public bool YD { get { throw new NotImplementedException(); } }
        public bool VF { get { throw new NotImplementedException(); } }
        public bool DE { get { throw new NotImplementedException(); } }
        public int ND { get { throw new NotImplementedException(); } }
        public int OD { get { throw new NotImplementedException(); } }
        public int RD { get { throw new NotImplementedException(); } }
        public int SD { get { throw new NotImplementedException(); } }
        public int VD { get { throw new NotImplementedException(); } }
        public int WD { get { throw new NotImplementedException(); } }
        public bool OC() { throw new NotImplementedException(); }
        public void CC() { throw new NotImplementedException(); }
        public bool QG() { throw new NotImplementedException(); }
        public bool RG() { throw new NotImplementedException(); }
        public Exception KF(object value) { throw new NotImplementedException(); }
        public SF bl(string code, string other) { throw new NotImplementedException(); }
        public string XE() { throw new NotImplementedException(); }
        public string YF() { throw new NotImplementedException(); }
        public byte[] UC() { throw new NotImplementedException(); }
        public void VC(byte[] data) { throw new NotImplementedException(); }
        public byte[] SC() { throw new NotImplementedException(); }
        public void TC(byte[] data) { throw new NotImplementedException(); }
        public void WF(byte[] payload) { throw new NotImplementedException(); }
    }
}

namespace mainAppWindow
{
    // the program's start (App/Main)
    public static class Program
    {
        [STAThread]
        public static void Main() { throw new NotImplementedException(); }
    }
}
