/*
 * Holds the HTTP/2 frame header fields plus the payload. Subclasses set the type and payload
 * before calling the base Serialize, and they call the base Parse first before reading their own
 * fields from GetPayload.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    class Http2Frame
    {

        private int length;
        private int type;
        private int flags;
        private int streamId;
        private byte[] payload;

        public int GetLength()
        {
            return length;
        }

        public void SetType(int value)
        {
            type = value;
        }

        public int GetFlags()
        {
            return flags;
        }

        public void SetFlags(int value)
        {
            flags = value;
        }

        public int GetStreamId()
        {
            return streamId;
        }

        public void SetStreamId(int value)
        {
            streamId = value;
        }

        public byte[] GetPayload()
        {
            return payload;
        }

        public void SetPayload(byte[] value)
        {
            payload = value;
        }

        /// <summary>
        /// Fields are written in frame-header order: length, type, flags, stream identifier, then
        /// payload. The length is known only after the payload, so the final call passes offset 0
        /// and the payload size, which is 0 for a null payload.
        /// </summary>
        public virtual byte[] Serialize()
        {
            ics200d4 writer = new ics200d4();
            writer.j(0);
            writer.a((byte)type);
            writer.a((byte)flags);
            writer.k(streamId);
            if (payload != null)
            {
                writer.b(payload);
            }
            writer.a(0, payload == null ? 0 : payload.Length);
            return writer.f();
        }

        /// <summary>
        /// length comes from the frame itself and decides how many payload bytes are read.
        /// </summary>
        public virtual void Parse(byte[] frame)
        {
            ics200d4 reader = new ics200d4(frame);
            length = reader.l();
            type = reader.j() & 255;
            flags = reader.j() & 255;
            streamId = reader.m();
            payload = reader.n(length);
        }
    }

}
