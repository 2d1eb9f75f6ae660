using System;
using System.Diagnostics;
using System.IO;
using WelvoNor;
using Xunit;

namespace Backend.Tests.App
{
    /// <summary>
    /// Runs the program (dotnet WelvoNor.dll --sitename fs) on a FileSystem site whose root is a
    /// temp folder, with HOME pointed at a temp folder holding the profile, feeding stdin.
    /// </summary>
    public class CliTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "cli-" + Guid.NewGuid().ToString("N"));
        string Root => Path.Combine(_dir, "root");
        string Home => Path.Combine(_dir, "home");
        string Profile => Path.Combine(Home, ".config", Utility.GetApplicationName(), "Sites", "fs.json");

        public CliTests()
        {
            Directory.CreateDirectory(Path.Combine(Root, "sub"));
            File.WriteAllText(Path.Combine(Root, "a.txt"), "hello");
            Directory.CreateDirectory(Path.GetDirectoryName(Profile));
            File.WriteAllText(Profile, "{ \"SiteName\": \"fs\", \"ConnectorName\": \"FileSystem\", \"ServerUrl\": \"" + Root + "\", \"PassWord\": \"secret\" }");
        }

        public void Dispose() { Directory.Delete(_dir, true); }

        string Run(string input)
        {
            var psi = new ProcessStartInfo("dotnet", "\"" + typeof(Utility).Assembly.Location + "\" --sitename fs")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false, WorkingDirectory = _dir,
            };
            psi.Environment["HOME"] = Home;
            psi.Environment.Remove("XDG_CONFIG_HOME");
            using (var p = Process.Start(psi))
            {
                p.StandardInput.Write(input);
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(60000));
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }

        [Fact]
        public void DirListsTheSiteRoot()
        {
            string output = Run("dir\n");
            Assert.Contains("a.txt", output);
            Assert.Matches(@"<DIR>\s+sub", output);
        }

        [Fact]
        public void PutUploadsIntoTheCurrentFolder()
        {
            string local = Path.Combine(_dir, "up.txt");
            File.WriteAllText(local, "data");
            Run($"dir\ncd sub\nput {local}\n");
            Assert.Equal("data", File.ReadAllText(Path.Combine(Root, "sub", "up.txt")));
        }

        [Fact]
        public void GetReplacesTheLocalFile()
        {
            string local = Path.Combine(_dir, "b.txt");
            File.WriteAllText(local, "an older and longer local copy");
            Run($"dir\nget a.txt {local}\n");
            Assert.Equal("hello", File.ReadAllText(local));
        }

        [Fact]
        public void MkdirCreatesAFolder()
        {
            Run("mkdir newdir\n");
            Assert.True(Directory.Exists(Path.Combine(Root, "newdir")));
        }

        [Fact]
        public void RenameMovesAListedFile()
        {
            Run("dir\nrename a.txt c.txt\n");
            Assert.False(File.Exists(Path.Combine(Root, "a.txt")));
            Assert.Equal("hello", File.ReadAllText(Path.Combine(Root, "c.txt")));
        }

        [Fact]
        public void DeleteAndRmdirRemoveListedEntries()
        {
            Run("dir\ndelete a.txt\nrmdir sub\n");
            Assert.False(File.Exists(Path.Combine(Root, "a.txt")));
            Assert.False(Directory.Exists(Path.Combine(Root, "sub")));
        }

        [Fact]
        public void SaveProfileWritesThePasswordEncryptedAndItLoadsBack()
        {
            Run("open fs --saveprofile\n");
            var saved = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Profile));
            Assert.StartsWith("v1:", (string)saved["PassWord"]);
            Assert.Equal("secret", Utility.LoadSiteParams(Profile).PassWord);
            Assert.Contains("a.txt", Run("dir\n"));
        }
    }
}
