/*
 * Builds and parses HTTP/2 DATA frames (type 0), adding or stripping the optional pad-length byte
 * and zero padding around the body, while Http2Frame handles the common header.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    class Http2DataFrame : Http2Frame
    {

        private int padLength;
        private byte[] data;

        /// <summary>
        /// Copies the given range, so later changes to source do not affect the frame; a count of 0
        /// leaves an empty array, not null.
        /// </summary>
        public void SetData(byte[] source, int offset, int count)
        {
            data = new byte[count];
            if (count > 0)
            {
                ics200a.a(source, offset, data, 0, count);
            }
        }

        public int GetPadLength()
        {
            return padLength;
        }

        public byte[] GetData()
        {
            return data;
        }

        public Boolean IsEndStream()
        {
            return (GetFlags() & 1) == 1;
        }

        public void SetEndStream()
        {
            SetFlags(GetFlags() | 1);
        }

        /// <summary>
        /// Flag 8 (PADDED) is set only when padLength is positive, and the padding written is all
        /// zero bytes.
        /// </summary>
        public override byte[] Serialize()
        {
            ics200d4 writer = new ics200d4();
            if (padLength > 0)
            {
                writer.a((byte)padLength);
                SetFlags(GetFlags() | 8);
            }
            writer.b(data);
            if (padLength > 0)
            {
                writer.b(new byte[padLength]);
            }
            SetType(0);
            SetPayload(writer.f());
            return base.Serialize();
        }

        public override void Parse(byte[] frame)
        {
            base.Parse(frame);
            ics200d4 reader = new ics200d4(GetPayload());
            int dataLength = GetLength();
            if ((GetFlags() & 8) == 8)
            {
                padLength = reader.j() & 255;
                // Frame length minus the pad-length byte and the padding gives the body size, so
                // length 10 with padLength 3 leaves 6 data bytes. A padLength that is not below
                // the frame length raises PROTOCOL_ERROR.
                dataLength = dataLength - 1 - padLength;
                if (GetPadLength() >= GetLength())
                {
                    throw new ics200ee(1, "PROTOCOL_ERROR: Receive Data Frame with PadLength " + GetPadLength() + " more than dataLen " + dataLength + ".");
                }
            }
            data = reader.n(dataLength);
        }
    }

}
