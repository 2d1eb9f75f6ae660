/*
 * Drives the built program end to end as a child process. Each test writes a site profile under a
 * temporary HOME, pipes a script of CLI commands to stdin, and splits stdout at each prompt, so
 * the output of the command at index i sits at index i. CommandsRunOnTheSite builds its script
 * with a helper that records each command's index, then checks those outputs. Derived classes give
 * the profile fields for one site kind and switch the checkout and change-list steps on or off.
 * Every path the tests use hangs off _dir, which each test instance gets new.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Backend.Tests.CloudJson;
using Newtonsoft.Json.Linq;
using WelvoNor;
using Xunit;

namespace Backend.Tests.App
{
    /// <summary>
    /// Runs the program (dotnet WelvoNor.dll --sitename NAME) on one site kind, with HOME pointed at
    /// a temp folder holding the profile, feeding the CLI's commands on stdin against the server
    /// .ci/run starts for that kind. Each derived class is one site kind.
    /// </summary>
    public abstract class CliTests : IDisposable
    {
        /// <summary>
        /// Created when the instance is built, so each test gets its own folder; Dispose removes it
        /// with everything inside, profile and downloaded files included.
        /// </summary>
        protected readonly string _dir = Directory.CreateTempSubdirectory("cli").FullName;
        /// <summary>
        /// Eight hex characters of a new GUID, added to the folder and file names the tests make on
        /// the server so that names differ from run to run.
        /// </summary>
        readonly string _tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        string Home => Path.Combine(_dir, "home");
        /// <summary>
        /// Run writes the profile here and sets the child's HOME to Home, so the program finds
        /// site.json under Home/.config as the profile named site.
        /// </summary>
        string Profile => Path.Combine(Home, ".config", Utility.GetApplicationName(), "Sites", "site.json");

        /// <summary>The profile's fields beside SiteName.</summary>
        protected abstract string ProfileFields { get; }
        /// <summary>Commands that reach a folder where files can be made (SharePoint's library).</summary>
        protected virtual string[] StartCommands => new string[0];
        /// <summary>
        /// Kinds that turn this on get checkout and checkin added after setinfo, and the checkout
        /// output must show a lock token and owner.
        /// </summary>
        protected virtual bool CanCheckOut => false;
        /// <summary>
        /// Kinds that turn this on call changes twice: once before the upload, unchecked, and once
        /// after it, checked for the uploaded file's id.
        /// </summary>
        protected virtual bool ListsChanges => false;

        public void Dispose() { Directory.Delete(_dir, true); }

        /// <summary>
        /// Returns one string per command the program read, in order. siteName goes to --sitename,
        /// so a name with no profile starts the CLI with no site open.
        /// </summary>
        protected List<string> Run(List<string> commands, string siteName = "site")
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Profile));
            // Rewritten on every run, always with SiteName site whatever siteName is.
            // ProfileFields is read here, so any side effect of its getter happens before the
            // child starts.
            File.WriteAllText(Profile, "{ \"SiteName\": \"site\", " + ProfileFields + " }");
            // Starts the very assembly the test project references, so the CLI under test is the
            // build that sits beside the tests.
            var psi = new ProcessStartInfo("dotnet", "\"" + typeof(Utility).Assembly.Location + "\" --sitename " + siteName)
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false, WorkingDirectory = _dir,
            };
            psi.Environment["HOME"] = Home;
            // Removed so a value inherited from the test runner cannot send the child to another
            // config folder than the one under Home.
            psi.Environment.Remove("XDG_CONFIG_HOME");
            using (var p = Process.Start(psi))
            {
                // All commands go in one write with a trailing newline. Closing stdin lets the
                // program see end of input after the last line instead of waiting for more.
                p.StandardInput.Write(string.Join("\n", commands) + "\n");
                p.StandardInput.Close();
                // Reads to the end before waiting for exit, since waiting first could block if the
                // child filled the output pipe.
                string output = p.StandardOutput.ReadToEnd();
                // Two minutes for the whole script, so a hung child fails the test instead of
                // stalling the run.
                Assert.True(p.WaitForExit(120000));
                Assert.Equal(0, p.ExitCode);
                // One part before the first prompt, then one per command read.
                return output.Split("\nWebDriveCLI: ").Skip(1).ToList();
            }
        }

        /// <summary>
        /// Returns the last run of non-space characters on the listing line holding name, which the
        /// change check treats as the file's id. For example, a line ending " f1a2b3c4.txt 7Qx9"
        /// gives "7Qx9". When no line matches, it returns an empty string.
        /// </summary>
        static string IdOf(string listing, string name)
        {
            return Regex.Match(listing, @" " + name + @" +(\S+)\r?$", RegexOptions.Multiline).Groups[1].Value;
        }

        [Fact]
        public void CommandsRunOnTheSite()
        {
            // All names carry the tag. down.txt is filled in advance with longer text, so the
            // content check only passes if get overwrites it completely.
            string folder = "d" + _tag, file = "f" + _tag + ".txt", top = "g" + _tag + ".txt", moved = "h" + _tag + ".txt";
            string content = "hello " + GetType().Name;
            File.WriteAllText(Path.Combine(_dir, file), content);
            File.WriteAllText(Path.Combine(_dir, top), "top");
            File.WriteAllText(Path.Combine(_dir, "down.txt"), "an older and longer local copy of the file");
            var cmds = new List<string>();
            // Appends a command and returns its index, which is also the index of its output in
            // Run's result.
            Func<string, int> add = c => { cmds.Add(c); return cmds.Count - 1; };

            // The first open saves the profile, and the credential check after the run reads that
            // saved file.
            add("open site --saveprofile");
            add("open site");
            // No profile called nosuchsite exists, so this must print a load error and the session
            // must go on with the commands after it.
            int missing = add("open nosuchsite");
            foreach (string c in StartCommands) add(c);
            // What pwd prints here is the root path that the folder checks below are built from.
            int start = add("pwd");
            add("mkdir " + folder);
            int list1 = add("dir"), cd = add("cd " + folder);
            if (ListsChanges) add("changes");   // the first call takes the current position
            add("put " + Path.Combine(_dir, file));
            // changes1 stays -1 for kinds that do not list changes, and it is only read when
            // ListsChanges is true.
            int list2 = add("dir"), changes1 = ListsChanges ? add("changes") : -1;
            add("get " + file + " " + Path.Combine(_dir, "down.txt"));
            int getinfo = add("getinfo " + file), setinfo = add("setinfo " + file);
            int checkout = CanCheckOut ? add("checkout " + file) : -1;
            if (CanCheckOut) add("checkin " + file);
            int pwd = add("pwd");
            add("delete " + file);
            int list3 = add("dir"), up = add("cd ..");
            add("put " + Path.Combine(_dir, top));
            add("dir");
            add("rename " + top + " " + moved);
            int list4 = add("dir");
            add("rmdir " + folder);
            add("delete " + moved);
            int list5 = add("dir");
            // file was deleted earlier, so get fails on the name; frobnicate is no command at all.
            int notFound = add("get " + file), unknown = add("frobnicate");
            add("loglevel 2");
            // quit ends the session, so the dir after it never gets a prompt or an output section.
            add("quit");
            add("dir");
            var outs = Run(cmds);

            // Each command read is preceded by a prompt. The dir after quit gets none, so one
            // section fewer than commands shows that reading stopped at quit.
            Assert.Equal(cmds.Count - 1, outs.Count);   // nothing after quit runs
            Assert.DoesNotContain(outs, o => o.Contains("Failed") || o.Contains("Unable"));
            // Every non-empty credential field in the saved profile must start with v1:, so none
            // of them is kept in the form it was typed.
            foreach (var field in JObject.Parse(File.ReadAllText(Profile)).Properties()
                .Where(f => new[] { "UserName", "PassWord", "AccessToken", "RefreshToken", "AccessKey", "SecretKey" }.Contains(f.Name) && !string.IsNullOrEmpty((string)f.Value)))
                Assert.StartsWith("v1:", (string)field.Value);
            Assert.Contains("Error loading site profile", outs[missing]);
            // inFolder avoids a doubled separator when root is the bare separator. For example,
            // root / with folder d1a2b3c4 gives /d1a2b3c4, while root /lib gives /lib/d1a2b3c4.
            string root = outs[start].Trim(), sep = Path.DirectorySeparatorChar.ToString();
            string inFolder = (root == sep ? "" : root) + sep + folder;

            Assert.Matches(@"<DIR>\s+" + folder, outs[list1]);
            Assert.Contains(inFolder, outs[cd]);
            // The size column, then the name: the uploaded file must list with the content's
            // length, which for this ASCII text equals its byte count.
            Assert.Matches(@"\s" + content.Length + @"\s+" + file, outs[list2]);
            Assert.Equal(content, File.ReadAllText(Path.Combine(_dir, "down.txt")));
            Assert.Contains("File attributes are", outs[getinfo]);
            Assert.Contains("Size: " + content.Length, outs[getinfo]);
            Assert.Contains("File attributes are", outs[setinfo]);
            if (ListsChanges)
                Assert.Contains("ID=" + IdOf(outs[list2], file), outs[changes1]);
            if (CanCheckOut)
                Assert.Matches("Token is '.+' Owner '.*'", outs[checkout]);
            Assert.Equal(inFolder, outs[pwd].Trim());
            Assert.DoesNotContain(file, outs[list3]);
            Assert.Equal(root, outs[up].Trim());
            Assert.Contains(moved, outs[list4]);
            Assert.DoesNotContain(" " + top, outs[list4]);
            Assert.DoesNotContain(folder, outs[list5]);
            Assert.DoesNotContain(moved, outs[list5]);
            Assert.Contains("File " + file + " not found in current directory", outs[notFound]);
            Assert.Contains("Unrecognized command.", outs[unknown]);
        }

        /// <summary>
        /// After cd into the new folder, a name seen only in the root's listing must not resolve
        /// there. So the first delete fails, the root still lists the file after cd .., and the
        /// second delete removes it.
        /// </summary>
        [Fact]
        public void NamesAfterCdAreLookedUpInTheNewFolderOnly()
        {
            string folder = "d" + _tag, top = "g" + _tag + ".txt";
            File.WriteAllText(Path.Combine(_dir, top), "top");
            // StartCommands come first so that every kind reaches a folder where files can be
            // made. The root is listed before cd, so the CLI has seen top there.
            var cmds = new List<string>(StartCommands) { "mkdir " + folder, "put " + Path.Combine(_dir, top), "dir", "cd " + folder };
            // The number of commands so far is the index the next command, the delete, will have
            // in the output.
            int delete = cmds.Count;
            cmds.AddRange(new[] { "delete " + top, "cd ..", "dir", "delete " + top, "rmdir " + folder });
            var outs = Run(cmds);

            // The root's listing does not stand for the folder, so its entry is neither found nor deleted.
            Assert.Contains("File " + top + " not found in current directory", outs[delete]);
            // delete + 2 is the dir after cd .., and it must still show the file in the root.
            Assert.Contains(" " + top, outs[delete + 2]);
        }
    }

    /// <summary>
    /// Points the FileSystem connector at a root folder inside the temp folder, with no server
    /// needed.
    /// </summary>
    public class FileSystemCliTests : CliTests
    {
        protected override string ProfileFields
        {
            // The getter creates the root folder, and Run reads it just before starting the child,
            // so the folder exists when the program opens the site.
            get { Directory.CreateDirectory(Path.Combine(_dir, "root")); return "\"ConnectorName\": \"FileSystem\", \"ServerUrl\": \"" + Path.Combine(_dir, "root") + "\", \"PassWord\": \"secret\""; }
        }

        [Fact]
        public void CommandsBeforeASiteIsOpenSaySoAndTheCliGoesOn()
        {
            File.WriteAllText(Path.Combine(_dir, "a.txt"), "a");
            // nosuchsite has no profile, so every one of these commands runs with no site open.
            var outs = Run(new List<string> { "dir", "mkdir x", "put " + Path.Combine(_dir, "a.txt"), "changes", "pwd" }, "nosuchsite");

            // Each of the four site commands says no site is open. pwd still answers with the
            // separator, which shows the CLI kept reading.
            Assert.All(outs.Take(4), o => Assert.Contains("No site is open.", o));
            Assert.Equal(Path.DirectorySeparatorChar.ToString(), outs[4].Trim());
        }

        [Fact]
        public void OpeningASiteStartsAtItsRoot()
        {
            // The site opened at start takes mkdir and cd. Opening it again must put the current
            // folder back at the root, where x is listed.
            var outs = Run(new List<string> { "mkdir x", "dir", "cd x", "open site", "pwd", "dir" });

            Assert.Equal(Path.DirectorySeparatorChar.ToString(), outs[4].Trim());
            Assert.Matches(@"<DIR>\s+x", outs[5]);
        }

        [Fact]
        public void LoglevelWithoutANumberLeavesTheCliRunning()
        {
            // Neither a missing level nor a non-numeric one stops the CLI, since pwd at index 3
            // still answers.
            var outs = Run(new List<string> { "loglevel", "loglevel debug", "loglevel 2", "pwd" });

            Assert.Contains("Unrecognized log level.", outs[0]);
            Assert.Contains("Unrecognized log level.", outs[1]);
            Assert.Equal(Path.DirectorySeparatorChar.ToString(), outs[3].Trim());
        }

        [Fact]
        public void PutOfAMissingLocalFileSaysSoAndSendsNothing()
        {
            string missing = Path.Combine(_dir, "missing.txt");
            var outs = Run(new List<string> { "put", "put " + missing, "dir" });

            // With no argument the name is empty, which leaves two spaces in the message.
            Assert.Contains("Local file  not found", outs[0]);
            Assert.Contains("Local file " + missing + " not found", outs[1]);
            Assert.DoesNotContain("missing.txt", outs[2]);
        }
    }

    public class SftpCliTests : CliTests
    {
        protected override string ProfileFields => "\"ConnectorName\": \"SFTP\", \"ServerUrl\": \"sftp://127.0.0.1:2222\", \"UserName\": \"wdtest\", \"PassWord\": \"wdtest-pass\", \"ServerHostKeyAutoAccept\": true, \"RootFolderEnable\": true, \"RootFolder\": \"/home/wdtest\"";

        [Fact]
        public void GetOfAFileGoneSinceTheListingSaysItFailed()
        {
            string file = "f" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt";
            File.WriteAllText(Path.Combine(_dir, file), "gone");
            // The file is uploaded and listed, then deleted, so the get at index 3 works on a name
            // that is no longer on the server.
            var outs = Run(new List<string> { "put " + Path.Combine(_dir, file), "dir", "delete " + file, "get " + file + " " + Path.Combine(_dir, "down.txt") });

            Assert.Contains("Failed to download file", outs[3]);
        }
    }

    public class FtpCliTests : CliTests
    {
        protected override string ProfileFields => "\"ConnectorName\": \"FTP\", \"ServerUrl\": \"ftp://127.0.0.1:2121\", \"UserName\": \"wdftp\", \"PassWord\": \"wdftp-pass\", \"FtpPassive\": true, \"FtpSSLMode\": 0";
    }

    public class FtpsCliTests : CliTests
    {
        /// <summary>
        /// The port comes from ServerPortEnable and ServerPortNumber rather than the URL, and the
        /// server's certificate is accepted without a prompt.
        /// </summary>
        protected override string ProfileFields => "\"ConnectorName\": \"FTP\", \"ServerUrl\": \"ftp://127.0.0.1\", \"UserName\": \"wdftp\", \"PassWord\": \"wdftp-pass\", \"FtpSSLMode\": 2, \"CertificateAutoAccept\": true, \"ServerPortEnable\": true, \"ServerPortNumber\": \"9990\"";
    }

    public class WebDavCliTests : CliTests
    {
        protected override string ProfileFields => "\"ConnectorName\": \"WebDAV\", \"ServerUrl\": \"http://127.0.0.1:8080/dav/\", \"UserName\": \"wddav\", \"PassWord\": \"wddav-pass\"";
        protected override bool CanCheckOut => true;
    }

    public class AmazonS3CliTests : CliTests
    {
        /// <summary>
        /// Each profile gets a new bucket from the S3 connector tests' helper. The IBM and Google
        /// kinds below use the same local endpoint with their own fields.
        /// </summary>
        protected override string ProfileFields => "\"ConnectorName\": \"AmazonS3\", \"AccessKey\": \"S3RVER\", \"SecretKey\": \"S3RVER\", \"ServerUrl\": \"http://127.0.0.1:4568\", \"BucketName\": \"" + Connectors.AmazonS3ConnectorTests.NewBucket() + "\", \"SupportLegacyBucketNames\": true";
    }

    public class IbmStorageCliTests : CliTests
    {
        protected override string ProfileFields => "\"ConnectorName\": \"IBMStorage\", \"AccessKey\": \"S3RVER\", \"SecretKey\": \"S3RVER\", \"ServerUrl\": \"http://127.0.0.1:4568\", \"BucketName\": \"" + Connectors.AmazonS3ConnectorTests.NewBucket() + "\", \"Region\": \"us\", \"ConnectorConfig\": \"UseVirtualHosting=false\"";
    }

    public class GoogleStorageCliTests : CliTests
    {
        protected override string ProfileFields => "\"ConnectorName\": \"GoogleStorage\", \"StorageAuthMode\": 1, \"AccessKey\": \"S3RVER\", \"SecretKey\": \"S3RVER\", \"ServerUrl\": \"http://127.0.0.1:4568\", \"BucketName\": \"" + Connectors.AmazonS3ConnectorTests.NewBucket() + "\", \"SupportLegacyBucketNames\": true";
    }

    public class DropboxCliTests : CliTests
    {
        /// <summary>
        /// The profile stores the bare token, so the Bearer prefix is cut off the header value
        /// CloudApi returns.
        /// </summary>
        protected override string ProfileFields => "\"ConnectorName\": \"Dropbox\", \"AccessToken\": \"" + CloudApi.Bearer("https://api.dropbox.com/oauth2/token").Substring("Bearer ".Length) + "\"";
        protected override bool ListsChanges => true;
    }

    public class OneDriveCliTests : CliTests
    {
        protected override string ProfileFields => "\"ConnectorName\": \"OneDrive\", \"RefreshToken\": \"" + CloudApi.RefreshToken + "\"";
        protected override bool CanCheckOut => true;
        protected override bool ListsChanges => true;
    }

    /// <summary>
    /// Inherits OneDrive's checkout and change-list switches; only the connector name differs.
    /// </summary>
    public class OneDriveBusinessCliTests : OneDriveCliTests
    {
        protected override string ProfileFields => "\"ConnectorName\": \"OneDriveBusiness\", \"RefreshToken\": \"" + CloudApi.RefreshToken + "\"";
    }

    public class SharePointOnlineCliTests : OneDriveCliTests
    {
        protected override string ProfileFields => "\"ConnectorName\": \"SharePointOnline\", \"RefreshToken\": \"" + CloudApi.RefreshToken + "\", \"SiteList\": []";
        /// <summary>
        /// Lists the site first, then enters the document library, where files can be made.
        /// </summary>
        protected override string[] StartCommands => new[] { "dir", "cd \"Team Site - Documents\"" };
        // From the CLI, changes follow the user's own drive; the drive mount adds the site's libraries.
        protected override bool ListsChanges => false;
    }

    public class GoogleDriveCliTests : CliTests
    {
        protected override string ProfileFields => "\"ConnectorName\": \"GoogleDrive\", \"RefreshToken\": \"" + CloudApi.RefreshToken + "\"";
    }

    public class BoxCliTests : CliTests
    {
        protected override string ProfileFields => "\"ConnectorName\": \"Box\", \"RefreshToken\": \"" + CloudApi.RefreshToken + "\"";
    }
}
