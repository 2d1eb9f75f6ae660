/*
 * Writes a byte stream across one or more files, starting a new file whenever maxFileSize bytes
 * have gone into the current one. The constructor opens the first file. Every write goes through
 * f9 or gb, which count bytes in bytesWritten and call OpenNextFile once the limit is reached.
 * OpenNextFile puts the zero-padded fileIndex in place of the run of '?' in the pattern, and
 * throws error 8 on an existing name unless overwriting is allowed.
 */
using System;
using System.IO;
using nsoftware.core.j2cs;

namespace nsoftware.core{
	internal class ipw200i1:ipw200r
	{
		internal ipw200r cso;
		private bool overwrite;
		private String fileNamePattern = "";
		private long maxFileSize;
		private long bytesWritten;
		private int fileIndex;
		public ipw200i1(String fileName, long maxSize, bool overwriteFiles) {
			maxFileSize = maxSize;
			fileNamePattern = fileName;
			overwrite = overwriteFiles;
			OpenNextFile(fileName);
		}
		private void OpenNextFile(String fileName) 
		{
			try {
				if (cso != null) {
					cso.f4();
				}
			} catch (IOException) { 
				throw new ipw200p1(304, "Error closing file \"" + fileName + "\".");
			}
			bytesWritten = 0L;
			// Numbering needs a size limit and a first '?' past index 0. For example, "log??.txt"
			// with fileIndex 3 gives "log03.txt", and index 123 gives "log123.txt", because the
			// padding loop never truncates. Without '?', every rollover reuses the same name.
			if (maxFileSize > 0L && fileName.IndexOf("?") > 0) {
				int start = fileName.IndexOf("?");
				int count = 0;
				for (int pos = start; pos < fileName.Length; pos++) {
					if (fileName[pos] != '?') {
						break;
					}
					count++;
				}
				String indexText = fileIndex.ToString();
				for (; count > indexText.Length; indexText = "0" + indexText);
				fileName = ipw200pz.a(fileName, 0, start) + indexText + ipw200pz.a(fileName, start + count);
				fileIndex++;
			}
			bool exists = new ipw200e(fileName).e();
			if (!overwrite & exists) {
				throw new ipw200p1(8, "File \"" + fileName + "\" exists and Overwrite is set to false.");
			}
			try {
				cso = ipw200r.a(new ipw200n(ipw200r.a(new ipw200v(fileName))));
			} catch (IOException) { 
				throw new ipw200p1(3, "Cannot create file \"" + fileName + "\".");
			}
		}
		public override void f6(long value) {
			gb((int)value);
		}
		public override void f7(char value) {
			gb((int)value);
		}
		public override void f8(byte[] buffer) {
			f9(buffer, 0, buffer.Length);
		}
		public override void f9(byte[] buffer, int offset, int length) {
			if (buffer == null) {
				throw new NullReferenceException();
			}
			if (offset < 0 || offset > buffer.Length || length < 0 || offset + length > buffer.Length || offset + length < 0) {
				throw new Exception();
			}
			if (length == 0) {
				return;
			}
			for (; length > 0;) {
				int chunk = length;
				if (maxFileSize > 0L) {
					// Limits the chunk to the room left in the current file: with limit 100, 90
					// bytes written and 25 requested, 10 go here and 15 go to the next file.
					chunk = (int)Math.Min((long)length, maxFileSize - bytesWritten);
				}
				cso.f9(buffer, offset, chunk);
				offset += chunk;
				length -= chunk;
				bytesWritten += (long)chunk;
				// Rolls over as soon as the limit is reached, even when no more bytes follow.
				if (maxFileSize > 0L && bytesWritten >= maxFileSize) {
					OpenNextFile(fileNamePattern);
				}
			}
		}
		public override void ga() {
			cso.ga();
		}
		public override void f4() {
			cso.f4();
		}
		public override void gb(int value) {
			// Single-byte writes check the limit before writing, so a full file is replaced only
			// when another byte arrives.
			if (maxFileSize > 0L && bytesWritten >= maxFileSize) {
				OpenNextFile(fileNamePattern);
			}
			try {
				cso.gb(value);
			} catch (IOException) { 
				throw new ipw200p1(3, "Cannot create file \"" + fileNamePattern + "\".");
			}
			++bytesWritten;
		}

        public int a() {
			return fileIndex;
		}
	}
}
