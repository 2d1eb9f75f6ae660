/*
 * Keeps the HTTP/2 state of one connection: HPACK encode and decode tables, the next client stream
 * identifier, flow-control windows and settings values. SendPreface must run before frames are
 * exchanged, because it writes the client preface, the initial SETTINGS and a window increase.
 * Only one stream is held at a time: OpenStream replaces it, and SendData, FinishStream and
 * Receive act on it. Sending, logging and notification all go to the owning connection, so those
 * methods cannot be used after Detach clears it.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    class Http2Session
    {

        private ics200j9 connection;
        private ics200kp stream;
        private Boolean prefaceSent;
        /// <summary>
        /// Two tables are kept because each direction's HPACK state must track the other side's
        /// decoder or encoder separately.
        /// </summary>
        private ics200kr encodeTable = new ics200kr();
        private ics200kr decodeTable = new ics200kr();
        /// <summary>
        /// Client-initiated streams use odd identifiers 1, 3, 5 and so on, advancing by 2 per
        /// OpenStream.
        /// </summary>
        private int nextStreamId = 1;
        private int headerTableSize = 4096;
        private int lastStreamId = 0;
        private int maxConcurrentStreams = 100;
        /// <summary>
        /// initialWindowSize is the value this side advertises in SETTINGS, while remoteWindowSize,
        /// receiveWindow and sendWindow start at 65535, the HTTP/2 default window.
        /// </summary>
        private int initialWindowSize = 2097152;
        private int remoteWindowSize = 65535;
        private int maxFrameSize = 16384;
        private int windowUpdateThreshold = 32768;
        public int receiveWindow = 65535;
        public int sendWindow = 65535;
        private String sensitiveHeaders = "";

        internal Http2Session(ics200j9 owner)
        {
            connection = owner;
            Reset();
        }

        public void Detach()
        {
            connection = null;
        }

        /// <summary>
        /// Returns protocol state to what a fresh connection needs: it resets both tables through
        /// a() and drops the stream. initialWindowSize, maxFrameSize, sendWindow and
        /// sensitiveHeaders are not touched and keep their configured or negotiated values.
        /// </summary>
        public void Reset()
        {
            stream = null;
            encodeTable.a();
            decodeTable.a();
            headerTableSize = 4096;
            lastStreamId = 0;
            maxConcurrentStreams = 100;
            remoteWindowSize = 65535;
            windowUpdateThreshold = 32768;
            prefaceSent = false;
            nextStreamId = 1;
            receiveWindow = 65535;
        }

        public ics200kr GetEncodeTable()
        {
            return encodeTable;
        }

        public ics200kr GetDecodeTable()
        {
            return decodeTable;
        }

        public int GetConnectionValue()
        {
            return connection.gh();
        }

        public int GetHeaderTableSize()
        {
            return headerTableSize;
        }

        public void SetHeaderTableSize(int value)
        {
            headerTableSize = value;
        }

        public int GetLastStreamId()
        {
            return lastStreamId;
        }

        public void SetLastStreamId(int value)
        {
            lastStreamId = value;
        }

        public void SetMaxConcurrentStreams(int value)
        {
            maxConcurrentStreams = value;
        }

        public int GetInitialWindowSize()
        {
            return initialWindowSize;
        }

        public void SetInitialWindowSize(int value)
        {
            initialWindowSize = value;
        }

        public int GetRemoteWindowSize()
        {
            return remoteWindowSize;
        }

        public void SetRemoteWindowSize(int value)
        {
            remoteWindowSize = value;
        }

        public int GetMaxFrameSize()
        {
            return maxFrameSize;
        }

        public void SetMaxFrameSize(int value)
        {
            maxFrameSize = value;
        }

        public void SetWindowUpdateThreshold(int value)
        {
            windowUpdateThreshold = value;
        }

        public String GetSensitiveHeaders()
        {
            return sensitiveHeaders;
        }

        public void SetSensitiveHeaders(String value)
        {
            sensitiveHeaders = value;
        }

        public Boolean IsPrefaceSent()
        {
            return prefaceSent;
        }

        /// <summary>
        /// The order is fixed: the client preface string goes first, then SETTINGS with
        /// maxConcurrentStreams and initialWindowSize, then the ics200kn frame carrying
        /// initialWindowSize. receiveWindow grows by that amount, from 65535 to 2162687 with the
        /// defaults.
        /// </summary>
        public void SendPreface()
        {
            connection.SendCommand("PRI * HTTP/2.0\r\n\r\nSM\r\n\r\n");
            Http2SettingsFrame settings = new Http2SettingsFrame();
            settings.SetMaxConcurrentStreams(maxConcurrentStreams);
            settings.SetInitialWindowSize(initialWindowSize);
            Write(settings.Serialize());
            ics200kn windowUpdate = new ics200kn();
            windowUpdate.a(initialWindowSize);
            Write(windowUpdate.Serialize());
            receiveWindow = receiveWindow + initialWindowSize;
            prefaceSent = true;
        }

        /// <summary>
        /// Uses nextStreamId before advancing it, so the first stream is 1 and the next is 3.
        /// </summary>
        public void OpenStream(ics200c headers, Boolean endStream)
        {
            stream = new ics200kp(this);
            stream.f(nextStreamId);
            stream.a(headers, endStream);
            nextStreamId = nextStreamId + 2;
        }

        public void SendData(byte[] data, int offset, int length, Boolean endStream)
        {
            if (stream.b() != null)
            {
                stream.a(data, offset, length, endStream);
            }
        }

        public void FinishStream()
        {
            if (stream.b() != null)
            {
                stream.c();
            }
        }

        public void Clear()
        {
            Reset();
        }

        public void Shutdown()
        {
            connection.gb();
        }

        /// <summary>
        /// Incoming data is dropped when no stream is open or the stream's b() is null.
        /// </summary>
        public void Receive(byte[] data, int length, Boolean flag)
        {
            if (stream != null && stream.b() != null)
            {
                stream.a(data, length, flag);
            }
        }

        public void Write(byte[] data)
        {
            connection.SendBytes(data);
        }

        public void Write(byte[] data, int offset, int length, int mode)
        {
            connection.a(data, offset, length, mode);
        }

        public void Notify(int code, Object value)
        {
            connection.a(code, value);
        }

        public void Log(String message, String level)
        {
            connection.x(message, level);
        }

        public void LogDetail(String message, String level)
        {
            connection.z(message, level);
        }
    }

}
