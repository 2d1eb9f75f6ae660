/*
 * Builds and parses HTTP/2 PRIORITY frames (type 2), whose payload is a 4-byte stream dependency
 * followed by a 1-byte weight.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    class Http2PriorityFrame : Http2Frame
    {

        private int streamDependency;
        private int weight;

        public override byte[] Serialize()
        {
            ics200d4 writer = new ics200d4();
            writer.k(streamDependency);
            writer.a((byte)weight);
            SetType(2);
            SetPayload(writer.f());
            return base.Serialize();
        }

        /// <summary>
        /// Reads the dependency first, then masks the weight byte to the range 0 to 255.
        /// </summary>
        public override void Parse(byte[] frame)
        {
            base.Parse(frame);
            ics200d4 reader = new ics200d4(GetPayload());
            streamDependency = reader.m();
            weight = reader.j() & 255;
        }
    }

}
