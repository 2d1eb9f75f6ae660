/*
 * Runs an interactive console shell over one remote Connector. RunCommandLoop reads lines and
 * hands each one to ExecuteCommand, which parses it into the shared cmdLine field and calls one
 * handler. Each handler reads its arguments, fills fields of the connector's shared RemoteFileInfo
 * and then calls one connector operation. Navigation state is the _currentFolder path plus a stack
 * of server folder ids whose top is the current folder. Commands that act on a name look it up in
 * listing, which only a dir or ls in the current folder fills and which cd and open empty again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WelvoNor.Connectors;

namespace WelvoNor
{
    public class WebDriveCLI
    {
        /// <summary>
        /// Set only by the quit command; RunCommandLoop checks it before each prompt.
        /// </summary>
        private bool _done = false;
        private bool _connected = false;
        /// <summary>
        /// Remote path of the current folder, built with the local platform's separator and
        /// starting as a single separator for the root.
        /// </summary>
        private string _currentFolder = Path.DirectorySeparatorChar.ToString();
        /// <summary>
        /// The top is the server id of the current folder, used as the parent id for items made or
        /// acted on in it. The empty string at the bottom stands for the root and is never popped
        /// by cd.
        /// </summary>
        private Stack<string> _parentFolderIds = new Stack<string>();
        /// <summary>
        /// Parsed anew by every ExecuteCommand call; the handlers read their arguments from it by
        /// position.
        /// </summary>
        private CommandLineParser cmdLine = new CommandLineParser();
        /// <summary>
        /// Entry of the folder last entered with cd; only its Flags are passed on when listing.
        /// </summary>
        private ConnectorFileInfo _currentFolderInfo = new ConnectorFileInfo();
        private Connector _connector;
        /// <summary>
        /// Filled one entry per item by the OnDirListWriteItem handler; every lookup by name
        /// searches only this list.
        /// </summary>
        private List<ConnectorFileInfo> listing = new List<ConnectorFileInfo>();
        Logger Log = null;
        private Logger.LogLevel LogLevel = Logger.LogLevel.Info;

        /// <summary>
        /// Logs go to the console only, not to a file, at Info level until the loglevel command
        /// changes it.
        /// </summary>
        public WebDriveCLI()
        {
            Log = new Logger(null, Logger.SubSystem.All, false);
            Log.Level = LogLevel;
            Log.LogFileOutput = false;
            Log.LogToConsole = true;
            Log.Info("Welcome to WebDrive CLI");
        }

        public void RunCommandLoop( CommandLineParser cmdLine )
        {
            // Puts the root's id on the stack so GetParentFolderId has an entry before any site is
            // opened; Connect resets the stack the same way.
            _parentFolderIds.Push("");

            // A --sitename option on the program's own command line opens that profile before the
            // first prompt.
            if (cmdLine.GetOption("--sitename", out var sitename))
            {
                Connect(sitename, cmdLine);
            }

            while (!_done)
            {
                Console.Write("\nWebDriveCLI: ");
                var line = Console.ReadLine();
                // The loop ends through "quit" setting _done, or at the end of the input.
                if (line == null || !ExecuteCommand(line))
                    return;
            }
        }

        /// <summary>
        /// Command words are matched ignoring case, and arguments are read by position. Every
        /// command except quit, loglevel, open and pwd uses _connector, which is null until a
        /// site profile has been opened; until then dir, mkdir, put and changes say so, and the
        /// others find no name in the empty listing.
        /// </summary>
        public bool ExecuteCommand( string commandLine )
        {
            // This fills the cmdLine field, not the RunCommandLoop parameter of the same name, and
            // the handlers below read that field.
            cmdLine.ParseCommandLine(commandLine);

            // Argument 0 is the command word; the handler reads everything after it.
            var args = cmdLine.GetArg(0);

            if (args.Equals("quit", StringComparison.CurrentCultureIgnoreCase))
                _done = true;
            else if (args.Equals("loglevel", StringComparison.CurrentCultureIgnoreCase))
            {
                // A missing or non-numeric argument leaves the level as it was. Any integer is
                // accepted, even one that names no defined level.
                if (int.TryParse(cmdLine.GetArg(1), out var level))
                    Log.Level = (Logger.LogLevel)level;
                else
                    Console.WriteLine("Unrecognized log level.");
            }
            else if (args.Equals("open", StringComparison.CurrentCultureIgnoreCase))
                Connect(cmdLine.GetArg(1), cmdLine);
            else if (args.Equals("getinfo", StringComparison.CurrentCultureIgnoreCase))
                // Get File/Folder information
                FileInfo(true);
            else if (args.Equals("setinfo", StringComparison.CurrentCultureIgnoreCase))
                // Set File/Folder information
                FileInfo(false);
            else if (args.Equals("cd", StringComparison.CurrentCultureIgnoreCase))
                ChangeDirectory();
            else if (args.Equals("mkdir", StringComparison.CurrentCultureIgnoreCase))
                CreateDirectory();
            else if (args.Equals("rmdir", StringComparison.CurrentCultureIgnoreCase))
                FileDelete(true);
            else if (args.Equals("delete", StringComparison.CurrentCultureIgnoreCase))
                FileDelete();
            else if (args.Equals("rename", StringComparison.CurrentCultureIgnoreCase))
                FileRename();
            else if (args.Equals("put", StringComparison.CurrentCultureIgnoreCase))
                UploadFile();
            else if (args.Equals("checkout", StringComparison.CurrentCultureIgnoreCase))
                CheckOutFile();
            else if (args.Equals("checkin", StringComparison.CurrentCultureIgnoreCase))
                CheckInFile();
            else if (args.Equals("get", StringComparison.CurrentCultureIgnoreCase))
                DownloadFile();
            else if (args.Equals("changes", StringComparison.CurrentCultureIgnoreCase))
            {
                ListChanges();
            }
            else if (args.Equals("pwd", StringComparison.CurrentCultureIgnoreCase))
            {
                Console.WriteLine(_currentFolder);
            }
            else if (args.Equals("dir", StringComparison.CurrentCultureIgnoreCase) ||
                     args.Equals("ls", StringComparison.CurrentCultureIgnoreCase))
                ListFiles(cmdLine.GetArg(1));
            else
                Console.WriteLine("Unrecognized command.");
            return true;
        }

        /// <summary>
        /// Says so when no site profile has been opened yet, so a command that needs _connector can stop.
        /// </summary>
        private bool NoSiteOpen()
        {
            if (_connector == null)
                Console.WriteLine("No site is open.");
            return _connector == null;
        }

        public void ListChanges()
        {
            if (NoSiteOpen()) return;

            // Changes is read only when the connector reports success; each entry prints its time
            // and id.
            if (_connector.ListChanges())
            {
                for (int i = 0; i < _connector.Changes.Count; i++)
                {
                    Console.WriteLine($"Change: Time: {_connector.Changes[i].TimeOfChange} ID={_connector.Changes[i].Id}");
                }
            }
        }

        public string GetParentFolderId()
        {
            // Once RunCommandLoop or Connect has pushed the root entry, cd never pops below it, so
            // Peek has a value. That value is the current folder's own id, which is the parent of
            // items in it.
            return _parentFolderIds.Peek();
        }

        public void UploadFile()
        {
            if (NoSiteOpen()) return;

            var sourceFile = cmdLine.GetArg(1);
            if (!File.Exists(sourceFile))
            {
                Console.WriteLine($"Local file {sourceFile} not found");
                return;
            }

            // Only the local file's name is kept and joined to the current remote folder, so
            // uploading C:\tmp\a.txt while in Docs targets a.txt inside Docs.
            var destination = Utility.Combine(_currentFolder, Path.GetFileName(sourceFile), false);

            // RemoteFileInfo is shared across commands and keeps whatever earlier commands set, so
            // each field the upload depends on is set here. ServerFileId is cleared so that no id
            // from an earlier command is carried over.
            _connector.RemoteFileInfo.ServerParentFileId = GetParentFolderId();
            _connector.RemoteFileInfo.FileSpec = destination;
            _connector.RemoteFileInfo.FileAttributes = FileAttributes.Normal;
            _connector.RemoteFileInfo.ServerFileId = string.Empty;
            _connector.LocalFile = sourceFile;

            // Get the last write time from the source file
            var info = new FileInfo(sourceFile);
            // The remote entry is given the local file's own times, in UTC.
            _connector.RemoteFileInfo.LastModifiedTime = info.LastWriteTimeUtc;
            _connector.RemoteFileInfo.CreationTime = info.CreationTimeUtc;

            if (!_connector.FileUpload(sourceFile))
                Console.WriteLine("Failed to upload file");
        }

        public void DownloadFile()
        {
            var sourceFile = cmdLine.GetArg(1);
            var destinationFile = cmdLine.GetArg(2);
            var entry = FindFileInListing(sourceFile);
            if (entry == null)
                return;

            if (entry.IsDirectory)
            {
                Console.WriteLine($"'{sourceFile}' is not a file.");
                return;
            }

            // With no second argument the local copy takes the remote name; for example, "get
            // a.txt" writes to a.txt.
            if (string.IsNullOrEmpty(destinationFile))
                destinationFile = sourceFile;

            // entry.FileSpec equals the typed name, since the lookup matched on it exactly.
            var source = Utility.Combine(_currentFolder, entry.FileSpec, false);

            _connector.RemoteFileInfo.ServerFileId = entry.ServerFileId;
            _connector.RemoteFileInfo.FileSpec = source;
            _connector.RemoteFileInfo.FileAttributes = entry.FileAttributes;
            _connector.LocalFile = destinationFile;

            if (!_connector.FileDownload(null))
                Console.WriteLine("Failed to download file");
        }

        public void CreateDirectory()
        {
            if (NoSiteOpen()) return;

            // The new folder is created under the current folder, whose id is on top of the stack.
            var newFolder = cmdLine.GetArg(1);
            _connector.RemoteFileInfo.ServerParentFileId = GetParentFolderId();
            _connector.RemoteFileInfo.FileSpec = Utility.Combine(_currentFolder, newFolder, false);
            if (!_connector.DirectoryCreate())
                Console.WriteLine("Failed to create folder");
        }

        public void FileDelete(bool isDirectory = false)
        {
            var fileSpec = cmdLine.GetArg(1);
            var fileInfo = FindFileInListing(fileSpec);
            if (fileInfo == null)
                return;

            _connector.RemoteFileInfo.ServerParentFileId = GetParentFolderId();
            _connector.RemoteFileInfo.FileAttributes = fileInfo.FileAttributes;
            _connector.RemoteFileInfo.ServerFileId = fileInfo.ServerFileId;
            _connector.RemoteFileInfo.FileSpec = Utility.Combine(_currentFolder, fileSpec, false);

            bool ret = false;
            // rmdir passes true and goes to DirectoryDelete, and delete goes to FileDelete. Both
            // use the entry found in the listing and print the same failure message.
            if (isDirectory)
                ret = _connector.DirectoryDelete();
            else
                ret = _connector.FileDelete();

            if (!ret)
                Console.WriteLine("Failed to delete file");
        }

        /// <summary>
        /// Check-out and check-in both set the same four RemoteFileInfo fields from the listed
        /// entry before calling the connector.
        /// </summary>
        public void CheckOutFile()
        {
            var fileSpec = cmdLine.GetArg(1);
            var fileInfo = FindFileInListing(fileSpec);
            if (fileInfo == null)
                return;

            _connector.RemoteFileInfo.ServerParentFileId = GetParentFolderId();
            _connector.RemoteFileInfo.FileAttributes = fileInfo.FileAttributes;
            _connector.RemoteFileInfo.ServerFileId = fileInfo.ServerFileId;
            _connector.RemoteFileInfo.FileSpec = Utility.Combine(_currentFolder, fileSpec, false);

            var ret = false;
            ret = _connector.FileCheckOut();

            if (ret)
                Console.WriteLine($"Token is '{_connector.CheckoutInfo.Token}' Owner '{_connector.CheckoutInfo.Owner}'");
            else
                Console.WriteLine("Failed to check out file");
        }

        public void CheckInFile()
        {
            var fileSpec = cmdLine.GetArg(1);
            var fileInfo = FindFileInListing(fileSpec);
            if (fileInfo == null)
                return;

            _connector.RemoteFileInfo.ServerParentFileId = GetParentFolderId();
            _connector.RemoteFileInfo.FileAttributes = fileInfo.FileAttributes;
            _connector.RemoteFileInfo.ServerFileId = fileInfo.ServerFileId;
            _connector.RemoteFileInfo.FileSpec = Utility.Combine(_currentFolder, fileSpec, false);

            var ret = false;
            ret = _connector.FileCheckIn();

            if (!ret)
                Console.WriteLine("Failed to check in file");
        }
        
        public void FileRename()
        {
            var fileSpec = cmdLine.GetArg(1);
            var destSpec = cmdLine.GetArg(2);
            var fileInfo = FindFileInListing(fileSpec);
            if (fileInfo == null)
                return;

            _connector.RemoteFileInfo.ServerParentFileId = GetParentFolderId();
            _connector.RemoteFileInfo.ServerFileId = fileInfo.ServerFileId;
            _connector.RemoteFileInfo.FileSpec = Utility.Combine(_currentFolder, fileSpec, false);
            _connector.RemoteFileInfo.FileAttributes = fileInfo.FileAttributes;
            _connector.RemoteFileInfo.LastModifiedTime = fileInfo.LastModifiedTime;
            // The new name is joined to the same current folder and the destination folder id is
            // the current one, so this command renames within the current folder. The listed
            // modification time is passed along unchanged.
            _connector.DestinationFileSpec = Utility.Combine(_currentFolder, destSpec, false);
            _connector.DestinationFolderId = GetParentFolderId();

            if (!_connector.FileRename())
                Console.WriteLine("Failed to rename file");
        }

        public void ChangeDirectory()
        {
            string newFolder = cmdLine.GetArg(1);
            // ".." goes up one level but never above the root, since the root entry stays on the
            // stack; at the root it only prints the path.
            if (newFolder == "..")
            {
                if (_parentFolderIds.Count > 1)
                {
                    _parentFolderIds.Pop();
                    _currentFolder = Utility.GetParentDirectory(_currentFolder);
                    // The listing belongs to the folder just left, so it is emptied, and a new dir
                    // is needed before names can be used.
                    listing.Clear();
                }

                Console.WriteLine(_currentFolder);
                return;
            }

            // Only a name seen in the last listing can be entered, and it must be a directory
            // entry.
            var entry = FindFileInListing(newFolder);
            if (entry == null)
                return;

            if (!entry.IsDirectory)
            {
                Console.WriteLine($"'{newFolder}' is not a directory.");
                return;
            }

            _currentFolderInfo = entry;
            _parentFolderIds.Push(entry.ServerFileId);
            listing.Clear();
            // A separator is added except at the root, so the root's separator is not doubled; for
            // example, "/Docs" plus "Reports" gives "/Docs/Reports".
            if (!Utility.IsRootFolder(_currentFolder))
                _currentFolder += Path.DirectorySeparatorChar.ToString();
            _currentFolder += entry.FileSpec;
            Console.WriteLine(_currentFolder);
        }

        public void DumpFileInfo(ConnectorFileInfo info)
        {
            if (info.IsDirectory)
                Console.WriteLine("Directory: " + info.FileSpec);
            else
            {
                Console.WriteLine("File: " + info.FileSpec);
                // Size is shown only for files, with thousands separators from the n0 format.
                Console.WriteLine("Size: " + $"{info.FileLength:n0}");
            }

            Console.WriteLine("Modified: " + Utility.FormatDateTime(info.LastModifiedTime));
            Console.WriteLine("Created:  " + Utility.FormatDateTime(info.CreationTime));
            Console.WriteLine("ETag:  " + info.ETag);
        }

        private ConnectorFileInfo FindFileInListing(string fileSpec)
        {
            ConnectorFileInfo ret = null;
            try
            {
                // Matches the whole name with case-sensitive ordinal equality and takes the first
                // match. First throws when nothing matches, and the catch turns that into a
                // message and a null return.
                ret = listing.First(s => s.FileSpec == fileSpec);
            }
            catch (Exception)
            {
                Console.WriteLine($"File {fileSpec} not found in current directory");
            }

            return ret;
        }
        public void FileInfo(bool getInfo)
        {
            string fileSpec = cmdLine.GetArg(1);
            var entry = FindFileInListing(fileSpec);
            if (entry == null)
                return;

            // Sets the same four fields as the other name-based commands, with the parent id taken
            // straight from the stack.
            _connector.RemoteFileInfo.FileSpec = Utility.Combine(_currentFolder, fileSpec, false);
            _connector.RemoteFileInfo.ServerFileId = entry.ServerFileId;
            _connector.RemoteFileInfo.ServerParentFileId = _parentFolderIds.Peek();
            _connector.RemoteFileInfo.FileAttributes = entry.FileAttributes;

            // setinfo stamps the current time as the modification time and prints the values it is
            // about to send.
            if (!getInfo)
            {
                // Get the current time
                _connector.RemoteFileInfo.LastModifiedTime = Utility.GetCurrentTime();
            }

            if (!getInfo)
            {
                Console.WriteLine("Setting attributes to");
                DumpFileInfo(_connector.RemoteFileInfo);
            }

            bool ret;
            if (getInfo)
                ret = _connector.FileGetInfo();
            else
                ret = _connector.FileSetInfo();

            if (ret)
            {
                Console.WriteLine("File attributes are");
                // After either call, RemoteFileInfo is printed as the connector leaves it.
                DumpFileInfo(_connector.RemoteFileInfo);
            }
            else
                Console.WriteLine("Unable to get/set file information for " + fileSpec);
        }

        public void ListFiles(string findSpec)
        {
            if (NoSiteOpen()) return;

            // The old listing is emptied first; rows then arrive through the OnDirListWriteItem
            // handler, which prints and stores them.
            listing.Clear();
            // The folder to list is named by the current folder's id and path, together with the
            // Flags of the entry that cd last entered.
            _connector.RemoteFileInfo.ServerFileId = _parentFolderIds.Peek();
            _connector.RemoteFileInfo.FileSpec = _currentFolder;
            _connector.RemoteFileInfo.Flags = _currentFolderInfo.Flags;
            _connector.DirectoryList();
        }

        public bool Connect(string siteName, CommandLineParser cmdLine)
        {
            var user = new UserParams();

            // The site name becomes a profile file spec through Utility. If the profile cannot be
            // loaded, the call returns false before any state changes.
            var hostFileSpec = Utility.GetSiteParamsFileSpec(siteName);
            var site = Utility.LoadSiteParams(hostFileSpec);
            if (site == null)
            {
                var errorMessage = $"Error loading site profile {hostFileSpec}";
                Console.WriteLine(errorMessage);
                return false;
            }

            // With --saveprofile, the profile just loaded is written back to the same file spec.
            if (cmdLine.HasOption("--saveprofile"))
            {
                Utility.SaveSiteParams(site, hostFileSpec);
            }

            _connector = ConnectorUtils.AllocateConnector(site, user, Log, "");
            // The new connector starts at its site's root.
            _parentFolderIds.Clear();
            _parentFolderIds.Push("");
            _currentFolder = Path.DirectorySeparatorChar.ToString();
            _currentFolderInfo = new ConnectorFileInfo();
            listing.Clear();
            // Both handlers are attached to this newly allocated connector before it connects.
            _connector.OnDirListWriteItem += _connector_OnDirListWriteItem;
            _connector.OnTransfer += OnFileTransfer;

            if (!_connector.Connect())
                return false;

            _connected = true;
            return _connected;
        }

        private void OnFileTransfer(object sender, TransferEventArgs e)
        {
            // Prints each progress report: the file, the bytes transferred and the percent done.
            Console.WriteLine("Transferring " + e.FileSpec + " bytes: " + e.BytesTransferred.ToString() + " Percent Complete: " + e.PercentDone.ToString());
        }

        private bool _connector_OnDirListWriteItem(object sender, DirListEventArgs e)
        {
            // Directories show <DIR> and no size, and files show their size with thousands
            // separators. The columns are right-aligned to widths 15, 8 and 14, and the server id
            // follows the name.
            string output = e.FileInfo.IsDirectory ? "<DIR>" : "";
            string size = e.FileInfo.IsDirectory ? "" : $"{e.FileInfo.FileLength:n0}";
            Console.WriteLine($"{Utility.FormatDateTime(e.FileInfo.LastModifiedTime),15} {output,8} {size,14} {e.FileInfo.FileSpec}              {e.FileInfo.ServerFileId}");
            // The stored entry is what cd, get, delete, rmdir, rename, checkin, checkout, getinfo
            // and setinfo later find by name.
            listing.Add(e.FileInfo.Clone());
            return true;
        }
    }
}
