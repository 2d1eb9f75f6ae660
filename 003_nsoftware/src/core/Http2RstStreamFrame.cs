/*
 * Builds and parses HTTP/2 RST_STREAM frames (type 3), whose whole payload is one 4-byte error
 * code.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    class Http2RstStreamFrame : Http2Frame
    {

        private int errorCode;

        public void SetErrorCode(int value)
        {
            errorCode = value;
        }

        public int GetErrorCode()
        {
            return errorCode;
        }

        public override byte[] Serialize()
        {
            ics200d4 writer = new ics200d4();
            writer.k(errorCode);
            SetType(3);
            SetPayload(writer.f());
            return base.Serialize();
        }

        /// <summary>
        /// The error code is read from the payload only after the base class has split the payload
        /// off.
        /// </summary>
        public override void Parse(byte[] frame)
        {
            base.Parse(frame);
            ics200d4 reader = new ics200d4(GetPayload());
            errorCode = reader.m();
        }
    }

}
