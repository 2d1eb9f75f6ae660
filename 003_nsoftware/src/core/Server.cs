/*
 * Listens for TCP connections on a separate accept thread and hands each accepted socket to a
 * subclass. setListening(true) may first require a certificate. It then resolves the local host,
 * creates the socket, sets address reuse from BindExclusively, binds (stepping through a port
 * range when binding fails) and starts acceptLoop, waiting until that loop reports listening.
 * acceptLoop blocks in Accept outside the lock object q and handles each client under it.
 * stopListening clears listening and closes the socket so the loop ends.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using nsoftware.core.j2cs;

namespace nsoftware.core {
	internal abstract class Server : ics200ep {
		#region Member Fields
		public Thread listenerThread;
		private Socket serverSocket;
		protected internal int backlog;
		/// <summary>
		/// Set true by acceptLoop as its first step and false by stopListening; the accept loop
		/// stops when it sees false.
		/// </summary>
		protected internal bool listening;
		protected internal bool useDefaultLocalHost;
		protected internal bool useFallbackAddress;
		private bool useBackgroundThread;
		/// <summary>
		/// When true, ReuseAddress is turned off before binding; when false, it is turned on.
		/// </summary>
		protected internal bool bindExclusively = true;
		private string localPortRange = "";
		/// <summary>
		/// Last port tried or bound from localPortRange; -1 makes nextPort start at the first
		/// listed port.
		/// </summary>
		private int currentPort = -1;

		#endregion

		#region Constructors
		internal Server(object payload_controller, object payload_eventProxy) : base(payload_controller, payload_eventProxy) {
			
		}

		#endregion

		#region Methods

		protected internal abstract bool hasFreeConnectionSlot();
		protected internal abstract bool acceptConnection(Socket client);

		/// <summary>
		/// ShareLocalPort is the inverse of BindExclusively. UseBackgroundThread takes effect at
		/// the next listen, where it sets IsBackground on the new thread.
		/// </summary>
		protected internal override string ho(ics200ea propid) {
			if (propid.a("BindExclusively")) {
				if (propid.c()) return isBindExclusively().ToString();
				setBindExclusively(propid.g());
			}
			else if (propid.a("ShareLocalPort")) {
				if (propid.c()) return (isBindExclusively() ? "false" : "true");
				setBindExclusively(propid.g() == false);
			}
			else if (propid.a("UseBackgroundThread")) {
				if (propid.c()) return useBackgroundThread.ToString();
				useBackgroundThread = propid.g();
			}
			else {
				return base.ho(propid);
			}

			return "";
		}

		/// <summary>
		/// Refuses with error 106 while listening; the check runs under q, the lock that
		/// stopListening and acceptLoop also take.
		/// </summary>
		public override void g5(int localPort) {
			lock(((ics200d9)this).q) {
				if (listening) {
					ics200ee ex = new ics200ee(106, "Cannot change LocalPort when Listening is true.");
					throw ex;
				}
				base.g5(localPort);
			}
		}

		public override void g6(string localHost) {
			lock(((ics200d9)this).q) {
				if (listening) {
					ics200ee ex = new ics200ee(107, "Cannot change LocalHost when Listening is true.");
					throw ex;
				}
				m = localHost;
				blb.dq(ics200ec.o(localHost));
			}
		}

		/// <summary>
		/// While listening, the port is taken from the live socket instead of the configured value.
		/// </summary>
		public override int g7() {
			lock(((ics200d9)this).q) {
				return ((listening) ? ics200ef.d(serverSocket) : base.g7());
			}
		}

		public override string g8() {
			lock(((ics200d9)this).q) {
				if (listening) return ics200ef.c(serverSocket);

				// When LocalHost is blank the server binds to all interfaces.
				if (m != null && m.Length > 0) return m;
				// Order of precedence: the live socket, then an explicit LocalHost, then the
				// default host when useDefaultLocalHost is set, else empty.
				if (useDefaultLocalHost) return getDefaultLocalHost();
				return "";
			}
		}

		protected internal virtual string getDefaultLocalHost() {
			return ics200ef.a();
		}


		public void setBindExclusively(bool value)
		{
			bindExclusively = value;
		}
		public bool isBindExclusively()
		{
			return bindExclusively;
		}
		public bool isListening()
		{
			return listening;
		}
		public virtual void setListening(bool value)
		{
			if (value) {
				// Listening again while already listening first stops the current listener.
				if (listening) stopListening();
				gs();

				if (e2() == 1 || e2() == 0) {
					if (cl() == null)
					{
						string certMessage = "A valid certificate is required before the server can be activated.";
						ics200ee certError = new ics200ee(282, certMessage);
						throw certError;
					}
					ics200ep.a(gf(), fa());
				}

				IPAddress address = null;
				string host = g8();
				int port = g7();
				Exception lastError = null;

				try {
					// Starts from the any-address (IPv6 when er() is true). A host that parses as
					// an IP literal is used directly; otherwise it is resolved via DNS, taking the
					// first address of the wanted family or else the first address.
					address = (er()) ? IPAddress.IPv6Any : IPAddress.Any;
					if (host.Length > 0) {
						IPHostEntry hostEntry = !IPAddress.TryParse(host.Trim(), out address) ? Dns.GetHostEntry(host) : null;
						if (hostEntry != null && hostEntry.AddressList.Length != 0) {
							address = hostEntry.AddressList[0];
							for (int i = 0; i < hostEntry.AddressList.Length; i++) {
								if (hostEntry.AddressList[i].AddressFamily == (er() ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork)) {
									address = hostEntry.AddressList[i];
									break;
								}
							}
						}
					}
					this.serverSocket = new Socket (address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
				}
				catch (Exception ex) {
					this.serverSocket = null;
					lastError = ex;
				}

				// fallback address when no local host is set
				try {
					// The fallback address is tried only when socket creation failed, no host was
					// given and useFallbackAddress is set.
					if (this.serverSocket == null)
					{
						if (host == null || host.Length == 0) {
							if (this.useFallbackAddress) {
								address = ics200g.a();
								this.serverSocket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
							}
						}
					}
				}
				catch (Exception ex) {
					this.serverSocket = null;
					lastError = ex;
				}

				if (this.serverSocket == null)
				{
					string createMessage = "Could not create server socket";
					if (lastError != null) {
						createMessage = createMessage + ": " + ics200ee.d(lastError);
					}
					else createMessage += ".";

					int createCode = 0;
					// Only a SocketException supplies its code; other errors give 0.
					if (lastError is SocketException) createCode = ics200ee.c(lastError);
					ics200ee ex = new ics200ee(createCode, createMessage);
					throw ex;
				}

				try {
					// ReuseAddress is changed only when it differs from the wanted state: off for
					// exclusive binding, on for sharing.
					if(((int)this.serverSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress) != 1) != bindExclusively) {
						this.serverSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, (bindExclusively ? 0 : 1));
					}
				}
				catch (Exception ex) {
					this.serverSocket = null;

					string configureMessage = "Could not configure server socket: " + ics200ee.d(ex);

					int configureCode = 0;
					if (ex is SocketException) configureCode = ics200ee.c(ex);
					ics200ee configureError = new ics200ee(configureCode, configureMessage);
					throw configureError;
				}

				if (localPortRange != null && localPortRange.Length > 0) {
					currentPort = nextPort(localPortRange, currentPort);
					port = currentPort;
				}

				// When nextPort wraps back to this port, every port in the range has failed, and
				// the last bind error is thrown.
				int firstPort = currentPort;
				while (true) {
					try {
						this.serverSocket.Bind(new System.Net.IPEndPoint(address, port));
						// A backlog of 0 means 50.
						this.serverSocket.Listen(backlog == 0 ? 50 : backlog);

						currentPort = port;
					}
					catch (Exception ex) {
						int bindCode = ics200ee.c(ex);
						string bindMessage = "Could not bind server socket: " + ics200ee.d(ex);

						if(localPortRange == null ||
							localPortRange.Length == 0 ||
							(currentPort = nextPort(localPortRange, currentPort)) == -1
						) {
							// Port "retry" not supported: exit w/ msg
							this.serverSocket = null;
							throw(new ics200ee(bindCode, bindMessage));
						}

						if(currentPort == firstPort) {
							// Tried all ports: exit w/ msg
							this.serverSocket = null;
							throw(new ics200ee(bindCode, bindMessage));
						}

						port = currentPort;
						// Each failed port is reported through FireError before the next port is
						// tried.
						FireError(bindCode, bindMessage);
						continue;
					}
					break;
				}

				try {
					listenerThread = new Thread(new ThreadStart(acceptLoop));
					listenerThread.IsBackground = useBackgroundThread;
					listenerThread.Start();

					// acceptLoop sets listening first, so this waits, calling ci(1) between
					// checks, until the thread is running and callers see listening as true.
					while (!listening) {
						ci(1);
					}
				}
				catch (ics200ee ex) {
					stopListening();
					throw ex;
				}
			}
			else {
				if (listening) stopListening();
			}
		}

		/// <summary>
		/// Returns the port after lastPort from a comma list of ports and low-high ranges, or wraps
		/// to the first listed port; "8000-" ends at 65535. Example: "8000-8002,9000" gives 8000
		/// after -1, 8001 after 8000, 9000 after 8002, and 8000 after 9000. Entries that fail to
		/// parse are skipped, and if none parse the result is -1.
		/// </summary>
		private static int nextPort(string portRanges, int lastPort) {
			string[] portList = ics200ec.a(portRanges, ",", true);
			int firstPort = -1;

			for (int i = 0; i < portList.Length; i++) {
				if (portList[i].Length > 0) {
					if (portList[i].Trim().EndsWith("-")) portList[i] += "65535";

					string[] bounds = ics200ec.a(portList[i], "-", true);
					int lowPort = 0;
					int highPort = 0;

					try {
						if (bounds.Length > 0) {
							lowPort = int.Parse(bounds[0]);
							if (firstPort < 0) {
								firstPort = lowPort;
							}

							if (lowPort > lastPort) {
								return lowPort;
							}
						}

						if (bounds.Length > 1) {
							highPort = int.Parse(bounds[1]);
							if (lastPort < highPort) {
								return lastPort + 1;
							}
						}
					}
					catch (Exception) {

					}
				}
			}

			return firstPort;
		}

		protected internal void stopListening() {
			stopListening(true);
		}

		#region Virtual
		/// <summary>
		/// Clears listening and closes the socket so a blocked Accept ends in an exception and
		/// acceptLoop exits. With waitForThread it calls gb() until acceptLoop has set
		/// listenerThread to null. It returns at once when nothing is listening and no thread is
		/// left.
		/// </summary>
		protected internal virtual void stopListening(bool waitForThread) {
			lock(((ics200d9)this).q) {
				if (!listening && listenerThread == null) return;

				listening = false;
				if (serverSocket != null)
					try {
						serverSocket.Close();
					} catch (System.IO.IOException) {
					}
				ics200ef.a(((ics200d9)this).q);

				if (waitForThread) {
					while(listenerThread != null) {
						gb();
					}
				}
			}
		}

		/// <summary>
		/// Runs on listenerThread. Each round checks listening under q, blocks in Accept without
		/// holding q so setters and stopListening are not held up, and then handles the client
		/// under q.
		/// </summary>
		protected internal virtual void acceptLoop() {
			listening = true;
			object syncRoot;
			bool lockAcquired;

			while (listening) {
				syncRoot = ((ics200d9)this).q;
				lockAcquired = false;
				try {
					Monitor.Enter(syncRoot, ref lockAcquired);
					if (!listening) {
						break;
					}
				}
				finally {
					if (lockAcquired) Monitor.Exit(syncRoot);
				}

				try {
					Socket client = serverSocket.Accept();

					syncRoot = ((ics200d9)this).q;
					lockAcquired = false;
					try {
						Monitor.Enter(syncRoot, ref lockAcquired);

						// With no free slot, the client is shut down and closed and the event is
						// reported; continue returns to Accept, and the finally block still
						// releases the lock.
						if (!hasFreeConnectionSlot()) {
							FireError(0, "Out of connection slots.");
							try {
								client.Shutdown(SocketShutdown.Both);
							}
							catch (Exception) {

							}
							try {
								client.Close();
							}
							catch (Exception) {

							}
							continue;
						}

						try {
							if (!acceptConnection(client)) {
								try {
									client.Shutdown(SocketShutdown.Both);
								}
								catch (Exception) {

								}

								try {
									client.Close();
								}
								catch (Exception) {

								}
							}

							// If acceptConnection stopped listening, the thread clears its own
							// state here and returns at once.
							if (!listening) {
								serverSocket = null;
								listenerThread = null;
								ics200ef.a(((ics200d9)this).q);
								return;
							}
						}
						catch (Exception ex) {
							try {
								client.Shutdown(SocketShutdown.Both);
							}
							catch (Exception) {

							}

							try {
								client.Close();
							}
							catch (Exception) {

							}

							string errorMessage = "Listening error: " + ics200ee.d(ex);
							FireError(0, errorMessage);
							((ics200d9)this).b(ex);
						}
					}
					finally {
						if (lockAcquired) Monitor.Exit(syncRoot);
					}
				} catch (SocketException) {
				} catch (System.IO.IOException) {
				} catch (Exception ex) {
					FireError(0, ics200ee.d(ex));
				}
			}

			// The socket reference is dropped under the lock, and listenerThread is cleared last
			// because stopListening(true) waits on that.
			syncRoot = ((ics200d9)this).q;
			lockAcquired = false;
			try {
				Monitor.Enter(syncRoot, ref lockAcquired);
				serverSocket = null;
				ics200ef.a(((ics200d9)this).q);
			}
			finally {
				if (lockAcquired) Monitor.Exit(syncRoot);
			}
			listenerThread = null;
		}
		#endregion

		#endregion
	}
}
