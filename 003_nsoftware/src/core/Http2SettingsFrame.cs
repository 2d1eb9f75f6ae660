/*
 * Builds and parses HTTP/2 SETTINGS frames (type 4). Each setting is held as an int, where -1
 * means absent. Serialize writes only the settings that are present, as identifier and value
 * pairs. Parse fills in whichever identifiers the peer sent and leaves the others at -1.
 * Identifiers 1 to 6 follow the HTTP/2 SETTINGS parameter numbering, and flag 1 marks an
 * acknowledgement.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    class Http2SettingsFrame : Http2Frame
    {

        private int headerTableSize = -1;
        private int enablePush = -1;
        private int maxConcurrentStreams = -1;
        private int initialWindowSize = -1;
        private int maxFrameSize = -1;
        private int maxHeaderListSize = -1;

        public int GetHeaderTableSize()
        {
            return headerTableSize;
        }

        public int GetEnablePush()
        {
            return enablePush;
        }

        public int GetMaxConcurrentStreams()
        {
            return maxConcurrentStreams;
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

        public int GetMaxFrameSize()
        {
            return maxFrameSize;
        }

        public int GetMaxHeaderListSize()
        {
            return maxHeaderListSize;
        }

        public Boolean IsAck()
        {
            return (GetFlags() & 1) == 1;
        }

        public void SetAck()
        {
            SetFlags(GetFlags() | 1);
        }

        /// <summary>
        /// With only maxConcurrentStreams 100 and initialWindowSize 2097152 set, as in the session
        /// preface, two entries are written in identifier order, 3 then 4.
        /// </summary>
        public override byte[] Serialize()
        {
            ics200d4 writer = new ics200d4();
            if (headerTableSize != -1)
            {
                writer.i(1);
                writer.k(headerTableSize);
            }
            if (enablePush != -1)
            {
                writer.i(2);
                writer.k(enablePush);
            }
            if (maxConcurrentStreams != -1)
            {
                writer.i(3);
                writer.k(maxConcurrentStreams);
            }
            if (initialWindowSize != -1)
            {
                writer.i(4);
                writer.k(initialWindowSize);
            }
            if (maxFrameSize != -1)
            {
                writer.i(5);
                writer.k(maxFrameSize);
            }
            if (maxHeaderListSize != -1)
            {
                writer.i(6);
                writer.k(maxHeaderListSize);
            }
            SetType(4);
            SetPayload(writer.f());
            return base.Serialize();
        }

        public override void Parse(byte[] frame)
        {
            base.Parse(frame);
            ics200d4 reader = new ics200d4(GetPayload());
            // Loops until the payload is exhausted; a repeated identifier overwrites the earlier
            // value.
            while (reader.e() > 0)
            {
                int id = reader.k();
                switch (id)
                {
                    case 1:
                        headerTableSize = reader.m();
                        break;
                    case 2:
                        enablePush = reader.m();
                        break;
                    case 3:
                        maxConcurrentStreams = reader.m();
                        break;
                    case 4:
                        initialWindowSize = reader.m();
                        break;
                    case 5:
                        maxFrameSize = reader.m();
                        break;
                    case 6:
                        maxHeaderListSize = reader.m();
                        break;
                    // An unknown identifier still has its value read, so the following entries
                    // stay aligned.
                    default:
                        reader.m();
                        break;
                }
            }
        }
    }

}
