/*
 * Reads a sequence of numbered files as one continuous stream. OpenNextFile builds each name by
 * putting the zero-padded fileIndex in place of the run of '?' in the pattern, so "part??.dat"
 * becomes "part00.dat", then "part01.dat". f0 and gc open the next file whenever the current
 * stream's gc returns 0. f2 fills a buffer one byte at a time through f0.
 */
using System;
using System.IO;
using nsoftware.core.j2cs;

namespace nsoftware.core{
	internal class ipw200i2:ipw200r
	{
		private ipw200r inputStream;
		private String fileNamePattern = "";
		private bool numbered;

		private int fileIndex;
		public ipw200i2(String fileName) {
			fileNamePattern = fileName;
			OpenNextFile(fileName);
		}
		private void OpenNextFile(String fileName) 
		{
			try {
				if (inputStream != null) {
					inputStream.f4();
				}
			} catch (IOException) { 
				throw new ipw200p1(304, "Error closing file \"" + fileName + "\".");
			}
			// Only the first open is strict: a missing first file throws error 4. A later file
			// whose open raises IOException ends the sequence by clearing inputStream and numbered
			// and undoing the index increment, so f0 then returns -1 and gc returns 0.
			bool first = fileIndex == 0;
			if (fileName.IndexOf("?") > 0) {
				numbered = true;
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
			if (first && !exists) {
				throw new ipw200p1(4, "File \"" + fileName + "\" does not exist.");
			}
			try {
				inputStream = ipw200r.a(new ipw200m(ipw200r.a(new ipw200u(fileName))));
			} catch (IOException) {
				if (!first) {
					inputStream = null;
					numbered = false;
					--fileIndex;
				} else {
					throw new ipw200p1(4, "Cannot open file \"" + fileName + "\" for reading.");
				}
			}
		}
		public override int f0() {
			if (numbered && gc() == 0) {
				OpenNextFile(fileNamePattern);
			}
			if (inputStream != null) {
				return inputStream.f0();
			}
			return -1;
		}
		public override int f1(byte[] buffer) {
			return f2(buffer, 0, buffer.Length);
		}
		public override int f2(byte[] buffer, int offset, int length) {
			if (buffer == null) {
				throw new NullReferenceException();
			}
			if (offset < 0 || offset > buffer.Length || length < 0 || offset + length > buffer.Length || offset + length < 0) {
				throw new Exception();
			}
			if (length == 0) {
				return 0;
			}
			// Returns -1 only when not even one byte is available; otherwise it returns the count
			// read. For example, it returns 2 when 4 were asked for and the data ran out. An
			// IOException inside the loop also ends with the bytes read so far.
			int value = f0();
			if (value == -1) {
				return -1;
			}
			buffer[offset] = (byte)value;
			int read = 1;
			try {
				for (; read < length; read++) {
					value = f0();
					if (value == -1) {
						break;
					}
					if (buffer != null) {
						buffer[offset + read] = (byte)value;
					}
				}
			} catch (IOException) {
			}
			return read;
		}

        public override long f3(long count) {
			return inputStream.f3(count);
		}
		public override int gc() {
			if (numbered && inputStream.gc() == 0) {
				OpenNextFile(fileNamePattern);
			}
			if (inputStream != null) {
				return inputStream.gc();
			}
			return 0;
		}
		public override void f4() {
			if (inputStream != null) {
				inputStream.f4();
			}
		}
		public override bool gd() {
			return inputStream.gd();
		}

		public int a() {
			return fileIndex;
		}
	}
}
