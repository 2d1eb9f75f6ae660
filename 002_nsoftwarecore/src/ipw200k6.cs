/*
 * A WebSocket client built on the HTTP base class. ep(true) sends the upgrade request, using the
 * extra headers added in g2, and checks the 101 reply in ValidateHandshake. After that, ez parses
 * incoming bytes as frames instead of HTTP. dph tracks the connection as handshake, open, closing
 * or closed, and every send and receive path checks it. Outgoing frames go through SendFrame,
 * which uses the sending flag to keep one frame at a time on the wire. They can also go through
 * SendRaw, which queues bytes the socket did not take in pendingSend; dv and SendFrame flush that
 * queue later. Incoming data, ping, pong and close frames are handled in ez and passed to
 * outputStream and the IWebsocketEvents parent.
 */
using System;
using nsoftware.core;
using System.IO;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw200k6 : ipw200hb
	{
		private IWebsocketEvents events;
		/// <summary>
		/// 0 while the handshake runs, 1 when open, 2 after a close frame is sent or received, 3
		/// when closed. ij reports connected only in state 1, except during the handshake.
		/// </summary>
		protected internal int dph = 3;
		private int dataType;
		private String origin = "";
		private String subProtocols = "";
		/// <summary>
		/// The largest payload per outgoing frame, and the size of the read buffer in io. It can be
		/// changed through the MaxFrameSize setting.
		/// </summary>
		private int maxFrameSize = 131072;
		private ipw200k7 incomingFrame = new ipw200k7();
		private ipw200p5 receiveBuffer = new ipw200p5();
		/// <summary>
		/// Payload of the last pong received. f() waits until this equals its ping payload.
		/// </summary>
		private byte[] pongData = ipw200pw.bie;
		private int closeStatusCode = 1000;
		private String closeStatusDescription = ipw200k7.a(1000);
		/// <summary>
		/// Values the user sets through configuration for the next close. ep(false) uses them once
		/// and then returns them to -1 and "".
		/// </summary>
		private int disconnectStatusCode = -1;
		private String disconnectStatusDescription = "";
		private String handshakeKey = "";
		/// <summary>
		/// True while SendFrame writes a frame and its parts. A concurrent SendFrame spins on bb
		/// until this is cleared.
		/// </summary>
		private bool sending;
		private ipw200r outputStream;
		/// <summary>
		/// When true, non-final incoming frames are not dispatched in ez, and incomingFrame is left
		/// to keep collecting until a final frame arrives.
		/// </summary>
		private bool bufferMessage;
		private int bytesSent;
		private int disconnectTimeout = 60;
		/// <summary>
		/// When MessageLength is above zero, successive sends become fragments of one message of
		/// that size. messageBytesSent counts how far that message has got.
		/// </summary>
		private int messageLength;
		private int messageBytesSent;
		public bool w;
		/// <summary>
		/// Holds bytes the base socket has not yet accepted, in order. It must be emptied before
		/// any new frame is written.
		/// </summary>
		private ipw200pr pendingSend = new ipw200pr();

		public ipw200k6(Object parent, Object context) : base(parent, context)
		{
			if (parent is IWebsocketEvents)
			{
				events = (IWebsocketEvents)parent;
			}

			this.ResetState();
		}

		/// <summary>
		/// Also run by dl, so a reset returns every field to its constructor value and the state to
		/// closed.
		/// </summary>
		private void ResetState()
		{
			dph = 3;
			dataType = 0;
			origin = "";
			subProtocols = "";
			maxFrameSize = 131072;
			incomingFrame.b();
			receiveBuffer.a();
			sending = false;
			closeStatusCode = 1000;
			closeStatusDescription = ipw200k7.a(1000);
			disconnectStatusCode = -1;
			disconnectStatusDescription = "";
			handshakeKey = "";
			outputStream = null;
			bufferMessage = false;
			bytesSent = 0;
			disconnectTimeout = 60;
			messageLength = 0;
			messageBytesSent = 0;
			p(1);
			bfu = bgu = "WS";
			bgv = "WSS";
			ex(true);
		}

		public override bool ij()
		{
			if (dph == 0)
			{
				return base.ij();
			}
			// During the handshake, the base connection state is enough, so the HTTP exchange can
			// proceed.
			return base.ij() && dph == 1;
		}

		public override void ep(bool connect)
		{
			if (connect)
			{
				if (dph == 1)
				{
					throw new ipw200p1(104, "Already connected. If you want to reconnect, close the current connection first.");
				}
				bytesSent = 0;
				dph = 0;
				p(1);
				g1(1);
				// The status code and text are taken from the response status line returned by
				// b0().
				int statusCode = ipw200pe.a(a4(b0()));
				String description = a5(b0());
				if (statusCode == 101)
				{
					if (!this.ValidateHandshake())
					{
						// A 101 reply that fails validation is answered with a close frame using
						// code 1002. The state is left at closing (2), not closed.
						statusCode = 1002;
						description = ipw200k7.a(1002);
						FireError(4003, "Invalid handshake packet.");
						c9("Websocket connection broken.", statusCode, description, "");
						this.SendFrame(ipw200k7.a(13, statusCode, description, true));
						dph = 2;
						return;
					}
					this.a(false, (long) eg());
					c9("Websocket connection complete.", 0, "OK", "");
					this.a(0, "OK");
					dph = 1;
					// Feeding empty data in state 1 makes ez parse any bytes already held in
					// receiveBuffer as frames.
					ez(ipw200pw.bie, false);
					fs(true);
					dv();
					return;
				}
				// Any status other than 101 ends in the closed state, with only a ConnectionStatus
				// event.
				dph = 3;
				c9("Websocket connection broken.", statusCode, description, "");
				return;
			}

			if (dph == 3 || dph == 2)
			{
				return;
			}

			try
			{
				// A close requested during the handshake first pumps bb until the handshake
				// finishes one way or the other.
				while (dph == 0)
				{
					bb();
				}

				if (dph == 1)
				{
					dph = 2;
					// Example: if DisconnectStatusCode is 1001 and the description is empty, the
					// close frame carries 1001 and the standard text for 1001. If neither was set,
					// it carries 1000.
					closeStatusCode = disconnectStatusCode > -1 ? disconnectStatusCode : 1000;
					closeStatusDescription = IsEmpty(disconnectStatusDescription) ? ipw200k7.a(closeStatusCode) : disconnectStatusDescription;
					disconnectStatusCode = -1;
					disconnectStatusDescription = "";

					try
					{
						this.SendFrame(ipw200k7.a(13, closeStatusCode, closeStatusDescription, true));
					}
					catch (ipw200p1 ex)
					{
						throw new ipw200p1(4002, ex.b());
					}
				}

				int previousTimeout = e7();
				// Only when no timeout is set (e7 is 0) does DisconnectTimeout bound the wait for
				// the peer's close reply. For example, with a timeout of 0 and a DisconnectTimeout
				// of 60, the wait uses 60 and 0 is restored afterward.
				bool useTimeout = previousTimeout == 0 && disconnectTimeout > 0;

				if (useTimeout)
				{
					ej(disconnectTimeout);
					fd();
				}

				try
				{
					while (base.ij() && dph == 2)
					{
						bb();
						f0();
					}
				}
				finally
				{
					if (useTimeout)
					{
						ej(previousTimeout);
					}
				}
			}
			finally
			{
				// Whatever happens while waiting or sending, the state ends as closed.
				dph = 3;
			}
		}

		public int c()
		{
			return dataType;
		}

		public void a(int newDataType)
		{
			dataType = newDataType;
		}

		public override void ik(byte[] data, int offset, int length)
		{
			this.a(data, offset, length, 5);
		}

		public void a(byte[] data, int offset, int length, int maskOption)
		{
			if (data == null || data.Length == 0)
			{
				return;
			}

			if (dph != 1)
			{
				throw new ipw200p1(1117, "Action impossible while not connected.");
			}

			lock (((ipw200pw)this).s)
			{
				// dataType 0 picks a text frame when ipw200k7.a accepts the data and a binary
				// frame otherwise. 1 forces text and 2 forces binary. Any other value is used
				// directly as the opcode.
				int frameType = 2;
				switch (dataType)
				{
				case 0: 
					if (ipw200k7.a(data, offset, length))
					{
						frameType = 1;
					}
					else
					{
						frameType = 2;
					}
					break;
				case 1: 
					frameType = 1;
					break;
				case 2: 
					frameType = 2;
					break;
				default: 
					frameType = dataType;
					break;
				}
				bytesSent = 0;
				// With a timeout set, the whole buffer goes out through SendFrame as one frame
				// split by maxFrameSize. bytesSent jumps to the full length only after it
				// succeeds.
				if (e7() > 0)
				{
					ipw200k7 frame = new ipw200k7(13, frameType, true, data, offset, length, maxFrameSize, maskOption);
					this.SendFrame(frame);
					bytesSent = length;
					return;
				}

				do
				{
					// Example: MessageLength 10, with calls sending 6 bytes and then 4 bytes. The
					// first call sends 6 bytes with the data opcode, not final, and
					// messageBytesSent becomes 6. The second call sends 4 bytes with opcode 0 and
					// reaches 10, so the count wraps to 0 and the frame is marked final. Without
					// MessageLength, each chunk goes out as its own final frame with the data
					// opcode.
					int chunkLength = System.Math.Min(length, maxFrameSize);
					if (messageLength > messageBytesSent)
					{
						int remaining = messageLength - messageBytesSent;
						if (remaining < chunkLength)
						{
							chunkLength = remaining;
						}
					}

					ipw200k7 chunk = new ipw200k7(13, messageBytesSent > 0 ? 0 : frameType, true, data, bytesSent + offset, chunkLength, -1, maskOption);
					bytesSent += chunkLength;
					length -= chunkLength;
					if (messageLength > 0)
					{
						chunk.a(false);
						messageBytesSent += chunkLength;
						if (messageBytesSent >= messageLength)
						{
							messageBytesSent %= messageLength;
							chunk.a(true);
						}
					}

					byte[] packet = chunk.j();
					// SendRaw may throw error 135 after queuing the unsent rest. bytesSent then
					// shows the chunks already handed over.
					this.SendRaw(packet, 0, packet.Length);
				}
				while (length > 0);

				dv();
			}
		}

		public String d()
		{
			return origin;
		}

		public void b(String value)
		{
			origin = value;
		}

		public String e()
		{
			return subProtocols;
		}

		public void c(String value)
		{
			subProtocols = value;
		}

		public override int il()
		{
			return bytesSent;
		}

		public void d(string url)
		{
			k("Connecting to: " + url, "Info");
			dj(url);
			ep(true);
		}

		public override void fa()
		{
			ep(false);
		}

		public void e(String text)
		{
			if (IsEmpty(text))
			{
				return;
			}

			if (dph != 1)
			{
				throw new ipw200p1(1117, "Action impossible while not connected.");
			}

			bytesSent = 0;
			byte[] bytes = ipw200pz.f(text);
			this.SendFrame(new ipw200k7(13, 1, true, bytes, 0, bytes.Length, maxFrameSize));
			// Always sends a text frame. Empty text is silently skipped.
			bytesSent = bytes.Length;
		}

		public override void im(ipw200r stream)
		{
			outputStream = stream;
		}

		public void f()
		{
			if (dph != 1)
			{
				throw new ipw200p1(1117, "Action impossible while not connected.");
			}

			// Blocks, pumping bb, until a pong frame carrying exactly this 4-byte payload comes
			// back through ez.
			byte[] pingPayload = ipw200af.b(4);
			pongData = ipw200pw.bie;
			this.SendFrame(new ipw200k7(13, 9, true, pingPayload, 0, pingPayload.Length, -1));
			while (!ipw200p5.a(pingPayload, pongData))
			{
				bb();
			}
		}

		public override void dl()
		{
			base.dl();
			this.ResetState();
		}

		protected internal override String d4(ipw200px setting)
		{
			if (setting.a("StatusLine"))
			{
				if (setting.c())
				{
					return b0();
				}
			}
			else if (setting.a("TransferredData"))
			{
				if (setting.c())
				{
					return ipw200pz.g(b8());
				}
			}
			else if (setting.a("MaxFrameSize"))
			{
				if (setting.c())
				{
					// Settings that are written here fall through to return "". Writes to
					// StatusLine, TransferredData and URL are ignored.
					return maxFrameSize + "";
				}

				maxFrameSize = setting.h();
			}
			else if (setting.a("DisconnectStatusCode"))
			{
				if (setting.c())
				{
					return disconnectStatusCode + "";
				}

				disconnectStatusCode = setting.h();
			}
			else if (setting.a("DisconnectStatusDescription"))
			{
				if (setting.c())
				{
					return disconnectStatusDescription;
				}

				disconnectStatusDescription = setting.e();
			}
			else if (setting.a("BufferMessage"))
			{
				if (setting.c())
				{
					return bufferMessage + "";
				}

				bufferMessage = setting.g();
			}
			else if (setting.a("URL"))
			{
				if (setting.c())
				{
					return dk() + "";
				}
			}
			else if (setting.a("DisconnectTimeout"))
			{
				if (setting.c())
				{
					return disconnectTimeout + "";
				}

				disconnectTimeout = setting.h();
			}
			else if (setting.a("MessageLength"))
			{
				if (setting.c())
				{
					return messageLength + "";
				}

				// Starting a new message length also restarts the fragment count, so the next send
				// begins a new message.
				messageLength = setting.h();
				messageBytesSent = 0;
			}
			else
			{
				return base.d4(setting);
			}
			return "";
		}

		protected internal override void @in()
		{
			base.@in();
		}

		protected internal override void g2(ipw200q headers)
		{
			headers.a("Upgrade: websocket").a("\r\n");
			if (w)
			{
				headers.a("Connection: Upgrade,Keep-Alive").a("\r\n");
			}
			else
			{
				headers.a("Connection: Upgrade").a("\r\n");
			}
			// The key is kept so ValidateHandshake can check the server's Sec-WebSocket-Accept
			// against it.
			handshakeKey = ipw200pz.n(ipw200af.b(16));
			headers.a("Sec-WebSocket-Key: " + handshakeKey).a("\r\n");
			headers.a("Sec-WebSocket-Version: " + 13).a("\r\n");
			if (!IsEmpty(subProtocols))
			{
				headers.a("Sec-WebSocket-Protocol: " + subProtocols).a("\r\n");
			}
			// When no origin is set, the literal "null" is sent.
			headers.a("Origin: " + (IsEmpty(origin) ? "null" : origin)).a("\r\n");
		}

		public override void ez(byte[] data, bool endOfLine)
		{
			try
			{
				switch (dph)
				{
				case 0: 
					{
						// In this mode, handshake bytes are kept in receiveBuffer, with the line
						// terminator added back, instead of being parsed by the base class.
						if (beu == 3)
						{
							receiveBuffer.c(data);

							if (endOfLine)
							{
								receiveBuffer.c(ipw200pw.f);
							}

							break;
						}
						base.ez(data, endOfLine);

						break;
					}
				case 1: 
				case 2: 
					{
						receiveBuffer.c(data);

						int consumed = 0;
						do
						{
							// The parser returns how many bytes it used. Those bytes are removed,
							// and the loop continues while it makes progress and bytes remain.
							consumed = incomingFrame.b(receiveBuffer.c(), 0);

							receiveBuffer.a(0, consumed);

							if (!incomingFrame.e() && !incomingFrame.d())
							{
								break;
							}

							if (incomingFrame.e() || !bufferMessage)
							{
								switch (incomingFrame.f())
								{
								case 8: 
									// We sent the close first, so this is the peer's reply. The
									// disconnect is reported with our own code.
									if (dph == 2)
									{
										b(closeStatusCode, closeStatusDescription);
										dph = 3;
										b(false, false);
									}
									else
									{
										dph = 2;
										closeStatusCode = 1000;
										closeStatusDescription = ipw200k7.a(closeStatusCode);
										byte[] closeData = incomingFrame.h();
										if (closeData != null && closeData.Length > 0)
										{
											// The peer closed first. Its code comes from the first
											// two payload bytes and its reason from the rest. The
											// standard text is used when the reason is empty.
											closeStatusCode = (int) ipw200k7.b(closeData, 0, 2);
											closeStatusDescription = ipw200pz.c(closeData, 2, closeData.Length - 2);
											if (IsEmpty(closeStatusDescription))
											{
												closeStatusDescription = ipw200k7.a(closeStatusCode);
											}
										}

										//Answer the Close frame before shutting the connection down
										try
										{
											// A failure sending the reply is ignored, so the
											// Disconnected event and the closed state always
											// follow.
											this.SendFrame(ipw200k7.a(13, 1000, ipw200k7.a(1000), true));
										}
										catch (System.Exception )
										{
										}
										finally
										{
											b(closeStatusCode, closeStatusDescription);
											dph = 3;
											b(false, false);
										}
									}
									break;
								case 9: 
									//Ping, return Pong with corresponding data
									byte[] pingData = incomingFrame.h();
									this.SendFrame(new ipw200k7(13, 10, true, pingData, 0, pingData.Length, -1));
									break;
								default: 
									byte[] frameData = null;
									if (incomingFrame.e())
									{
										frameData = incomingFrame.h();
									}
									else
									{
										frameData = incomingFrame.i();
									}
									if (incomingFrame.f() == 10)
									{
										// Pong payloads update pongData but are still reported
										// through DataIn, like data frames.
										this.pongData = ipw200pz.q(frameData);
									}
									else
									{
										if (outputStream != null)
										{
											try
											{
												outputStream.f8(frameData);
											}
											catch (System.Exception ex)
											{
												// Errors writing to the output stream are reported
												// through er and do not stop frame processing.
												er(ex);
											}
										}
									}
									int frameType = incomingFrame.f();
									bool isLast = incomingFrame.e();
									this.a(frameType, frameData, isLast);
									break;
								}

								// A final frame clears the parser. A non-final one keeps it ready
								// for the continuation.
								if (incomingFrame.e())
								{
									incomingFrame.b();
								}
								else
								{
									incomingFrame.c();
								}
							}
						}
						while (consumed > 0 && receiveBuffer.d() > 0);

						break;
					}
				default: 
					base.ez(data, endOfLine);
					break;
				}
			}
			catch (System.Exception ex)
			{
				// Any failure while parsing is passed to er instead of escaping to the caller.
				er((ex is ipw200p1) ? (ipw200p1) ex : new ipw200p1(ex));
			}
		}

		public override void io(ipw200r stream, bool closeStream)
		{
			if (dph != 1)
			{
				throw new ipw200p1(1117, "Action impossible while not connected.");
			}

			try
			{
				// Requires either blocking mode or a nonzero timeout, because the loop has to wait
				// on each frame. Otherwise it throws error 702.
				if (!bqb.j3() && e7() == 0)
				{
					throw new ipw200p1(702, "This operation cannot be performed in a non-blocking manner.");
				}

				byte[] buffer = new byte[maxFrameSize];
				int read = -1;
				ipw200k7 frame = null;
				int frameType = 2;
				switch (dataType)
				{
				case 0: 
				case 2: 
					frameType = 2;
					break;
				case 1: 
					frameType = dataType;
					break;
				}

				bytesSent = 0;
				// Frames are sent one read behind: each new read is held, and the one before it
				// goes out as non-final. After end of stream, the held frame is marked final.
				// Frames after the first use opcode 0, the continuation opcode.
				while ((read = stream.f2(buffer, 0, buffer.Length)) > 0)
				{
					lock (((ipw200pw)this).s)
					{
						if (frame != null)
						{
							frame.a(false);
							this.SendFrame(frame);
							bytesSent += buffer.Length;
						}
						frame = new ipw200k7(13, frameType, true, buffer, 0, read, -1);
						frameType = 0;
					}
				}

				if (frame != null)
				{
					frame.a(true);
					this.SendFrame(frame);
					bytesSent += read;
				}

				return;
			}
			catch (System.IO.IOException ex)
			{
				throw new ipw200p1(305, "Cannot read from stream: " + ipw200p1.d(ex));
			}
			finally
			{
				try
				{
					// The stream is closed only when asked, and an IOException on close is
					// ignored.
					if (closeStream && stream != null)
					{
						stream.f4();
					}
				}
				catch (System.IO.IOException )
				{
				}
			}
		}

		public override void di(int logLevel, String message, String logType)
		{
			if (events != null)
			{
				events.FireLog(logLevel, message, logType);
			}
		}

		private void SendRaw(byte[] data, int offset, int length)
		{
			if (data != null && length > 0)
			{
				// New bytes are appended behind anything still queued, so the order on the wire is
				// kept.
				pendingSend.b(ipw200pz.k(data, offset, length));
			}
			if (pendingSend.d() > 0)
			{
				try
				{
					byte[] pending = pendingSend.b();
					base.ik(pending, 0, pending.Length);
					pendingSend.c();
				}
				catch (ipw200p1 ex)
				{
					// Error 135 means only part was written. The written count is dropped from the
					// front of the queue, and the error is rethrown with the rest still queued.
					if (ex.a() == 135)
					{
						int written = base.il();
						if (written > 0)
						{
							pendingSend.h(written);
						}
					}
					throw ex;
				}
			}
		}

		private bool ValidateHandshake()
		{
			// Checks that Upgrade contains websocket and Connection contains upgrade, ignoring
			// case, and that Sec-WebSocket-Accept matches the key.
			ipw200g5 header = ipw200jx.a(bgp, "Upgrade");

			if (header == null)
			{
				return false;
			}

			String value = header.b().ToLower();

			if (value.IndexOf("websocket") < 0)
			{
				return false;
			}

			header = ipw200jx.a(bgp, "Connection");
			if (header == null)
			{
				return false;
			}

			value = header.b().ToLower();
			if (value.IndexOf("upgrade") < 0)
			{
				return false;
			}

			// The expected accept value is our key joined with the fixed GUID from the WebSocket
			// handshake rules, hashed by ipw200pz.a(7, ...), encoded with ipw200pz.n, and compared
			// without regard to case.
			byte[] expected = ipw200pz.h(handshakeKey + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11");
			expected = ipw200pz.a(7, expected);
			header = ipw200jx.a(bgp, "Sec-WebSocket-Accept");
			if (header == null)
			{
				return false;
			}

			value = header.b().ToLower();
			if (value.IndexOf(ipw200pz.n(expected).ToLower()) < 0)
			{
				return false;
			}

			header = ipw200jx.a(bgp, "Sec-WebSocket-Protocol");
			if (header != null)
			{
				value = header.b().ToLower();
				// A protocol chosen by the server must appear in our request list. On success,
				// subProtocols is narrowed to that choice.
				if (IsEmpty(subProtocols) || subProtocols.ToLower().IndexOf(value) < 0)
				{
					return false;
				}

				subProtocols = header.b();
			}

			return true;
		}

		private void SendFrame(ipw200k7 frame)
		{
			if (frame == null)
			{
				return;
			}

			// Queued raw bytes are written before this frame: it pumps bb until ef() holds, then
			// flushes the queue.
			if (pendingSend.d() > 0)
			{
				fd();
				while (!ef())
				{
					bb();
				}
				this.SendRaw(null, 0, 0);
			}

			while (sending)
			{
				bb();
			}

			lock (((ipw200pw)this).s)
			{
				sending = true;
			}

			try
			{
				lock (((ipw200pw)this).s)
				{
					try
					{
						// Writes the frame, then each part in frame.g(). A failure on any of them
						// drops the connection through b(false, false) and throws error 4001.
						fd(frame.j(), 1);
					}
					catch (System.Exception ex)
					{
						b(false, false);
						String message = "Error sending packet: " + ipw200p1.d(ex);
						throw new ipw200p1(ex, 4001, message);
					}
				}

				for (int index = 0; index < frame.g(); index++)
				{
					lock (((ipw200pw)this).s)
					{
						try
						{
							fd(frame.b(index).j(), 1);
						}
						catch (System.Exception ex)
						{
							b(false, false);
							String message = "Error sending packet: " + ipw200p1.d(ex);
							throw new ipw200p1(ex, 4001, message);
						}
					}
				}
			}
			finally
			{
				// Cleared even when writing fails, so waiting senders are not stuck.
				sending = false;
			}
		}

		public virtual void a(int statusCode, String description)
		{
			k("WebSocket Connection Complete", "Info");
			if (events != null)
			{
				events.FireConnected(statusCode, description);
			}
		}

		public override void c9(String connectionEvent, int statusCode, String description, String extra)
		{
			if (events != null)
			{
				events.FireConnectionStatus(connectionEvent, statusCode, description);
			}
		}

		public virtual void a(int frameType, byte[] frameData, bool isLast)
		{
			if (events != null)
			{
				events.FireDataIn(frameType, frameData, isLast);
			}
		}

		public virtual void b(int statusCode, String description)
		{
			c9("Websocket disconnected.", statusCode, description, "");
			k("WebSocket Connection Closed: " + description, "Info");
			if (events != null)
			{
				events.FireDisconnected(statusCode, description);
			}
		}

		public override void dh(int statusCode, String description)
		{
			// When the transport drops during closing, the stored close status is reported. When
			// it drops while open or connecting, 1001 is reported. If ez already reported and set
			// state 3, no second event is raised.
			if (dph == 2)
			{
				b(closeStatusCode, closeStatusDescription);
			}
			else
			{
				if (dph != 3)
				{
					b(1001, ipw200k7.a(1001));
				}
			}
			dph = 3;
		}

		public override void FireError(int code, String description)
		{
			if (events != null)
			{
				events.FireError(code, description);
			}
		}

		public override void db(string field, string value)
		{
			if (events != null)
			{
				events.FireHeader(field, value);
			}
		}

		public override void dv()
		{
			// Runs only when open. If the flush hits error 135 again, it returns without
			// ReadyToSend and waits for the next call.
			if (dph != 1)
			{
				return;
			}
			lock (((ipw200pw)this).s)
			{
				if (pendingSend != null && pendingSend.d() > 0)
				{
					try
					{
						this.SendRaw(null, 0, 0);
					}
					catch (ipw200p1 ex)
					{
						if (ex.a() == 135)
						{
							return;
						}
						throw ex;
					}
				}
			}
			if (events != null)
			{
				events.FireReadyToSend();
			}
		}

		public override void dc(String location, bool[] accept)
		{
			if (events != null)
			{
				events.FireRedirect(location, accept);
			}
		}

		public override void dg(String name, String value, String expires, String domain, String path, bool secure)
		{
			if (events != null)
			{
				events.FireSetCookie(name, value, expires, domain, path, secure);
			}
		}

		private static bool IsEmpty(String value)
		{
			return value == null || !(value.Length > 0);
		}
	}
}
