/*
 * Decompresses gzip- or deflate-encoded HTTP bodies and gzip-compresses outgoing data. SetEncoding
 * must run before Decode, because it picks the format, allocates the 65536-byte chunk and the
 * output buffer, and creates one of the two inflater kinds according to useInflater. Decode first
 * consumes any gzip or zlib wrapper bytes, possibly across several calls, and then passes the body
 * to the chosen inflater. Each chunk the inflater yields is copied into output, which the
 * GetOutput methods expose. Compress is independent of decoding and keeps its result in
 * compressedStream.
 */
using System;
using System.IO.Compression;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    /// <summary>
    /// One instance decodes one body at a time; Reset drops every per-body object but keeps
    /// useInflater and active.
    /// </summary>
    class ContentDecoder
    {

        /// <summary>
        /// Must stay unchanged between SetEncoding and Decode, since SetEncoding creates only the
        /// inflater this flag selects and Decode uses whichever one the flag names at that moment.
        /// </summary>
        private Boolean useInflater = true;
        private ics200le alternateInflater = null;
        private ics200kc inflater = null;
        /// <summary>
        /// Non-null only while a gzip header is still being collected; Decode clears it once the
        /// header is fully parsed, so later calls go straight to inflation.
        /// </summary>
        private ics200ei gzipHeader = null;
        private ics200ei output = null;
        private byte[] chunk = null;
        private String encoding = null;
        private ics200m compressedStream = null;
        private Boolean active = false;
        /// <summary>
        /// Non-null for deflate until the first two body bytes have been examined for a zlib
        /// wrapper.
        /// </summary>
        private ics200ei deflateHeader = null;

        /// <summary>
        /// After Reset, Decode cannot run until SetEncoding is called again, because output, chunk
        /// and both inflaters are null.
        /// </summary>
        public void Reset()
        {
            alternateInflater = null;
            inflater = null;
            gzipHeader = null;
            output = null;
            chunk = null;
            encoding = null;
            compressedStream = null;
            deflateHeader = null;
        }

        public Boolean GetUseInflater()
        {
            return useInflater;
        }

        public void SetUseInflater(Boolean value)
        {
            useInflater = value;
        }

        public String GetEncoding()
        {
            return encoding;
        }

        /// <summary>
        /// Only "gzip" and "deflate" are accepted; any other value leaves all state, including
        /// encoding, as it was, and a null value throws on Equals. Exactly one of gzipHeader and
        /// deflateHeader is created, and that choice decides the header handling in Decode.
        /// </summary>
        public void SetEncoding(String value)
        {
            if (value.Equals("gzip") || value.Equals("deflate"))
            {
                gzipHeader = value.Equals("gzip") ? new ics200ei() : null;
                deflateHeader = value.Equals("deflate") ? new ics200ei() : null;
                chunk = new byte[65536];
                output = new ics200ei();
                if (useInflater)
                {
                    inflater = new ics200kc();
                }
                else
                {
                    alternateInflater = new ics200le();
                }
                encoding = value;
            }
        }

        /// <summary>
        /// Returns false while the gzip or zlib wrapper is still incomplete, so the caller should
        /// pass more bytes later; the bytes given so far stay buffered in the header object.
        /// Returns true once this call's body bytes have been passed through the inflater.
        /// </summary>
        public Boolean Decode(byte[] data, int offset, int length)
        {
            if (gzipHeader != null)
            {
                gzipHeader.c(data, offset, length);
                int pos = 0;
                byte[] header = gzipHeader.c();
                // The first three bytes must be the gzip ID pair 31, 139 and compression method 8
                // (deflate), as RFC 1952 defines them; fewer than three buffered bytes means
                // waiting for more.
                if (pos + 3 > header.Length)
                {
                    return false;
                }
                if (header[pos++] != 31 || header[pos++] != 139 || header[pos++] != 8)
                {
                    throw new ics200ee(102, "The GZIP header is invalid.");
                }
                // Seven more bytes are needed: the flags byte, four modification-time bytes, the
                // extra-flags byte and the OS byte, which the following steps skip.
                if (pos + 7 > header.Length)
                {
                    return false;
                }
                int flags = header[pos++];
                if ((flags & 208) != 0)
                {
                    throw new ics200ee(102, "The GZIP header is invalid.");
                }
                pos += 4;
                pos++;
                pos++;
                // Flag 4 (FEXTRA) announces an extra field led by a little-endian two-byte length;
                // bytes 6 and 1, for example, give 6 + (1 << 8) = 262 bytes to skip. The whole
                // field must be buffered before parsing continues.
                if ((flags & 4) == 4)
                {
                    if (pos + 2 > header.Length)
                    {
                        return false;
                    }
                    byte low = header[pos++];
                    if (low == -1)
                    {
                        throw new ics200ee(102, "The GZIP header is invalid.");
                    }
                    byte lowValue = (byte)(low & (byte)255);
                    byte high = header[pos++];
                    if (high == -1)
                    {
                        throw new ics200ee(102, "The GZIP header is invalid.");
                    }
                    int highValue = (byte)(high & (byte)255);
                    int extraLength = lowValue + (highValue << 8);
                    if (pos + extraLength > header.Length)
                    {
                        return false;
                    }
                    for (int skipped = 0; skipped < extraLength; skipped++)
                    {
                        pos++;
                    }
                }
                // Flag 8 (FNAME) and flag 16 (FCOMMENT) each add a zero-terminated string.
                // Reaching the buffer end counts as incomplete, so at least one byte past the
                // terminator must be buffered.
                if ((flags & 8) == 8)
                {
                    do
                    {
                        if (pos >= header.Length)
                        {
                            break;
                        }
                    } while (header[pos++] != 0);
                    if (pos >= header.Length)
                    {
                        return false;
                    }
                }
                if ((flags & 16) == 16)
                {
                    do
                    {
                        if (pos >= header.Length)
                        {
                            break;
                        }
                    } while (header[pos++] != 0);
                    if (pos >= header.Length)
                    {
                        return false;
                    }
                }
                // Flag 2 (FHCRC) adds a two-byte header CRC, which is skipped without checking.
                if ((flags & 2) == 2)
                {
                    if (pos + 2 > header.Length)
                    {
                        return false;
                    }
                    pos++;
                    pos++;
                }
                // Whatever follows the header in the buffer becomes this call's body. gzipHeader
                // is cleared so that later calls skip header parsing.
                data = ics200ec.i(header, pos, header.Length - pos);
                length = data.Length;
                offset = 0;
                gzipHeader = null;
                deflateHeader = null;
            }
            // For deflate, the first two bytes are examined once. A first byte of 120 (0x78)
            // followed by 1, 94, 156 or 218 is taken as an RFC 1950 zlib header, and only then is
            // 2 passed; any other pair is treated as raw deflate data. Fewer than two buffered
            // bytes means waiting for more.
            if (deflateHeader != null)
            {
                deflateHeader.c(data, offset, length);
                if (deflateHeader.d() < 2)
                {
                    return false;
                }
                int first = deflateHeader.e(0) & 255;
                int second = deflateHeader.e(1) & 255;
                if (first == 120 && (second == 1 || second == 94 || second == 156 || second == 218))
                {
                    data = deflateHeader.f(2);
                }
                else
                {
                    data = deflateHeader.c();
                }
                length = data.Length;
                offset = 0;
                deflateHeader = null;
            }
            // The read loop runs at least once and repeats while the inflater's checked value is
            // positive, taking up to 65536 bytes per pass into chunk.
            int count = 0;
            output.b();
            if (useInflater)
            {
                inflater.a(data, offset, length);
                do
                {
                    count = inflater.b(chunk, 0, chunk.Length);
                    output.c(chunk, 0, count);
                } while (inflater.a() > 0);
            }
            else
            {
                alternateInflater.a(data, offset, length);
                do
                {
                    count = alternateInflater.b(chunk, 0, chunk.Length);
                    output.c(chunk, 0, count);
                } while (alternateInflater.c() > 0);
            }
            return true;
        }

        public byte[] GetOutputBuffer()
        {
            return output.e();
        }

        public int GetOutputLength()
        {
            return output.d();
        }

        public byte[] GetOutput()
        {
            return output.c();
        }

        public Boolean IsActive()
        {
            return active;
        }

        public void SetActive(Boolean value)
        {
            active = value;
        }

        public ics200m GetCompressedStream()
        {
            return compressedStream;
        }

        /// <summary>
        /// Gzip-compresses data followed by everything readable from source, in that order, and
        /// either may be null. Closing the GZipStream writes the gzip trailer, so the buffer is
        /// read only afterwards. compressedStream is cleared first, so an exception leaves it null.
        /// </summary>
        public ics200m Compress(byte[] data, ics200m source)
        {
            compressedStream = null;
            ics200n buffer = new ics200n();
            GZipStream gzip = new GZipStream(ics200m.a(buffer), CompressionMode.Compress);
            if (data != null && data.Length != 0)
            {
                gzip.Write(data, 0, data.Length);
            }
            if (source != null)
            {
                int count = 0;
                byte[] block = new byte[4096];
                // Reads 4096-byte blocks until the source returns zero or less.
                while ((count = source.c8(block, 0, block.Length)) > 0)
                {
                    gzip.Write(block, 0, count);
                }
            }
            gzip.Close();
            compressedStream = new ics200o(buffer.b());
            return compressedStream;
        }
    }

}
