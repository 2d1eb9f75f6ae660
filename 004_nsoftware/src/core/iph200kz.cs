/*
 * Runs SCP uploads and downloads over an exec channel, driven by integer action codes. DoAction
 * claims an action under the lock on s, then Download (3) or Upload (4) starts an "scp -f" or "scp
 * -t" command through OpenChannel and exchanges SCP records with the server. Outgoing file data
 * goes through SendFile in 1024-byte chunks. Incoming channel data arrives in hn, which writes
 * file bytes to outputStream while receiving is set and otherwise appends protocol text to
 * responseBuffer for ReadResponse and CheckResponse to parse. Transfer state lives in fields that
 * ResetState restores, and gq sets interrupted, which the transfer loops check through
 * CheckInterrupted.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.core {
  internal class iph200kz : iph200lj {
    /// <summary>
    /// A single zero byte shared by every instance; it is only ever sent, as the SCP
    /// acknowledgement after records and at the end of file data.
    /// </summary>
    private static byte[] ackByte = new byte[1];
    /// <summary>
    /// Separator for local paths; AppendSeparator and IsPlainName treat it as a separator alongside
    /// '/'.
    /// </summary>
    private static char pathSeparator = nsoftware.core.j2cs.iph200d.a();
    /// <summary>
    /// 0 when idle, otherwise the action DoAction is running: 1 for the base gp step, 3 for
    /// Download, 4 for Upload. IsTransferring tests it for 3 and 4.
    /// </summary>
    private int currentAction;
    private iph200lh channel;
    private nsoftware.core.j2cs.iph200p downloadStream;
    private nsoftware.core.j2cs.iph200p outputStream;
    private nsoftware.core.j2cs.iph200p uploadStream;
    private IScpEvents events;
    private String remotePath = "";
    private String remoteFile = "";
    private String localFile = "";
    private bool interrupted;
    /// <summary>
    /// Length announced by the current C record, -1 between records; hn compares bytesReceived
    /// against it to find where a file's data ends.
    /// </summary>
    private long fileSize = -1;
    private String currentLocalFile = "";
    private String currentRemoteFile = "";
    private String currentRemotePath = "";
    private long bytesReceived;
    private bool overwrite;
    /// <summary>
    /// Set only while Download waits for a file's data; hn uses it to route packets to outputStream
    /// instead of responseBuffer.
    /// </summary>
    private bool receiving;
    private String filePermissions = "0600";
    private String directoryPermissions = "0700";
    private bool recursiveMode;
    /// <summary>
    /// Set by OpenChannel and cleared by gr and hm; ReadResponse and the Download loop stop once it
    /// is false.
    /// </summary>
    private bool channelOpen;
    /// <summary>
    /// Holds protocol bytes that arrive outside file data; ReadResponse and CheckResponse consume
    /// complete messages from its front.
    /// </summary>
    private iph200ku responseBuffer = new iph200ku();
    private bool ignoreWarning = true;
    /// <summary>
    /// WaitForServerResponse divides this by 20 to get its number of eg calls: 20 gives one call,
    /// 100 gives five, and anything under 20 gives none.
    /// </summary>
    private int serverResponseWindow = 20;
    /// <summary>
    /// Seconds values, filled from T records on download or by UpdateFileTime before an upload, and
    /// sent in the T record when preserveFileTime is set.
    /// </summary>
    private int lastModifiedTime;
    private int lastAccessedTime;
    private bool preserveFileTime;
    public iph200kz(Object owner, Object context) : base(owner, context) 
    {
      // Events are forwarded only when the owner implements IScpEvents; otherwise every Fire
      // wrapper at the end does nothing.
      if (owner is IScpEvents)
      {
        this.events = (IScpEvents)owner;
      }
      this.ResetState();
    }

    /// <summary>
    /// Returns every field to its default and closes and drops any of the three streams still set,
    /// ignoring IOExceptions on close. A fresh responseBuffer keeps leftover bytes from an earlier
    /// exchange from being parsed as a reply.
    /// </summary>
    private void ResetState() {
      currentAction = 0;
      channel = null;
      remotePath = "";
      remoteFile = "";
      localFile = "";
      interrupted = false;
      fileSize = -1;
      currentLocalFile = "";
      currentRemoteFile = "";
      currentRemotePath = "";
      bytesReceived = 0;
      filePermissions = "0600";
      directoryPermissions = "0700";
      overwrite = false;
      receiving = false;
      responseBuffer = new iph200ku();
      recursiveMode = false;
      channelOpen = false;
      ignoreWarning = true;
      serverResponseWindow = 20;
      lastModifiedTime = 0;
      lastAccessedTime = 0;
      preserveFileTime = false;

      if (this.downloadStream != null) {
        try {
          this.downloadStream.d6();
        }
        catch (System.IO.IOException) {
        }
        this.downloadStream = null;
      }
      if (this.outputStream != null) {
        try {
          this.outputStream.d6();
        }
        catch (System.IO.IOException) {
        }
        this.outputStream = null;
      }
      if (this.uploadStream != null) {
        try {
          this.uploadStream.d6();
        }
        catch (System.IO.IOException) {
        }
        this.uploadStream = null;
      }
      this.af(true);
      this.ae(true);
      this.a1("UTF-8");
    }
    public override void go(Object owner) {
      // A new owner replaces events only when it implements IScpEvents; otherwise the previous
      // target stays.
      if (owner is IScpEvents)
      {
        this.events = (IScpEvents)owner;
      }
      base.go(owner);
    }
    public void c(int action) {
      this.DoAction(action);
    }
    public void i(String value) {
      this.localFile = value;
    }

    public String k() {
      return this.localFile;
    }

    public String l() {
      return this.remotePath;
    }

    public void j(String value) {
      this.remotePath = value;
    }

    public void k(String value) {
      this.remoteFile = value;
    }

    public String m() {
      return this.remoteFile;
    }

    public bool n() {
      return this.overwrite;
    }

    public void b(bool value) {
      this.overwrite = value;
    }
    public String o() {
      return this.filePermissions;
    }

    public void l(String value) {
      // Null is stored as an empty string; SendFile puts this value directly after the C of the
      // file header.
      this.filePermissions = value != null ? value : "";
    }
    public override void h5() {
      // The base reset runs first, then this class's transfer state is cleared.
      base.h5();
      this.ResetState();
    }
    /// <summary>
    /// p starts a download (3), q an upload (4), dw an interrupt (0) and gp the base gp step (1);
    /// all go through DoAction.
    /// </summary>
    public void p() {
      this.DoAction(3);
    }
    public void q() {
      this.DoAction(4);
    }
    public override void dw() {
      this.DoAction(0);
    }
    protected internal override void gp() {
      this.DoAction(1);
    }
    public void a(nsoftware.core.j2cs.iph200p stream) {
      this.downloadStream = stream;
    }

    public void b(nsoftware.core.j2cs.iph200p stream) {
      this.uploadStream = stream;
    }
    /// <summary>
    /// Each recognised name follows one pattern: when setting.c() is true the field is returned as
    /// text, otherwise it is assigned from the setting and an empty string is returned.
    /// Unrecognised names go to the base class.
    /// </summary>
    protected internal override String h6(iph200km setting) {
      if (setting.a("RecursiveMode")) {
        if (setting.c()) {
          return this.recursiveMode.ToString();
        }
        this.recursiveMode = setting.g();
      }
      else if (setting.a("DirectoryPermissions")) {
        if (setting.c()) {
          return this.directoryPermissions;
        }
        this.directoryPermissions = setting.e();
      }
      else if (setting.a("IgnoreWarning")) {
        if (setting.c()) {
          return this.ignoreWarning.ToString();
        }
        this.ignoreWarning = setting.g();
      }
      else if (setting.a("ServerResponseWindow")) {
        if (setting.c()) {
          return "" + this.serverResponseWindow;
        }
        this.serverResponseWindow = setting.h();
      }
      else if (setting.a("LastModifiedTime") && setting.c()) {
        return this.FormatTime(this.lastModifiedTime);
      }
      else if (setting.a("LastAccessedTime") && setting.c()) {
          return this.FormatTime(this.lastAccessedTime);
      }
      else if (setting.a("PreserveFileTime")) {
        if (setting.c()) {
          return this.preserveFileTime.ToString();
        }
        this.preserveFileTime = setting.g();
      }
      else {
        return base.h6(setting);
      }
      return "";
    }
    internal override void gq() {
      lock (((iph200kl)this).s) {
        // Only the first call per action gets past this check, because DoAction clears interrupted
        // when it claims a new action. The flag makes the next CheckInterrupted in a transfer loop
        // throw 301.
        if (this.interrupted) {
          return;
        }

        this.interrupted = true;
        // When d6() is the same object as iph200kr.b(), the method returns here without waiting
        // for the transfer to stop.
        if (object.ReferenceEquals(this.d6(), iph200kr.b())) {
          return;
        }

        iph200kr.a(((iph200kl)this).s);
      }
      // The wait runs outside the lock so the transfer thread can still take it. eg is called
      // until currentAction leaves 3 and 4, which happens in DoAction's finally.
      while (this.IsTransferring()) {
        this.eg();
      }
    }

    private bool IsTransferring() {
      lock (((iph200kl)this).s) {
        return this.currentAction == 3 || this.currentAction == 4;
      }
    }

    private void CheckInterrupted() {
      lock (((iph200kl)this).s) {
        if (this.interrupted) {
          throw new iph200kq(301, "Interrupted.");
        }
      }
    }

    private void WaitForServerResponse() {
      for (int i = 0; i < this.serverResponseWindow / 20; i++) {
        this.eg();
      }
    }

    /// <summary>
    /// previousAction is read before the lock and restored in finally, so currentAction returns to
    /// its prior value, normally 0, whether the action succeeds or throws.
    /// </summary>
    private void DoAction(int action) {
      int previousAction = this.currentAction;
      lock (((iph200kl)this).s) {
        // Action 0 never claims currentAction, so an interrupt can run while another action is
        // busy.
        if (action == 0) {
          this.gq();
          return;
        }
        if (this.currentAction != 0) {
          throw new iph200kq(143, "Busy performing current action.");
        }
        // When c2() is false, any action other than 1 or 2 first runs action 1 through c(1).
        // Monitor locks are re-entrant, so that nested DoAction takes the same lock, and its
        // finally resets currentAction to 0 before this call claims its own action.
        if (action != 1 && action != 2 && !this.c2()) {
          this.c(1);
        }

        this.currentAction = action;
        this.interrupted = false;
      }
      this.du();
      try {
        switch (action) {
          case 1: {
            this.CloseChannel();
            base.gp();
            this.du();
            break;
          }
          case 3: {
            this.Download();
            break;
          }
          case 4: {
            this.Upload();
            break;
          }
        }

      }
      catch (iph200kq error) {
        ((iph200kl)this).a((Exception)error);
      }
      finally {
        this.dh();
        lock (((iph200kl)this).s) {
          this.currentAction = previousAction;
          this.ep();
        }
      }
    }
    /// <summary>
    /// Any earlier channel is closed first, so only one exec channel is tracked. The command is
    /// "scp " plus options and a quoted path, for example "scp -t /up/file.txt".
    /// </summary>
    private void OpenChannel(String arguments)
    {
      this.CloseChannel();
      this.channel = this.aj("session");
      String command = "scp " + arguments;
      this.am("SCP command: " + command);
      this.a(this.channel, "exec", command);
      this.channelOpen = true;
    }
    private void FinishTransfer()
    {
      this.CloseChannel();
    }
    /// <summary>
    /// Walks one local directory level of a multi-file upload. Names matching pattern are sent with
    /// UploadFile. Subdirectories are sent only in recursiveMode, each wrapped as a D record, a
    /// recursive call and an E record, so the remote side enters and leaves the directory in step.
    /// </summary>
    private void UploadDirectory(String pattern, String localDirectory, String remoteDirectory) {
      // An empty directory part, as from a LocalFile like "*.txt", means the current directory.
      if (localDirectory.Equals("")) {
        localDirectory = ".";
      }

      nsoftware.core.j2cs.iph200d directory = null;
      try {
        directory = new nsoftware.core.j2cs.iph200d(localDirectory).k();
      } catch (System.IO.IOException ex) {
        String message = "Cannot open LocalFile: " + iph200kq.d(ex);
        this.a(303, message, localDirectory, "", remoteDirectory);
        return;
      }

      String[] entries = directory.q();
      if (entries == null) {
        return;
      }
      for (int i = 0; i < entries.Length; i++) {
        String name = entries[i];
        this.CheckInterrupted();
        this.df(1);
        String localPath = AppendSeparator(localDirectory, pathSeparator) + name;
        String remotePathName = AppendSeparator(remoteDirectory, '/') + name;
        try {
          nsoftware.core.j2cs.iph200d entry = new nsoftware.core.j2cs.iph200d(localPath);
          if (entry.m()) {
            if (this.recursiveMode) {
              // Permissions travel as a one-element array and are read back after the
              // StartTransfer event, so a value the handler stores there becomes the mode, for
              // example "D0700 0 logs\n".
              String[] permissions = new String[1];
              permissions[0] = this.directoryPermissions;
              this.a(0, localPath, "", remotePathName, permissions);
              String line = "D" + permissions[0] + " 0 " + Quote(name) + "\n";
              this.a(this.channel, iph200ko.e(line));
              this.UploadDirectory(pattern, localPath, remotePathName);
              line = "E\n";
              this.a(this.channel, iph200ko.e(line));
              this.a(0, localPath, "", remotePathName);
            }
          } else if (iph200kk.a(name, pattern, !('/' == pathSeparator))) {
            this.UploadFile(localPath, remotePathName);
          }
        } catch (iph200kq error) {
          // A 1001 error means the server disconnected, so it ends the whole upload. Any other
          // error is reported through the Error event with the entry's paths, and the loop moves
          // to the next entry.
          if (error.a() == 1001) {
            throw error;
          }
          this.a(error.a(), error.b(), localPath, name, remoteDirectory);
        }
      }
    }

    /// <summary>
    /// Throws 305 when file.d() is false and 303 when the input stream cannot be opened. The stream
    /// is closed in finally whether or not SendFile succeeds.
    /// </summary>
    private void UploadFile(String localPath, String remote) {
      nsoftware.core.j2cs.iph200d file = new nsoftware.core.j2cs.iph200d(localPath);
      if (!file.d()) {
        String message = "Could not open file \"" + localPath + "\".";
        throw new iph200kq(305, message);
      }

      nsoftware.core.j2cs.iph200p input = null;
      try {
        input = new nsoftware.core.j2cs.iph200s(localPath);
      } catch (System.IO.IOException ex) {
        String message = "Cannot open LocalFile: " + iph200kq.d(ex);
        throw new iph200kq(303, message);
      }

      try {
        // Loads lastModifiedTime and lastAccessedTime from the local file before SendFile builds
        // the T record.
        this.UpdateFileTime(localPath, true);
        this.SendFile(input, localPath, GetFileName(remote), GetDirectory(remote), file.f());
      }
      finally {
        try {
          input.d6();
        }
        catch (System.IO.IOException) {
        }
      }
    }
    /// <summary>
    /// Sends one file as the SCP source in this order: an optional T record, the C header, the
    /// data, then a zero byte. Each record needs an empty (status 0) reply from ReadResponse before
    /// the next step; any other reply text is thrown as 1103.
    /// </summary>
    private void SendFile(nsoftware.core.j2cs.iph200p input, String localPath, String remoteName, String remoteDirectory, long size) {
      String[] permissions = new String[1];
      permissions[0] = this.filePermissions;
      this.a(0, localPath, remoteName, remoteDirectory, permissions);
      if (this.preserveFileTime) {
        // With times 100 and 200 this is "T100 0 200 0\n"; the field after each time is always 0.
        String timeLine = "T" + this.lastModifiedTime + " 0 " + this.lastAccessedTime + " 0\n";
        this.a(this.channel, iph200ko.e(timeLine));
        String timeResponse = this.ReadResponse();
        if (!IsEmpty(timeResponse)) {
          String message = "SCP protocol error. " + timeResponse + ".";
          throw new iph200kq(1103, message);
        }
      }

      // For mode 0600, size 1234 and name report.txt the header is "C0600 1234 report.txt\n";
      // Quote wraps names containing spaces or backslashes.
      String header = "C" + permissions[0] + " " + size + " " + Quote(remoteName) + "\n";
      this.a(this.channel, iph200ko.e(header));
      String response = this.ReadResponse();
      if (!IsEmpty(response)) {
        String message = "SCP protocol error. " + response + ".";
        throw new iph200kq(1103, message);
      }
      try {
        long sent = 0;
        this.WaitForServerResponse();
        base.x(0);
        // The loop is bounded by the announced size, not by the stream: a stream that ends early
        // (count below 0) leaves the loop with fewer bytes sent than announced.
        while (sent < size) {
          if (!this.c2()) {
            String message = "Encountered error while waiting for packet: server disconnected.";
            throw new iph200kq(1001, message);
          }

          // Checking responseBuffer before each chunk lets a status 1 or 2 message from the server
          // stop the upload as 1104 or 1103 instead of sending the rest.
          this.CheckResponse();
          this.CheckInterrupted();
          this.ep();
          byte[] buffer = new byte[1024];
          int count = input.ea(buffer, 0, buffer.Length);
          if (count < 0) {
            break;
          }

          this.ji(this.channel, buffer, 0, count);
          base.x(0);
          sent += count;
          // When every read fills the 1024-byte buffer, this is true once every 256 chunks.
          if (sent % 262144 == 0) {
            this.eg();
          }

          byte[] data = iph200ko.j(buffer, 0, count);
          // For example, 512 of 2048 bytes sent gives 25.
          int percent = size != 0 ? (int)((double)sent / (double)size * 100) : -1;
          this.a(0, localPath, remoteName, remoteDirectory, sent, percent, data);
        }

        this.a(0, localPath, remoteName, remoteDirectory);
        // The trailing zero byte ends the file data, and ReadResponse then waits for the server's
        // status for the file.
        this.a(this.channel, ackByte);
        this.ReadResponse();
      }
      catch (System.IO.IOException ex) {
        String message = "Cannot read file: " + iph200kq.d(ex);
        throw new iph200kq(305, message);
      }
      catch (iph200kq error) {
        // One polling ReadResponse pass consumes any status already buffered before the error is
        // rethrown.
        this.ReadResponse(true);
        throw error;
      }
    }
    /// <summary>
    /// Runs entirely under the lock on s. The stream case sends one file and returns. Otherwise
    /// LocalFile is treated as a wildcard pattern, a directory or a single file, and finally always
    /// closes the channel.
    /// </summary>
    private void Upload() {
      lock (((iph200kl)this).s) {
        if (IsEmpty(this.remoteFile) && IsEmpty(this.remotePath)) {
          String message = "You must set RemoteFile or RemotePath before attempting a download or upload.";
          throw new iph200kq(1101, message);
        }
        if (this.uploadStream == null && IsEmpty(this.localFile)) {
          String message = "You must set LocalFile or UploadStream before attempting to upload.";
          throw new iph200kq(1101, message);
        }

        String remote = AppendSeparator(this.remotePath, '/') + this.remoteFile;
        bool multiple = false;
        // The sink options are "-t", plus "p" when times are preserved, plus "r" when recursive,
        // then a space, for example "-tpr ".
        String options = "-t" + (this.preserveFileTime ? "p" : "") + (this.recursiveMode ? "r " : " ");
        try {
          if (this.uploadStream != null) {
            this.OpenChannel(options + Quote(remote));
            try {
              long size = 0;
              try {
                // If the stream cannot report its length, size stays 0, so the C header announces
                // 0 bytes and no data is sent.
                size = this.uploadStream.ec();
              }
              catch (System.IO.IOException) {
              }
              this.UpdateFileTime("", true);
              this.SendFile(this.uploadStream, "", GetFileName(remote), GetDirectory(remote), size);
              return;
            }
            finally {
              // The caller's upload stream is closed here only when apd is set.
              if (this.apd) {
                try {
                  this.uploadStream.d6();
                }
                catch (System.IO.IOException) {
                }
              }
            }
          }
          String localDirectory = "";
          String pattern = "*";
          if (d(this.localFile)) {
            multiple = true;
            localDirectory = GetDirectory(this.localFile);
            pattern = GetFileName(this.localFile);
          }
          else {
            nsoftware.core.j2cs.iph200d local = new nsoftware.core.j2cs.iph200d(this.localFile);
            if (local.m()) {
              multiple = true;
              localDirectory = this.localFile;
            }
          }
          if (multiple) {
            // A multi-file target is a directory: with RemotePath "/up" and an empty RemoteFile,
            // remote is "/up/" and GetDirectory turns it into "/up".
            remote = GetDirectory(remote);
            this.OpenChannel(options + Quote(AppendSeparator(remote, '/')));
            this.UploadDirectory(pattern, localDirectory, remote);
            return;
          }

          this.OpenChannel(options + Quote(remote));
          this.UploadFile(this.localFile, remote);
        }
        finally
        {
          this.FinishTransfer();
        }
      }
    }
    /// <summary>
    /// Runs as the SCP sink under the lock on s. After the opening zero byte, each outer loop reads
    /// one record and handles T (times), E (leave directory), D (enter directory) and C (file). An
    /// error stored in p either ends the download or, when multiple is set, is reported so that the
    /// next record can be read.
    /// </summary>
    private void Download() {
      lock (((iph200kl)this).s) {
        if (this.downloadStream == null && IsEmpty(this.localFile)) {
          String message = "You must set LocalFile or DownloadStream before attempting to download.";
          throw new iph200kq(1101, message);
        }
        if (IsEmpty(this.remoteFile) && IsEmpty(this.remotePath)) {
          String message = "You must set RemoteFile or RemotePath before attempting a download or upload.";
          throw new iph200kq(1101, message);
        }

        String remote = AppendSeparator(this.remotePath, '/') + this.remoteFile;
        String options = "-f" + (this.preserveFileTime ? "p" : "") + (this.recursiveMode ? "r " : " ");
        // Set by recursive mode or a remote path containing '?', '*' or '<'; it decides whether
        // per-file errors are reported rather than thrown.
        bool multiple = this.recursiveMode || d(remote);
        this.OpenChannel(options + Quote(remote));
        this.HandleError(((iph200kl)this).p, "", "", "", false);
        // The sink opens the exchange with a zero byte, and the server answers with its first
        // record.
        this.a(this.channel, ackByte);
        try {
          // Stack of names from D records. E records drop the last one, and BuildPath joins the
          // stack onto the remote and local bases.
          nsoftware.core.j2cs.iph200f directories = new nsoftware.core.j2cs.iph200f();
          while (this.c2() && this.channelOpen) {
            this.currentLocalFile = "";
            this.currentRemoteFile = "";
            this.currentRemotePath = "";
            this.fileSize = -1;
            this.receiving = false;
            this.bytesReceived = 0;
            ((iph200kl)this).p = null;
            String line = "";

            // Empty lines are status-0 replies and are skipped. A 1104 warning is reported and
            // skipped only when ignoreWarning and multiple are both set; HandleError throws any
            // other error.
            while (IsEmpty(line) && this.channelOpen) {
              try {
                line = this.ReadResponse();
              }
              catch (iph200kq error) {
                this.HandleError(error, "", "", "", this.ignoreWarning & multiple & error.a() == 1104);
              }
            }

            // When the channel closed before a record arrived, one polling read collects any
            // status still buffered and the loop ends.
            if (!this.channelOpen) {
              try {
                this.ReadResponse(true);
                break;
              }
              catch (iph200kq error) {
                this.HandleError(error, "", "", "", this.ignoreWarning & multiple & error.a() == 1104);
                break;
              }
            }

            this.HandleError(((iph200kl)this).p, "", "", "", false);
            // Zero tokens never stick, so "T100 0 200 0" gives lastModifiedTime 100 and
            // lastAccessedTime 200. The first 0 parses into lastAccessedTime as 0, 200 replaces
            // it, and the last 0 reaches the break. Tokens that do not parse are ignored.
            if (line.StartsWith("T")) {
              nsoftware.core.j2cs.iph200h tokens = new nsoftware.core.j2cs.iph200h(iph200ko.a(line, 1), " ", false);
              this.lastModifiedTime = 0;
              this.lastAccessedTime = 0;
              while (tokens.b()) {
                String token = tokens.c();
                if (token.Trim().Length == 0) {
                  continue;
                }
                try {
                  if (this.lastModifiedTime == 0) {
                    this.lastModifiedTime = int.Parse(token);
                    continue;
                  }
                  if (this.lastAccessedTime != 0) {
                    break;
                  }
                  this.lastAccessedTime = int.Parse(token);
                }
                catch (Exception) {
                }
              }
              this.a(this.channel, ackByte);
              continue;
            }
            if (line.StartsWith("E")) {
              // The end event uses the paths of the directory being left, built before its entry
              // is removed from the stack.
              this.currentRemotePath = BuildPath(GetDirectory(remote), directories, '/');
              this.currentLocalFile = BuildPath(this.localFile, directories, pathSeparator);
              this.a(1, this.currentLocalFile, "", this.currentRemotePath);
              directories.c(directories.a() - 1);
              this.a(this.channel, ackByte);
              continue;
            }
            // The trimmed record is split at its first space and the remainder at its next space,
            // giving the mode, length and name fields; the name keeps any further spaces.
            String trimmed = line.Trim();
            int space = trimmed.IndexOf(' ');
            String mode = iph200ko.a(trimmed, 1, space);
            String rest = iph200ko.a(trimmed, space + 1);
            space = rest.IndexOf(' ');
            long length = iph200ko.b(iph200ko.a(rest, 0, space), 10);
            String name = iph200ko.a(rest, space + 1);
            // Empty names, ".", "..", and names containing '/' or the local separator are refused,
            // so each D or C name stays one component under the local target. HandleError gets
            // report false here, so this throws 1103.
            if ((line.StartsWith("D") || line.StartsWith("C")) && !IsPlainName(name)) {
              String message = "SCP protocol error. Invalid file name: " + name;
              this.HandleError(new iph200kq(1103, message), "", "", "", false);
              continue;
            }
            if (line.StartsWith("D")) {
              // The paths are built after the push; with base "out", stack [logs] and '/' as
              // separator, the local path is "out/logs/".
              directories.Add(name);
              this.currentRemotePath = BuildPath(GetDirectory(remote), directories, '/');
              this.currentLocalFile = BuildPath(this.localFile, directories, pathSeparator);
              this.directoryPermissions = mode;
              String[] permissions = new String[1];
              permissions[0] = mode;
              this.a(1, this.currentLocalFile, "", this.currentRemotePath, permissions);
              nsoftware.core.j2cs.iph200d newDirectory = new nsoftware.core.j2cs.iph200d(this.currentLocalFile);
              newDirectory.p();
              this.a(this.channel, ackByte);
              continue;
            }
            if (line.StartsWith("C")) {
              this.currentRemotePath = BuildPath(GetDirectory(remote), directories, '/');
              this.currentRemoteFile = name;
              bool isDirectory = false;
              // For a single file the local path is LocalFile itself, unless m() is true for it.
              // In that case, and for every multi-file download, the remote name is appended to
              // the built path, for example "out/sub/" + "a.txt".
              if (!multiple) {
                this.currentLocalFile = this.localFile;
                isDirectory = new nsoftware.core.j2cs.iph200d(this.currentLocalFile).m();
              }
              if (multiple | isDirectory) {
                this.currentLocalFile = BuildPath(this.localFile, directories, pathSeparator) + this.currentRemoteFile;
              }
              String[] permissions = new String[1];
              permissions[0] = mode;
              this.a(1, this.currentLocalFile, this.currentRemoteFile, this.currentRemotePath, permissions);
              this.fileSize = length;
              this.filePermissions = mode;
            }
            else {
              // Any other leading character is a protocol error; with report false, HandleError
              // throws it.
              String message = "SCP protocol error. " + iph200ko.a(line, 1);
              this.HandleError(new iph200kq(1103, message), "", "", "", false);
              continue;
            }
            this.CheckInterrupted();
            bool ownsStream = false;
            // A caller-supplied downloadStream receives every file and is not closed per file.
            // Otherwise a file is created for each C record and closed here.
            this.outputStream = this.downloadStream;
            if (this.outputStream == null) {
              nsoftware.core.j2cs.iph200d target = new nsoftware.core.j2cs.iph200d(this.currentLocalFile);
              // With Overwrite off, an existing local file is skipped. The 1102 error is reported
              // when multiple is set and thrown otherwise, and SendError sends the message to the
              // server.
              if (!this.overwrite && target.d()) {
                String message = "Cannot download file: LocalFile exists and Overwrite is set to false.";
                this.HandleError(new iph200kq(1102, message), this.currentLocalFile, this.currentRemoteFile, this.currentRemotePath, multiple);
                this.SendError(message);
                continue;
              }
              try {
                this.outputStream = new nsoftware.core.j2cs.iph200t(this.currentLocalFile, !this.overwrite);
              }
              catch (System.IO.IOException ex) {
                String message = "Cannot create file: " + iph200kq.d(ex);
                this.HandleError(new iph200kq(306, message), "", "", "", multiple);
                this.SendError(message);
                continue;
              }
              ownsStream = true;
            }
            try {
              this.receiving = true;
              // This zero byte asks for the file's data; hn writes it and clears receiving once
              // fileSize bytes have arrived.
              this.a(this.channel, ackByte);
              // The wait ends when hn clears receiving or stores an error in p. A stored error is
              // reported and breaks the wait when multiple is set, or is thrown and caught below.
              while (this.receiving && ((iph200kl)this).p == null) {
                this.eg();
                if (!this.c2()) {
                  String message = "Encountered error while waiting for packet: server disconnected.";
                  throw new iph200kq(1001, message);
                }

                this.CheckInterrupted();
                if (this.HandleError(((iph200kl)this).p, this.currentLocalFile, this.currentRemoteFile, this.currentRemotePath, multiple)) {
                  break;
                }
              }
              this.a(this.channel, ackByte);
              this.a(1, this.currentLocalFile, this.currentRemoteFile, this.currentRemotePath);
            }
            catch (iph200kq error) {
              ((iph200kl)this).p = error;
            } finally {
              this.receiving = false;
              if (this.outputStream != null) {
                try {
                  this.outputStream.d5();
                }
                catch (System.IO.IOException) {
                }
                // Only a stream opened here is closed; a caller's downloadStream stays open for
                // the next file.
                if (ownsStream) {
                  try {
                    this.outputStream.d6();
                  }
                  catch (System.IO.IOException) {
                  }
                }
                this.outputStream = null;
              }
            }
            // Applies the T record's modified time to the local file when preserveFileTime is set.
            this.UpdateFileTime(this.currentLocalFile, false);
            // Errors 201, 301 and 1001 end the whole download. Other stored errors leave the loop
            // running for the next record.
            if (((iph200kl)this).p == null || (((iph200kl)this).p.a() != 201 && ((iph200kl)this).p.a() != 301 && ((iph200kl)this).p.a() != 1001)) {
              continue;
            }

            throw ((iph200kl)this).p;
          }
          // After the loop, the caller's stream is closed only when apd is set.
          if (this.downloadStream != null && this.apd) {
            try {
              this.downloadStream.d6();
            }
            catch (System.IO.IOException) {
            }
          }
        }
        finally
        {
          this.FinishTransfer();
        }
      }
    }
    /// <summary>
    /// Close errors are swallowed and channel is always cleared, so OpenChannel and FinishTransfer
    /// can call this unconditionally.
    /// </summary>
    private void CloseChannel() {
      try {
        if (this.channel != null) {
          this.d(this.channel);
        }
      }
      catch (Exception) {
      }
      finally {
        this.channel = null;
      }
    }

    /// <summary>
    /// Sends a status-1 message: byte 1, the text, then iph200kl.e. This is the same framing
    /// ReadResponse turns into 1104.
    /// </summary>
    private void SendError(String message) {
      iph200ku packet = new iph200ku();
      packet.a((byte)1);
      packet.c(message);
      packet.c(iph200kl.e);
      this.a(this.channel, packet.b());
    }
    private String ReadResponse() {
      return this.ReadResponse(false);
    }
    /// <summary>
    /// Reads one reply from responseBuffer, calling eg until one is complete. A leading 0 byte is
    /// consumed and gives an empty line. A leading 1 or 2 with a complete message throws 1104 or
    /// 1103 with the text after the status byte. Other data returns the text before iph200kl.e, and
    /// incomplete messages stay buffered.
    /// </summary>
    private String ReadResponse(bool poll) {
      String line = "";
      // With poll set the body runs once even on a closed channel, and the break below returns
      // whatever was found.
      while (this.channelOpen | poll) {
        lock (((iph200kl)this).s) {
          this.eg();
          if (this.responseBuffer.c() > 0) {
            int end = -1;
            if (this.responseBuffer.c(0) == 0) {
              this.responseBuffer.a(0, 1);
              break;
            }
            else if (this.responseBuffer.c(0) == 1 || this.responseBuffer.c(0) == 2) {
              end = this.responseBuffer.e(iph200kl.e);
              if (end > 0) {
                String message = iph200ko.e(this.responseBuffer.b(1, end));
                int code = this.responseBuffer.c(0) == 1 ? 1104 : 1103;
                this.responseBuffer.a(0, end + 1);
                throw new iph200kq(code, message);
              }
            }
            else {
              end = this.responseBuffer.e(iph200kl.e);
              if (end > 0) {
                line = iph200ko.e(this.responseBuffer.b(0, end));
                this.responseBuffer.a(0, end + 1);
                break;
              }
            }
          }
        }
        if (poll) {
          break;
        }

        // Checked after each pass, so a lost connection ends the wait with 1001 instead of
        // looping.
        if (!this.c2()) {
          String message = "Encountered error while waiting for packet: server disconnected.";
          throw new iph200kq(1001, message);
        }
      }

      return line;
    }
    /// <summary>
    /// Non-blocking counterpart used between upload chunks. It consumes one buffered status and
    /// throws only for a complete status 1 or 2 message; other complete lines are discarded and
    /// incomplete ones are left in place.
    /// </summary>
    private void CheckResponse()
    {
      if (this.responseBuffer.c() > 0) {
        int end = -1;
        if (this.responseBuffer.c(0) == 0) {
          this.responseBuffer.a(0, 1);
          return;
        }

        if (this.responseBuffer.c(0) == 1 || this.responseBuffer.c(0) == 2) {
          end = this.responseBuffer.e(iph200kl.e);
          if (end > 0) {
            String message = iph200ko.e(this.responseBuffer.b(1, end));
            int code = this.responseBuffer.c(0) == 1 ? 1104 : 1103;
            this.responseBuffer.a(0, end + 1);
            throw new iph200kq(code, message);
          }
          return;
        }

        end = this.responseBuffer.e(iph200kl.e);
        if (end > 0) {
          this.responseBuffer.a(0, end + 1);
        }
      }
    }
    /// <summary>
    /// Returns false when there is no error. With report set it fires the Error event and returns
    /// true, so callers can skip or break; without report the error is thrown.
    /// </summary>
    private bool HandleError(iph200kq error, String localPath, String remoteName, String remoteDirectory, bool report) {
      if (error != null) {
        if (report) {
          this.a(error.a(), error.b(), localPath, remoteName, remoteDirectory);
        }
        else {
          throw error;
        }
        return true;
      }
      return false;
    }
    private String FormatTime(int seconds) {
      // The cast to long comes before the multiply, so 3000000 seconds becomes 3000000000 ms
      // without exceeding int's range.
      return new iph200fa((long) seconds * 1000).d("MM/dd/yyyy HH:mm:ss");
    }
    /// <summary>
    /// With read true it fills both times before an upload. With read false it stamps
    /// lastModifiedTime on a downloaded file; a failure is reported as 1105 through gu and does not
    /// stop the transfer.
    /// </summary>
    private void UpdateFileTime(String path, bool read) {
      if (read) {
        this.lastModifiedTime = this.lastAccessedTime = 0;
        if (this.preserveFileTime) {
          if (new nsoftware.core.j2cs.iph200d(path).d()) {
            nsoftware.core.j2cs.iph200d file = new nsoftware.core.j2cs.iph200d(path);
            this.lastModifiedTime = (int)(file.g() / 1000);
            this.lastAccessedTime = this.lastModifiedTime;
            return;
          }

          // When d() is false for the path, including the empty path used for stream uploads, the
          // current time is used instead.
          this.lastModifiedTime = (int)(new iph200fa().c() / 1000);
          this.lastAccessedTime = this.lastModifiedTime;
        }
        return;
      }

      try {
        if (this.preserveFileTime) {
          long time = (long)this.lastModifiedTime * 1000;
          new nsoftware.core.j2cs.iph200d(path).a(time);
        }
      }
      catch (Exception) {
        this.gu(1105, "Failed to set the file time.(file:" + path + ")");
      }
    }
    /// <summary>
    /// Called with each data packet from the channel. During a download's data phase the bytes go
    /// to outputStream, capped at what fileSize still allows; otherwise non-empty data is appended
    /// to responseBuffer for the readers.
    /// </summary>
    protected internal override void hn(iph200lh sourceChannel, iph200fy packet) {
      byte[] data = packet.p();
      if (this.currentAction == 3 && this.receiving) {
        try {
          // With fileSize 1000, bytesReceived 900 and a 300-byte packet, count is 100; the other
          // 200 bytes of that packet are neither written nor buffered.
          int count = (int)System.Math.Min(this.fileSize - this.bytesReceived, (long)data.Length);
          this.bytesReceived += (long)count;
          if (this.outputStream != null) {
            this.outputStream.d4(data, 0, count);
          }

          data = iph200ko.j(data, 0, count);
          // 500 of 1000 bytes gives 50; a zero fileSize gives -1.
          int percent = this.fileSize != 0 ? (int)((double)this.bytesReceived / (double)this.fileSize * 100) : -1;
          this.a(1, this.currentLocalFile, this.currentRemoteFile, this.currentRemotePath, this.bytesReceived, percent, data);
          if (this.bytesReceived >= this.fileSize) {
            this.receiving = false;
          }
        }
        catch (System.IO.IOException ex) {
          // A write failure stores 304 in p and clears receiving, which ends Download's wait loop.
          String message = "Cannot write LocalFile: " + iph200kq.d(ex);
          ((iph200kl)this).p = new iph200kq(304, message);
          this.receiving = false;
        }
      }
      else if (data.Length != 0) {
        this.responseBuffer.c(data);
      }
    }
    private static bool IsEmpty(String value) {
      return value == null || !(value.Length > 0);
    }
    /// <summary>
    /// "a.txt" passes, while "", ".", "..", "x/y" and names holding the local separator fail.
    /// </summary>
    private static bool IsPlainName(String name) {
      if (IsEmpty(name) || name.Equals(".") || name.Equals("..")) {
        return false;
      }
      return name.IndexOf('/') < 0 && name.IndexOf(pathSeparator) < 0;
    }
    /// <summary>
    /// With base "out", parts [a, b] and '/', the result is "out/a/b/"; an empty base gives "a/b/".
    /// The trailing separator lets callers append a file name directly.
    /// </summary>
    private static String BuildPath(String basePath, nsoftware.core.j2cs.iph200f parts, char separator)
    {
      basePath = AppendSeparator(basePath, separator);
      for (int i = 0; i < parts.a(); i++) {
        basePath = basePath + (String) parts.b(i) + separator;
      }
      return basePath;
    }
    /// <summary>
    /// Either separator at the end counts as present, whatever separator is requested, so "dir\"
    /// stays unchanged even when '/' is asked for. An empty path stays empty, so a missing
    /// RemotePath yields just the file name.
    /// </summary>
    private static String AppendSeparator(String path, char separator) {
      if (IsEmpty(path)) {
        return "";
      }

      char last = path[path.Length - 1];
      if (last == pathSeparator || last == '/') {
        return path;
      }

      return path + separator;
    }
    /// <summary>
    /// "my file" becomes "\"my file\""; already quoted paths and paths without spaces or
    /// backslashes are returned as they are.
    /// </summary>
    private static String Quote(String path) {
      if (IsEmpty(path)) {
        return path;
      }
      if (path[0] == '\"' && path[path.Length - 1] == '\"') {
        return path;
      }
      if (path.IndexOf(' ') < 0 && path.IndexOf('\\') < 0) {
        return path;
      }

      return "\"" + path + "\"";
    }
    /// <summary>
    /// Reports whether the path has any of '?', '*' or '&lt;'; Upload and Download use it to choose
    /// multi-file handling.
    /// </summary>
    public static bool d(String path) {
      for (int i = 0; i < path.Length; i++) {
        char ch = path[i];
        if (ch == '?' || ch == '*' || ch == '<') {
          return true;
        }
      }
      return false;
    }
    /// <summary>
    /// Returns the later of the last '\' and the last '/', so "a/b\c" gives 3 and a path without
    /// either gives -1.
    /// </summary>
    private static int LastSeparatorIndex(String path) {
      int backslash = path.LastIndexOf('\\');
      int slash = path.LastIndexOf('/');
      if (backslash > slash) {
        slash = backslash;
      }
      return slash;
    }
    /// <summary>
    /// "/a/b" gives "/a", "/x" gives "/", "file" gives "", "C:\f" keeps the root as "C:\", and
    /// "C:\dir\f" gives "C:\dir".
    /// </summary>
    private static String GetDirectory(String path) {
      int index = LastSeparatorIndex(path);
      if (index == 0) {
        return iph200ko.a(path, 0, 1);
      }
      if (index == -1) {
        return "";
      }
      if (index > 1 && path[index - 1] == ':') {
        return iph200ko.a(path, 0, index + 1);
      }
      return iph200ko.a(path, 0, index);
    }
    /// <summary>
    /// "dir/f.txt" gives "f.txt", and a path without a separator is returned whole.
    /// </summary>
    private static String GetFileName(String path) {
      int index = LastSeparatorIndex(path);
      if (index == -1) {
        return path;
      }
      return iph200ko.a(path, index + 1);
    }
    /// <summary>
    /// Either callback marks the channel closed, which ReadResponse and Download's loop check.
    /// </summary>
    protected internal override void gr(iph200lh sourceChannel) {
      this.channelOpen = false;
    }
    protected internal override void hm(iph200lh sourceChannel) {
      this.channelOpen = false;
    }
    /// <summary>
    /// The forwarders below do nothing when events is null. The transfer code passes direction 0
    /// when uploading and 1 when downloading.
    /// </summary>
    public override void gs(int statusCode, String description) {
      if (this.events != null) {
        this.events.FireConnected(statusCode, description);
      }
    }
    public override void gt(string connectionEvent, int statusCode, string description, string extra) {
      if (this.events != null) {
        this.events.FireConnectionStatus(connectionEvent, statusCode, description);
      }
    }
    public override void hp(int statusCode, String description) {
      if (this.events != null) {
        this.events.FireDisconnected(statusCode, description);
      }
    }
    public void a(int direction, String localPath, String remoteName, String remoteDirectory) {
      if (this.events != null) {
        this.events.FireEndTransfer(direction, localPath, remoteName, remoteDirectory);
      }
    }
    /// <summary>
    /// Errors without file context are reported with empty path fields.
    /// </summary>
    public override void gu(int errorCode, String description) {
      this.a(errorCode, description, "", "", "");
    }
    public void a(int errorCode, String description, String localPath, String remoteName, String remoteDirectory) {
      if (this.events != null) {
        this.events.FireError(errorCode, description, localPath, remoteName, remoteDirectory);
      }
    }
    public void a(int direction, String localPath, String remoteName, String remoteDirectory, String[] permissions) {
      if (this.events != null) {
        this.events.FireStartTransfer(direction, localPath, remoteName, remoteDirectory, permissions);
      }
    }
    public void a(int direction, String localPath, String remoteName, String remoteDirectory, long bytesTransferred, int percentDone, byte[] text) {
      if (this.events != null) {
        this.events.FireTransfer(direction, localPath, remoteName, remoteDirectory, bytesTransferred, percentDone, text);
      }
    }
  }
}
