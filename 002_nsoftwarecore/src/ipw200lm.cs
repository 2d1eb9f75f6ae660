/*
 * Runs an XMPP (Jabber) client session covering login, messages, presence, roster edits, account
 * registration and in-band file transfer. XMPP_Login drives the handshake in order: connect, open
 * the XML stream, STARTTLS, SASL or legacy IQ authentication, optional zlib, resource bind,
 * session, roster and presence. The stream is reopened with fresh state after TLS, SASL success
 * and compression. Requests go out through Send and GetObj. GetObj records the awaited reply and
 * pumps fk() until PacketReceived, fed by ez through incomingParser, sees a match and clears
 * waitingForReply. The handlers walk packetParser and raise IXmppEvents callbacks, while the
 * IXmlpEvents callbacks also turn MessageHtml into HTML and plain text.
 */
using System;
using System.Collections;
using System.IO;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>
	/// Implements IXmlpEvents so the parsers created with this object as receiver (incomingParser
	/// and htmlParser) can call back into the stream, packet and HTML callbacks defined near the
	/// end.
	/// </summary>
	internal class ipw200lm : ipw200h0, IXmlpEvents
	{
		/// <summary>
		/// Four parsers with separate jobs. outgoingParser sees every outgoing packet in Send.
		/// incomingParser is fed received bytes by ez. packetParser holds the last received packet
		/// for the XMPP_* handlers to walk. htmlParser only runs when MessageHtml is set with
		/// ParseHTML on.
		/// </summary>
		private ipw200lo outgoingParser;
		private ipw200lo incomingParser;
		private ipw200lh packetParser;
		private ipw200lh htmlParser;
		private bool streamsOpen;
		private bool streamStarted;
		private int streamVersion;
		private bool bindSupported;
		private bool sessionSupported;
		private bool mechanismsParsed;
		private bool ignorePresence;
		private bool useCompression;
		private bool tlsSupported;
		/// <summary>
		/// True only while serverName was filled in by the Hostname setter's special case, so a
		/// later hostname change can undo it; SetServerName always clears it.
		/// </summary>
		private bool serverNameFromHost;
		private bool presenceSent;
		private ipw200q plainTextBuffer;
		private ipw200q htmlBuffer;
		private bool parseHtml;
		private bool preformatted;
		/// <summary>
		/// Index into MessageTypes, used by sendIM; values outside 0..4 make sendIM throw
		/// IndexOutOfRangeException.
		/// </summary>
		private int messageType;
		/// <summary>
		/// idCounter restarts at 0 with every StartNewXMLParsers call, so iq ids repeat per stream,
		/// while messageIdCounter only moves through GenMessageId or the MessageId setting and
		/// keeps rising across logins.
		/// </summary>
		private int idCounter;
		private int messageIdCounter;
		/// <summary>
		/// XMPP_OpenStreams spins until both streamStarted and this are true. XMPP_Features sets it
		/// for version 1.0 streams, and StreamStart sets it directly for older servers that send no
		/// features.
		/// </summary>
		private bool featuresReceived;
		/// <summary>
		/// Set together with expectedNodes and expectedNamespaces by parseAuthMethods for each
		/// GetObj call. PacketReceived clears all three once an acceptable packet arrives; the two
		/// arrays pair up by index.
		/// </summary>
		private bool waitingForReply;
		private string[] expectedNodes;
		private string[] expectedNamespaces;
		/// <summary>
		/// Non-null only after zlib is negotiated; Send and ez run every byte through it.
		/// XMPP_CloseStreams and dh call compressor.a() and drop it, so the next connection starts
		/// uncompressed.
		/// </summary>
		private ipw200o0 compressor;
		private IXmppEvents events;
		private ipw200r sendStream;
		private ipw200r receiveStream;
		private bool overwrite;
		private bool deliveryReceipts;
		/// <summary>
		/// Set by XMPP_Login to 1 for implicit SSL and 0 otherwise; da advances it to decide which
		/// success notifications reach FireConnected.
		/// </summary>
		private int connectMode;

		private bool retrieveRoster = true;
		private ipw200ln jid = new ipw200ln("", "", "");
		private string authorizationIdentity = "";
		private string host = "";
		private string serverName = "";
		private string domain = "";
		private string password = "";
		private string digestRspAuth = "";
		private string streamId = "";
		/// <summary>
		/// accountIndex indexes both ShowValues and StatusDescriptions, so it must stay within
		/// 0..4; 1 pairs with the 'Available for Chat.' description.
		/// </summary>
		private int accountIndex = 1;
		private string accountStatus = StatusDescriptions[1];
		/// <summary>
		/// Starts as the AllAuthMethods array itself; the AuthMethods getter compares by reference
		/// to report "*".
		/// </summary>
		private string[] authMethods = AllAuthMethods;
		private string[] defaultAuthMethods = new string[] { "AuthIQ/Digest", "AuthIQ/Plaintext" };
		private ipw200g serverAuthMethods = new ipw200g();
		private ipw200g compressionMethods = new ipw200g();
		/// <summary>
		/// Maps a field name to an ipw200lr name/value pair; parseFields fills it from registration
		/// replies and CreateAccount sends the non-empty values back.
		/// </summary>
		private Hashtable extensions = new Hashtable();
		private ipw200g buddies = new ipw200g();
		private ipw200q messageOtherData = new ipw200q();
		private string messageThread = "";
		private string messageSubject = "";
		private string messageText = "";
		private string messageHtml = "";
		private string messageXml = "";
		private string messageDelayTimestamp = "";
		/// <summary>
		/// Stored wrapped in commas, for example ",404,503,", so XMPP_Message can look up ",code,"
		/// without partial matches.
		/// </summary>
		private string fireAsMessage = "";
		/// <summary>
		/// Last id returned by GenID or GenMessageId. When GetObj waits with no expected nodes,
		/// only an iq result carrying this id ends the wait.
		/// </summary>
		private string lastId = "";
		private bool sendSubscriptionResponse = true;
		private string accessToken = "";
		private string clientId = "";
		private bool escapeNameAndGroup = true;
		private string localFile = "";
		private string receiveFile = "";
		private string sendStreamName = "";
		private ipw200g transfers = new ipw200g();
		private int blockSize = 4096;
		private string deliveryReceiptId = "";

		private static string StreamEnd = "</stream:stream>";
		private static byte[] StreamEndBytes = ipw200pz.h(StreamEnd);
		/// <summary>
		/// Empty arrays select the id-based matching in PacketReceived instead of the
		/// node/namespace matching.
		/// </summary>
		private static string[] NoReply = new string[0];
		/// <summary>
		/// Each Nodes array is parallel to its Namespaces array. Entry i of one pairs with entry i
		/// of the other, and PacketReceived accepts a packet when any pair matches.
		/// </summary>
		private static string[] DigestReplyNodes = new string[] { "success", "challenge", "failure" };
		private static string[] DigestReplyNamespaces = new string[] { "urn:ietf:params:xml:ns:xmpp-sasl", "urn:ietf:params:xml:ns:xmpp-sasl", "urn:ietf:params:xml:ns:xmpp-sasl" };
		private static string[] SaslResultNodes = new string[] { "success", "failure" };
		private static string[] SaslResultNamespaces = new string[] { "urn:ietf:params:xml:ns:xmpp-sasl", "urn:ietf:params:xml:ns:xmpp-sasl" };
		private static string[] NtlmReplyNodes = new string[] { "success", "challenge", "failure" };
		private static string[] NtlmReplyNamespaces = new string[] { "urn:ietf:params:xml:ns:xmpp-sasl", "urn:ietf:params:xml:ns:xmpp-sasl", "urn:ietf:params:xml:ns:xmpp-sasl" };
		private static string[] GssapiReplyNodes = new string[] { "success", "challenge", "failure" };
		private static string[] GssapiReplyNamespaces = new string[] { "urn:ietf:params:xml:ns:xmpp-sasl", "urn:ietf:params:xml:ns:xmpp-sasl", "urn:ietf:params:xml:ns:xmpp-sasl" };
		/// <summary>
		/// GetObj compares these two arrays by reference to tell the DeleteAccount wait apart from
		/// every other wait.
		/// </summary>
		private static string[] StreamErrorNodes = new string[] { "stream:error" };
		private static string[] StreamErrorNamespaces = new string[] { "http://etherx.jabber.org/streams" };
		/// <summary>
		/// ShowValues and StatusDescriptions are parallel. XMPP_Presence maps a received show value
		/// to its index, and SendPresence and InitAccount read both arrays with accountIndex.
		/// </summary>
		private static string[] ShowValues = new string[] { "offline", "chat", "away", "xa", "dnd" };
		private static string[] StatusDescriptions = new string[] { "Offline.", "Available for Chat.", "Away.", "Extended Away.", "Do Not Disturb." };
		private static string[] AllAuthMethods = new string[] { "SASL/DIGEST-MD5", "AuthIQ/Digest", "SASL/PLAIN", "AuthIQ/Plaintext", "SASL/NTLM", "SASL/GSSAPI", "SASL/X-FACEBOOK-PLATFORM", "SASL/X-MESSENGER-OAUTH2", "SASL/EXTERNAL" };
		/// <summary>
		/// A buddy's subscription is stored as an index into this array; index 4, "remove", makes
		/// UpdateBuddy drop the entry.
		/// </summary>
		internal static string[] SubscriptionTypes = new string[] { "none", "to", "from", "both", "remove" };
		private static string[] MessageTypes = new string[] { "normal", "chat", "groupchat", "headline", "error" };

		/// <summary>
		/// "*" returns the shared AllAuthMethods array so AuthMethods can echo "*". Otherwise each
		/// item of the comma list is kept only if it matches an AllAuthMethods entry, in request
		/// order. For example, "SASL/PLAIN,bogus" gives { "SASL/PLAIN" }, and a list with no valid
		/// item gives an empty array.
		/// </summary>
		public static string[] ParseAuthMethods(string methods)
		{
			if (methods.Equals("*"))
				return AllAuthMethods;
			string[] requested = ipw200pz.a(methods, ",", true);
			ipw200g found = new ipw200g();
			for (int i = 0; i < requested.Length; i++)
			{
				string method = requested[i];
				for (int j = 0; j < AllAuthMethods.Length; j++)
				{
					if (ipw200pz.c(method, AllAuthMethods[j]))
						found.Add(AllAuthMethods[j]);
				}
			}
			return (string[])found.ToArray(typeof(string));
		}

		/// <summary>
		/// The event receiver is kept only if it implements IXmppEvents. An ipw200p1 thrown while
		/// setting defaults in InitXmppClient is swallowed, so construction itself does not fail
		/// for that reason.
		/// </summary>
		public ipw200lm(object eventReceiver, object context) : base(eventReceiver, context)
		{
			if (eventReceiver is IXmppEvents)
			    this.events = (IXmppEvents)eventReceiver;

			this.o.c("utf-8");
			this.o.d("utf-8");
			outgoingParser = new ipw200lo(null, context);
			outgoingParser.j(false);
			incomingParser = new ipw200lo(this, context);
			incomingParser.j(false);
			packetParser = new ipw200lh(null, context);
			packetParser.j(false);
			htmlParser = new ipw200lh(this, context);
			htmlParser.j(false);

			try
			{
				InitXmppClient();
			}
			catch (ipw200p1)
			{
			}
		}

		public override void dl()
		{
			StartNewXMLParsers();
		}

		/// <summary>
		/// Re-captures the IXmppEvents reference before handing the receiver to the base, so later
		/// Fire* calls go to the new receiver.
		/// </summary>
		public override void eg(object receiver)
		{
			if (receiver is IXmppEvents)
					this.events = (IXmppEvents)receiver;
			base.eg(receiver);
		}

		/// <summary>
		/// Disposes each parser that exists before the base class disposes its own resources.
		/// </summary>
		public override void hy(bool disposing)
		{
		    if (outgoingParser != null)
			    outgoingParser.Dispose();
		    if (incomingParser != null)
			    incomingParser.Dispose();
		    if (packetParser != null)
			    packetParser.Dispose();
		    if (htmlParser != null)
			    htmlParser.Dispose();

		    base.hy(disposing);
		}

		/// <summary>
		/// Looks the name up in extensions. With DoCreate, a missing entry is created with an empty
		/// value and stored, so the caller always gets a non-null object.
		/// </summary>
		public ipw200lr GetExtension( string NamespaceURI, bool DoCreate )
		{
			ipw200lr E = (ipw200lr) ipw200p2.a(extensions, NamespaceURI);
			if (E == null && DoCreate)
			{
				E = new ipw200lr(NamespaceURI, "");
			    ipw200p2.a(extensions, NamespaceURI, E);
			}
			return E;
		}

		public Hashtable GetExtensions() 
		{
			return extensions;
		}
		#region Properties
		
		public string AuthorizationIdentity
		{
			get
			{
				return authorizationIdentity;
			}
			set
			{
				authorizationIdentity = value;
			}
		}

		public string User
		{
			get
			{
				string R = jid.c;
				
				String domainPart = "";
				if (domain.Length > 0)
					domainPart = domain;
				else if (!ipw200pz.c(host, ServerName()))
					domainPart = host;
				else if (!ipw200pz.c(serverName, Hostname))
					domainPart = serverName;

				if (domainPart.Length > 0)
					R = R + "@" + domainPart;

				return R;
			}
		}

		public string UserName
		{
			get
			{
				return jid.c;
			}
		}
		
		/// <summary>
		/// Throws 602 when ij() is true. The jid is rebuilt from the new value with the current
		/// Domain, not Host, as its second part and the current Resource.
		/// </summary>
		public void SetUser(string Value)
		{
		    if (ij())
		    {
			throw new ipw200p1(602, "Cannot change User while connected.");
		    }
			ParseUser(Value, Domain, Resource);
		}

		/// <summary>
		/// An explicitly set host wins; otherwise the part of jid that ConnectIM clears before
		/// parsing the user is returned.
		/// </summary>
		public string Host
		{
			get
			{
				if (host.Length > 0)
					return host;
				else
					return jid.d;
			}
		}
		public void SetHost(string Value)
		{
			host = Value != null ? Value : "" ; 
		}

		/// <summary>
		/// Falls back to Hostname when no server name is set. This value goes into the stream
		/// header 'to' attribute and several replies.
		/// </summary>
		public string ServerName()
		{
			if (serverName.Length > 0)
				return serverName;
			else
				return Hostname;
		}
		public void SetServerName(string Value)
		{
			serverName = Value != null ? Value : "";
			serverNameFromHost = false;
		}

		public string Domain
		{
			get
			{
				return domain;
			}
		}
		public void SetDomain(string Value)
		{
			domain = Value != null ? Value : "";
		}

		public string Password
		{
			get
			{
				return password;
			}
		}
		public void SetPassword(string Value)
		{
			password = Value;
		}

		public string Resource
		{
			get
			{
				return jid.e;
			}
		}
		public void SetResource(string Value)
		{
		    if (ij())
		    {
			throw new ipw200p1(602, "Cannot change Resource while connected.");
		    }
			// Throws 602 when ij() is true. Otherwise it rebuilds jid from the current UserName
			// and Host with the new resource.
			ParseUser(UserName, Host, Value);
		}

		/// <summary>
		/// Parses another user's address, using this client's Host where the address itself lacks
		/// one.
		/// </summary>
		public ipw200ln ParseUser(string User)
		{
			return new ipw200ln(User, Host);
		}

		public string AccountName
		{
			get
			{
				return jid.b;
			}
		}

		/// <summary>
		/// jid is updated in place, first with jid.a() and then with the three new parts, so the
		/// same object keeps serving UserName, Host and Resource.
		/// </summary>
		public void ParseUser( string newUser, string newHost, string newResource)
		{
			jid.a();
			jid.a( newUser,  newHost,  newResource);
		}

		public int AccountIndex
		{
			get
			{
				return accountIndex;
			}
		}
		/// <summary>
		/// Value must be 0..4 or StatusDescriptions throws IndexOutOfRangeException. The status
		/// text is reset to that index's standard description.
		/// </summary>
		public void SetAccountIndex(int Value)
		{
			this.InitAccount(Value, StatusDescriptions[Value]);
		}

		/// <summary>
		/// ignorePresence suppresses both packets, but presenceSent is still updated. Going
		/// available sends a bare presence followed by a detailed one through InitAccount.
		/// 'unavailable' goes out only after a previous available call, so logging out without ever
		/// logging in sends nothing.
		/// </summary>
		public void SetPresence(bool available)
		{
			if (ij() && !ignorePresence)
			{
				if (available)
				{
					Send("<presence/>");
					InitAccount(accountIndex, accountStatus);
				}
				else if (presenceSent)
				{
					Send("<presence type='unavailable'/>");
				}
			}
			presenceSent = available;
		}

		public string AccountStatus
		{
			get
			{
				return accountStatus;
			}
		}
		public void SetAccountStatus(string Value)
		{
			InitAccount(accountIndex, Value);
		}

		/// <summary>
		/// The setter rejects a list with no recognized methods with error 202. Items are tried in
		/// this order by XMPP_LoginSasl, so order sets preference.
		/// </summary>
		public string AuthMethods
		{
			get
			{
				if (authMethods == AllAuthMethods)
					return "*";
				return ipw200pz.a(authMethods, ",");
			}
			set
			{
				authMethods = ParseAuthMethods(value);
				if (authMethods.Length == 0)
				{
					String strLog = "Invalid argument: authentication method list " +
						"contained no recognizable methods.";
					throw new ipw200p1(202, strLog);
				}
			}
		}

		public string DefaultAuthMethods
		{
			get
			{
				return ipw200pz.a(defaultAuthMethods, ",");
			}
			set
			{
				defaultAuthMethods = ParseAuthMethods(value);
			}
		}

		/// <summary>
		/// The setter special-cases the two listed hosts by forcing server name "gmail.com" and
		/// marking it as host-derived. Setting any other host afterwards clears only such a derived
		/// server name. For example, talk.google.com then example.org leaves serverName empty,
		/// while an explicit SetServerName survives host changes.
		/// </summary>
		public string Hostname
		{
			get
			{
				return d1();
			}
			set
			{
				eh(value);
			    if (ipw200pz.c(value, "talk.google.com") ||
				ipw200pz.c(value, "talkx.l.google.com"))
			    {
				SetServerName("gmail.com");
				serverNameFromHost = true;
				return;
			    }
			    if (serverNameFromHost)
			    {
				SetServerName("");
				serverNameFromHost = false;
			    }
			}
		}

		public int Port
		{
			get
			{
				return d3();
			}
			set
			{
				af(value);
			}
		}

		public string MessageOtherData
		{
			get
			{
				return messageOtherData.c();
			}
			set
			{
				// Message fields are locked on s, the same object sendIM holds while it reads and
				// clears them.
				lock (s)
				{
					messageOtherData.c(0);
					messageOtherData.a(value == null ? "" : value);
				}
			}
		}

		public string MessageThread
		{
			get
			{
				return messageThread;
			}
			set
			{
				lock (s)
				{
					messageThread = value;
				}
			}
		}

		public string MessageSubject
		{
			get
			{
				return messageSubject;
			}
			set
			{
				lock (s)
				{
					messageSubject = value;
				}
			}
		}

		public int MessageType 
		{
			get
			{
				return messageType;
			}
			set
			{
				lock (s)
				{
					messageType = value;
				}
			}
		}

		public String MessageText
		{
			get
			{
				return messageText; 
			}
			set
			{
				messageText = value;
			}		
		}

		public String MessageHtml
		{
			get
			{
				return messageHtml;
			}
			// With ParseHTML on, the value is run through htmlParser into fresh buffers. Both
			// MessageHtml and MessageText are replaced by the results, so any earlier MessageText
			// is overwritten.
			set
			{
			    if (parseHtml)
			    {
				htmlBuffer = new ipw200q();
				plainTextBuffer = new ipw200q();
				htmlParser.h8(value);
				messageHtml = htmlBuffer.c();
				messageText = plainTextBuffer.c();
				return;
			    }
				messageHtml = value;
			}		
		}	
	
		public String MessageXml
		{
			get
			{
				return messageXml;
			}
		}

		public String MessageDelayTimestamp
		{
			get
			{
				return messageDelayTimestamp;
			}
		}

		public override string h5()
		{
			return localFile;
		}

		public override void ei(string value)
		{
			localFile = value;
		}

		public string ReceiveFile
		{
			get
			{
				return receiveFile;
			}
			set
			{
				receiveFile = value;
			}
		}

		/// <summary>
		/// CheckBuddyIndex fills an empty slot with a new ipw200lq before it is returned, so a
		/// valid index never yields null.
		/// </summary>
		public ipw200lq GetBuddies(int BuddyIndex)
		{
			CheckBuddyIndex(BuddyIndex);
			return (ipw200lq)buddies.d(BuddyIndex);
		}
		private void SetBuddies(int BuddyIndex, ipw200lq E)
		{
			CheckBuddyIndex(BuddyIndex);
			buddies.a(E, BuddyIndex);
		}
		/// <summary>
		/// Indices run 0..BuddyCount-1; anything else throws 202.
		/// </summary>
		private void CheckBuddyIndex(int index)
		{
			if (index < 0 || index >= buddies.ad())
			{
				throw new ipw200p1(202, "Invalid XMPPBuddyIndex.");
			}
			if (buddies.d(index) == null)
			    buddies.a(new ipw200lq(this), index);
		}
		public ipw200g GetBuddies()
		{
			return buddies;
		}
		public int BuddyCount
		{
			get
			{
				return buddies.ad();
			}
		}

		#endregion
		#region config method

		/// <summary>
		/// Each branch matches one setting name. When setting.c() is true the current value is
		/// returned as a string; otherwise the value is read from the setting and "" is returned.
		/// MessageXML, MessageDeliveryReceiptId and MessageDelayTimestamp only answer reads.
		/// Unknown names go to the base class.
		/// </summary>
		protected internal override string d4(ipw200px setting)
		{
		    if (setting.a("MessageXML"))
		    {
			if (setting.c())
			{
			    return MessageXml;
			}
		    }
		    else if (setting.a("ParseHTML"))
		    {
			if (setting.c())
			{
			    return parseHtml.ToString();
			}
			else
			{
			    parseHtml = setting.g();
			}
		    }
		    else if (setting.a("AuthorizationIdentity"))
		    {
			if (setting.c())
			{
			    return AuthorizationIdentity;
			}
			else
			{
			    AuthorizationIdentity = setting.e();
			}
		    }
		    else if (setting.a("DefaultAuthMethods"))
		    {
			    if (setting.c())
			    {
				    return DefaultAuthMethods;
			    }
			    else 
			    {
				    DefaultAuthMethods = setting.e();
			    }
		    }
		    else if (setting.a("IgnorePresence"))
		    {
			    if (setting.c())
			    {
				    return ignorePresence.ToString();
			    }
			    else
			    {
				    ignorePresence = setting.g();
			    }
		    }
		    else if (setting.a("RetrieveRoster"))
		    {
			    if (setting.c())
			    {
				    return retrieveRoster.ToString();
			    }
			    else
			    {
				    retrieveRoster = setting.g();
			    }
		    }
		    else if (setting.a("UseCompression"))
		    {
			    if (setting.c())
			    {
				    return useCompression.ToString();
			    }
			    else
			    {
				    useCompression = setting.g();
			    }
		    }
		    else if (setting.a("SendSubscriptionResponse"))
		    {
			    if (setting.c())
			    {
				    return sendSubscriptionResponse.ToString();
			    }
			    else
			    {
				    sendSubscriptionResponse = setting.g();
			    }
		    }
		    else if (setting.a("FireAsMessage"))
		    {
			    if (setting.c())
			    {
				    // Strips the wrapping commas added by the setter, so "404,503" stored as
				    // ",404,503," reads back as "404,503".
				    if (fireAsMessage.Length <= 0)
					    return fireAsMessage;
				    return ipw200pz.a(fireAsMessage, 1, fireAsMessage.Length - 1);
			    }
			    else
			    {
				    fireAsMessage = "," + setting.e() + ",";
			    }
		    }
		    else if (setting.a("FacebookAccessToken") || setting.a("AccessToken"))
		    {
			    if (setting.c())
			    {
				    return accessToken;
			    }
			    else
			    {
				    accessToken = setting.e();
			    }
		    }
		    else if (setting.a("FacebookAppId") || setting.a("ClientId"))
		    {
			    if (setting.c())
			    {
				    return clientId;
			    }
			    else
			    {
				    clientId = setting.e();
			    }
		    }
		    else if (setting.a("EscapeNameAndGroup"))
		    {
			    if (setting.c())
			    {
				    return escapeNameAndGroup.ToString();
			    }
			    else
			    {
				    escapeNameAndGroup = setting.g();
			    }
		    }
		    else if (setting.a("Overwrite"))
		    {
			    if (setting.c())
			    {
				    return overwrite.ToString();
			    }
			    else
			    {
				    overwrite = setting.g();
			    }
		    }
		    else if (setting.a("BlockSize"))
		    {
			    if (setting.c())
			    {
				    return blockSize.ToString();
			    }
			    else
			    {
				    blockSize = setting.h();
			    }
		    }
		    else if (setting.a("EnableMessageDeliveryReceipts"))
		    {
			    if (setting.c())
			    {
				    return deliveryReceipts.ToString();
			    }
			    else
			    {
				    deliveryReceipts = setting.g();
			    }
		    }
		    else if (setting.a("MessageDeliveryReceiptId"))
		    {
			    if (setting.c())
			    {
				    return deliveryReceiptId;
			    }
		    }
		    else if (setting.a("MessageId"))
		    {
			    if (setting.c())
			    {
				    return messageIdCounter.ToString();
			    }
			    else
			    {
				    messageIdCounter = setting.h();
			    }
		    }
		    else if (setting.a("MessageDelayTimestamp"))
		    {
			if (setting.c())
			{
			    return MessageDelayTimestamp;
			}
		    }
		    else
		    {
			return base.d4(setting);
		    }
		    return "";
		}
		#endregion

		#region public methods

		/// <summary>
		/// Clears the host part of jid before SetUser, so a host from an earlier user does not
		/// carry over. An ipw200p1 during login triggers fa() before the exception is rethrown.
		/// </summary>
		public void ConnectIM(string user, string password)
		{
			jid.d = "";
			SetUser(user);
			SetPassword(password);
			fd();
			try
			{
				XMPP_Login();
			}
			catch(ipw200p1 e)
			{
				fa();
				throw e;
			}
		}

		/// <summary>
		/// Sets defaults: the resource name, port 5222, an empty Hostname (which also clears any
		/// host-derived server name) and fresh parser state.
		/// </summary>
		private void InitXmppClient()
		{
			SetResource("BribeNex XMPP Agent");
			aj(true);
			ej(20);
			bqh = 2;
			Hostname = "";
			ac(3);
			Port = 5222;
			StartNewXMLParsers();
		}

		/// <summary>
		/// Runs before every stream (re)open, because XMPP restarts the stream after TLS, SASL
		/// success and compression. Negotiated flags, server method lists, ids and the
		/// pending-reply state must come only from the new stream's features.
		/// </summary>
		private void StartNewXMLParsers() 
		{
			// incoming
			incomingParser.h9();
			incomingParser.o(false);
			incomingParser.p(true);
			
			// outgoing
			outgoingParser.h9(); 
			outgoingParser.o(false);
			outgoingParser.p(true);
			
			// incoming IQ
			packetParser.h9();
			packetParser.l(true);
			packetParser.o(true);
			
			// reset
			streamId = ""; 
			streamVersion = 0;
			bindSupported = false;
			sessionSupported = false;
			tlsSupported = false;
			mechanismsParsed = false;
			featuresReceived = false;
			idCounter = 0;
			lastId = "";
			byt = "";
			waitingForReply = false;
			streamsOpen = false;
			streamStarted = false;
			serverAuthMethods.c(0);
			compressionMethods.c(0);
		}
	
		/// <summary>
		/// true performs a full XMPP_Login; false goes to the base only when ij() is true.
		/// </summary>
		public override void ep(bool newValue)
		{
		    if (newValue)
		    {
			XMPP_Login();
			return;
		    }
		    if (ij())
			base.ep(false);
		}

		/** 
		* Logs in to the server specified by the host. 
		*/
		public void XMPP_Login()
		{
			// The whole handshake runs under s, the same lock GetObj and Send take, so no other
			// request can interleave with it.
			lock (s)
			{
				try 
				{
				    StartNewXMLParsers();
					bm = 0;
					// implicitSSL is true for de() 1, or de() 0 on any port but 5222. For example,
					// de() 0 with port 5223 takes the @do() path below and skips STARTTLS, while
					// port 5222 requires STARTTLS instead.
					bool implicitSSL = de() == 1 || (de() == 0 && d3() != 5222);
					ed(2, "Connecting to server.");
					connectMode = implicitSSL ? 1 : 0;
					b(true, true);

					if (de() == 1 || (de() == 0 && d3() != 5222))
					{
						@do();
					}

					ed(2, "Opening XML streams.");
					XMPP_OpenStreams();

					/**
					* Switch to TLS if the server offers it and it is wanted.
					*/
					if (de() == 2 || (de() == 0 && d3() == 5222))
					{
					    // For de() 2, or de() 0 on port 5222, the server must offer STARTTLS
					    // (tlsSupported comes from XMPP_Features), otherwise login fails with 606.
					    if (tlsSupported)
						XMPP_StartTLS();
					    else
						throw new ipw200p1(606, "User requires SSL, but the server does not support it.");
					}

					// Authentication happens after TLS so credentials travel on the secured
					// stream; success reopens the stream inside XMPP_SASLAuthentication.
					XMPP_LoginSasl();

					/**
					* Try to compress the data stream.
					*/
					if (useCompression && (compressionMethods.ad() > 0))
					{
						// Compression is offered only in the features of the authenticated stream,
						// so it is tried after authentication.
						XMPP_StartCompression();
					}
										
					/**
					* Bind a resource.
					*/
					if (bindSupported)
					{
						ed(2, "Binding resource.");
						// bindSupported and sessionSupported reflect only the features of the last
						// reopened stream, since StartNewXMLParsers clears them on every reopen.
						XMPP_Bind();
					}

					/**
					* Start the IM session.
					*/
					if (sessionSupported)
					{
						ed(2, "Initiating IM session.");
						XMPP_Session();
					}

					/**
					* Retrieve roster.
					*/
					if (retrieveRoster)
					{
					    // Each step below waits for its reply through GetObj before the next
					    // starts.
					    XMPP_RetrieveRoster();
					}

					/**
					* Make presence available.
					*/
					ed(2, "Setting status to 'available'.");
					SetPresence(true);
					ed(2, "Login complete.");
				} 
				finally 
				{
					// ff() runs whether login succeeded or threw.
					ff();
				}
			}
		}
		
		/** 
		* Logout of the IM account / xmpp server.
		*/
		public override void fa()
		{
			// Does nothing unless streamsOpen and ij() are both true. Transfers are closed and
			// 'unavailable' sent before the stream end tag, and the finally block still runs the
			// base logout and pumps fk() until ij() turns false.
			lock (s)
			{
			    if (streamsOpen && ij())
			    {
				try
				{
				    fd();
				    closeTransfers();

				    /* Change status to unavailable */
				    SetPresence(false);
    
				    XMPP_CloseStreams();
				}
				finally
				{
					base.fa();

					while (ij())
					    fk();          
					f = 0;
				}
			    }
			}
		}

		/**
		* Opens the incoming and outgoing XML streams.
		*/
		public void XMPP_OpenStreams()
		{
			// Opens the stream addressed to ServerName(). The call blocks in fk() until
			// StreamStart has run and features are known; for version 1.0 servers that means
			// waiting for stream:features.
			string stremstr =
				"<?xml version='1.0'?>" +
				"<stream:stream to='" + ServerName() + "' " +
				"xmlns='jabber:client' " +
				"xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>";

			Send(stremstr);
			streamsOpen = true;
			lock (s)
			{
				while (!streamStarted || !featuresReceived) 
				{
					fk();
				}
			}
		}

		/**
		* Closes the incoming and outgoing XML streams.
		*/
		public void XMPP_CloseStreams()
		{
		    // Guarded by streamsOpen, so a second call, such as from StreamEnded after fa(), does
		    // not send the end tag twice.
		    if (streamsOpen)
		    {
			outgoingParser.p(false);
			incomingParser.p(false);
			Send(StreamEnd);
			streamsOpen = false;
			if (compressor != null)
			{
				compressor.a();
				compressor = null;
			}
		    }
		}

		public void GetRegInfo(String hostName)
		{
		    lock (s)
		    {
			// When ij() is false, a temporary unauthenticated connection is opened for the request
			// and closed again in finally. The reply's register fields land in extensions through
			// XMPP_IQ and parseFields.
			bool notConnected = !ij();
			if (notConnected)
			{
				StartNewXMLParsers();
				fd();
				Hostname = hostName;
				b(true, true);
				XMPP_OpenStreams();
			}

			// The 'to' attribute is added only when a server name was set explicitly, not when
			// ServerName() falls back to Hostname.
			System.String q = "<iq type='get' id='" + GenID();
			if ((serverName != null) && (serverName.Length > 0))
				q += "' to='" + ServerName();
			q += "'><query xmlns='jabber:iq:register'/></iq>";
			try
			{
				GetObj(q, "iq", "", false);
			}
			finally
			{
				if (notConnected)
					fa();
			}
		    }
		}

		/*
		* parse out the fields returned from the user account registration
		*/
		private void parseFields()
		{
			try 
			{
				// Rebuilds extensions from the registration reply, skipping the 'instructions'
				// element and any jabber:x:data x element. Parser errors come out as 603.
				extensions.Clear();
				packetParser.u("/iq/query");

				// Children are addressed by 1-based index from an absolute path, so each step
				// starts from /iq/query regardless of where the previous one left the cursor.
				for (int i = packetParser.ae().ad(), k = 1; k <= i; k++)
				{
					packetParser.u("/iq/query/[" + k + "]");
					string nodeName = packetParser.aq();
					if (!ipw200pz.c(nodeName, "instructions") && 
                        !ParsingValid("x", "jabber:x:data")) 
					{
						ipw200p2.a(extensions, nodeName, new ipw200lr(nodeName, packetParser.aw()));
					}
				}
			} 
			catch (ipw200p1 e) 
			{
				string strErr = "XML data is invalid: " + ipw200p1.d(e);
				throw new ipw200p1(603, strErr);
			}
		}

		public void AddExtension( string nodeName, string value) 
		{ 
			ipw200p2.a(extensions, nodeName, new ipw200lr(nodeName, value == null ? "" : value));
		}

		public void CreateAccount(String hostName)
		{
			lock (s)
			{
			    bool notConnected = !ij();
			    if (notConnected)
			    {
				    StartNewXMLParsers();
					fd();
					Hostname = hostName;
					b(true, true);
					XMPP_OpenStreams();
			    }

				// The username and password fields default to this client's user name and password
				// when the caller left them empty.
				ipw200lr tempVar = GetExtension("username", true);
				if (tempVar.b().Length == 0)
					tempVar.b(jid.c);
				ipw200lr tempVar2 = GetExtension("password", true);
				if (tempVar2.b().Length == 0)
					tempVar2.b(password);

				ipw200q fields = new ipw200q();

				IEnumerator key = ipw200p2.b(extensions);

				while (key.MoveNext())
				{
				    ipw200lr t = (ipw200lr)ipw200p2.a(extensions, key.Current);

                    // Only fields with a non-empty value are sent, each as an element named after
                    // the field.
                    if (t.duz.Length > 0)
					    fields.a("<" + t.duy + ">" + t.duz + "</" + t.duy + ">");
				}

				string packet = "<iq type='set' to='" + ServerName() + "' " +
					"id='" + GenID() + "'>" + "<query xmlns='jabber:iq:register'>" + 
					fields.c() + "</query></iq>";
					
				try
				{
				    GetObj(packet, "iq", "", false);
				}
				finally
				{
				    if (notConnected)
					fa();
				}
			}
		}

		public void DeleteAccount()
		{
			String request = "<iq type='set' " + "id='" + GenID() + "'>" +
				"<query xmlns='jabber:iq:register'>" + "<remove/>" + "</query></iq>";

			// Waits on the stream-error arrays with fireError set. GetObj skips its disconnect
			// check for this wait, so the server closing the stream after removal is not reported
			// as 601.
			GetObj(request, StreamErrorNodes, StreamErrorNamespaces, true);
			fa();
		}

		/**
		* Legacy authentication through iq packets (jabber:iq:auth).
		* @param useDigest Send the digest field.
		* @param usePlaintext Plaintext authentication is acceptable.
		*/
		public void XMPP_LoginIQ(bool useDigest, bool usePlaintext)
		{
			// Legacy jabber:iq:auth has two round trips. First ask which fields the server wants,
			// then answer them in the order listed.
			String methodLogin =
				"<iq type='get' id='" + GenID() + "'>" + "<query xmlns='jabber:iq:auth'>" + 
				"<username>" + UserName + "</username>" + "</query>" + "</iq>";

			GetObj(methodLogin);

			packetParser.u("/iq/query/");			
			bool hasDigest = packetParser.s("digest");
			bool hasPlaintext = packetParser.s("password");
			
			// Fails with 607 when the server offers neither digest nor password, when plaintext is
			// not allowed and no digest is offered, or when digest is not requested and no
			// password field is offered.
			if ((!hasDigest) && (!hasPlaintext))
			{
				string strLog = "Cannot authenticate using known IQ authentication methods.";
				throw new ipw200p1(607,strLog);
			}
			if ((!usePlaintext) && (!hasDigest))
			{
				string strLog = "Cannot authenticate using digest IQ authentication.";
				throw new ipw200p1(607, strLog);
			}
			if ((!useDigest) && (!hasPlaintext))
			{
				string strLog = "Cannot authenticate using plaintext IQ authentication.";
				throw new ipw200p1(607,strLog);
			}

			int numFields = packetParser.ae().ad();

			ipw200q login = new ipw200q();
			login.a("<iq type='set' id='" + GenID() + "'>");
			login.a("<query xmlns='jabber:iq:auth'>");

			// Each field the server listed is answered. Digest wins over password when useDigest
			// is set. Any other field is echoed only if it carried text. For example, username,
			// password, digest and resource with useDigest true produce username, digest and
			// resource, and password is dropped if empty.
			for (int i = 1; i <= numFields; i++)
			{
				packetParser.u("[" + i + "]");

				if (ParsingValid("resource"))
				{
					if (Resource.Length > 0)
					{
						login.a("<resource>" + Resource + "</resource>");
					}
					else
					{
						login.a("<resource/>");
					}
				}
				else if (ParsingValid("username"))
				{
					login.a("<username>" + UserName + "</username>");
				}
				else if (ParsingValid("digest") && useDigest)
				{
					login.a("<digest>" + AuthDigest() + "</digest>");
				}
				else if (ParsingValid("password") && !useDigest)
				{
					login.a("<password>" + Password + "</password>");
				}
				else if (packetParser.aw().Length > 0)
				{	
					string nodeName = packetParser.aq();
					login.a("<" + nodeName + ">" + packetParser.aw() + "</" + nodeName + ">");
				}
				// Moves back to the query element so the next [i] index is read relative to it.
				packetParser.u("..");
			}
			login.a("</query>");
			login.a("</iq>");
			
			GetObj(login.c());
		}

 		/**
		* Authenticates with the given SASL mechanism.
		* @param type The authentication mechanism to use.
		*/
		private void XMPP_SASLAuthentication(String type)
		{
		    ed(2, "Authenticating using " + type + ".");
		    // PLAIN is a single exchange. The credentials built from User (with its domain part),
		    // Password and authorizationIdentity go inside the auth element.
		    if (ipw200pz.c(type, "SASL/PLAIN"))
		    {
			ipw200j4 base64 = new ipw200j4();
			String authentication = ipw200pz.c(1, base64.gw(User, Password, authorizationIdentity));

			GetObj("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' "+
			    "mechanism='PLAIN'>" + authentication + "</auth>", SaslResultNodes, SaslResultNamespaces, false);
		    }
		    else if (ipw200pz.c(type,"SASL/DIGEST-MD5"))
		    {
			// DIGEST-MD5 takes up to three messages. The first challenge is fed to md5 with digest
			// URI "xmpp/" + ServerName(), and the answer has CRLFs removed so it fits in one
			// element.
			GetObj("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' " +
			    "mechanism='DIGEST-MD5'/>", "challenge", "urn:ietf:params:xml:ns:xmpp-sasl", false);

			ipw200j6 md5 = new ipw200j6();
			((ipw200j3)md5).a(1);
			md5.b("xmpp/" + ServerName());
			md5.c(packetParser.aw());

			String response = md5.gw(UserName, Password, authorizationIdentity);

			String gpStart = "<response xmlns='urn:ietf:params:xml:ns:xmpp-sasl'>";
			String gpMiddle = response.Replace("\r\n", "");
			String gpEnd = "</response>";

			GetObj(gpStart + gpMiddle + gpEnd, DigestReplyNodes, DigestReplyNamespaces, false);

			// A second challenge carries the server's proof, kept from md5.a() in digestRspAuth,
			// which is acknowledged with an empty response before success or failure.
			if (ParsingValid("challenge", "urn:ietf:params:xml:ns:xmpp-sasl"))
			{
			    md5.c(packetParser.aw());
			    digestRspAuth = md5.a();
			    GetObj("<response xmlns='urn:ietf:params:xml:ns:xmpp-sasl'/>", 
				SaslResultNodes, SaslResultNamespaces, false);
			}
		    }
		    else if (ipw200pz.c(type, "SASL/NTLM"))
		    {
			GetObj("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' " +
			    "mechanism='NTLM'/>", "challenge", "urn:ietf:params:xml:ns:xmpp-sasl", false);
 
			// NTLM keeps answering as long as the server sends challenges; each reply may end with
			// success, failure or another challenge.
			while (ParsingValid("challenge", "urn:ietf:params:xml:ns:xmpp-sasl"))
			{
				string message = packetParser.aw();

				// A challenge of "=" stands for an empty payload, which is passed on as "".
				if (message.Equals("="))
				    message = "";
			    String response = b("NTLM", UserName, Password, ServerName(), message);

			    GetObj("<response xmlns='urn:ietf:params:xml:ns:xmpp-sasl'>" + response 
				+ "</response>", NtlmReplyNodes, NtlmReplyNamespaces,  false);
			}
		    }
		    else if (ipw200pz.c(type , "SASL/GSSAPI"))
		    {
				// GSSAPI uses db() as the service name when set, otherwise "XMPP/" plus d1().
				// After the first challenge it sends "=", and a second challenge is answered with
				// the token p() builds from it.
				string serverFQN = db();
				if ((serverFQN == null) || (serverFQN.Length == 0))
					serverFQN = "XMPP/" + d1();
				string token = b("Kerberos", UserName, Password, serverFQN, "");
				GetObj("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='GSSAPI'>"
					+ token + "</auth>", "challenge", "urn:ietf:params:xml:ns:xmpp-sasl", false);
				if (ParsingValid("challenge", "urn:ietf:params:xml:ns:xmpp-sasl"))
				{
					GetObj("<response xmlns='urn:ietf:params:xml:ns:xmpp-sasl'>=</response>",
						GssapiReplyNodes, GssapiReplyNamespaces, false);
					if (ParsingValid("challenge", "urn:ietf:params:xml:ns:xmpp-sasl"))
					{
						token = p(packetParser.aw(), UserName);
						GetObj("<response xmlns='urn:ietf:params:xml:ns:xmpp-sasl'>" + token
							+ "</response>", GssapiReplyNodes, GssapiReplyNamespaces, false);
					}
				}
		    }
		    else if (ipw200pz.c(type, "SASL/X-FACEBOOK-PLATFORM"))
		    {
			GetObj("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' " +
			    "mechanism='X-FACEBOOK-PLATFORM'/>", "challenge", "urn:ietf:params:xml:ns:xmpp-sasl", false);

			ipw200pr sb = new ipw200pr();
			// The decoded challenge is extended with access_token and api_key parameters, and the
			// whole string is encoded into the response.
			sb.c(ipw200pz.d(1, packetParser.aw()));

			sb.c('&');
			sb.a('&');
			sb.b("access_token=");
			sb.b(ipw200pz.b(3, accessToken));
			sb.a('&');
			sb.b("api_key=");
			sb.b(ipw200pz.b(3, clientId));

			GetObj("<response xmlns='urn:ietf:params:xml:ns:xmpp-sasl'>"
			    + ipw200pz.b(1, sb.a()) + "</response>",
			    SaslResultNodes, SaslResultNamespaces, false);
		    }
		    else if (ipw200pz.c(type, "SASL/X-MESSENGER-OAUTH2"))
		    {
			// The access token is sent directly inside the auth element, with no challenge round
			// trip.
			GetObj("<auth xmlns=\"urn:ietf:params:xml:ns:xmpp-sasl\" mechanism=\"X-MESSENGER-OAUTH2\">" + accessToken + "</auth>", SaslResultNodes, SaslResultNamespaces, false);
		    }
		    else if (ipw200pz.c(type, "SASL/EXTERNAL"))
		    {
			    // The authorization identity sent is derived from User.
			    string authzid = ipw200pz.c(1, User);
			    GetObj("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='EXTERNAL'>" + authzid + "</auth>",
				    SaslResultNodes, SaslResultNamespaces, false);
		    }

		    // Whatever branch ran, the last packet in packetParser decides: failure gives 607,
		    // success reopens the stream, anything else gives 604.
		    if (ParsingValid("failure","urn:ietf:params:xml:ns:xmpp-sasl"))
		    {
				throw new ipw200p1(607,"SASL authentication failed.");
		    }
		    else if (ParsingValid("success","urn:ietf:params:xml:ns:xmpp-sasl"))
		    {
			ed(2, "SASL authentication succeeded. Reopening XML streams.");
			
			// After SASL success the stream must be restarted, and the new features are what
			// advertise bind and session.
			StartNewXMLParsers();
			XMPP_OpenStreams();
		    }
		    else
			throw new ipw200p1(604, "Invalid server response during SASL authentication.");
		}

		/**
		* Authenticates with the first configured method that the server offers,
		* falling back to IQ authentication.
		*/
		private void XMPP_LoginSasl() 
		{
			// Client order decides. The first configured method the server also offers is used,
			// even if the server lists another first. For example, with authMethods { DIGEST-MD5,
			// PLAIN } and a server offering { PLAIN, DIGEST-MD5 }, DIGEST-MD5 is chosen.
			for (int authMethodsCtr = 0; authMethodsCtr <
				authMethods.Length; authMethodsCtr++) 
			{
				for (int serverMethodsCtr = 0;
					serverMethodsCtr < serverAuthMethods.ad(); 
					serverMethodsCtr++) 
				{
					if (ipw200pz.c(authMethods[authMethodsCtr],
							(string)serverAuthMethods.d(serverMethodsCtr))) 
					{
						if (ipw200pz.c(authMethods[authMethodsCtr],"SASL/DIGEST-MD5") 
							|| ipw200pz.c(authMethods[authMethodsCtr],"SASL/PLAIN") 
							|| ipw200pz.c(authMethods[authMethodsCtr],"SASL/NTLM") 
							|| ipw200pz.c(authMethods[authMethodsCtr],"SASL/GSSAPI")
							|| ipw200pz.c(authMethods[authMethodsCtr],"SASL/X-FACEBOOK-PLATFORM")
							|| ipw200pz.c(authMethods[authMethodsCtr],"SASL/X-MESSENGER-OAUTH2")
							|| ipw200pz.c(authMethods[authMethodsCtr],"SASL/EXTERNAL"))
						{
								XMPP_SASLAuthentication(
									authMethods[authMethodsCtr]);
								return;
						}
						if (ipw200pz.c(authMethods[authMethodsCtr],"AuthIQ/Digest")
							|| ipw200pz.c(authMethods[authMethodsCtr],"AuthIQ/Plaintext"))
						{
							XMPP_LoginIQ(ipw200pz.c(authMethods[authMethodsCtr],
									"AuthIQ/Digest"),
								ipw200pz.c(authMethods[authMethodsCtr],
									"AuthIQ/Plaintext"));
						}
						return;
					}
				}
			}

			// With no overlap, legacy IQ authentication is attempted with whichever IQ variants
			// are configured; if neither is configured the login fails with 607.
			bool IQdigest = false,
				IQplaintext = false;
			for (int i = 0; i < authMethods.Length; i++)
			{
				if (ipw200pz.c(authMethods[i], "AuthIQ/Digest")) 
				{
					IQdigest = true;
				}
				else if (ipw200pz.c(authMethods[i],"AuthIQ/Plaintext")) 
				{
					IQplaintext = true;
				}
			}
			if (!IQdigest && !IQplaintext) 
			{
				String strLog = "Cannot authenticate using current AuthMethods.";
				throw new ipw200p1(607,strLog);
			}
			XMPP_LoginIQ(IQdigest, IQplaintext);
		}

		/**
		* Initiates compression with a method offered by the server.
		* Currently supports zlib only.
		*/
		private void XMPP_StartCompression()
		{
			// Only zlib is negotiated. The compress request and its reply travel uncompressed,
			// while the compressor created after them applies to everything that follows, starting
			// with the new stream header.
			for (int i = 0; i < compressionMethods.ad(); i++) 
			{
				if (ipw200pz.c("zlib", (string)compressionMethods.d(i))) 
				{
					GetObj("<compress xmlns='http://jabber.org/protocol/compress'>"
						+ "<method>zlib</method></compress>");

					compressor = new ipw200o0();
					StartNewXMLParsers();
					XMPP_OpenStreams();
				}
			}
		}

		/**
		* Sends a resource bind request using the xmpp stream.
		*/
		public void XMPP_Bind()
		{
		    // The resource element is omitted when Resource is empty. The reply's jid element
		    // replaces this client's jid in XMPP_IQ.
		    String iqStart = "<iq type='set' id='" + GenID() + "'>";
		    String bind = "";
		    String resource = Resource;
		    if (resource.Length > 0)
		    {
			bind = "<bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'>"
			    + "<resource>" + resource + "</resource></bind>";
		    }
		    else
		    {
			bind = "<bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'/>";
		    }
		    String iqEnd = "</iq>";

		    GetObj(iqStart + bind + iqEnd);
		}

		/**
		* Sends a session request using the xmpp stream.
		*/
		public void XMPP_Session()
		{
		    String iqStart = "<iq type='set' id ='" + GenID() + "'>";
		    String session = "<session xmlns='urn:ietf:params:xml:ns:xmpp-session'/>";
		    String iqEnd = "</iq>";

		    GetObj(iqStart + session + iqEnd);
		}
		
		/**
		* Sends a roster retrieval request.
		*/
		public void XMPP_RetrieveRoster()
		{
			ed(2, "Retrieving roster (buddy list).");
			// The result is dispatched through XMPP_IQ to XMPP_Roster, which replaces the whole
			// buddy list.
			string request = "<iq id='" + GenID() + "' type='get'><query " 
					+"xmlns='jabber:iq:roster'/></iq>";
			GetObj(request);
		}

		/**
		* Sends the current message to a user. If not connected, logs in first
		* and logs out afterwards.
		* @param user User to send the message to.
		* @return The id of the sent message.
		*/
		public string sendIM(string user)
		{
			bool notConnected;
			string to, from,type;
			string messageID;

			lock(s)
			{
				// When ij() is false, a full login is done just for this message, and fk() runs
				// once before logging out again.
				notConnected = !ij();

				to = " to='" + ParseUser(user).b + "'";
				from = " from='" + AccountName + "'";
				// The type comes from MessageTypes[messageType], and the 'from' attribute uses
				// AccountName.
				type = " type='" + MessageTypes[messageType] + "'";

				messageID = "XMPPMessage" + GenMessageId();

				string thread = "", subject = "", body = "";
				string delivery_receipt_query = "";
			
				if (messageThread.Length > 0)
					thread = "<thread>" + messageThread + "</thread>";
				if (messageSubject.Length > 0)
					subject = "<subject>" + messageSubject + "</subject>";
				// Text is escaped into body. HTML is inserted unescaped after the body, and HTML
				// with no text still gets an empty body element.
				if (messageText.Length > 0)
					body = "<body>" + Esc(messageText) + "</body>";
				else if (messageHtml.Length > 0)
					body = "<body/>";

			    if (deliveryReceipts)
				delivery_receipt_query = "<request xmlns='urn:xmpp:receipts'/>";
		    
				string message = "<message" + to + from + type + " id='" + messageID + "'>" + thread + subject +
					body + messageHtml + messageOtherData.c() + delivery_receipt_query + "</message>";
				// All pending message fields are cleared before the send, so they are consumed
				// even if the login or send below throws.
				messageThread = messageSubject = 
					messageHtml = messageText = "";
				messageOtherData.c(0);
				
				if (notConnected)
					XMPP_Login();

				Send(message);

				if (notConnected)
				{
					fk();
					fa();
				}
			}
			return messageID;
		}

		/**
		* Sends a raw request.
		*/
		public void sendRequest(string request)
		{
			Send(request);
		}

		/**
		* Accepts a subscription and then requests the buddy's presence.
		* @param user The buddy's username.
		*/ 
		public void sendSubscribed(string user)
		{
			// Accepting sends 'subscribed' followed by a plain presence to the same address.
			user = Esc(ParseUser(user).dup);
			Send("<presence to='" + user + "' type='subscribed'/>");
			Send("<presence to='" + user + "'/>");
		}

		/**
		* Sends an 'unsubscribed' packet to the buddy.
		* @param user The buddy's username.
		*/
		public void sendUnsubscribe(string user)
		{
			Send("<presence to='" + Esc(ParseUser(user).dup) + "' type='unsubscribed'/>");
		}
		
		/**
		* Sends a request to the buddy to subscribe to his status updates.
		* @param user The buddy's username.
		*/
		public void sendSubscribe(string user)
		{
			Send("<presence to='" + ParseUser(user).dup + "' type='subscribe'/>");
		}
		
		/**
		* Sends a request to unsubscribe from a buddy's status updates.
		* @param user The buddy's username.
		*/
		public void sendUnsubscribeRequest(string user)
		{
			Send("<presence to='" + ParseUser(user).dup + "' type='unsubscribe'/>");
		}

		public void addBuddy(ipw200lq addroster)
		{
			ipw200q ql = new ipw200q();

			// Groups come from a comma list in dux, each escaped when EscapeNameAndGroup is on.
			// The jid itself is inserted as is.
			if (addroster.dux.Length > 0)
			{
				ipw200i st = new ipw200i(addroster.dux, ",");
				while (st.b())
				{
					String tok = st.c();
					if (escapeNameAndGroup)
						tok = Esc(tok);
					ql.a("<group>");
					ql.a(tok);
					ql.a("</group>");
				}
			}
			string iqAdd = "<iq from='" + AccountName + "' type='set' id='" + GenID() + "'>"
				+ "<query xmlns='jabber:iq:roster'>" + "<item jid='" + addroster.dut.dup + "'"
				+ (addroster.duu.Length > 0 ? " name='" + (escapeNameAndGroup ? Esc(addroster.duu) : addroster.duu) + "'":"")
				+ (addroster.duv.Length > 0 ? " nickname='" + (escapeNameAndGroup ? Esc(addroster.duv) : addroster.duv) + "'":"")
				+ ">" + ql.c() + "</item></query></iq>";

			GetObj(iqAdd);
		}

		private ipw200lq findBuddy(ipw200ln Buddy)
		{
			// Linear search comparing each stored buddy to the parsed address with Equals; returns
			// null when none matches.
			for (int i = 0; i < BuddyCount; i++)
			{
				if (GetBuddies(i).Equals(Buddy))
					return GetBuddies(i);
			}
			return null;
		}

		/**
		* Adds groups and/or a name to the specified buddy.
		* @param user The buddy's username.
		* @param name Common name used when the buddy is not yet known.
		* @param newGroups Comma separated list of groups to add the buddy to.
		*/
		public void addBuddyGroup(string user, string name, string newGroups)
		{
			ipw200ln buddy = ParseUser(user);
			ipw200lq addroster = findBuddy(buddy);
			if (addroster == null)
			{
				addroster = new ipw200lq(this);
				addroster.dut = buddy;
				addroster.duu = name;
			}
			// Existing groups come first, then new ones not already present. For example, existing
			// "A,B" plus new "B,C" gives "A,B,C". An unknown user gets a new entry carrying the
			// given name.
			string[] oldString = ipw200pz.d(addroster.a(), ",");
			string[] newString = ipw200pz.d(newGroups, ",");
			ipw200g sv = new ipw200g();
			for (int i = 0; i < oldString.Length; i++)
			{
				if (sv.IndexOf(oldString[i]) < 0)
					sv.Add(oldString[i]);
			}

			for (int j = 0; j < newString.Length; j++)
			{
				if (sv.IndexOf(newString[j]) < 0)
					sv.Add(newString[j]);
			}
			addroster.dux = ipw200pz.a((string[])sv.ToArray(typeof(string)), ",");
			addBuddy(addroster);
		}

		/**
		* Removes a buddy from the given groups, or from the roster entirely when
		* no groups are given. Unknown buddies are ignored.
		* @param user The buddy's username.
		* @param name Not used.
		* @param newGroups Comma separated groups to remove the buddy from.
		*/
		public void deleteBuddy(string user, string name, string newGroups)
		{
			ipw200ln buddy = ParseUser(user);
			ipw200lq buddyq = findBuddy(buddy);

			if (buddyq == null)
				return;

			String deleteString;
			// With no groups given, the whole roster item is removed with subscription='remove'.
			if (newGroups == null || newGroups.Length == 0)
			{
				deleteString = "<iq from ='" + AccountName + "' type='set' id='" + GenID() + "'>"
					+ "<query xmlns='jabber:iq:roster'>" + "<item jid='" + buddy.dup + "' "
					+ "subscription='remove'/>" + "</query></iq>";
				GetObj(deleteString);
				return;
			}
			// Listed groups are taken out of the deduplicated existing list. For example, "A,B,C"
			// minus "B" gives "A,C", and removing every group re-sends the item with no groups.
			string[] oldString = ipw200pz.d(buddyq.a(), ",");
			string[] newString = ipw200pz.d(newGroups, ",");
			ipw200g sv = new ipw200g();

			for (int i = 0; i < oldString.Length; i++)
			{
				if (sv.IndexOf(oldString[i]) < 0)
					sv.Add(oldString[i]);
			}

			for (int j = 0; j < newString.Length; j++)
			{
				sv.Remove(newString[j]);
			}
			buddyq.dux = ipw200pz.a((string[])sv.ToArray(typeof(string)), ",");
			addBuddy(buddyq);
		}

		public void SV_Register(string sv_pass)
		{
			// Sends the current user name with the given password to jabber:iq:register and waits
			// for the matching result.
			string SVstringreg = "<iq from='" + AccountName + "' type='set' id='" + GenID() +
				 "'" + ">" + "<query xmlns='jabber:iq:register'>" + "<username>" +
				 jid.c + "</username>" +
				 "<password>" + sv_pass + "</password>" +
				 "</query>" + "</iq>";
			GetObj(SVstringreg);
		}

		/// <summary>
		/// Stores the index and status and, when ij() is true, sends them at once; the index must
		/// stay within 0..4 for SendPresence.
		/// </summary>
		public void InitAccount (int index, string status)
		{
			accountIndex = index;
			accountStatus = status;
			if (ij())
				SendPresence();
		}
		
		public void sendPresenceProbe(string user)
		{
			// A probe asks the server to report the contact's current presence, which arrives
			// through XMPP_Presence.
			Send("<presence type='probe' to='" + ParseUser(user).b + "'/>");
		}

		#endregion
	
		#region communication method
		
		/// <summary>
		/// Starts an outgoing transfer by offering the file with SI, with in-band bytestreams as
		/// the only method. The flow continues in XMPP_SI, which opens the stream when the peer
		/// accepts, then SendNextBlock for each result received. Either LocalFile or a send stream
		/// must be set, or 610 is thrown.
		/// </summary>
		public override void ip(string user)
		{
			if ((localFile == null) || (localFile.Length <= 0))
			{
				if (sendStream == null)
					throw new ipw200p1(610, "LocalFile and SendStream cannot both empty.");
			}
			string to = " to='" + ParseUser(user).b + "'";
			string from = " from='" + AccountName + "'";
			
			// Direction 0 marks outgoing transfers. dur holds the id of the iq currently in flight
			// and dus the session id; FindTransfer looks transfers up by these.
			ipw200lp outF = new ipw200lp(0);
			outF.dur = GenID();
			outF.dus = GenID();
			
			try
		    {
				outF.a(localFile, sendStream, sendStreamName);
		    }
		    catch (IOException e)
		    {
				outF.b(base.an);
				throw new ipw200p1(611, "Cannot send file: " + e.Message);
		    }
			
			// The handler may rename the file or decline. A declined or empty name closes the
			// transfer without sending anything; an empty name throws 611.
			bool[] Accept = new bool[] { true };
			string[] FileName = new string[] { outF.h };
			FireStartTransfer(outF.k, outF.dus, user, FileName, outF.i, outF.cir, Accept);
			outF.h = FileName[0];
			
			if (!Accept[0] || (outF.h == null || outF.h.Length <= 0))
			{
				closeTransfer(outF, null, false, false);
				if (outF.h == null || outF.h.Length <= 0)
					throw new ipw200p1(611, "Cannot send file: filename cannot be empty.");
			    return;
			}
			
			string fileNode = "<file xmlns='http://jabber.org/protocol/si/profile/file-transfer'";
			fileNode += " name='" + Esc(outF.h) + "'";
			if (outF.i != null && outF.i.Length > 0)
				fileNode += " date='" + outF.i + "'";
			fileNode += " size='" + outF.cir + "'/>";
			
			string packet = "<iq type='set' id='" + outF.dur + "'" + to + from + "><si "
				+ "xmlns='http://jabber.org/protocol/si' id='" + outF.dus + "' "
				+ "profile='http://jabber.org/protocol/si/profile/file-transfer'" + ">"
				+ fileNode + "<feature xmlns='http://jabber.org/protocol/feature-neg'><x xmlns='jabber:x:data' type='form'>"
				+ "<field var='stream-method' type='list-single'>"
				+ "<option><value>http://jabber.org/protocol/ibb</value></option></field></x></feature></si></iq>";

			try
			{
				Send(packet);
				// The transfer is listed only after the offer is sent, so a failed send leaves
				// nothing behind.
				lock(s)
				{
					transfers.Add(outF);
				}
			}
			catch(ipw200p1 ex)
			{
				closeTransfer(outF, null, false, false);
				throw ex;
			}	
		}

		/// <summary>
		/// A stream takes precedence over a file: setting a non-null stream clears LocalFile.
		/// </summary>
		public void setCurrentStream(ipw200r fStream, string filename)
		{
			sendStream = fStream;
			sendStreamName = filename;
			if (sendStream != null)
				localFile = "";
		}
		
		public override void im(ipw200r fStream)
		{
			receiveStream = fStream;
		}
		
		public override void d7()
		{
			closeTransfers();
			base.d7();
		}

		/// <summary>
		/// Finishes every active transfer through its b method, then empties the list. No end
		/// events are raised here.
		/// </summary>
		private void closeTransfers()
		{
			for (int i = 0; i < transfers.ad(); i++)
			{
				((ipw200lp)transfers.e(i)).b(base.an);
			}
			transfers.Clear();
		}
		#endregion

		#region private method

		/// <summary>
		/// Records which reply the next GetObj must wait for and sets waitingForReply before the
		/// request is sent, so a fast reply cannot slip past.
		/// </summary>
		private void parseAuthMethods(string[] nodes, string[] namespaces)
		{
			this.expectedNodes = nodes;
			this.expectedNamespaces = namespaces;
			waitingForReply = true;
			fd();
		}

		/// <summary>
		/// Used after an unexpected disconnect. An iq error in the last packet is turned into an
		/// exception by XMPP_IQError.
		/// </summary>
		private void parseWaitReply()
		{
		    packetParser.u("/");
		    if (ParsingValid("iq"))
		    {
			    string parseString = packetParser.j("type");
			    if (ipw200pz.c(parseString, "result"))
			    {
				    return;
			    }
			    else if (ipw200pz.c(parseString, "error"))
			    {
				    XMPP_IQError();
			    }
			}
		}

		/// <summary>
		/// Ids come from the per-stream counter, and each one is also kept in lastId so GetObj can
		/// match the reply to it.
		/// </summary>
		private string GenID()
		{
			byte[] idV = ipw200pz.d(++idCounter);
			return lastId = ipw200pz.g(ipw200pz.a(8, idV));
		}

		private string GenMessageId()
		{
			byte[] idV = ipw200pz.d(++messageIdCounter);
			return lastId = ipw200pz.g(ipw200pz.a(8, idV));
		}

		private void GetObj(string send, string waitNode, string waitNamespace, bool fireError)
		{
			GetObj(send, new string[] { waitNode }, new string[] { waitNamespace }, fireError);
		}

		/// <summary>
		/// Sends the request and pumps fk() while waitingForReply and ij() are both true. If ij()
		/// turns false, the last packet is checked: a stream error is reported first, an iq error
		/// throws, and then either the parsers are reset (fireError) or 601 is thrown.
		/// </summary>
		private void GetObj(string send, string[] waitNodes, string[] waitNamespaces, bool fireError) 
		{
		    lock (s)
			{
				parseAuthMethods(waitNodes, waitNamespaces);
				Send(send);

				while (waitingForReply && ij()) 
				{
					fk();
				}
			}
			
			if (!ij() && waitNodes != StreamErrorNodes && waitNamespaces != StreamErrorNamespaces)
			{
				packetParser.u("/");
				if (ParsingValid("stream:error"))
				    XMPP_StreamError(true);
				else
				    parseWaitReply();
						
				if (fireError)
				    StartNewXMLParsers();
				else
				{
					throw new ipw200p1(601, "Server disconnected.");
				}
			}
			f = 0;
		}

		private void GetObj(string strPacket) 
		{
			GetObj(strPacket, NoReply, NoReply, false);
		}

		/// <summary>
		/// If outgoingParser.h8 throws, nothing is written, because the exception leaves before the
		/// write; h9 runs in either case. Bytes go out only when ij() is true, compressed when a
		/// compressor exists, and each packet is also traced with direction 0.
		/// </summary>
		private void Send(string strPacket) 
		{
			f0();
			lock (s) 
			{
				try
				{
					outgoingParser.h8(strPacket);
				}
				finally
				{
					outgoingParser.h9();
				}
			    if (ij()) 
			    {
						ed(0, strPacket);
						byt = "";
						if (compressor != null) 
						{
							k(compressor.a(this.o.f(strPacket)));
							return;
						} 
						k(this.o.f(strPacket));
			    }
			}
		}

		/// <summary>
		/// Show and status come from accountIndex and accountStatus; the status text is inserted
		/// unescaped.
		/// </summary>
		private void SendPresence()
		{
			Send("<presence><show>" + ShowValues[accountIndex] + "</show><status>" + accountStatus + "</status></presence>");
		}

		/// <summary>
		/// The description is the first child's element name, plus ': ' and any str:text content.
		/// For example, a conflict error with text 'replaced' becomes "conflict: replaced". abort
		/// also calls f0().
		/// </summary>
		private void XMPP_StreamError(bool abort)
		{
			int code = 600;
			string description = "XMPP protocol error.";
			packetParser.u("/");
			if (packetParser.ae().ad() > 0)
			{
				packetParser.u("[1]");
				description = packetParser.aq();
				packetParser.u("..");
			}
			if (packetParser.s("str:text"))
			{
				packetParser.u("str:text");
				description = (description.Length > 0 ? description + ": " : "") + packetParser.aw();
				packetParser.u("..");
			}
			er(new ipw200p1(code, description));
			((ipw200pw)this).g(((ipw200pw)this).p);
			if (abort)
				f0();
		}

		private void XMPP_IQError()
		{
			XMPP_IQError(true);
		}

		/// <summary>
		/// The message is built from the code attribute, or for a cancel error with au() of 1 from
		/// the condition element's name, plus any text. For example, code 404 with text 'gone'
		/// gives "XMPP protocol error (404): gone". With throwError false the error goes to g
		/// instead of being thrown.
		/// </summary>
		private void XMPP_IQError(bool throwError)
		{
			string message = "XMPP protocol error";
			ipw200p1 error = null;
			try
			{
				packetParser.u("error");
				string code = packetParser.j("code");
				string type = packetParser.j("type");
				string text;
				if (code.Length > 0)
				{
					message = message + " (" + code + ")";
				}
				else if (type.Equals("cancel") && packetParser.au() == 1)
				{
					ipw200lf condition = (ipw200lf)packetParser.ae().e(0);
					message = message + " (" + condition.a() + ")";
				}
				if (packetParser.s("text"))
					packetParser.u("text");
				text = packetParser.aw();
				if (text.Length > 0)
					message = message + ": " + text;
				else
					message += ".";
				error = new ipw200p1(600, message);
			}
			catch (ipw200p1 e)
			{
				message = "XML data is invalid: " + ipw200p1.d(e);
				error = new ipw200p1(e, 603, message);
			}
			if (throwError)
				throw error;
			((ipw200pw)this).g(error);
		}

		/// <summary>
		/// Only version 1.0 streams are scanned. Each child feature adds to serverAuthMethods or
		/// compressionMethods or sets a supported flag, and featuresReceived is set in every case
		/// so XMPP_OpenStreams can return.
		/// </summary>
		private void XMPP_Features()
		{
			if (streamVersion >= 1)
			{
				for (int i = 1; i <= packetParser.ae().ad(); i++)
				{
					packetParser.u("[" + i + "]");
					if (ParsingValid("mechanisms", "urn:ietf:params:xml:ns:xmpp-sasl"))
					{
						// SASL mechanisms are stored prefixed with "SASL/" so they compare
						// directly with AuthMethods entries.
						for (int j = 1; j <= packetParser.ae().ad() && !mechanismsParsed; j++)
						{
							packetParser.u("mechanism[" + j + "]");
							serverAuthMethods.Add("SASL/" + packetParser.aw());
							packetParser.u("..");
						}
					}
					else if (ParsingValid("auth", "jabber:iq:auth"))
					{
						serverAuthMethods.Add("AuthIQ/Plaintext");
						serverAuthMethods.Add("AuthIQ/Digest");
					}
					else if (ParsingValid("bind", "urn:ietf:params:xml:ns:xmpp-bind"))
					{
						bindSupported = true;
					}
					else if (ParsingValid("session", "urn:ietf:params:xml:ns:xmpp-session"))
					{
						sessionSupported = true;
					}
					else if (ParsingValid("starttls", "urn:ietf:params:xml:ns:xmpp-tls"))
					{
						// A server requiring TLS fails the login with 605 when df() is false or
						// de() is 3. TLS counts as supported only when df() is true.
						if (packetParser.s("required"))
						{
							if (!df())
								throw new ipw200p1(605, "TLS required but component is operating in plaintext mode.");
							if (de() == 3)
								throw new ipw200p1(605, "TLS required but SSL has been disabled.");
						}
						if (df())
							tlsSupported = true;
					}
					else if (ParsingValid("compression", "http://jabber.org/features/compress"))
					{
						for (int j = 1; j <= packetParser.ae().ad(); j++)
						{
							packetParser.u("method[" + j + "]");
							compressionMethods.Add(packetParser.aw());
							packetParser.u("..");
						}
					}
					packetParser.u("..");
				}
			}
			featuresReceived = true;
		}

		private bool ParsingValid(string nodeName)
		{
			return ParsingValid(nodeName, "");
		}

		/// <summary>
		/// Checks packetParser's current element name and, only when a namespace is given, its
		/// namespace too.
		/// </summary>
		private bool ParsingValid(string nodeName, string nameSpace)
		{
			if (nameSpace.Length > 0 && !packetParser.@as().Equals(nameSpace))
				return false;
			return packetParser.aq().Equals(nodeName);
		}

		private bool InNamespace(string nameSpace)
		{
			return packetParser.@as().Equals(nameSpace);
		}

		/// <summary>
		/// Waits for 'proceed', runs the TLS handshake through di(), and then must restart the
		/// stream, because the pre-TLS features no longer apply.
		/// </summary>
		private void XMPP_StartTLS()
		{
			GetObj("<starttls xmlns='urn:ietf:params:xml:ns:xmpp-tls'/>", "proceed", "urn:ietf:params:xml:ns:xmpp-tls", false);
			ed(2, "Starting TLS negotiation.");
			di();
			ed(2, "TLS negotiation succeeded. Reopening XML streams.");
			StartNewXMLParsers();
			XMPP_OpenStreams();
		}

		internal override void eo()
		{
			bqz = 3;
		}

		/// <summary>
		/// An error presence is reported through g without throwing. A subscribe, when automatic
		/// responses are on, is answered from the handler's decision: subscribed plus presence, or
		/// unsubscribed.
		/// </summary>
		private void XMPP_Presence()
		{
			string from = packetParser.j("from");
			packetParser.j("to");
			string type = packetParser.j("type");
			if (ipw200pz.c(type, "error"))
			{
				XMPP_IQError(false);
				return;
			}
			if (ipw200pz.c(type, "subscribe") && sendSubscriptionResponse)
			{
				bool[] accept = new bool[1];
				FireSubscriptionRequest(from, accept);
				if (accept[0])
				{
					sendSubscribed(from);
					return;
				}
				sendUnsubscribe(from);
				return;
			}
			// Any type attribute (for example 'unavailable') starts at 0 (offline), no type at 1.
			// A show child overrides the index, and a status child overrides the text. For
			// example, show 'away' with no status gives index 2 and 'Away.'.
			int show = type.Length > 0 ? 0 : 1;
			string status = "";
			for (int count = packetParser.ae().ad(), i = 1; i <= count; i++)
			{
				packetParser.u("[" + i + "]");
				string nodeName = packetParser.aq();
				if (ipw200pz.c(nodeName, "show"))
				{
					string showValue = packetParser.aw();
					for (int j = 0; j < ShowValues.Length; j++)
					{
						if (ipw200pz.c(showValue, ShowValues[j]))
						{
							show = j;
							if (status.Length == 0)
								status = StatusDescriptions[j];
						}
					}
				}
				else if (ipw200pz.c(nodeName, "status"))
				{
					status = packetParser.aw();
				}
				packetParser.u("..");
			}
			if (status.Length == 0)
				status = StatusDescriptions[show];
			FirePresence(from, show, status);
		}

		/// <summary>
		/// An unknown or missing type counts as index 0, 'normal'. Error messages (index 4) raise
		/// FireError and are delivered as messages only when their code is listed in FireAsMessage.
		/// </summary>
		private void XMPP_Message()
		{
			string from = packetParser.j("from");
			string to = packetParser.j("to");
			string id = packetParser.j("id");
			string typeName = packetParser.j("type");
			int type = 0;
			for (int i = 0; i < MessageTypes.Length; i++)
			{
				if (ipw200pz.c(typeName, MessageTypes[i]))
				{
					type = i;
					break;
				}
			}
			string errorCode = "";
			if (type == 4)
			{
				packetParser.u("error");
				int code = 700;
				try
				{
					// A code that is not a number leaves the default 700.
					code = int.Parse(packetParser.j("code"));
				}
				catch (FormatException)
				{
				}
				string description = packetParser.ap();
				FireError(code, description);
				errorCode = "," + code + ",";
			}
			// The comma wrapping makes the lookup exact. For example, code 503 searches ",503," in
			// ",404,503," and matches, while code 50 searches ",50," and does not.
			if (type != 4 || (errorCode.Length > 0 && fireAsMessage.IndexOf(errorCode) >= 0))
			{
				string subject = "";
				string thread = "";
				string body = "";
				string html = "";
				ipw200q other = new ipw200q();
				for (int count = packetParser.ae().ad(), i = 1; i <= count; i++)
				{
					// An absolute path is used because the error branch above may have moved the
					// parser into the error element.
					packetParser.u("/message/[" + i + "]");
					string nodeName = packetParser.aq();
					if (ipw200pz.c(nodeName, "body"))
					{
						body = packetParser.aw();
					}
					else if (ipw200pz.c(nodeName, "thread"))
					{
						thread = packetParser.aw();
					}
					else if (ipw200pz.c(nodeName, "html"))
					{
						html = packetParser.ao();
					}
					else if (ipw200pz.c(nodeName, "subject"))
					{
						subject = packetParser.aw();
					}
					else if (deliveryReceipts && ParsingValid("received", "urn:xmpp:receipts"))
					{
						deliveryReceiptId = packetParser.j("id");
					}
					else if (deliveryReceipts && ParsingValid("request", "urn:xmpp:receipts"))
					{
						// A receipt request is answered at once with to and from swapped and the
						// original id echoed.
						Send("<message from='" + Esc(to) + "' to='" + Esc(from) + "' id='XMPPMessage" + GenMessageId() + "'><received xmlns='urn:xmpp:receipts' id='" + Esc(id) + "'/></message>");
					}
					else if (ParsingValid("delay", "urn:xmpp:delay"))
					{
						messageDelayTimestamp = packetParser.j("stamp");
					}
					else
					{
						other.a(packetParser.ao());
					}
				}
				// MessageXml, MessageDeliveryReceiptId and MessageDelayTimestamp hold values only
				// while FireMessageIn runs; they are cleared right after it returns.
				lock (s)
				{
					messageXml = byt;
					FireMessageIn(id, from, type, subject, thread, body, html, other.c());
					messageXml = "";
					deliveryReceiptId = "";
					messageDelayTimestamp = "";
				}
			}
		}

		/// <summary>
		/// Raises FireIQ first; if the handler marks the iq handled, nothing else is done.
		/// Otherwise the first child decides the handler, and a set iq that nobody answered gets an
		/// empty result.
		/// </summary>
		private void XMPP_IQ()
		{
			string id = packetParser.j("id");
			string type = packetParser.j("type");
			string from = packetParser.j("from");
			bool[] handled = new bool[1];
			FireIQ(byt, id, from, type, handled);
			if (handled[0])
				return;

			// An error reply ends any transfer waiting on that id without sending an IBB close,
			// then XMPP_IQError throws, which ends handling of this packet.
			if (ipw200pz.c(type, "error"))
			{
				closeTransfer(FindTransfer(id, false, -1), from, false, false, false);
				XMPP_IQError();
			}
			bool answered = false;
			try
			{
				if (packetParser.ae().ad() > 0)
				{
					packetParser.u("[1]");
					if (ParsingValid("query", "jabber:iq:roster"))
					{
						XMPP_Roster(type);
					}
					else if (ParsingValid("query", "jabber:iq:register"))
					{
						parseFields();
					}
					else if (ParsingValid("bind", "urn:ietf:params:xml:ns:xmpp-bind"))
					{
						packetParser.u("jid");
						ParseUser(packetParser.aw(), "", "");
					}
					else if (ParsingValid("query", "http://jabber.org/protocol/disco#info"))
					{
						XMPP_DiscoInfo(id, type, from);
					}
					else if (ParsingValid("ping", "urn:xmpp:ping"))
					{
						answered = true;
						Send("<iq from='" + AccountName + "' to='" + Esc(from.Length > 0 ? from : ServerName()) + "' id='" + Esc(id) + "' type='result'/>");
					}
					else if (ParsingValid("si", "http://jabber.org/protocol/si"))
					{
						answered = true;
						XMPP_SI(id, type, from);
					}
					else if (InNamespace("http://jabber.org/protocol/ibb"))
					{
						answered = true;
						XMPP_IBB(id, from);
					}
				}
			}
			catch (Exception)
			{
				// Any failure while handling is answered with an error iq when the request was a
				// set with an id. Other exceptions are dropped.
				if (ipw200pz.c(type, "set") && id.Length > 0)
					Send("<iq from='" + AccountName + "' to='" + ServerName() + "' id='" + Esc(id) + "' type='error'/>");
				return;
			}
			// A result no handler consumed may acknowledge an outgoing transfer step (the IBB open
			// or a data block); it triggers the next block.
			if (ipw200pz.c(type, "result"))
			{
				if (!answered)
				{
					ipw200lp transfer = FindTransfer(id, false, 0);
					if (transfer != null)
						SendNextBlock(transfer, from);
				}
				return;
			}
			if (!answered && ipw200pz.c(type, "set") && id.Length > 0)
				Send("<iq from='" + AccountName + "' to='" + ServerName() + "' id='" + Esc(id) + "' type='result'/>");
		}

		/// <summary>
		/// Reads up to blockSize bytes. Each block gets a fresh iq id in dur so its result leads to
		/// the next block, and the sequence number in transfer.j increases by one per block. A read
		/// of 0 or less closes the transfer as successful; a read error closes it and fires 611.
		/// </summary>
		private void SendNextBlock(ipw200lp transfer, string to)
		{
			byte[] buffer = new byte[blockSize];
			try
			{
				int read = transfer.b(buffer);
				if (read > 0)
				{
					bool[] cancel = new bool[1];
					FireTransfer(transfer.k, transfer.dus, transfer.h, transfer.g, transfer.a(), ipw200pw.bie, cancel);
					if (cancel[0])
					{
						closeTransfer(transfer, to, false, true);
						return;
					}
					transfer.dur = GenID();
					string packet = "<iq from='" + AccountName + "' to='" + Esc(to.Length > 0 ? to : ServerName())
						+ "' id='" + transfer.dur + "' type='set'><data xmlns='http://jabber.org/protocol/ibb' sid='"
						+ transfer.dus + "' seq='" + transfer.j + "'>" + ipw200pz.g(ipw200pz.b(buffer, 0, read, false))
						+ "</data></iq>";
					transfer.j++;
					Send(packet);
				}
				else
				{
					closeTransfer(transfer, to, true, true);
				}
			}
			catch (IOException e)
			{
				closeTransfer(transfer, to, false, true);
				FireError(611, "Read file error: " + ipw200p1.d(e));
			}
		}

		private void XMPP_IBB(string id, string from)
		{
			if (from == null || from.Length <= 0)
				from = ServerName();
			// Incoming IBB packets find their transfer by session id among incoming transfers
			// (direction 1); an unknown session fires 612 and replies item-not-found.
			ipw200lp transfer = FindTransfer(packetParser.j("sid"), true, 1);
			if (transfer == null)
			{
				FireError(612, "XMPP file transfer protocol error: Unknown file transfer session.");
				SendIQError(id, from, "item-not-found");
				return;
			}
			if (ParsingValid("open"))
			{
				try
				{
					// On 'open' the target file or stream is set up with the Overwrite setting. A
					// failure rejects with not-acceptable and closes the transfer.
					transfer.a(receiveFile, receiveStream, overwrite);
				}
				catch (ipw200p1 e)
				{
					SendIQError(id, from, "not-acceptable");
					closeTransfer(transfer, from, false, false);
					FireError(e.a(), e.b());
					return;
				}
			}
			else if (ParsingValid("data"))
			{
				// Data is decoded and reported with the running byte total before being written;
				// cancel or a write error rejects the packet and closes the transfer.
				byte[] data = ipw200pz.q(packetParser.aw());
				bool[] cancel = new bool[1];
				FireTransfer(transfer.k, transfer.dus, transfer.h, transfer.g + data.Length,
					((ipw200h1)transfer).b(transfer.g + data.Length), transfer.c == null ? data : ipw200pw.bie, cancel);
				if (cancel[0])
				{
					SendIQError(id, from, "not-acceptable");
					closeTransfer(transfer, from, false, false);
					return;
				}
				try
				{
					transfer.a(data);
				}
				catch (IOException e)
				{
					SendIQError(id, from, "not-acceptable");
					closeTransfer(transfer, from, false, false);
					FireError(611, "Write file error: " + ipw200p1.d(e));
					return;
				}
			}
			else if (ParsingValid("close"))
			{
				closeTransfer(transfer, from, true, true);
			}
			// Every IBB packet handled without error, including open and close, is acknowledged
			// with an empty result.
			Send("<iq from='" + AccountName + "' to='" + Esc(from) + "' id='" + Esc(id) + "' type='result'/>");
		}

		private void closeTransfer(ipw200lp transfer, string to, bool success, bool throwError)
		{
			closeTransfer(transfer, to, success, throwError, true);
		}

		/// <summary>
		/// When transfer.l is true, meaning XMPP_SI sent an IBB open, it is cleared and, if
		/// sendClose, a close packet is sent; send failures are ignored here. The end event then
		/// reports success only if no IOException occurred and the byte count g reached the size
		/// cir. For example, 8192 of 10000 bytes reports false.
		/// </summary>
		private void closeTransfer(ipw200lp transfer, string to, bool success, bool throwError, bool sendClose)
		{
			if (transfer == null)
				return;
			try
			{
				if (transfer.l)
				{
					transfer.l = false;
					transfer.dur = GenID();
					if (sendClose)
					{
						string packet = "<iq from='" + AccountName + "' to='" + Esc(to.Length > 0 ? to : ServerName())
							+ "' id='" + transfer.dur + "' type='set'><close xmlns='http://jabber.org/protocol/ibb' sid='"
							+ transfer.dus + "'/></iq>";
						Send(packet);
					}
				}
			}
			catch (ipw200p1)
			{
			}
			try
			{
				transfer.a(base.an);
			}
			catch (IOException e)
			{
				success = false;
				if (throwError)
					throw new ipw200p1(e);
			}
			finally
			{
				FireEndTransfer(transfer.k, transfer.dus, transfer.h, success && !(transfer.g < transfer.cir));
				lock (s)
				{
					if (transfers.Contains(transfer))
						transfers.c3(transfer);
				}
			}
		}

		/// <summary>
		/// bySession compares the session id dus, otherwise the pending iq id dur; direction -1
		/// accepts both directions.
		/// </summary>
		private ipw200lp FindTransfer(string id, bool bySession, int direction)
		{
			for (int i = 0; i < transfers.ad(); i++)
			{
				ipw200lp transfer = (ipw200lp)transfers.e(i);
				if (!bySession && transfer.dur.Equals(id))
				{
					if (direction == -1 || transfer.k == direction)
						return transfer;
				}
				if (bySession && transfer.dus.Equals(id))
				{
					if (direction == -1 || transfer.k == direction)
						return transfer;
				}
			}
			return null;
		}

		/// <summary>
		/// Handles both sides of the SI handshake. A set is an incoming offer to accept or reject;
		/// a result is the peer accepting this client's offer, which is followed by the IBB open.
		/// </summary>
		private void XMPP_SI(string id, string type, string from)
		{
			if (from == null || from.Length <= 0)
				from = ServerName();
			ipw200lp transfer = null;
			string packet = "";
			if (ipw200pz.c(type, "set"))
			{
				transfer = new ipw200lp(1);
				transfer.dus = packetParser.j("id");
				if (!packetParser.v("/iq/si/file"))
				{
					SendIQError(id, from, "");
					return;
				}
				packetParser.s("/iq/si/file/range");
				transfer.h = packetParser.j("name");
				transfer.i = packetParser.j("date");
				transfer.dur = id;
				// The offer must have a file element and a stream-method field mentioning IBB;
				// otherwise an error is sent and nothing is listed.
				transfer.cir = ipw200pz.k(packetParser.j("size"));
				if (!packetParser.v("/iq/si/feature/x/field"))
				{
					FireError(611, "XMPP file transfer protocol error: Miss field element.");
					SendIQError(id, from, "");
					return;
				}
				if (packetParser.ao().IndexOf("http://jabber.org/protocol/ibb") < 0)
				{
					FireError(611, "XMPP file transfer protocol error: Cannot found IBB protocol.");
					SendIQError(id, from, "service-unavailable");
					return;
				}
				string[] fileName = new string[] { transfer.h };
				bool[] accept = new bool[] { true };
				FireStartTransfer(transfer.k, transfer.dus, from, fileName, transfer.i, transfer.cir, accept);
				transfer.h = fileName[0];
				// Declining, or a handler that blanks the name, replies not-acceptable; a blank
				// name also throws 611.
				if (!accept[0] || transfer.h == null || transfer.h.Length <= 0)
				{
					SendIQError(id, from, "not-acceptable");
					closeTransfer(transfer, from, false, false);
					if (transfer.h == null || transfer.h.Length <= 0)
						throw new ipw200p1(611, "Cannot send file: filename cannot be empty.");
					return;
				}
				packet = "<iq type='result' id='" + Esc(id) + "' to='" + Esc(from) + "' from='" + AccountName
					+ "'><si xmlns='http://jabber.org/protocol/si'><feature xmlns='http://jabber.org/protocol/feature-neg'>"
					+ "<x xmlns='jabber:x:data' type='submit'><field var='stream-method'><value>http://jabber.org/protocol/ibb</value>"
					+ "</field></x></feature></si></iq>";
				Send(packet);
				lock (s)
				{
					transfers.Add(transfer);
				}
			}
			else if (ipw200pz.c(type, "result"))
			{
				// The result is matched by the offer's iq id among outgoing transfers. Peers that
				// did not choose IBB get service-unavailable, and the transfer is closed.
				transfer = FindTransfer(id, false, 0);
				if (transfer == null)
				{
					FireError(612, "XMPP file transfer protocol error: Unknown file transfer session.");
					SendIQError(id, from, "item-not-found");
					return;
				}
				if (!packetParser.v("/iq/si/feature/x/field") || packetParser.ao().IndexOf("http://jabber.org/protocol/ibb") < 0)
				{
					SendIQError(id, from, "service-unavailable");
					FireError(611, "Unsupported file transfer protocol.");
					closeTransfer(transfer, from, false, true);
					return;
				}
				transfer.dur = GenID();
				packet = "<iq type='set' id='" + transfer.dur + "' to='" + Esc(from) + "' from='" + AccountName
					+ "'><open xmlns='http://jabber.org/protocol/ibb' sid='" + transfer.dus + "' block-size='"
					+ blockSize + "'/></iq>";
				Send(packet);
				// Set after the IBB open is sent, so closeTransfer knows a close packet is needed.
				transfer.l = true;
			}
		}

		/// <summary>
		/// The condition is used as the element name inside a cancel error; an empty condition
		/// sends an error iq with no error child.
		/// </summary>
		private void SendIQError(string id, string to, string condition)
		{
			string packet = "<iq from='" + AccountName + "' to='" + Esc(to) + "' id='" + Esc(id) + "' type='error'>";
			if (condition != null && condition.Length > 0)
			{
				packet += "<error type='cancel'><";
				packet += condition;
				packet += " xmlns='urn:ietf:params:xml:ns:xmpp-stanzas'/></error>";
			}
			packet += "</iq>";
			Send(packet);
		}

		private void XMPP_DiscoInfo(string id, string type, string from)
		{
			// Only get requests are answered. Receipts are advertised only when they are enabled.
			if (ipw200pz.c(type, "get"))
			{
				string packet = "<iq type='result' id='" + Esc(id) + "' to='" + Esc(from.Length > 0 ? from : ServerName())
					+ "' from='" + AccountName + "'><query xmlns='http://jabber.org/protocol/disco#info'>"
					+ "<feature var='http://jabber.org/protocol/disco#info'/>"
					+ "<feature var='http://jabber.org/protocol/si/profile/file-transfer'/>"
					+ "<feature var='http://jabber.org/protocol/ibb'/><feature var='urn:xmpp:jingle:1'/>";
				if (deliveryReceipts)
					packet += "<feature var='urn:xmpp:receipts'/>";
				packet += "</query></iq>";
				Send(packet);
			}
		}

		/// <summary>
		/// A result replaces the whole list, while a set (a server push) updates single entries.
		/// FireSync runs in both cases.
		/// </summary>
		private void XMPP_Roster(string type)
		{
			int count = packetParser.ae().ad();
			if (ipw200pz.c(type, "result"))
				buddies.Clear();
			for (int i = 0; i < count; i++)
			{
				ipw200lq buddy = ParseRosterItem(i);
				if (ipw200pz.c(type, "result"))
					buddies.Add(buddy);
				else if (ipw200pz.c(type, "set"))
					UpdateBuddy(buddy);
			}
			FireSync();
		}

		private ipw200lq ParseRosterItem(int index)
		{
			ipw200lq buddy = new ipw200lq(this);
			// The index is 0-based and converted to the parser's 1-based [n] form. Anything but an
			// item element fails with 603.
			packetParser.u("[" + (index + 1) + "]");
			if (!ParsingValid("item"))
			{
				string strLog = "XML data is invalid: expected \"item\" tag but found \"" + packetParser.aq() + "\".";
				throw new ipw200p1(603, strLog);
			}
			buddy.dut = ParseUser(packetParser.j("jid"));
			buddy.duu = packetParser.j("name");
			buddy.f = packetParser.j("ask");
			buddy.duv = packetParser.j("nickname");
			string subscription = packetParser.j("subscription");
			// An unrecognized subscription value leaves the buddy's default index.
			for (int i = 0; i < SubscriptionTypes.Length; i++)
			{
				if (ipw200pz.c(subscription, SubscriptionTypes[i]))
					buddy.duw = i;
			}
			int groupCount = packetParser.ae().ad();
			for (int i = 1; i <= groupCount; i++)
			{
				packetParser.u("[" + i + "]");
				if (!ParsingValid("group"))
				{
					string strLog = "XML data is invalid: expected \"group\" tag but found \"" + packetParser.aq() + "\".";
					throw new ipw200p1(603, strLog);
				}
				// Groups are joined with commas in document order, the same format addBuddy
				// splits.
				buddy.dux = buddy.dux + (i > 1 ? "," : "") + packetParser.aw();
				packetParser.u("..");
			}
			packetParser.u("..");
			return buddy;
		}

		/// <summary>
		/// A non-remove update overwrites the matching entry, or appends a placeholder first when
		/// none matches; FireBuddyUpdate gets the index. For a remove, the stored entry is updated
		/// and the event fires before c4(index) runs. A remove for an unknown buddy is ignored.
		/// </summary>
		private void UpdateBuddy(ipw200lq buddy)
		{
			int index = 0;
			for (; index < BuddyCount; index++)
			{
				if (GetBuddies(index).Equals(buddy))
					break;
			}
			if (buddy.duw != 4)
			{
				if (index == BuddyCount)
					buddies.Add(new ipw200lq(this));
				SetBuddies(index, buddy);
				FireBuddyUpdate(index);
				return;
			}
			if (index == buddies.ad())
				return;
			SetBuddies(index, buddy);
			FireBuddyUpdate(index);
			buddies.c4(index);
		}

		/// <summary>
		/// Built from the streamId received in StreamStart followed by the password, so the digest
		/// changes with every stream.
		/// </summary>
		private string AuthDigest()
		{
			byte[] digest = ipw200pz.h(streamId + password);
			digest = ipw200pz.a(7, digest);
			digest = ipw200pz.a(8, digest);
			return ipw200pz.g(digest);
		}

		/// <summary>
		/// Incoming bytes are decompressed first when a compressor exists, then decoded and fed to
		/// incomingParser; parse failures go to er.
		/// </summary>
		public override void ez(byte[] data, bool isLast)
		{
			try
			{
				if (compressor != null)
					data = compressor.b(data, 0, data.Length);
				incomingParser.h8(this.o.a(data));
			}
			catch (ipw200p1 e)
			{
				er(e);
			}
		}

		/// <summary>
		/// A version other than "1.0" means no features will follow, so legacy IQ auth is assumed
		/// and featuresReceived is set here to release XMPP_OpenStreams.
		/// </summary>
		public void StreamStart(string strPacket)
		{
			ed(1, strPacket);
			streamId = incomingParser.j("id");
			if (incomingParser.j("version").Equals("1.0"))
			{
				streamVersion = 1;
			}
			else
			{
				serverAuthMethods.Add("AuthIQ/Plaintext");
				serverAuthMethods.Add("AuthIQ/Digest");
				featuresReceived = true;
			}
			streamStarted = true;
		}

		public void StreamEnded(string strPacket)
		{
			ed(1, strPacket);
			XMPP_CloseStreams();
		}

		/// <summary>
		/// Every received top-level element passes through here. It is stored in byt, loaded into
		/// packetParser and checked against the pending GetObj wait, then dispatched by element
		/// name.
		/// </summary>
		public void PacketReceived(string strPacket) 
		{
			byt = strPacket;
			ed(1, strPacket);
			
			packetParser.b(strPacket, true);
			
			string nodeName = packetParser.aq();
			string rootName = packetParser.av();
			string inNamespace = packetParser.@as();

			bool isValid = false;
			// With expected nodes, a packet is accepted when its namespace and name match a pair
			// at the same index. For example, a SASL 'challenge' matches DigestReplyNodes at index
			// 1. With NoReply, an iq is accepted only as a result carrying lastId, while any
			// non-iq element ends the wait.
			if (waitingForReply) 
			{
			    if ((expectedNodes != null && expectedNodes.Length != 0)
						|| (expectedNamespaces != null && expectedNamespaces.Length != 0)) {
						for (int i = 0; (i < expectedNamespaces.Length) && !isValid; i++) 
						{
							if (ipw200pz.c(inNamespace, expectedNamespaces[i])) 
							{
								isValid = ipw200pz.c(nodeName, expectedNodes[i]);
							}
						}
			    }
			    else 
			    {
					packetParser.u("/");
					if (ParsingValid("iq")) 
					{
						string idd = packetParser.j("id");
						string type = packetParser.j("type");
						isValid = ipw200pz.c(idd, lastId) 
								&& ipw200pz.c(type, "result");
					} 
					else 
					{
						isValid = true;
					}
			    }
			} 

			try 
			{
				if (ipw200pz.c(nodeName, "stream:features")) 
				{
					XMPP_Features();
				} 
				else if (ipw200pz.c(nodeName, "presence")) 
				{
					XMPP_Presence();
				} 
				else if (ipw200pz.c(nodeName, "message")) 
				{
					XMPP_Message();
				} 
				else if (ipw200pz.c(nodeName, "iq")) 
				{
					XMPP_IQ();
				} 
				else if (ipw200pz.c(nodeName, "stream:error") 
					&& (!isValid)) 
				{
					// A stream error that GetObj was waiting for is not reported here; the caller
					// handles it instead.
					XMPP_StreamError(false);
				} 
				else if (ipw200pz.c(rootName, "stream:stream")) 
				{
					// Any other element directly under stream:stream is reported as 603.
					String strLog = "XML data is invalid: encountered unknown" 
					+ " root element tag \"" + packetParser.aq() + "\".";
					er(new ipw200p1(603, strLog));
				}
			} 
			catch (ipw200p1 e) 
			{
				// Errors while handling the awaited reply go to er; errors in other packets go to
				// g.
				if (isValid) 
				{
					er(e);
				} 
				else 
				{
					((ipw200pw)this).g(e);
				}
			}

			// The wait is cleared only after the handler ran, so GetObj resumes with the reply's
			// effects already applied.
			if (waitingForReply && isValid) {
				expectedNodes = expectedNamespaces = null;
				waitingForReply = false;
			}

			// Called on the shared lock object s after each packet, waiting or not.
			ipw200p2.a(s);
		}

		public void FireBuddyUpdate(int buddyIndex)
		{
			if (events != null)
				events.FireBuddyUpdate(buddyIndex);
		}

		public override void c9(string status, int info, string statusDescription, string actionURL)
		{
		    if (events != null)
			events.FireConnectionStatus(status, info, statusDescription);
		}

		/// <summary>
		/// Nonzero codes always reach FireConnected; zero codes go through connectMode. For
		/// example, for implicit SSL (mode 1), the first zero moves to 2 and is swallowed, and the
		/// next moves to 3 and fires. For plain connections (mode 0), the first zero fires. Once at
		/// 3, later zeros are swallowed.
		/// </summary>
		public override void da(int errorCode, string description)
		{
		    if (errorCode == 0)
		    {
			switch (connectMode)
			{
			    case 0:
					connectMode = 3;
					break;
			    case 2:
					connectMode = 3;
					break;
			    case 1:
					connectMode = 2;
					return;
			    case 3:
					return;
			}
		    }

		    if (events != null)
			events.FireConnected(errorCode, description);
		}

		public override void dh(int errorCode, string description)
		{
			if (compressor != null)
			{
				compressor.a();
				compressor = null;
			}

			if (events != null)
			    events.FireDisconnected(errorCode, description);
		}

		public override void dv()
		{
		    if (events != null)
			events.FireReadyToSend();
		}
		
		public override void FireError(int errCode, string description)
		{
			if (events != null)
				events.FireError(errCode, description);
		}

		public void FireMessageIn(string messageId, string fromAddress, int type,
						  string subject, string thread, string body,
						  string html, string other)
		{
			if (events != null)
			{
				// The address is split into the same c, d and e parts that UserName, Host and
				// Resource read from jid.
				ipw200ln p = new ipw200ln(fromAddress);
				events.FireMessageIn(messageId, p.c, p.d, p.e,
					type, subject, thread, body, html, other);
			}
		}

		public override void ed(int direction, string data) 
		{
			if (events != null)
				events.FirePITrail(direction, data);
		}

		public void FireIQ(string iq, string id, string fromAddress, string type, bool[] handled) 
		{
			if (events != null)
				events.FireIQ(iq, id, fromAddress, type, handled);
		}

		public void FireSync()
		{
			if (events != null)
				events.FireSync();
		}

		public void FirePresence(string fromAddress, int showType, string status)
		{
			if (events != null)
			{
				ipw200ln p = new ipw200ln(fromAddress);
				events.FirePresence(p.c, p.d, p.e, showType, status);
			}
		}

		public void FireSubscriptionRequest(string fromAddress, bool[] accept)
		{
			if (events != null)
			{
				ipw200ln p = new ipw200ln(fromAddress);
				events.FireSubscriptionRequest(p.c, p.d, accept);
			}
		}

		public void FireStartTransfer(int direction, string packetID, 
					      string fromAddress, string[] filename,
					      string fileDesc, long size, bool[] accept)
		{
			if (events != null)
			{
				ipw200ln p = new ipw200ln(fromAddress);
				events.FireStartTransfer(direction, packetID, p.c, p.d, p.e, filename, fileDesc, size, accept);
			}
		}
		
		public void FireTransfer(int direction, string packetID, string fileName, long processed,
					 int length, byte[] data, bool[] cancel)
		{
			if (events != null)
				events.FireTransfer(direction, packetID, fileName, processed, length, data,  cancel);
		}

		public void FireEndTransfer(int direction, String packetID, String fileName,
					    bool success)
		{
			if (events != null)
				events.FireEndTransfer(direction, packetID, fileName, success);
		}

		// parser events

		private string Esc(string ds)
		{
			// Replaces the five XML-special characters with entities, so the text is safe inside
			// attributes quoted with either quote style.
			ipw200q os = new ipw200q();
			for (int i = 0; i < ds.Length; i++)
			{
				char c = ds[i];	
				switch (c)
				{	
				    case '<': os.a("&lt;");  continue;
				    case '>': os.a("&gt;");  continue;
				    case '\'': os.a("&apos;"); continue;
				    case '"':  os.a("&quot;"); continue;
				    case '&':  os.a("&amp;");  continue;
				}
				os.a(c);
			}
			return os.c();
		}

		/// <summary>
		/// The buffers stay null until MessageHtml parsing first creates them; these helpers make
		/// appends a no-op until then.
		/// </summary>
		private static void Append(ipw200q buffer, string text)
		{
			if (buffer != null)
				buffer.a(text);
		}

		private static void Append(ipw200q buffer, char c)
		{
			if (buffer != null)
				buffer.a(c);
		}

		public void FireCharacters(string text)
		{
			bool lastWasSpace = false;
			// Whitespace collapsing continues from the end of messageText; text ending in a space
			// or newline suppresses a leading space.
			if (messageText.Length > 0)
			{
				char c = messageText[messageText.Length - 1];
				if (c == ' ' || c == '\n')
					lastWasSpace = true;
			}
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];

				switch (c)
				{
				    case '\u0001':
					    Append(plainTextBuffer, '<');
					    lastWasSpace = false;
					    Append(htmlBuffer, "&lt;");
					    continue;
				    case '\u0002':
					    Append(plainTextBuffer, '>');
					    lastWasSpace = false;
					    Append(htmlBuffer, "&gt;");
					    continue;
				    case '\u0003':
					    Append(plainTextBuffer, '&');
					    lastWasSpace = false;
					    Append(htmlBuffer, "&amp;");
					    continue;
				    case '\u0004':
					    Append(plainTextBuffer, ' ');
					    lastWasSpace = true;
					    Append(htmlBuffer, "&nbsp;");
					    continue;
				    case '\u0005':
					    Append(plainTextBuffer, '"');
					    lastWasSpace = false;
					    Append(htmlBuffer, "&quot;");
					    continue;
				    case '\t':
				    case '\n':
				    case '\r':
				    case ' ':
						Append(htmlBuffer, c);
						// HTML keeps whitespace as is. Plain text keeps it only inside PRE;
						// elsewhere a run becomes one space. For example, "a \n  b" becomes "a b".
						if (preformatted)
						{
							Append(plainTextBuffer, c);
						}
						else 
						{
							if (lastWasSpace) continue;
							Append(plainTextBuffer, ' ');
						}
						lastWasSpace = true;
						continue;
				}
				Append(plainTextBuffer, c);
				lastWasSpace = false;
				Append(htmlBuffer, c);
			}
		}

		public void FireStartPrefixMapping(string prefix, string uri)
		{
		}

		public void FireEndPrefixMapping(string prefix)
		{
		}

		/// <summary>
		/// Adds at most one separating space to plain text when messageText does not already end in
		/// a space or newline. HTML receives the whitespace unchanged.
		/// </summary>
		public void FireIgnorableWhitespace(string text)
		{
		    if (messageText.Length > 0)
			{
				char c = messageText[messageText.Length - 1];
				if (c != ' ' && c != '\n')
				    Append(plainTextBuffer, ' ');
			}
			Append(htmlBuffer, text);
		}

		/// <summary>
		/// Other entity names leave value[0] untouched.
		/// </summary>
		public void FireEvalEntity(string entity, string[] value)
		{
			if (ipw200pz.c(entity, "lt"))
			{
				value[0] = "\u0001";
				return;
			}
			if (ipw200pz.c(entity, "gt"))
			{
				value[0] = "\u0002";
				return;
			}
			if (ipw200pz.c(entity, "amp"))
			{
				value[0] = "\u0003";
				return;
			}
			if (ipw200pz.c(entity, "nbsp"))
			{
				value[0] = "\u0004";
				return;
			}
			if (ipw200pz.c(entity, "quot"))
			{
				value[0] = "\u0005";
				return;
			}
		}

		public void FireStartElement(string namespc, string sansPrefix, string element, bool isEmpty)
		{
			// Rebuilds the start tag in htmlBuffer, re-escaping placeholder characters in
			// attribute values. PRE turns on preformatted whitespace until its end tag.
			Append(htmlBuffer, "<" + element);
			if (ipw200pz.c(element, "PRE"))
					preformatted = true;
			for (int i = 0; i < htmlParser.dnx.ad(); i++)
			{
				ipw200lb attr = (ipw200lb)htmlParser.dnx.d(i);
				string qname = attr.a();
				string _value = attr.d();
				Append(htmlBuffer, " " + qname);
				if (_value.Length > 0)
				{
					// Single quotes are used when a double quote occurs after the first character.
					// For example, say "hi" is written as ='say &quot;hi&quot;' once placeholders
					// are re-escaped, and raw quotes stay as they are.
					char _sep = _value.IndexOf("\"") > 0 ? '\'' : '"';
					Append(htmlBuffer, "=" + _sep);
					char[] chars = _value.ToCharArray();
					for (int j = 0; j < chars.Length; j++)
					{
						switch (chars[j])
						{
						    case '\u0001':
							    Append(htmlBuffer, "&lt;");
							    continue;
						    case '\u0002':
							    Append(htmlBuffer, "&gt;");
							    continue;
						    case '\u0003':
							    Append(htmlBuffer, "&amp;");
							    continue;
						    case '\u0004':
							    Append(htmlBuffer, "&nbsp;");
							    continue;
						    case '\u0005':
							    Append(htmlBuffer, "&quot;");
							    continue;
						}
						Append(htmlBuffer, chars[j]);
					}
					Append(htmlBuffer, _sep);
				}
			}
			Append(htmlBuffer, ">");
			// P adds a blank line (two CRLFs) to plain text. The block elements listed add one
			// CRLF. TD, TH, LI, DT and DD add a two-space indent, so LI, DT and DD get both.
			if (ipw200pz.c(element, "P"))
			{
				Append(plainTextBuffer, "\r\n\r\n");
			}
			else if (ipw200pz.c(element, "BR") || ipw200pz.c(element, "LI")
				|| ipw200pz.c(element, "DT") || ipw200pz.c(element, "DD")
				|| ipw200pz.c(element, "UL") || ipw200pz.c(element, "H1")
				|| ipw200pz.c(element, "H2") || ipw200pz.c(element, "H3")
				|| ipw200pz.c(element, "H4") || ipw200pz.c(element, "H5")
				|| ipw200pz.c(element, "H6") || ipw200pz.c(element, "H7")
				|| ipw200pz.c(element, "H8") || ipw200pz.c(element, "H9")
				|| ipw200pz.c(element, "DIV") || ipw200pz.c(element, "OL")
				|| ipw200pz.c(element, "TR"))
			{
				Append(plainTextBuffer, "\r\n");
			}
			if (ipw200pz.c(element, "TD") || ipw200pz.c(element, "TH")
				|| ipw200pz.c(element, "LI") || ipw200pz.c(element, "DT")
				|| ipw200pz.c(element, "DD"))
			{
				Append(plainTextBuffer, "  ");
			}
		}

		public void FireEndElement(string namespc, string sansPrefix, string element, bool isEmpty)
		{
			// Leaving PRE restores whitespace collapsing for later text.
			if (ipw200pz.c(element, "PRE"))
			    preformatted = false;
		    Append(htmlBuffer, "</" + element + ">");
		}

		/// <summary>
		/// Processing instructions, comments, special sections and meta markup are copied into the
		/// HTML output only; plain text gets nothing from them.
		/// </summary>
		public void FirePI(string text)
		{
			Append(htmlBuffer, "<?" + text + ">");
		}

		public void FireComment(string text)
		{
			Append(htmlBuffer, "<!--" + text + "-->");
		}

		public void FireSpecialSection(string sectionID, string text)
		{
			Append(htmlBuffer, "<![ " + sectionID + " [" + text + "]]>");
		}

		public void FireMeta(string text)
		{
			Append(htmlBuffer, "<!" + text + ">");
		}
		#endregion
	}

}
