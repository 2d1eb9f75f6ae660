/*
 * Builds and parses HTTP/2 HEADERS frames (type 1) and implements the HPACK header compression
 * they carry. Serialize writes optional padding and priority fields, then a header block that
 * EncodeHeaders produces against the encode table. Parse reads the same fields back and decodes
 * the block with DecodeHeaders against the decode table. Both tables come from the owning stream's
 * b() object and change as headers pass, so blocks must be encoded and decoded in the order they
 * travel on the connection. EncodeInteger and DecodeInteger supply HPACK's prefixed integers for
 * every representation.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    class Http2HeadersFrame : Http2Frame
    {

        private int padLength;
        /// <summary>
        /// When true, names and values are Huffman-coded; when false, they are sent as raw bytes.
        /// </summary>
        private Boolean useHuffman = true;
        private int weight;
        private int streamDependency;
        private ics200c headers = new ics200c();
        /// <summary>
        /// Supplies the header list that Serialize encodes and, through b(), the tables, the
        /// sensitive-header list and the table size; it must be set before Serialize or Parse runs.
        /// </summary>
        private ics200kp stream;

        public void SetUseHuffman(Boolean value)
        {
            useHuffman = value;
        }

        public ics200c GetHeaders()
        {
            return headers;
        }

        public Boolean IsEndStream()
        {
            return (GetFlags() & 1) == 1;
        }

        public Boolean IsEndHeaders()
        {
            return (GetFlags() & 4) == 4;
        }

        public Boolean HasPriority()
        {
            return (GetFlags() & 32) == 32;
        }

        public void SetEndStream()
        {
            SetFlags(GetFlags() | 1);
        }

        public void SetEndHeaders()
        {
            SetFlags(GetFlags() | 4);
        }

        public Http2HeadersFrame(ics200kp owner)
        {
            stream = owner;
        }

        /// <summary>
        /// Returns true for the connection-specific names HTTP/2 forbids, compared through
        /// ics200ec.c, and for "te" with any value other than "trailers". With the five-entry list,
        /// the te check takes effect in the first loop pass.
        /// </summary>
        public static Boolean IsConnectionHeader(String name, String value)
        {
            for (int index = 0; index < ConnectionHeaders.Length; index++)
            {
                if (ics200ec.c(name, ConnectionHeaders[index]))
                {
                    return true;
                }
                else if (ics200ec.c(name, "te") && !ics200ec.c(value, "trailers"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Padding and priority fields appear only when padLength is positive or flag 32 is already
        /// set, and flag 8 marks the padding. Encoding changes the session's encode table, so
        /// frames must be sent in the order they are serialized.
        /// </summary>
        public override byte[] Serialize()
        {
            ics200d4 writer = new ics200d4();
            if (padLength > 0)
            {
                writer.h(padLength);
                SetFlags(GetFlags() | 8);
            }
            if (HasPriority())
            {
                writer.k(streamDependency);
                writer.h(weight);
            }
            writer.b(EncodeHeaders(useHuffman, stream.g, stream.b().GetEncodeTable(), stream.b().GetSensitiveHeaders()));
            if (padLength > 0)
            {
                writer.b(new byte[padLength]);
            }
            SetType(1);
            SetPayload(writer.f());
            return base.Serialize();
        }

        public override void Parse(byte[] frame)
        {
            base.Parse(frame);
            ics200d4 reader = new ics200d4(GetPayload());
            // Flag 8 means a pad-length byte leads the payload, and a value not below the frame
            // length raises PROTOCOL_ERROR. Flag 32 adds a 4-byte stream dependency and a 1-byte
            // weight.
            if ((GetFlags() & 8) == 8)
            {
                padLength = reader.j() & 255;
                if (padLength >= GetLength())
                {
                    throw new ics200ee(1, "PROTOCOL_ERROR: Received HeadersFrame has padLength greater than dataLength");
                }
            }
            if (HasPriority())
            {
                streamDependency = reader.m();
                weight = reader.j() & 255;
            }
            byte[] block = reader.h();
            // The trailing padLength bytes are left out of decoding. Without the padding flag,
            // padLength keeps its prior value, which is 0 for a new frame.
            headers = DecodeHeaders(block, 0, block.Length - padLength, stream);
        }

        /// <summary>
        /// Encodes value with HPACK's N-bit prefix scheme and leaves the first byte's higher bits
        /// zero for the caller to set. Values below 2^N - 1 fit in the first byte. Otherwise the
        /// prefix is filled with ones and the rest follows in 7-bit groups, low group first, with
        /// 128 marking continuation. With 5 bits, for example, 1337 gives 31, then the remainder
        /// 1306 becomes 154 (26 + 128) and 10, so the bytes are 31, 154, 10.
        /// </summary>
        public static byte[] EncodeInteger(int value, int prefixBits)
        {
            ics200lk output = new ics200lk();
            int maxPrefix = (1 << prefixBits) - 1;
            if (value < maxPrefix)
            {
                output.a((byte)(value & 255));
            }
            else
            {
                output.a((byte)(maxPrefix & 255));
                value = value - maxPrefix;
                for (; value >= 128; value /= 128)
                {
                    output.a((byte)(value % 128 + 128 & 255));
                }
                output.a((byte)(value & 255));
            }
            return output.b();
        }

        /// <summary>
        /// Reverses EncodeInteger, masking the first byte to its prefix bits so that any flag bits
        /// above them are ignored. For 31, 154, 10 with 5 bits, the result is 31 + 26 + (10
        /// &lt;&lt; 7) = 1337. The shift cap allows at most five continuation bytes, and the
        /// running total may not exceed int.MaxValue; breaking either limit raises
        /// COMPRESSION_ERROR.
        /// </summary>
        public static int DecodeInteger(ics200d4 reader, int prefixBits)
        {
            int maxPrefix = (1 << prefixBits) - 1;
            int value = reader.j() & 255 & maxPrefix;
            if (value < maxPrefix)
            {
                return value;
            }
            else
            {
                int shift = 0;
                int current;
                long result = value;
                do
                {
                    if (shift > 28)
                    {
                        throw new ics200ee(1, "COMPRESSION_ERROR: Header integer encoding is too long.");
                    }
                    current = reader.j() & 255;
                    result = result + ((long)(current & 127) << shift);
                    if (result > int.MaxValue)
                    {
                        throw new ics200ee(1, "COMPRESSION_ERROR: Header integer value is too large.");
                    }
                    shift = shift + 7;
                } while ((current & 128) == 128);
                return (int)result;
            }
        }

        /// <summary>
        /// Encodes the headers in list order, lowercasing each name first. Names listed in
        /// neverIndexed, a comma-separated string, use HPACK's literal form with the four high bits
        /// clear and stay out of the table. Other literals use the incremental-indexing form (bit
        /// 64) and are added to the table afterwards, so this call changes table.
        /// </summary>
        public static byte[] EncodeHeaders(Boolean huffman, ics200c headerList, ics200kr table, String neverIndexed)
        {
            String[] neverIndexedNames = neverIndexed.Length > 0 ? ics200ec.a(neverIndexed, ",", true) : new String[0];
            ics200d4 writer = new ics200d4();
            for (int index = 0; index < headerList.a(); index++)
            {
                Boolean sensitive = false;
                String name = ((ics200kq)headerList.c(index)).a().ToLower();
                String value = ((ics200kq)headerList.c(index)).b();
                for (int n = 0; n < neverIndexedNames.Length; n++)
                {
                    if (ics200ec.c(name, neverIndexedNames[n]))
                    {
                        sensitive = true;
                        break;
                    }
                }
                // A full name and value match is sent as one indexed field: the index goes in a
                // 7-bit prefix with bit 128 set, so index 2 becomes byte 130.
                int tableIndex = table.a(new ics200kq(name, value));
                if (tableIndex != -1)
                {
                    byte[] indexed = EncodeInteger(tableIndex, 7);
                    indexed[0] = (byte)(indexed[0] | 128);
                    writer.b(indexed);
                    continue;
                }
                // Otherwise a name-only match lets the literal refer to its name by index, with a
                // 4-bit prefix for sensitive headers and a 6-bit prefix plus bit 64 for the rest.
                tableIndex = table.a(name);
                if (tableIndex != -1)
                {
                    byte[] nameIndex = null;
                    if (sensitive)
                    {
                        nameIndex = EncodeInteger(tableIndex, 4);
                        nameIndex[0] = (byte)(nameIndex[0] & 15);
                    }
                    else
                    {
                        nameIndex = EncodeInteger(tableIndex, 6);
                        nameIndex[0] = (byte)(nameIndex[0] | 64);
                    }
                    writer.b(nameIndex);
                }
                else
                {
                    // With no name match, the first byte carries index 0 (0 or 64), and the name
                    // follows as a string literal.
                    if (sensitive)
                    {
                        writer.a((byte)0);
                    }
                    else
                    {
                        writer.a((byte)64);
                    }
                    // Huffman-coded strings set bit 128 on their length byte, while raw strings
                    // leave it clear.
                    if (huffman)
                    {
                        byte[] encodedName = ics200ku.a(name);
                        int encodedNameLength = encodedName.Length;
                        byte[] nameLength = EncodeInteger(encodedNameLength, 7);
                        nameLength[0] = (byte)(nameLength[0] | 128);
                        writer.b(nameLength);
                        writer.b(encodedName, 0, encodedNameLength);
                    }
                    else
                    {
                        byte[] nameLength = EncodeInteger(name.Length, 7);
                        writer.b(nameLength);
                        writer.b(ics200ec.e(name));
                    }
                }
                if (huffman)
                {
                    byte[] encodedValue = ics200ku.a(value);
                    int encodedValueLength = encodedValue.Length;
                    byte[] valueLength = EncodeInteger(encodedValueLength, 7);
                    valueLength[0] = (byte)(valueLength[0] | 128);
                    writer.b(valueLength);
                    writer.b(encodedValue, 0, encodedValueLength);
                }
                else
                {
                    byte[] valueLength = EncodeInteger(value.Length, 7);
                    writer.b(valueLength);
                    writer.b(ics200ec.e(value));
                }
                // Only non-sensitive headers reach the table, and the limit passed afterwards is
                // 4096.
                if (!sensitive)
                {
                    table.a(name, value);
                    table.b(4096);
                }
            }
            return writer.f();
        }

        /// <summary>
        /// Reads an HPACK string literal. The Huffman flag is the top bit of its first byte, and
        /// DecodeInteger's 7-bit mask keeps that flag out of the length. A length larger than what
        /// remains in the reader raises COMPRESSION_ERROR before any bytes are taken.
        /// </summary>
        private static String DecodeString(ics200d4 reader)
        {
            Boolean huffman = (reader.a(reader.b()) & 128) == 128;
            int length = DecodeInteger(reader, 7);
            if (length > reader.e())
            {
                throw new ics200ee(1, "COMPRESSION_ERROR: Header string length exceeds the header block.");
            }
            if (huffman)
            {
                return ics200ku.a(reader.n(length));
            }
            return ics200ec.d(reader.n(length));
        }

        /// <summary>
        /// Decodes a header block into an ordered list by branching on each representation's first
        /// byte. 1xxxxxxx is an indexed field, 01xxxxxx a literal added to the decode table,
        /// 0001xxxx a never-indexed literal, 0000xxxx a literal without indexing, and 001xxxxx a
        /// table size update. A size update is applied to the session and the table but adds no
        /// header.
        /// </summary>
        public static ics200c DecodeHeaders(byte[] block, int offset, int length, ics200kp owner)
        {
            ics200kr table = owner.b().GetDecodeTable();
            ics200c result = new ics200c();
            ics200d4 reader = new ics200d4(block);
            // Parse passes the block length minus the padding, so decoding stops before the
            // padding bytes.
            while (reader.b() + offset < length)
            {
                int tableIndex = 0;
                String name = "";
                String value = "";
                int first = reader.a(reader.b());
                if ((first & 128) == 128)
                {
                    tableIndex = DecodeInteger(reader, 7);
                    name = table.a(tableIndex).a();
                    value = table.a(tableIndex).b();
                }
                else if ((first & 64) == 64)
                {
                    // Exactly 64 means index 0, so that byte is consumed on its own and a literal
                    // name follows; any other value carries a 6-bit name index.
                    if (first != 64)
                    {
                        tableIndex = DecodeInteger(reader, 6);
                        name = table.a(tableIndex).a();
                    }
                    else
                    {
                        reader.j();
                        name = DecodeString(reader);
                    }
                    value = DecodeString(reader);
                    // Literals in this form enter the decode table, bounded by the session's
                    // current header table size, which mirrors what the peer's encoder does.
                    table.a(name, value);
                    table.b(owner.b().GetHeaderTableSize());
                }
                else if ((first & 240) == 16)
                {
                    if (first != 16)
                    {
                        tableIndex = DecodeInteger(reader, 4);
                        name = table.a(tableIndex).a();
                    }
                    else
                    {
                        reader.j();
                        name = DecodeString(reader);
                    }
                    value = DecodeString(reader);
                }
                else if ((first & 15) == first)
                {
                    if (first != 0)
                    {
                        tableIndex = DecodeInteger(reader, 4);
                        name = table.a(tableIndex).a();
                    }
                    else
                    {
                        reader.j();
                        name = DecodeString(reader);
                    }
                    value = DecodeString(reader);
                }
                else if ((first & 32) == 32)
                {
                    // A size update such as 0x3F, 0xE1, 0x1F decodes to 31 + 97 + (31 << 7) =
                    // 4096, which becomes both the session value and the table limit.
                    int tableSize = DecodeInteger(reader, 5);
                    owner.b().SetHeaderTableSize(tableSize);
                    table.b(tableSize);
                    owner.b().Log("HTTP/2 Headers frame received. SETTINGS_HEADER_TABLE_SIZE : " + tableSize + ".", "Info");
                    continue;
                }
                result.Add(new ics200kq(name, value));
            }
            return result;
        }
        /// <summary>
        /// Connection-specific header names checked by IsConnectionHeader.
        /// </summary>
        private static String[] ConnectionHeaders = new String[] { "connection", "keep-alive", "proxy-connection", "transfer-encoding", "upgrade" };
    }

}
