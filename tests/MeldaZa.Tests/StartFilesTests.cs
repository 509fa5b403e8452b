using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.Serialization;
using DBClassLibrary;
using helpers_extensions;
using mainAppWindow;
using Xunit;

namespace MeldaZa.Tests
{
	// the start finds every file it reads: mainProject unpacks setupFiles/*.zip from the program's folder into the user's
	// data folder (extractDefaultFiles), then reads the settings, browsers, recent-projects and help files where fileDirIO
	// puts them; qsProject.loadProject reads the settings file again
	public class StartFilesTests
	{
		// the program's build output (this test project's output holds a copy of the program, not its setupFiles)
		static string programFolder()
		{
			DirectoryInfo output = new DirectoryInfo(AppContext.BaseDirectory);
			string configuration = output.Parent.Name;
			DirectoryInfo root = output;
			while (!Directory.Exists(Path.Combine(root.FullName, "001_mainAppWindow")))
			{
				root = root.Parent;
			}
			return Path.Combine(root.FullName, "001_mainAppWindow", "bin", configuration, "net48");
		}

		// a file under fileDirIO's folders, as a path inside the unpacked archives (Windows separators as the code joins them)
		static string unpackedPath(string path)
		{
			string relative = path.Substring(fileDirIO.baseDir.Length).Replace('\\', '/');
			return Regex.Replace(relative, "/+", "/").TrimStart('/');
		}

		[Fact]
		public void StartFindsItsFilesInTheArchivesTheBuildMakes()
		{
			string appDir = programFolder();
			Assert.True(File.Exists(Path.Combine(appDir, "mainAppWindow.exe")));
			fileDirIO.setDirectories(StringTable.Get(27375));
			Dictionary<string, byte[]> unpacked = new Dictionary<string, byte[]>();
			foreach (var (zip, folder) in new[] { (60630, 60590), (60674, 60655), (60720, 60699) })
			{
				using (ZipArchive archive = ZipFile.OpenRead(Path.Combine(appDir, StringTable.Get(60609), StringTable.Get(zip))))
				{
					// extractDefaultFiles unpacks an archive only when its folder is missing: the archive must make that folder
					Assert.Contains(archive.Entries, e => e.FullName.StartsWith(unpackedPath(fileDirIO.baseDir + StringTable.Get(folder)) + "/"));
					foreach (ZipArchiveEntry entry in archive.Entries)
					{
						using (MemoryStream data = new MemoryStream())
						{
							entry.Open().CopyTo(data);
							unpacked[entry.FullName] = data.ToArray();
						}
					}
				}
			}
			Func<string, XElement> xml = path => XElement.Load(new MemoryStream(unpacked[unpackedPath(path)]));

			// checkFirstRun: firstRun is a bool, the preview folder it moves on the first run is there
			XElement settings = xml(fileDirIO.settingsDir + StringTable.Get(2846));
			Assert.True((bool)settings.Element(StringTable.Get(60747)));
			Assert.Contains(unpacked.Keys, k => k.StartsWith(unpackedPath(fileDirIO.baseDir + StringTable.Get(60764)) + "/"));
			// qsProject.loadProject: the preview web root, the name rules (each a regular expression) and the jQuery libraries
			Assert.EndsWith("\\", (string)settings.Element(StringTable.Get(3455)));
			foreach (int rule in new[] { 2892, 2925, 2954, 2991, 3030, 3073, 3110 })
			{
				new Regex((string)settings.Element(StringTable.Get(rule)));
			}
			XElement libraries = settings.Element(StringTable.Get(3155));
			foreach (int library in new[] { 3176, 3199, 3230, 3255, 3288, 3329, 3364, 3391, 3426 })
			{
				Assert.NotEmpty((string)libraries.Element(StringTable.Get(library)));
			}

			// IBChecker.BrowserDeserialization's list of browsers
			new XmlSerializer(typeof(List<Browser>)).Deserialize(new MemoryStream(unpacked[unpackedPath(fileDirIO.settingsDir + "browsers.xml")]));
			// loadRecentProjects: the recent-projects list, under the root Open and Delete write
			Assert.Equal(StringTable.Get(61674), xml(fileDirIO.projectsDir + StringTable.Get(61587)).Name.LocalName);
			// help.loadHelpXML: an item for every id the code asks help.setShowVideo for
			XElement helpXml = xml(Path.Combine(fileDirIO.settingsDir, "help.xml"));
			foreach (int id in new[] { 135, 160, 189, 54494, 20883 })
			{
				Assert.Single(helpXml.Elements("item"), item => (string)item.Element("id") == StringTable.Get(id));
			}
		}
	}
}
