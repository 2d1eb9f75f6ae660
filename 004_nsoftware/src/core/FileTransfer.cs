/*
 * Holds the state of one file transfer, identified by a remote path and a byte-array handle:
 * offsets, lengths, byte counters, a local path and one attached stream. A download stream comes
 * from OpenLocalFile, which checks the overwrite and resume rules before creating it, or from
 * SetOutputStream; an upload stream is attached with SetInputStream, typically one returned by the
 * static OpenUploadFile. Each of these clears isClosed, and Close releases the streams and sets it
 * again. The single ownsStream flag, set by whichever call attached a stream last, decides whether
 * Close calls d6 on the streams. Requests holds the queue of outstanding request ids.
 */
using System;
using System.IO;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.core {
internal class FileTransfer {
   /// <summary>
   /// Starts true, so a new transfer counts as closed until a stream is attached or a local file is
   /// opened.
   /// </summary>
   private bool isClosed = true;
   private byte[] handle;
   private long startByte;
   private long position = 0;
   private long bytesTransferred;
   private long bytesAcknowledged;
   private long fileLength;
   private long requestedLength;
   private long receivedLength;
   public long Tag;
   public iph200p outputStream;
   private iph200p inputStream;
   private bool ownsStream = true;
   private string remotePath = "";
   private string localPath = "";
   private iph200fa attributes;

   public void SetHandle(byte[] value) {
      handle = value;
   }
   public byte[] GetHandle() {
      return handle;
   }
   public long GetStartByte() {
      return startByte;
   }
   public void SetStartByte(long value) {
      startByte = value;
   }
   public long GetPosition() {
      return position;
   }
   public void SetPosition(long value) {
      position = value;
   }
   public long GetRequestedLength() {
      return requestedLength;
   }
   public void SetRequestedLength(long value) {
      requestedLength = value;
   }
   public long GetReceivedLength() {
      return receivedLength;
   }
   public void SetReceivedLength(long value) {
      receivedLength = value;
   }
   public long GetFileLength() {
      return fileLength;
   }
   public void SetFileLength(long value) {
      fileLength = value;
   }
   public iph200p GetOutputStream() {
      return outputStream;
   }
   public iph200p GetInputStream() {
      return inputStream;
   }
   public bool IsClosed() {
      return isClosed;
   }
   public iph200fa GetAttributes() {
      return attributes;
   }
   public void SetAttributes(iph200fa value) {
      attributes = value;
   }
   public long GetBytesTransferred() {
      return bytesTransferred;
   }
   public void AddBytesTransferred(long value) {
      bytesTransferred += value;
   }
   public long GetBytesAcknowledged() {
      return bytesAcknowledged;
   }
   public void AddBytesAcknowledged(long value) {
      bytesAcknowledged += value;
   }
   public void SetRemotePath(string value) {
      remotePath = value;
   }
   public string GetRemotePath() {
      return remotePath;
   }
   public void SetLocalPath(string value) {
      localPath = value;
   }
   public string GetLocalPath() {
      return localPath;
   }
   public RequestIdQueue Requests = new RequestIdQueue();
   internal FileTransfer(string path, byte[] fileHandle) {
      remotePath = path;
      handle = fileHandle;
   }
   /// <summary>
   /// d5 is called on the output stream whether or not it is owned, and any IOException is ignored
   /// so cleanup always reaches clearing the fields and setting isClosed.
   /// </summary>
   public void Close() {
      if (outputStream != null) {
         try {
            outputStream.d5();
         } catch (IOException) {
         }
         if (ownsStream) {
            try {
               outputStream.d6();
            } catch (IOException) {
            }
         }
         outputStream = null;
      }
      if (inputStream != null) {
         if (ownsStream) {
            try {
               inputStream.d6();
            } catch (IOException) {
            }
         }
         inputStream = null;
      }
      isClosed = true;
   }
   public void OpenLocalFile(string path, bool overwrite) {
      // An empty path creates no stream, yet the transfer is still marked open with ownsStream
      // true.
      if (path.Length > 0) {
         iph200d file = new iph200d(path);
         // A fresh download (startByte 0) onto an existing file needs overwrite, and a resumed one
         // needs the file to exist; startByte 500 with no local file fails with 1107.
         if (!overwrite && file.d() && startByte == 0) {
            String message = "Cannot download file: LocalFile exists and Overwrite is set to false.";
            throw new iph200kq(1108, message);
         }
         if (startByte > 0 && !file.d()) {
            String message = "Cannot download file: LocalFile does not exist and StartByte > 0";
            throw new iph200kq(1107, message);
         }
         try {
            // The flag is false only for overwrite true with startByte 0; overwrite true with
            // startByte 500 gives true.
            outputStream = new iph200t(path, overwrite==false || startByte > 0);
         } catch (IOException ex) {
            String message = "Cannot create file: " + iph200kq.d(ex);
            throw new iph200kq(306, message);
         }
      }
      localPath = path;
      ownsStream = true;
      isClosed = false;
   }
   /// <summary>
   /// fileSize works as an out-parameter: its element 0 is set from file.f() before the stream is
   /// opened, so it is filled even if opening or seeking fails.
   /// </summary>
   public static iph200p OpenUploadFile(string path, long[] fileSize, long offset) {
      iph200p stream = null;
      if (path.Length == 0) {
         String message = "You must set LocalFile or UploadStream before attempting to upload.";
         throw new iph200kq(1107, message);
      }
      iph200d file = new iph200d(path);
      if (!file.d()) {
         String message = "Cannot upload file: LocalFile does not exist.";
         throw new iph200kq(1107, message);
      }
      fileSize[0] = file.f();
      //create the file for reading
      try {
         stream = new iph200s(path);
      } catch (IOException ex) {
         String message = "Cannot open LocalFile: " + iph200kq.d(ex);
         throw new iph200kq(303, message);
      }
      // An offset of 0 or less leaves the stream where iph200s opened it.
      if (offset > 0) {
         try {
            stream.eb(offset);
         } catch (IOException ex) {
            String message = "Cannot seek into LocalFile: " + iph200kq.d(ex);
            throw new iph200kq(303, message);
         }
      }
      return(stream);
   }
   public void SetOutputStream(iph200p stream, bool closeStream) {
      isClosed = false;
      outputStream = stream;
      ownsStream = closeStream;
   }
   public void SetInputStream(string path, iph200p stream, bool closeStream) {
      localPath = path;
      isClosed = false;
      inputStream = stream;
      ownsStream = closeStream;
      // Unlike SetOutputStream, this resets position to 0.
      position = 0;
   }
}
}
