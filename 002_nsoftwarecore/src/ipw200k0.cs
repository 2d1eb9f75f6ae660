/*
 * Runs TFTP client transfers: c() downloads the remote file into a local file or a caller's
 * stream, and d() uploads one. Both go through DoAction, which allows only one action at a time
 * under the lock s. Requests, data blocks and ACKs are built in sendBuffer and sent by b(bool),
 * which resends until d3, the handler for incoming datagrams, copies a matching reply into
 * receiveBuffer and sets packetReceived and lastOpcode. blockNumber is shared by both sides and
 * names the block the next reply must carry. Progress and errors are raised through ITftpEvents
 * when the owner implements it.
 */
using System;
using System.Threading;
using nsoftware.core.j2cs;

namespace nsoftware.core
{

	internal class ipw200k0 : ipw200ot
	{

		//Specific Tftp data
		private int currentAction;
		/// <summary>
		/// Caller-supplied streams for get (downloadStream) and put (uploadStream). A non-null
		/// stream clears localFile, and a non-empty localFile clears both, so a transfer uses
		/// either a file or a stream, not both.
		/// </summary>
		private ipw200r uploadStream, downloadStream;
		private int blockSize = 512;
		private bool closeStreamAfterTransfer = true;
		/// <summary>
		/// serverPort is set to 0 before each request, so d3 adopts the port of the first reply and
		/// then ignores datagrams from any other port.
		/// </summary>
		private int sendLength, receiveLength, serverPort;
		private String localFile = "", remoteFile = "";
		private ITftpEvents events; // Class to raise events

		//Specific Tftp vars
		private int maxRetries = 3;
		/// <summary>
		/// 69 is the well-known TFTP port; DoAction passes it to p before each action.
		/// </summary>
		private int remotePort = 69;
		/// <summary>
		/// 65468 is the largest allowed block size, 65464, plus the 4-byte opcode and block-number
		/// header.
		/// </summary>
		private byte[] receiveBuffer = new byte[65468];
		private byte[] sendBuffer = new byte[65468];
		private bool packetReceived;
		/// <summary>
		/// lastOpcode is the opcode of the last accepted datagram: 3 DATA, 4 ACK, 5 ERROR, 6 option
		/// ACK.
		/// </summary>
		private int lastOpcode, blockNumber, rollOverNumber;
		private bool sendRolloverOption;
		private int retransmitTimeout = 5, transferMode;

		// Public Methods
		public ipw200k0(Object owner, Object context) // Constructor
			: base(owner, context)
		{

			// Events are raised only when the owner implements ITftpEvents; otherwise each Fire
			// wrapper below does nothing.
			if (owner is ITftpEvents)
			{
				events = (ITftpEvents)owner;
			}
			this.Reset();

		}


		public override void dz()
		{

			//Call Reset
			this.Reset();

		}



		private void Reset()
		{

			//Fields
			currentAction = 0;
			uploadStream = null;
			downloadStream = null;
			closeStreamAfterTransfer = true;
			receiveBuffer = new byte[65468];
			sendBuffer = new byte[65468];
			sendLength = 0;
			receiveLength = 0;
			serverPort = 0;
			localFile = "";
			remoteFile = "";
			maxRetries = 3;
			remotePort = 69;
			retransmitTimeout = 5;
			packetReceived = false;
			lastOpcode = 0;
			blockNumber = 0;
			rollOverNumber = 0;
			sendRolloverOption = false;
			transferMode = 0;

			//Properties
			ej(60);
		}


		// Public & Protected Methods

		public void c()
		{

			f(1);
		}


		public void d()
		{

			f(2);
		}


		public void a(ipw200r stream)
		{

			downloadStream = stream;
			if (stream != null)
			{
				localFile = "";
			}
		}


		public void b(ipw200r stream)
		{

			uploadStream = stream;
			if (stream != null)
			{
				localFile = "";
			}
		}


		/// <summary>
		/// When option.c() is true, the current value is returned as text. Otherwise the value from
		/// option.g() or option.h() is stored, with BlockSize and RollOverNumber going through
		/// their checking setters, and "" is returned. Unknown names go to the base class.
		/// </summary>
		protected internal override String d4(ipw200px option)
		{

			if (option.a("CloseStreamAfterTransfer"))
			{
				if (option.c())
				{
					return closeStreamAfterTransfer.ToString();

				}
				else
				{
					closeStreamAfterTransfer = option.g();

				}
			}
			else if (option.a("TransferMode"))
			{
				if (option.c())
				{
					return k().ToString();

				}
				else
				{
					e(option.h());

				}
			}
			else if (option.a("BlockSize"))
			{
				if (option.c())
				{
					return m().ToString();

				}
				else
				{
					i(option.h());

				}
			}
			else if (option.a("RollOverNumber"))
			{
				if (option.c())
				{
					return n().ToString();

				}
				else
				{
					j(option.h());

				}
			}
			else if (option.a("SendRolloverOption"))
			{
				if (option.c())
				{
					return o().ToString();

				}
				else
				{
					c(option.g());

				}
			}
			else
			{
				return base.d4(option);
			}
			return "";

		}



		public String e()
		{

			return localFile;
		}

		/// <summary>
		/// A non-empty path selects file transfer by dropping both streams; the value passes
		/// through ipw200pz.t first.
		/// </summary>
		public void a(String value)
		{

			localFile = ipw200pz.t(value);
			if (localFile.Length != 0)
			{
				downloadStream = null;
				uploadStream = null;
			}
		}


		public void b(String value)
		{

			remoteFile = value != null ? value : "";
		}


		public String f()
		{

			return remoteFile;
		}

		public void c(String value)
		{

			r(value);

		}


		public String g()
		{


			return ap();

		}


		/// <summary>
		/// Negative counts become 0, which means one send and one wait period with no resend.
		/// </summary>
		public void b(int value)
		{

			maxRetries = value > 0 ? value : 0;
		}


		public int h()
		{

			return maxRetries;
		}

		public void c(int value)
		{

			retransmitTimeout = value;

		}


		public int i()
		{

			return retransmitTimeout;
		}

		public void d(int value)
		{

			remotePort = value;

		}


		public int j()
		{

			return remotePort;
		}

		public int k()
		{

			return transferMode;
		}

		public void e(int value)
		{

			transferMode = value;
		}

		public bool l()
		{

			return currentAction == 0;
		}


		public void f(int action)
		{

			DoAction(action);

		}


		// Instance Methods
		private void NextBlock()
		{

			// Past 65535 the counter restarts at the rollover number, so block 65535 is followed
			// by 0 or 1, depending on RollOverNumber.
			blockNumber++;

			if (blockNumber > 65535)
			{
				blockNumber = n();
			}

		}



		/// <summary>
		/// Runs one action to completion in this call: 0 hands off to f5, 1 is a get and 2 is a
		/// put.
		/// </summary>
		private void DoAction(int action)
		{


			if (action == 0)
			{

				f5();
				return;

			}
			else
			{
				lock (s)
				{

					// The busy check and the claim of currentAction share one lock, so two callers
					// cannot both start a transfer.
					if (currentAction != 0)
					{
						throw (new ipw200p1(130, "Busy performing current action."));
					}

					e0();
					currentAction = action;
				}

				if (action != 0)
				{
					o(0);
					p(remotePort);
					h0(true);
				}
			}

			ipw200r output = null;
			ipw200r input = null;

			try
			{

				switch (action)
				{

					case 1:
						//get

						//Prepare a stream for output.
						byte[] data;
						if (downloadStream == null)
						{
							//open file
							if (localFile.Length == 0)
							{
								throw (new ipw200p1(126, "A valid local file must be provided for put operations."));

							}
							try
							{
								output = ipw200r.a(new ipw200n(ipw200r.a(new ipw200v(localFile))));
							}
							catch (System.IO.IOException ex)
							{

								String message = "Cannot open local file: " + ipw200p1.d(ex);
								throw (new ipw200p1(127, message));

							}
						}
						else
						{
							output = downloadStream;
						}
						serverPort = 0;

						//Send a RRQ
						blockNumber = 1;
						// Block 1 is set before the RRQ so that d3 accepts the first DATA packet
						// as the expected reply.
						a((byte)1);

						// An option ACK is answered with ACK 0. Because packetReceived is set,
						// that ACK call advances blockNumber to 1 before waiting for the first
						// DATA.
						if (lastOpcode == 6)
						{
							//Server acknowledged the options:
							//sending one additional ACK before receiving data.
							blockNumber = 0;
							this.a(true);
						}


						//Check for errors
						if (lastOpcode != 3)
						{
							throw (new ipw200p1(123, "Wrong response from server."));
						}

						//Fire start transfer
						lock (s)
						{
							g(1);
							a(1, 0, 0, ipw200pw.bie);
						}

						//Start getting data.
						bool lastPacket = false;
						do
						{

							//Write data to stream.
							int count = receiveLength - 4;
							if (output != null)
							{

								try
								{

									output.f9(receiveBuffer, 4, count);
									data = ipw200pw.bie;
								}
								catch (System.IO.IOException ex)
								{

									String message = "Cannot write to local file: " + ipw200p1.d(ex);
									throw (new ipw200p1(128, message));

								}
							}
							else
							{

								data = new byte[count];
								ipw200b.a((Array)receiveBuffer, 4, (Array)data, 0, data.Length);
							}

							//Fire transfer
							lock (s)
							{
								// Counts full earlier blocks plus this one: block 3 carrying 100
								// bytes with 512-byte blocks reports 2 * 512 + 100 = 1124.
								a(1, (blockNumber - 1) * m() + count, 100, data);
							}

							// A block shorter than the block size, including an empty one, ends
							// the transfer. Its ACK is sent without waiting because no reply
							// follows.
							if (count < m())
							{
								//This was the last data packet.
								this.a(false);
								lastPacket = true;
								break;

							}
							else
							{
								this.a(true);

							}

						} while (lastOpcode == 3);

						//Check for errors
						if (!lastPacket)
						{
							throw (new ipw200p1(123, "Wrong response from server."));
						}

						//Fire end transfer
						lock (s)
						{
							h(1);
						}

						//Done
						break;

					case 2:
						//put

						//Prepare a stream for input.
						long streamLength = 0;
						int packetLength;
						if (uploadStream == null)
						{
							//open file
							if (localFile.Length == 0)
							{
								throw (new ipw200p1(126, "A valid local file must be provided for put operations."));

							}
							try
							{
								input = ipw200r.a(new ipw200m(ipw200r.a(new ipw200u(localFile))));
							}
							catch (System.IO.IOException ex)
							{

								String message = "Cannot open local file: " + ipw200p1.d(ex);
								throw (new ipw200p1(127, message));

							}
						}
						else
						{
							input = uploadStream;
						}

						//Get stream length.
						try
						{
							// If the length cannot be read, it stays 0 and every progress event
							// reports 100 percent.
							streamLength = input.gc();
						}
						catch (Exception)
						{
						}
						serverPort = 0;

						//Send a WRQ
						blockNumber = 0;
						// Block 0 is expected because the server answers a WRQ with ACK 0 or, when
						// options were sent, an option ACK.
						a((byte)2);

						//Check for errors
						if (lastOpcode != 6)
						{

							// Bytes 2 and 3 hold the acknowledged block number, high byte first;
							// anything but an ACK of block 0 is rejected.
							if (lastOpcode != 4 || receiveBuffer[2] * 256 + receiveBuffer[3] != 0)
							{
								throw (new ipw200p1(125, "Invalid server response."));
							}
						}

						//Fire start transfer
						lock (s)
						{
							g(0);
							a(0, 0, 0, ipw200pw.bie);
						}

						//Prepare DATA packets (i.e. start sending data).
						sendBuffer[0] = 0;
						sendBuffer[1] = 3;
						packetLength = m();
						// Data blocks start at 1. The loop continues while each read fills a whole
						// block, so a 1024-byte file with 512-byte blocks goes out as 512, 512 and
						// a final empty block.
						blockNumber = 1;

						//Start putting data.
						while (packetLength == m())
						{

							//The packet number is shared.
							sendBuffer[2] = (byte)(blockNumber / 256);
							// Together with the high byte above, block 300 is written as bytes 1
							// and 44.
							sendBuffer[3] = (byte)(blockNumber % 256);

							//Read data from stream.
							try
							{
								packetLength = 0;
								// A read can return fewer bytes than asked, so this fills the
								// block until it is full or the stream returns -1 at its end.
								while (packetLength != m())
								{
									int read = input.f2(sendBuffer, 4 + packetLength, m() - packetLength);
									if (read == -1)
									{
										break;

									}
									packetLength += read;
								}

							}
							catch (System.IO.IOException ex)
							{

								String message = "Cannot read from local file: " + ipw200p1.d(ex);
								throw (new ipw200p1(129, message));

							}
							sendLength = 4 + packetLength;

							//Send the data packet and wait for the ACK.
							b(true);

							//Check for errors
							if (lastOpcode != 4)
							{

								throw (new ipw200p1(125, "Invalid server response."));

							}

							//Fire transfer
							byte[] packetData = new byte[packetLength];
							ipw200b.a((Array)sendBuffer, 4, (Array)packetData, 0, packetData.Length);
							lock (s)
							{
								long transferred = (blockNumber - 1) * m() + packetLength;
								// Percent is transferred bytes over the stream length, so 1024 of
								// 4096 gives 25.
								a(0, (int)transferred, ((streamLength == 0) ? 100 : (int)(100 * transferred / streamLength)), packetData);
								en(1);
							}

							NextBlock();
						}

						//Fire end transfer
						lock (s)
						{
							h(0);
						}
						break;

				}
			}
			finally
			{

				//Close files
				if ((downloadStream == null) || (closeStreamAfterTransfer))
				{
					// A file opened here is closed in every case, but a caller's stream is closed
					// only when closeStreamAfterTransfer is set. A failed close of the output
					// raises error 128.
					if (output != null)
					{
						try
						{
							output.f4();
						}
						catch (System.IO.IOException ex)
						{

							String message = "Cannot write to local file: " + ipw200p1.d(ex);
							throw (new ipw200p1(128, message));

						}
					}
				}
				if ((uploadStream == null) || (closeStreamAfterTransfer))
				{
					if (input != null)
					{
						try
						{
							input.f4();
						}
						catch (System.IO.IOException)
						{
						}
					}
				}

				h0(false);

				lock (s)
				{
					// Clearing currentAction under the lock makes the component idle again, even
					// after an exception.
					currentAction = 0;
					f0();
				}
			}
		}


		/// <summary>
		/// Appends the name, a zero byte, the value in decimal and a zero byte at sendLength;
		/// blksize 1024 adds "blksize", 0, "1024", 0.
		/// </summary>
		private void AppendOption(String name, int value)
		{

			byte[] bytes = ipw200pz.h(name);
			ipw200b.a((Array)bytes, 0, (Array)sendBuffer, sendLength, bytes.Length);
			sendLength += bytes.Length;
			sendBuffer[sendLength++] = 0;
			bytes = ipw200pz.h(value.ToString() ?? "");
			ipw200b.a((Array)bytes, 0, (Array)sendBuffer, sendLength, bytes.Length);
			sendLength += bytes.Length;
			sendBuffer[sendLength++] = 0;

		}



		/// <summary>
		/// Builds an RRQ or WRQ: the two-byte opcode, the remote file name, a zero byte, the mode
		/// name, a zero byte, then any options. It sends the request and waits for the reply. An
		/// ERROR reply becomes exception 124 with the server's code and text.
		/// </summary>
		internal void a(byte opcode)
		{

			sendLength = 0;
			sendBuffer[sendLength++] = 0;
			sendBuffer[sendLength++] = (byte)opcode;
			byte[] fileName = ipw200pz.h(remoteFile);
			ipw200b.a((Array)fileName, 0, (Array)sendBuffer, sendLength, fileName.Length);
			sendLength += fileName.Length;
			sendBuffer[sendLength++] = 0;
			byte[] mode = ipw200pz.h(((k() == 1) ? "netascii" : "octet"));
			ipw200b.a((Array)mode, 0, (Array)sendBuffer, sendLength, mode.Length);
			sendLength += mode.Length;
			sendBuffer[sendLength++] = 0;
			// blksize is added only for a non-default size, and rollover only when
			// SendRolloverOption is on.
			if (512 != m())
			{
				AppendOption("blksize", m());
			}
			if (o())
			{
				AppendOption("rollover", n());
			}

			//Send the request.
			b(true);

			//Check for error.
			if (lastOpcode == 5)
			{
				int code = ipw200pz.h(receiveBuffer, 2, 2);
				String message = "Server error. [" + code + "] ";
				// The text is the part after the 4-byte header, minus its final terminating byte.
				message += ipw200pz.d(receiveBuffer, 4, receiveLength - 4 - 1) + ".";
				throw (new ipw200p1(124, message));
			}
		}



		/// <summary>
		/// Sends an ACK for blockNumber. The header is written before NextBlock, so the ACK names
		/// the block just received while blockNumber moves on to the block d3 must match next. With
		/// wait false, it returns right after sending.
		/// </summary>
		internal void a(bool wait)
		{

			sendLength = 0;
			sendBuffer[sendLength++] = 0;
			sendBuffer[sendLength++] = 4;
			sendBuffer[sendLength++] = (byte)(blockNumber / 256);
			sendBuffer[sendLength++] = (byte)(blockNumber % 256);

			//Send an ACK for the data just received.
			if (packetReceived)
			{
				//Expect the next block.
				NextBlock();
			}
			b(wait);

			//We are done here.
			if (!wait)
			{
				return;
			}

			//Check for error.
			if (lastOpcode == 5)
			{
				int code = ipw200pz.h(receiveBuffer, 2, 2);
				String message = "Server error. [" + code + "] ";
				message += ipw200pz.d(receiveBuffer, 4, receiveLength - 4) + ".";
				throw (new ipw200p1(124, message));
			}
		}



		/// <summary>
		/// Sends sendBuffer once and, when waiting, loops until d3 sets packetReceived, resending
		/// each time a period of retransmitTimeout * 1000 on the ipw200b.a() clock passes. With
		/// maxRetries 3, that gives three resends and four periods before error 201.
		/// </summary>
		internal void b(bool wait)
		{

			try
			{

				//Prepare
				int retries = maxRetries;
				// Cleared before sending, so only a reply that arrives after this send ends the
				// wait.
				packetReceived = false;

				//Send.
				ix(sendBuffer, 0, sendLength);
				h(true);
				if (packetReceived)
				{
					en(1);

				}
				if (!wait)
				{
					//No wait, immediate return.
					return;

				}

				//Wait
				long deadline = ipw200b.a() + retransmitTimeout * 1000;
				while ((!packetReceived) && (retries >= 0))
				{
					f0();
					lock (s)
					{
						en(retransmitTimeout * 1000 + 1);
					}

					//did wait complete
					if (ipw200b.a() >= deadline)
					{
						if (retries > 0)
						{
							ix(sendBuffer, 0, sendLength);
						}
						deadline = ipw200b.a() + retransmitTimeout * 1000;
						retries--;
					}
				}

				if (!packetReceived)
				{
					throw (new ipw200p1(201, "Timeout."));
				}
			}
			finally
			{
				h(false);
			}
		}



		/// <summary>
		/// Drops datagrams from another host, rejects oversized ones, adopts the server's port,
		/// copies the packet into receiveBuffer and decides whether it answers the packet being
		/// waited for.
		/// </summary>
		public override void d3(byte[] packet, String host, int port)
		{

			//Check for "foreign" datagram!
			if (!host.Equals(ap()))
			{
				//Drop this silently.
				return;
			}

			//Check for too long packets.
			if (packet.Length > 4 + m())
			{
				FireError(122, "Packet too large.");
				return;
			}

			//Check for server port change.
			if (serverPort != port)
			{
				// Once a port is adopted, datagrams from other ports are ignored.
				if (serverPort != 0)
				{
					return;
				}
				serverPort = port;
				try
				{
					p(serverPort);
				}
				catch (ipw200p1)
				{
				}
			}

			//Save packet
			receiveLength = packet.Length;
			ipw200b.a((Array)packet, 0, (Array)receiveBuffer, 0, receiveLength);
			// A reply counts when it is ERROR, an option ACK, or carries blockNumber in bytes 2
			// and 3. That last case covers both DATA during a get and ACK during a put.
			lastOpcode = ipw200pz.h(receiveBuffer, 0, 2);

			//IsTransferDone
			packetReceived = ((lastOpcode == 5) || ((blockNumber == ipw200pz.h(receiveBuffer, 2, 2)) || (lastOpcode == 6)));

			//Read the blocksize option
			if ((512 != m()) && (lastOpcode == 6))
			{
				// The option ACK must hold "blksize" at offset 2, with its value after the zero at
				// offset 9. Up to 5 digits are read from offset 10 until the next zero, so "1024"
				// gives 1024.
				if (!ipw200pz.c(ipw200pz.e(receiveBuffer, 2, 7), "blksize"))
				{
					//NAK the package - do not change state.
					FireError(131, "Unknown blocksize ack package.");
					return;
				}

				//Read data
				byte[] value = new byte[5];
				int length = 0;
				for (int index = 0; index < value.Length; index++)
				{
					if (receiveBuffer[10 + index] == 0)
					{
						break;
					}
					length++;
					value[index] = receiveBuffer[10 + index];
				}

				//Parse data.
				try
				{
					// The size goes through i(), so a value outside 8 to 65464 is reported as
					// error 131 and the packet is ignored.
					int size = int.Parse(ipw200pz.e(value, 0, length));
					i(size);
				}
				catch (Exception)
				{
					//Ignore this packet hoping that it will resend.
					FireError(131, "Unknown blocksize number.");
					return;
				}
			}

			//Raise event
			if (packetReceived)
			{
				// Only matching replies reach ipw200p2.a on the lock s; other replies only update
				// receiveBuffer and lastOpcode.
				h(false);
				ipw200p2.a(s);
			}

		}
		public virtual void g(int direction)
		{

			if (events != null)
			{
				events.FireStartTransfer(direction);
			}

		}
		public virtual void a(int direction, int bytesTransferred, int percentDone, byte[] text)
		{

			if (events != null)
			{
				events.FireTransfer(direction, bytesTransferred, percentDone, text);
			}

		}
		public virtual void h(int direction)
		{

			if (events != null)
			{
				events.FireEndTransfer(direction);
			}

		}
		public override void FireError(int code, String description)
		{

			if (events != null)
			{
				events.FireError(code, description);
			}

		}
		public int m()
		{

			return blockSize;
		}

		public void i(int value)
		{

			if (value > 65464 || value < 8)
			{
				throw new ipw200p1("Block size must be between " + 8 + " and " + 65464 + " .");

			}
			blockSize = value;
		}


		public int n()
		{

			return rollOverNumber;
		}

		/// <summary>
		/// Only 0 or 1 are accepted, the values NextBlock wraps to.
		/// </summary>
		public void j(int value)
		{

			if (value != 0 && value != 1)
			{
				throw new ipw200p1("RollOverNumber must be 1 or 0 ");
			}
			rollOverNumber = value;
		}


		public bool o()
		{

			return sendRolloverOption;
		}

		public void c(bool value)
		{

			sendRolloverOption = value;
		}

	}
}
