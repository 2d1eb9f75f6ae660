/*
 * Line-oriented connection layer for HTTP-style clients. Incoming data is buffered in
 * receiveBuffer and split into currentLine at the delimiter from fj(). Outgoing text and bytes go
 * to the socket through the base class or, when a target stream is given, straight to that stream
 * with transfer counting. It also manages where a response body is stored, either localStream or a
 * file opened by OpenLocalFile, written by WriteLocal and released by CloseLocal, and it reports
 * the size of the upload source.
 */
using System;
using System.IO;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    class HttpConnection : ics200ep
    {

        /// <summary>
        /// Holds received bytes not yet returned as lines; TryReadLine removes each line together
        /// with its delimiter.
        /// </summary>
        protected internal ics200ei receiveBuffer = new ics200ei();
        protected internal string uploadFile = "";
        protected internal string localFile = "";
        protected internal string currentLine = null;
        protected internal ics200m uploadStream = null;
        /// <summary>
        /// Decides what OpenLocalFile does when the file cannot be opened: 0 throws, 1 hands the
        /// error to g, and any other value ignores it.
        /// </summary>
        protected internal int fileErrorMode = 0;
        protected internal ics200m localStream = null;
        private ics200r localFileWriter = null;
        protected internal ics200kw[] parts = new ics200kw[] { new ics200kw(), new ics200kw() };
        protected internal int state = 0;
        internal HttpConnection(Object owner, Object context) : this(owner, null, context)
        {
        }
        /// <summary>
        /// Running total that gp adds to and passes to FireTransfer; nothing here resets it.
        /// </summary>
        internal long bytesTransferred = 0L;
        internal int defaultPort = 0;
        internal HttpConnection(Object owner, System.Net.Sockets.Socket socket, Object context) : base(owner, socket, context)
        {
            cx(60);
            au(true);
        }

        /// <summary>
        /// bmf takes e2() unless that is 0, in which case it becomes 2 when ff() equals defaultPort
        /// and 1 otherwise.
        /// </summary>
        internal override void gs()
        {
            bmf = e2();
            if (bmf == 0)
            {
                bmf = ff() == defaultPort ? 2 : 1;
            }
        }

        public virtual String GetLocalFile()
        {
            return localFile;
        }

        /// <summary>
        /// A non-empty path drops localStream, so WriteLocal goes to the file; setting a stream
        /// does not clear localFile.
        /// </summary>
        public virtual void SetLocalFile(String path)
        {
            localFile = ics200ec.o(path);
            if (localFile.Length != 0)
            {
                localStream = null;
            }
        }

        public ics200m GetLocalStream()
        {
            return localStream;
        }

        public void SetLocalStream(ics200m stream)
        {
            localStream = stream;
        }

        /// <summary>
        /// A non-empty path drops uploadStream, so GetUploadSize measures the file instead.
        /// </summary>
        public void SetUploadFile(String path)
        {
            uploadFile = ics200ec.o(path);
            if (uploadFile.Length != 0)
            {
                uploadStream = null;
            }
        }

        public virtual void SetUploadStream(ics200m stream)
        {
            uploadStream = stream;
        }

        internal override void gg()
        {
            base.gg();
            bmd = 1;
        }

        internal void SendText(String text, int mode)
        {
            gt(m.f(text), mode);
        }

        internal void SendCommand(String command)
        {
            SendCommand(command, null);
        }

        /// <summary>
        /// Commands use mode 1, which on the target path skips the transfer count, so commands are
        /// not counted as body bytes.
        /// </summary>
        internal void SendCommand(String command, ics200m target)
        {
            Send(m.f(command), 1, target);
        }

        internal void SendBytes(byte[] data)
        {
            gt(data, 1);
        }

        internal override void gt(byte[] data, int mode)
        {
            Send(data, 0, data.Length, mode, null);
        }

        internal void Send(byte[] data, int mode, ics200m target)
        {
            Send(data, 0, data.Length, mode, target);
        }

        /// <summary>
        /// With a target, the bytes go only to that stream, and an IOException becomes error 304;
        /// without a target, base.a handles them.
        /// </summary>
        internal void Send(byte[] data, int offset, int length, int mode, ics200m target)
        {
            if (target != null)
            {
                try
                {
                    target.c2(data, offset, length);
                    if (mode != 1)
                    {
                        gp(length, data);
                    }
                }
                catch (System.IO.IOException ie)
                {
                    throw new ics200ee(304, ie.Message);
                }
            }
            else
            {
                base.a(data, offset, length, mode);
            }
        }

        /// <summary>
        /// Runs under the lock on q so it cannot interleave with other code holding that lock, and
        /// it does nothing when fh() is true.
        /// </summary>
        internal virtual void ResetReceive()
        {
            lock (q)
            {
                if (fh())
                {
                    return;
                }
                ap(false);
                receiveBuffer.a();
                b(true, true);
            }
        }

        /// <summary>
        /// Ends the header text with exactly one CRLF and cuts it at the first blank line. "A:
        /// 1\r\nB: 2" gets "\r\n\r\n" appended, the blank line is found at 10, and end + 2 = 12
        /// characters ("A: 1\r\nB: 2\r\n") are kept. Text ending in a bare CR gets "\n\r\n", so
        /// that CR pairs up. Null or empty input gives an empty string.
        /// </summary>
        protected internal static string NormalizeHeaders(string headers)
        {
            if (headers == null || headers.Length == 0)
            {
                return "";
            }
            String terminated = headers.EndsWith("\r") ? headers + "\n\r\n" : headers + "\r\n\r\n";
            int end = terminated.IndexOf("\r\n\r\n");
            return ics200ec.a(terminated, 0, end + 2);
        }

        protected internal bool HasLocalOutput()
        {
            return localStream != null || localFile.Length != 0;
        }

        /// <summary>
        /// A stream takes precedence over uploadFile, and its size is the bytes left after the
        /// current position. An empty MemoryStream at position 0 reports da() instead when that is
        /// positive. An IOException falls back to da(), while any other exception, such as
        /// NotSupportedException from an unseekable stream's Length, yields 0. A missing upload
        /// file raises error 303, and no source at all gives 0.
        /// </summary>
        protected internal long GetUploadSize()
        {
            if (uploadStream != null)
            {
                try
                {
                    try
                    {
                        Stream stream = uploadStream.boo;
                        if (stream.Length == 0 && stream.Position == 0 && stream is MemoryStream && uploadStream.da() > 0)
                        {
                            return uploadStream.da();
                        }
                        return stream.Length - stream.Position;
                    }
                    catch (System.IO.IOException)
                    {
                    }
                    return uploadStream.da();
                }
                catch (Exception)
                {
                    return 0L;
                }
            }
            else if (uploadFile != null && uploadFile.Length > 0)
            {
                ics200b file = new ics200b(uploadFile);
                if (!file.b())
                {
                    throw new ics200ee(303, "Specified file does not exist.");
                }
                return file.d();
            }
            return 0L;
        }

        /// <summary>
        /// Offset 0 starts a new file: when file.b() is true, file.c() runs before the writer opens
        /// with mode "w". A positive offset is also passed to b(offset) to resume there. A failure
        /// becomes error 304 and is handled according to fileErrorMode, and for modes other than 0
        /// the method returns normally.
        /// </summary>
        protected internal virtual void OpenLocalFile(long offset)
        {
            try
            {
                if (offset == 0L)
                {
                    ics200b file = new ics200b(localFile);
                    if (file.b())
                    {
                        file.c();
                    }
                }
                localFileWriter = new ics200r(localFile, "w");
                localFileWriter.a(offset);
                if (offset > 0L)
                {
                    localFileWriter.b(offset);
                }
            }
            catch (System.IO.IOException ie)
            {
                ics200ee error = new ics200ee(304, "Cannot open/write file \"" + localFile + "\".");
                switch (fileErrorMode)
                {
                    case 0:
                        throw error;
                    case 1:
                        g(error);
                        break;
                }
            }
        }

        /// <summary>
        /// localStream is used ahead of localFileWriter, and with neither set the data is dropped.
        /// suffix must be non-null and is written after the data only when non-empty. On a write
        /// failure the output is closed before error 304 is raised.
        /// </summary>
        protected internal void WriteLocal(byte[] data, int offset, int length, byte[] suffix)
        {
            if (localStream != null)
            {
                try
                {
                    localStream.c2(data, offset, length);
                    if (suffix.Length != 0)
                    {
                        localStream.c1(suffix);
                    }
                }
                catch (System.IO.IOException ie)
                {
                    CloseLocal();
                    throw new ics200ee(304, "Cannot write to local stream.");
                }
            }
            else if (localFileWriter != null)
            {
                try
                {
                    localFileWriter.a(data, offset, length);
                    if (suffix.Length != 0)
                    {
                        localFileWriter.a(suffix);
                    }
                }
                catch (System.IO.IOException ie)
                {
                    CloseLocal();
                    throw new ics200ee(304, "Cannot write file \"" + localFile + "\".");
                }
            }
        }

        /// <summary>
        /// localStream is closed and released only when ev() is true; otherwise it stays open and
        /// set. Errors while closing are ignored, and the file writer reference is always cleared
        /// in finally.
        /// </summary>
        protected internal void CloseLocal()
        {
            if (localStream != null && ev())
            {
                try
                {
                    localStream.c4();
                }
                catch (System.IO.IOException ie)
                {
                }
                finally
                {
                    localStream = null;
                }
            }
            if (localFileWriter != null)
            {
                try
                {
                    localFileWriter.a();
                }
                catch (System.IO.IOException ie)
                {
                }
                finally
                {
                    localFileWriter = null;
                }
            }
        }

        internal bool TryReadLine()
        {
            return TryReadLine(true);
        }

        /// <summary>
        /// Looks for the delimiter from fj(), and an empty delimiter means no line is ever found.
        /// With consume false, it only reports whether a full line is buffered. With consume true,
        /// "OK\r\nrest" and delimiter "\r\n" give index 2: currentLine becomes "OK" and 4 bytes are
        /// removed, leaving "rest".
        /// </summary>
        internal bool TryReadLine(bool consume)
        {
            int index = -1;
            int delimiterLength = 0;
            byte[] delimiter = fj();
            if (delimiter.Length != 0)
            {
                index = receiveBuffer.d(delimiter);
                delimiterLength = delimiter.Length;
            }
            if (index != -1 && consume)
            {
                byte[] buffered = receiveBuffer.e();
                currentLine = DecodeText(buffered, 0, index);
                receiveBuffer.a(0, index + delimiterLength);
            }
            return (index != -1);
        }

        /// <summary>
        /// Subclasses may override this to change how received bytes become text.
        /// </summary>
        protected internal virtual string DecodeText(byte[] data, int offset, int length)
        {
            return ics200ec.d(data, offset, length);
        }

        /// <summary>
        /// When nothing is buffered and the data is complete, the data becomes currentLine
        /// directly. Otherwise it is buffered, and complete data gets the delimiter appended so
        /// that the final partial line can still be read. ap(false) runs only once a line has been
        /// produced.
        /// </summary>
        public override void gf(byte[] data, Boolean complete)
        {
            if (receiveBuffer.d() == 0 && complete)
            {
                currentLine = DecodeText(data, 0, data.Length);
            }
            else
            {
                receiveBuffer.b(data);
                if (complete)
                {
                    receiveBuffer.c(ics200ec.f(fj()));
                }
                if (!TryReadLine())
                {
                    return;
                }
            }
            ap(false);
        }

        /// <summary>
        /// Counts bytes only while n is null; each call fires FireTransfer with direction 0 and the
        /// new total.
        /// </summary>
        public override void gp(int length, byte[] data)
        {
            if (n == null)
            {
                bytesTransferred = bytesTransferred + length;
                FireTransfer(0, bytesTransferred, data);
            }
        }

        /// <summary>
        /// The Fire methods are empty here, and subclasses override them to receive events.
        /// </summary>
        public override void FireError(int code, String message)
        {
        }

        public virtual void FireStartTransfer(int direction)
        {
        }

        public virtual void FireTransfer(int direction, long bytesSoFar, byte[] data)
        {
        }

        public virtual void FireEndTransfer(int direction)
        {
        }


        protected internal static byte[] Space = ics200ec.f(" ");
        protected internal static byte[] Dash = ics200ec.f("-");
    }

}
