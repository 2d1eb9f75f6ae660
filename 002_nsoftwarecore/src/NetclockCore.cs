/*
 * Queries a time server over UDP and turns its reply into formatted date strings. A call to
 * doGetTime marks the control busy, sends a 48-byte NTP request or a "time?" request depending on
 * pMode, and then blocks on SyncRoot until time is non-empty. MProcessPacket fills time and
 * displayedTime from the reply. The state field is shared between the two and stops overlapping
 * requests.
 */
using System;
using System.Text;
using System.Net.Sockets;
using nsoftware.async;
using nsoftware.BribeNex;

namespace nsoftware.core {
    internal class NetclockCore : UdpCore {

        #region Protected Members
        /// <summary>
        /// Protocol selector: 1 sends an NTP request and reads seconds at offset 40 and the
        /// fraction at offset 44; 0 sends the plain request and reads seconds at offset 0 with no
        /// fraction.
        /// </summary>
        protected internal int pMode = 1;
        #endregion


        #region Private Members
        /// <summary>
        /// Zero means idle; otherwise it holds the mode of the request in progress (1 get, 2 set),
        /// which MProcessPacket checks.
        /// </summary>
        private int state;
        private string time;
        private string displayedTime;
        private int timePort;
        private string timeServer;
        /// <summary>
        /// When true, time gains a four-digit fraction, such as ".5000".
        /// </summary>
        private bool returnSecondsFraction;
 
        private INetclockEvents netclockEvents;
        #endregion

        #region Constructors and Destructors
        public NetclockCore(object sender, object arg):base(sender,arg){
            // A sender that does not implement INetclockEvents leaves this null, so FireError then
            // reports nothing.
            this.netclockEvents = (sender is INetclockEvents) ? (INetclockEvents) sender : null;            
			this.iInitialize();
        }
        #endregion
        
        public override void MResetControl() {
           iInitialize();
        }

        #region Private Methods
        private void iInitialize() {
        	//initializes control members to default state.
        	pMode = 1;
            state = 0;
            time = "";
            displayedTime = "";
            timePort = 123;
            timeServer = "pool.ntp.org";
            returnSecondsFraction = false;
        }
        #endregion
           
        #region Public Methods

        
        public void GetTime(){
        	GetTime(1);
        }
        
        /// <summary>
        /// Mode 2 still fetches and fills time, but MProcessPacket also raises error 700 because
        /// setting the clock is not supported.
        /// </summary>
        public void SetTime(){
        	GetTime(2);
        }
        
        #endregion


        #region Properties
        /// <summary>
        /// If the entry reports IsSet, the current flag is returned as text; otherwise the flag is
        /// assigned from the entry's boolean value and an empty string is returned.
        /// </summary>
        protected internal override string MGetPropertyValue(ConfigEntry propKey)
        {

            if (propKey.Matches("ReturnSecondsFraction")) {
                if (propKey.IsSet()) {
                    return returnSecondsFraction.ToString();
                }
                returnSecondsFraction = propKey.GetBoolValue();
            } else {
                return base.MGetPropertyValue(propKey);
            }
            return "";
        }
        
        internal override void MReset()
        {         
         
            time = displayedTime = "";          
            base.MReset();
            
        }
        
        /// <summary>
        /// Clears the results under SyncRoot and notifies waiters on SyncRoot.
        /// </summary>
        internal override void MRequestReset() {
        	lock (SyncRoot) {
        		base.MRequestReset();
        		time = displayedTime = "";
        		Signal.NotifyAll(SyncRoot);
        	}
        }
        
        public bool IsIdle() {
      		return state == 0;
        }

		public void GetTime(int mode) {
			doGetTime(mode);
		}
		
		private void doGetTime(int mode) {
        	// Mode 0 only resets and sends nothing.
        	if (mode == 0) {
        		MRequestReset();
        		return;
        	}
	        ByteBuffer request;

			lock (this.SyncRoot) {
				// Checking and setting state under one lock lets only one request proceed; a
				// second caller gets error 1000.
				if (state != 0) {
					throw new CoreException(1000, "Control is busy performing current action.");
				}

				MReset();
				state = mode;
			}

			SetRemotePort(timePort);
			SetRemoteHost(timeServer);
            request = new ByteBuffer();
			try {
                //Prepare the request packet
                if (this.pMode == 1) {
                    //NTP mode client request
                    request.Append((byte)27); //LI =0, VN=3, Mode=3
                    // The request is 48 bytes: the header byte 27 followed by 47 zeros.
                    for (int i = 1; i < 48; i++) {
                        request.Append((byte)0); //Zero bytes
                    }
                } else {
                    //Time mode client request
                    request.AppendBytes(ByteConverter.GetBytes("time?"));
                }

                StartListening(true);

                SendDatagram(request.ToArray());

                lock (SyncRoot) {
                    // The loop exits only once time is non-empty.
                    while (time.Length == 0) {
                        WaitForEvent();
                    }
                }
			} finally {
                // Runs even when sending or waiting throws, so the control returns to idle and
                // stops listening.
                state = 0;
				StartListening(false);
			}
		}
		#endregion


		#region Event Handlers
        
        public string GetDisplayedTime() {
        	return displayedTime;
        }

        public string GetServerTime() {
        	return time;
        }

        public int GetTimePort() {
            return timePort;
        }

        public void SetTimePort(int value) {
        	timePort = value;
        }

        public string GetTimeServer() {
            return timeServer;
        }

        public void SetTimeServer(string value) {
        	timeServer = value;
        }

        public int GetProtocol() {
        	return pMode;
        }

        public void SetProtocol(int value) {
			// Values other than 0 and 1 are rejected with error 202 before anything changes.
			if (value < 0 || value > 1) {
           		throw new CoreException(202, "Invalid Protocol.");
        	}
        	this.pMode = value;
        		
        	// Choosing a protocol also resets the port: 123 for 1 and 37 for 0, overwriting any
        	// custom port.
        	if (value == 1) {
        		SetTimePort(123);
        	}
        	else {
        		SetTimePort(37);
        	}
        }

		public override void FireError(int code, String description) {
			if (netclockEvents != null) {
				netclockEvents.FireError(code, description);
			}
		}
		
		public override void MProcessPacket(byte[] packet, String remoteHost, int remotePort) {
			try {
		     	// A CoreException from stopping the listener is ignored so that the reply is still
		     	// parsed.
		     	StartListening(false);  
		    } catch (CoreException) { }
		     
		    // Read the relevent portion of the response packet
			int tSecondsOffset = 0;
			int tFractionOffset = -1;
			if (this.pMode == 1) {
				tSecondsOffset = 40;
				tFractionOffset = 44;
			}
            
            // The mask reads the four bytes as an unsigned count, so 0xFFFFFFFF becomes
            // 4294967295, not -1.
            long seconds = (ByteConverter.ReadInt(packet, tSecondsOffset, 4) & 0xFFFFFFFFL);
            long fraction = 0;
            

            // The fraction is read only in mode 1 and only when the packet holds at least 48
            // bytes. For example, a raw value of 2147483648 gives 0.5 + 0.00005 = 0.50005, and
            // 0.50005 × 10000 = 5000.5, which is cast to 5000.
            if ((tFractionOffset > 0) && (packet.Length >= (tFractionOffset + 4))) {
                fraction = ByteConverter.ReadInt(packet, tFractionOffset, 4) & 0xFFFFFFFFL;
                //convert to ten thousandths of a second
                fraction = (long)(((double)fraction / 4.294967296e+9 + 0.00005) * 10000);

            }

			
			// Convert the seconds to a Date
			DateTime dateTime = new System.DateTime(1900, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
			// Seconds count from 1900-01-01 UTC, so 3600 yields 01/01/1900 01:00:00.
			dateTime = dateTime.AddMilliseconds(seconds * 1000);
			DateTime localTime = dateTime.ToLocalTime();

            //Setting the system time is not supported
            try {
                // Reached only for SetTime; the error goes out through MFireError, and time is
                // still filled below.
                if (this.state == 2) {  
                    throw new CoreException(700, "Operation not supported on this buid");
                }
            } catch (System.Exception e) {
                String errDesc = "Could not set system time: " + CoreException.MGetErrStr(e);
                MFireError(new CoreException(700, errDesc));
            }
            
			//build return values
         	this.time = dateTime.ToString("MM/dd/yyyy HH:mm:ss");
        		
        	if (this.returnSecondsFraction) {
        		this.time = this.time + "." + fraction.ToString("d4");
        	}

            // Same format as time, but shown in the machine's local zone and never with a
            // fraction.
            this.displayedTime = localTime.ToString("MM/dd/yyyy HH:mm:ss");

		}

        #endregion
        
    }
}
