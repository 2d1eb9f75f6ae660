/*
 * Collects the callback and service contracts used by the library's protocol components. Most
 * public interfaces are event sinks whose Fire or On methods report connection state, protocol
 * traffic, transfer progress and errors. Where a handler must answer, the void method takes an
 * array parameter (bool[] accept, String[] response and the like); the handler writes into it and
 * the caller reads it back. The internal interfaces are plumbing: IRecordAccessor points at an
 * IDataContainer, which is handed an IStreamReader, and the resolver and provider interfaces
 * combine IConnectionProvider, IHopProvider and IResultProvider to return connection handles.
 * CipherMode and ObjectTransform are the only types here that are not interfaces.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
namespace CmsAsn1{
	/// <summary>
	/// Internal contract with one member: GetHandle returns an int handle without exposing the
	/// implementing type.
	/// </summary>
	internal interface IHandleSource {
	int GetHandle();
	}
	/// <summary>
	/// It has exactly the six signatures of IFileEvents, and IFingerEvents adds FireExpand to the
	/// same six.
	/// </summary>
	public interface IFtpTransferEvents:IEventBase{
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireError(int errorCode, String description);
	void FirePITrail(int direction, String message);
	void FireStartTransfer(int direction);
	/// <summary>
	/// Reports counts only, with no payload bytes, unlike the four-argument FireTransfer of
	/// IFtpEvents and the HTTP-style interfaces.
	/// </summary>
	void FireTransfer(int direction, long bytesTransferred, int percentDone);
	void FireEndTransfer(int direction);
	}
	/// <summary>
	/// Article numbers and sizes are long, so they are not limited to the int range.
	/// </summary>
	public interface INewsEvents:IEventBase{
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireGroupList(String group, long firstArticle, long lastArticle, bool canPost);
	void FireGroupOverview(long articleNumber, String subject, String from, String articleDate, String messageId, String references, long articleSize, long articleLines, String otherHeaders);
	void FireGroupSearch(long articleNumber, String header);
	void FireHeader(String field, String value);
	void FirePITrail(int direction, String message);
	void FireStartTransfer(int direction);
	/// <summary>
	/// This is the only FireTransfer here that ends with a bool EOL, so it cannot share an
	/// implementation with the HTTP-style FireTransfer.
	/// </summary>
	void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text, bool EOL);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
	}
	/// <summary>
	/// It has the same twelve signatures as IHttpStatusEvents and IHttpRequestEvents. C# matches
	/// implicit implementations by signature, so one class with these public methods satisfies all
	/// three. Changing a signature in only one of them would force separate methods.
	/// </summary>
	public interface IHttpEvents:IEventBase{
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
	void FireHeader(String field, String value);
	void FireLog(int logLevel, String message, String logType);
	/// <summary>
	/// The method returns void, so the handler's verdict on the redirect reaches the caller through
	/// an element of accept.
	/// </summary>
	void FireRedirect(String location, bool[] accept);
	void FireSetCookie(String name, String value, String expires, String domain, String path, bool secure);
	void FireStartTransfer(int direction);
	void FireStatus(String HTTPVersion, int statusCode, String description);
	void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	}
	/// <summary>
	/// Server events keyed by connectionId. Through ISslEvents it inherits three SSL callbacks that
	/// are keyed the same way, so one identifier covers both plain and TLS events.
	/// </summary>
	public interface ITcpServerEvents:ISslEvents{
	void FireConnected(String connectionId, int statusCode, String description);
	/// <summary>
	/// It is identified by address and port rather than connectionId. The same parameter list
	/// appears as IDataCommands.OnConnectionRequest.
	/// </summary>
	void FireConnectionRequest(String address, int port, bool[] accept);
	void FireDataIn(String connectionId, byte[] text, bool EOL);
	void FireDisconnected(String connectionId, int statusCode, String description);
	/// <summary>
	/// The leading connectionId makes this a different overload from FireError(int, String), so a
	/// class that also implements another event interface needs both methods.
	/// </summary>
	void FireError(String connectionId, int errorCode, String description);
	void FireReadyToSend(String connectionId);
	}
	/// <summary>
	/// Internal; IHostResolver and ITreeProvider inherit it to return an IBufferHandle.
	/// </summary>
	internal interface IResultProvider {
	IBufferHandle GetResult();
	}
	public interface IXmppEvents:IEventBase{
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireConnected(int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireReadyToSend();
	void FireError(int errorCode, String description);
	void FirePITrail(int direction, String pi);
	/// <summary>
	/// The message comes as ten separate values: messageType is an int, and the plain and HTML
	/// bodies are separate strings.
	/// </summary>
	void FireMessageIn(String messageId, String from, String domain, String resource, int messageType, String subject, String messageThread, String messageText, String messageHTML, String other);
	void FirePresence(String user, String domain, String resource, int availability, String status);
	/// <summary>
	/// accept is written by the handler and read by the caller after return.
	/// </summary>
	void FireSubscriptionRequest(String from, String domain, bool[] accept);
	/// <summary>
	/// ignore is an array so the handler's choice is visible to the caller once the call returns.
	/// </summary>
	void FireIQ(String iq, String id, String from, String iqType, bool[] ignore);
	void FireSync();
	void FireBuddyUpdate(int buddyIdx);
	/// <summary>
	/// filename is a String[], so a handler can write a different name for the caller to read,
	/// alongside its accept decision.
	/// </summary>
	void FireStartTransfer(int direction, String fileId, String user, String domain, String resource, String[] filename, String datetime, long size, bool[] accept);
	/// <summary>
	/// cancel lets the handler stop an ongoing transfer by setting an element that the caller reads
	/// back.
	/// </summary>
	void FireTransfer(int direction, String fileId, String filename, long bytesTransferred, int percentDone, byte[] text, bool[] cancel);
	/// <summary>
	/// success tells the handler how the transfer identified by fileId ended.
	/// </summary>
	void FireEndTransfer(int direction, String fileId, String filename, bool success);
	}
	/// <summary>
	/// Three fixed IConnectionHandle slots, reached through IConnectionProvider.GetConnections.
	/// With no count or indexer, a fourth slot would need a new member here and in every
	/// implementer.
	/// </summary>
	internal interface IConnectionSet {
	IConnectionHandle GetPrimaryConnection();
	IConnectionHandle GetSecondaryConnection();
	IConnectionHandle GetTertiaryConnection();
	}
	/// <summary>
	/// Internal output sink. Write uses an offset and count window into buffer, and IsClosed
	/// reports state after Close.
	/// </summary>
	internal interface IStreamSink {
	void SetEnabled(bool enabled);
	void Write(byte[] buffer, int offset, int count);
	/// <summary>
	/// Takes an int, so it cannot set a length beyond int.MaxValue, whereas ISizeSource.GetSize
	/// returns a long.
	/// </summary>
	void SetLength(int length);
	void Flush();
	void Close();
	void WriteLine(String text);
	bool Matches(String text);
	void Reset();
	bool IsClosed();
	}
	internal interface ISizeSource {
	long GetSize();
	}
	/// <summary>
	/// Internal; length is passed separately from data, so data.Length need not equal the count of
	/// meaningful bytes.
	/// </summary>
	internal interface IDataSink {
	void OnData(int direction, int code, byte[] data, int length, String text);
	void OnError(int errorCode, String description);
	void OnComplete();
	}
	/// <summary>
	/// Server-side mailbox handlers keyed by connectionId, extending ISslEvents. Ten of its 21
	/// members take int[] resultCode and String[] resultText. They return void, so a handler
	/// reports its outcome by writing those arrays for the caller to read.
	/// </summary>
	public interface IDataCommands:ISslEvents{
	void OnConnected(String connectionId, int statusCode, String description);
	/// <summary>
	/// The order here is statusCode, then connectionEvent, which is the reverse of
	/// FireConnectionStatus elsewhere. The int and String cannot be swapped by mistake, but
	/// connectionEvent and description are both strings and would compile swapped.
	/// </summary>
	void OnConnectionStatus(String connectionId, int statusCode, String connectionEvent, String description);
	void OnDisconnected(String connectionId, int statusCode, String description);
	/// <summary>
	/// response is the handler's output slot, read by the caller after return.
	/// </summary>
	void OnUserAuthRequest(String connectionId, String user, String password, String[] response);
	void OnMailboxCommand(String connectionId, String mailbox, String arguments, bool flag, int[] resultCode, String[] resultText);
	void OnSelectMailbox(String connectionId, String mailbox, bool readOnly, int[] resultCode, String[] resultText);
	void OnListMailboxes(String connectionId, String reference, String mailbox, bool subscribed, String[] mailboxes, String[] flags, int[] resultCode, String[] resultText);
	void OnCreateMailbox(String connectionId, String mailbox, bool flag, int[] resultCode, String[] resultText);
	void OnDeleteMailbox(String connectionId, String mailbox, bool flag, int[] resultCode, String[] resultText);
	void OnFetchMessage(String connectionId, String messageSet, long size, bool useUid, String[] items, int[] resultCode, String[] resultText);
	void OnStoreFlags(String connectionId, String messageSet, bool useUid, String[] flags, int[] resultCode, String[] resultText);
	void OnCopyMessage(String connectionId, String messageSet, bool useUid, String[] destination, int[] resultCode, String[] resultText);
	void OnRenameMailbox(String connectionId, String mailbox, String newName, bool flag, int[] resultCode, String[] resultText);
	void OnAppendMessage(String connectionId, String mailbox, long size, bool hasFlags, bool hasDate, bool flag, String[] message, int[] resultCode, String[] resultText);
	/// <summary>
	/// response, responseText and handled are arrays that the handler can write for the caller to
	/// read back.
	/// </summary>
	void OnMessageRequest(String connectionId, String command, int index, String arguments, String text, String[] response, String[] responseText, bool[] handled);
	void OnReadyToSend(String connectionId);
	void OnLogout(String connectionId);
	/// <summary>
	/// Same parameters as ITcpServerEvents.FireConnectionRequest under a different name, so one
	/// method cannot implement both.
	/// </summary>
	void OnConnectionRequest(String address, int port, bool[] accept);
	void OnLog(String connectionId, String message, int logLevel);
	void OnTransfer(String connectionId, String messageId, int direction, long bytesTransferred, byte[] text);
	/// <summary>
	/// It adds connectionId, command and level to code and description, so it is a different
	/// overload from IErrorCommands.OnError.
	/// </summary>
	void OnError(String connectionId, String command, int errorCode, int level, String description);
	}
	/// <summary>
	/// Element names are single strings here. ISaxCommands extends this set, while ISaxEvents is a
	/// separate set whose elements carry namespace, QName and isEmpty.
	/// </summary>
	public interface ISaxContentHandler {
	void FireError(int errorCode, String description);
	void FireCharacters(String text);
	void FireEndElement(String element);
	void FireIgnorableWhitespace(String text);
	void FireStartElement(String element);
	void FireJSON(String text);
	void FireStartDocument();
	void FireEndDocument();
	}
	/// <summary>
	/// OnLine has the same signature as IEmailCommands.OnLine, so one public method can satisfy
	/// both interfaces.
	/// </summary>
	public interface ITextCommands {
	void OnLine(String text, int index, int length, String source, bool[] cancel);
	/// <summary>
	/// bytes is a long and percent is an int.
	/// </summary>
	void OnProgress(String name, long bytes, int percent);
	}
	public interface ISmsEvents:IEventBase{
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireConnected(int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireReadyToSend();
	void FireError(int errorCode, String description);
	/// <summary>
	/// responseErrorCode is the only array here, the handler's way of returning an error code. The
	/// part fields are plain ints passed with each call.
	/// </summary>
	void FireMessageIn(String sourceAddress, String scheduleDeliveryTime, String validityPeriod, String message, int messagePart, int messagePartCount, int messagePartReference, String destinationAddress, int[] responseErrorCode);
	void FireMessageStatus(String messageId, int messageState, int messageError, String finalDate);
	/// <summary>
	/// The raw PDU bytes come with the decoded header fields: commandLength, commandId, status and
	/// sequenceNumber.
	/// </summary>
	void FirePITrail(int direction, byte[] PDU, int commandLength, int commandId, String commandDescription, String commandStatus, int sequenceNumber);
	}
	/// <summary>
	/// Unlike IHttpEvents and similar sets, it does not extend IEventBase.
	/// </summary>
	public interface IDnsEvents {
	void FireError(int errorCode, String description);
	/// <summary>
	/// Each call carries one mail server, with precedence and timeToLive as ints.
	/// </summary>
	void FireResponse(int requestId, String domain, String mailServer, int precedence, int timeToLive, int statusCode, String description, bool authoritative);
	}
	/// <summary>
	/// All eleven members reappear with identical signatures in IMailSink, so an IMailSink
	/// implementation can also be declared as IMailCommands without extra methods.
	/// </summary>
	public interface IMailCommands {
	void OnHelo(String domain);
	void OnMailFrom(String sender);
	void OnRecipient(String address, String name, String options, bool accepted);
	void OnData(String text);
	void OnVerify(String address, String[] result);
	void OnExpand(String list);
	void OnReset(String reason);
	void OnQuit(String message);
	void OnCommand(String command, String arguments);
	/// <summary>
	/// Differs from IAuthCommands.OnAuthenticate(int, String[]), so a class implementing both has
	/// two overloads.
	/// </summary>
	void OnAuthenticate(String mechanism, String user, String password, bool success);
	void OnHeader(String field, String value);
	}
	/// <summary>
	/// Values are typed object, so value types are boxed on SetValue and callers must cast the
	/// result of GetValue.
	/// </summary>
	public interface IPropertyBag {
	void SetValue(object value);
	object GetValue();
	String GetName();
	int GetIndex();
	}
	/// <summary>
	/// Internal; ILocalCache and IPathResolver inherit this accessor.
	/// </summary>
	internal interface IHopProvider {
	IConnectionHandle GetNextHop();
	}
	public interface IImapEvents:IEventBase{
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireHeader(String field, String value);
	void FireMailboxACL(String mailbox, String user, String rights);
	void FireMailboxList(String mailbox, String separator, String flags);
	void FireMessageInfo(String messageId, String subject, String messageDate, String from, String flags, long size);
	void FireMessagePart(String partId, long size, String contentType, String filename, String contentEncoding, String parameters, String multipartMode, String contentId, String contentDisposition);
	void FirePITrail(int direction, String message);
	void FireStartTransfer(int direction);
	/// <summary>
	/// Passes text as a String rather than the byte[] used by the HTTP-style FireTransfer.
	/// </summary>
	void FireTransfer(int direction, long bytesTransferred, int percentDone, String text);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
	/// <summary>
	/// cancel lets the handler end the idle wait by setting an element that the caller reads.
	/// </summary>
	void FireIdleInfo(String message, bool[] cancel);
	}
	/// <summary>
	/// It has the twelve IHttpEvents signatures plus FireReturnURL and FireLaunchBrowser, whose
	/// String[] parameters the handler can fill for the caller.
	/// </summary>
	public interface IHttpServerEvents:IEventBase{
	/// <summary>
	/// responseHeaders and responseBody are arrays, so the handler's reply is read from them after
	/// return.
	/// </summary>
	void FireReturnURL(String URLPath, String queryString, String[] responseHeaders, String[] responseBody);
	void FireLaunchBrowser(String[] URL, String[] command);
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
	void FireHeader(String field, String value);
	void FireRedirect(String location, bool[] accept);
	void FireSetCookie(String name, String value, String expires, String domain, String path, bool secure);
	void FireStatus(String HTTPVersion, int statusCode, String description);
	void FireLog(int logLevel, String message, String logType);
	void FireStartTransfer(int direction);
	void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	}
	/// <summary>
	/// Send takes an offset and count window into buffer, so a caller can pass part of a larger
	/// array.
	/// </summary>
	public interface IDatagramSink {
	void Send(byte[] buffer, int offset, int count);
	}
	/// <summary>
	/// It has the six IFileEvents signatures plus FireExpand.
	/// </summary>
	public interface IFingerEvents:IEventBase{
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireExpand(String address);
	void FirePITrail(int direction, String message);
	void FireStartTransfer(int direction);
	void FireTransfer(int direction, long bytesTransferred, int percentDone);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
	}
	/// <summary>
	/// Log(int, String, String) has the same types and order as FireLog in the HTTP-style
	/// interfaces, but a different name.
	/// </summary>
	public interface ILogCommands {
	void LogInfo(int level, String message);
	void LogError(int code, String message);
	void Log(int level, String message, String logType);
	}
	/// <summary>
	/// Its three members share signatures with IFileEvents.
	/// </summary>
	public interface IPingEvents:IEventBase{
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireError(int errorCode, String description);
	void FirePITrail(int direction, String message);
	}
	/// <summary>
	/// Base of ITcpServerEvents and IDataCommands. Every member takes connectionId first.
	/// </summary>
	public interface ISslEvents {
	/// <summary>
	/// accept carries the handler's decision on the client certificate back to the caller.
	/// </summary>
	void FireSSLClientAuthentication(String connectionId, byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept);
	void FireSSLStatus(String connectionId, String message);
	/// <summary>
	/// The four trailing arrays can be written by the handler for the caller to read after return.
	/// </summary>
	void FireSSLConnectionRequest(String connectionId, String supportedCipherSuites, String supportedSignatureAlgs, int[] certStoreType, String[] certStore, String[] certPassword, String[] certSubject);
	}
	/// <summary>
	/// Combines OnMessage, OnRecipients, OnCommandStart and OnCommandEnd from IEmailCommands,
	/// OnStatus, and the eleven IMailCommands members. It lacks OnLine, so it does not cover
	/// IEmailCommands.
	/// </summary>
	public interface IMailSink {
	void OnMessage(byte[] data, String messageId, long size, int index);
	void OnRecipients(String[] addresses, bool[] accepted);
	/// <summary>
	/// cancel is how the handler's decision to stop the command reaches the caller.
	/// </summary>
	void OnCommandStart(int command, bool[] cancel);
	void OnCommandEnd(int command);
	void OnStatus(int code, String text);
	void OnHelo(String domain);
	void OnMailFrom(String sender);
	void OnRecipient(String address, String name, String options, bool accepted);
	void OnData(String text);
	void OnVerify(String address, String[] result);
	void OnExpand(String list);
	void OnReset(String reason);
	void OnQuit(String message);
	void OnCommand(String command, String arguments);
	void OnAuthenticate(String mechanism, String user, String password, bool success);
	void OnHeader(String field, String value);
	}
	public interface ISaxEvents {
	void FireCharacters(String text);
	void FireComment(String text);
	void FireEndElement(String nameSpace, String element, String QName, bool isEmpty);
	void FireEndPrefixMapping(String prefix);
	void FireError(int errorCode, String description);
	/// <summary>
	/// value is an array so the handler can supply the entity's replacement text.
	/// </summary>
	void FireEvalEntity(String entity, String[] value);
	void FireIgnorableWhitespace(String text);
	void FireMeta(String text);
	void FirePI(String text);
	void FireSpecialSection(String sectionId, String text);
	void FireStartElement(String nameSpace, String element, String QName, bool isEmpty);
	void FireStartPrefixMapping(String prefix, String URI);
	void FireXML(String text);
	}
	/// <summary>
	/// Internal; SetState and GetState take an IStateSnapshot, the same type that
	/// IDataContainer.SetState accepts.
	/// </summary>
	internal interface IByteStream {
	void SetName(String name);
	String GetName();
	void SetTimeout(int timeout);
	int GetTimeout();
	void SetBufferSize(int size);
	int GetBufferSize();
	void SetMode(int mode);
	int GetMode();
	void SetBlocking(bool blocking);
	bool IsBlocking();
	bool IsConnected();
	bool IsReadable();
	void SetState(IStateSnapshot state);
	IStateSnapshot GetState();
	}
	/// <summary>
	/// OnPacket passes every field except facilityCode as text, whereas ISyslogEvents.FirePacketIn
	/// types severityCode, sourcePort, conforms and packet.
	/// </summary>
	public interface ISyslogCommands {
	void OnStatus(String source, String message);
	void OnPacket(int facilityCode, String facility, String severity, String timestamp, String hostname, String message, String sourceAddress, String sourcePort, String packet, String conforms);
	}
	public interface IPop3Events:IEventBase{
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	/// <summary>
	/// dataFormat is an int code, and EOM is a bool passed with each chunk of text.
	/// </summary>
	void FireDataIn(int dataFormat, byte[] text, bool EOM);
	void FireDisconnected(int statusCode, String description);
	void FireError(int errorCode, String description);
	void FireHeader(String field, String value);
	void FireReadyToSend();
	void FireRedirect(String location, bool[] accept);
	void FireSetCookie(String name, String value, String expires, String domain, String path, bool secure);
	void FireLog(int logLevel, String message, String logType);
	}
	/// <summary>
	/// LDAP results are keyed by an int messageId, so results of several requests can be told
	/// apart.
	/// </summary>
	public interface ILdapEvents:IEventBase{
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireError(int errorCode, String description);
	void FireResult(int messageId, String DN, int resultCode, String resultDescription);
	void FireSearchComplete(int messageId, String DN, int resultCode, String resultDescription);
	void FirePITrail(int direction, String description, String message);
	/// <summary>
	/// cancelSearch lets the handler stop further pages by writing an element that the caller
	/// reads.
	/// </summary>
	void FireSearchPage(int messageId, String DN, int resultCode, String resultDescription, bool[] cancelSearch);
	void FireSearchResult(int messageId, String DN);
	void FireSearchResultReference(int messageId, String ldapUrl);
	/// <summary>
	/// responseValue is raw bytes, unlike the string fields around it.
	/// </summary>
	void FireExtendedResponse(int messageId, String DN, int resultCode, String resultDescription, String responseName, byte[] responseValue);
	void FireGroupList(String name, String description, String dn);
	void FireUserList(String name, String description, String lastLogon, String memberOf, String dn);
	/// <summary>
	/// lastLogon is text while logonCount is an int.
	/// </summary>
	void FireComputerList(String name, String operatingSystem, String lastLogon, int logonCount, String dn);
	}
	public interface IWebDavEvents:IEventBase{
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireHeader(String field, String value);
	void FireRedirect(String location, bool[] accept);
	void FireSetCookie(String name, String value, String expires, String domain, String path, bool secure);
	void FireStatus(String HTTPVersion, int statusCode, String description);
	void FireLog(int logLevel, String message, String logType);
	/// <summary>
	/// contentLength and lastModified are strings, unlike the long fileSize in
	/// IFtpEvents.FireDirList.
	/// </summary>
	void FireDirList(String resourceURI, String displayName, String contentLanguage, String contentLength, String contentType, String lastModified);
	void FireResourceProperties(String resourceURI, String resourceProperties);
	void FireStartTransfer(int direction);
	void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
	}
	/// <summary>
	/// Internal; combines IByteSink, IRawStream and IResultProvider, and adds only GetConnection.
	/// </summary>
	internal interface IHostResolver:IByteSink, IRawStream, IResultProvider{
	IConnectionHandle GetConnection();
	}
	/// <summary>
	/// It has the same members as IHttpEvents except FireTransfer, which drops byte[] text. A class
	/// implementing both therefore needs two FireTransfer overloads.
	/// </summary>
	public interface IHttpClientEvents:IEventBase{
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireHeader(String field, String value);
	void FireRedirect(String location, bool[] accept);
	void FireSetCookie(String name, String value, String expires, String domain, String path, bool secure);
	void FireStatus(String HTTPVersion, int statusCode, String description);
	void FireStartTransfer(int direction);
	void FireTransfer(int direction, long bytesTransferred, int percentDone);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
	void FireLog(int logLevel, String message, String logType);
	}
	/// <summary>
	/// Time comes split into a long count of seconds and an int fraction.
	/// </summary>
	internal interface ITimeSink {
	void OnTime(long seconds, int fraction);
	}
	/// <summary>
	/// Through IConnectionProvider it also exposes GetConnections, so it reaches the three-slot
	/// IConnectionSet as well as GetRoute.
	/// </summary>
	internal interface IRouteProvider:IConnectionProvider, IByteSink, IRawStream{
	IConnectionHandle GetRoute();
	}
	/// <summary>
	/// Same six signatures as IStreamNotifier. Data comes as whole arrays with an eol flag, not the
	/// offset and count used by ITelnetEvents.
	/// </summary>
	public interface IRawSink {
	void OnConnected(int statusCode, String description);
	void OnConnectionStatus(String connectionEvent, int statusCode, String description);
	void OnDisconnected(int statusCode, String description);
	void OnError(int errorCode, String description);
	void OnDataIn(byte[] text, bool eol);
	void OnDataOut(byte[] text, bool eol);
	}
	public interface IWhoisCommands {
	void OnError(int errorCode, String description);
	void OnStatus(int requestId, int statusCode, String description);
	/// <summary>
	/// domain comes before requestId here, while OnStatus starts with requestId.
	/// </summary>
	void OnResponse(String domain, int requestId, int statusCode, int precedence, String server, String description, String text);
	}
	/// <summary>
	/// Because it is declared in CmsAsn1, it takes precedence inside this namespace over
	/// System.Security.Cryptography.CipherMode from the using directive. Values 1 to 5 equal those
	/// of the matching System modes, so a numeric cast preserves them, but Counter and XtsMode have
	/// no counterpart there. No member is zero, so default(CipherMode) is an unnamed value.
	/// </summary>
	public enum CipherMode : int {
		CipherBlockChaining = 1,
		ElectronicCodebook = 2,
		OutputFeedback = 3,
		CipherFeedback = 4,
		CipherTextStealing = 5,
		Counter = 6,
		XtsMode = 7,
	}
	internal interface ITraceEvents {
	void FireError(int errorCode, String description);
	/// <summary>
	/// duration is an int and the hop is identified by hopNumber.
	/// </summary>
	void FireHop(int hopNumber, String hostAddress, int duration);
	void FireHopResolved(int hopNumber, int statusCode, String hopHostName);
	}
	internal interface IPingResponseEvents {
	void FireError(int errorCode, String description);
	/// <summary>
	/// responseTime is an int, and source and status are strings.
	/// </summary>
	void FireResponse(int requestId, String responseSource, String responseStatus, int responseTime);
	}
	public interface ITelnetEvents:IEventBase{
	/// <summary>
	/// Data comes as an offset and count window into buffer, so only that slice is meaningful.
	/// </summary>
	void OnDataIn(byte[] buffer, int offset, int count);
	void OnDataOut(byte[] buffer, int offset, int count);
	void OnConnected();
	void OnDisconnected();
	void OnError(int errorCode, String description);
	/// <summary>
	/// There is no connectionId, unlike ISslEvents, and accept returns the handler's decision.
	/// </summary>
	void OnServerAuthentication(byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept);
	}
	/// <summary>
	/// Internal; it inherits IHopProvider, so a cache can supply both cached and next-hop
	/// connections.
	/// </summary>
	internal interface ILocalCache:IRecordSource, IRawStream, IHopProvider{
	IConnectionHandle GetCachedConnection();
	}
	public interface IPopCommands {
	void OnUser(String user);
	void OnPass(String password);
	void OnRetrieve(String messageId);
	void OnDelete(String messageId);
	void OnStat();
	void OnQuit();
	}
	/// <summary>
	/// OnData passes an explicit length, so the valid bytes may be fewer than data.Length.
	/// </summary>
	public interface IBufferCommands {
	void OnData(byte[] data, String name, int length);
	void OnError(int errorCode, String description);
	void OnEnd();
	}
	public interface IFileCommands {
	void OnConnected(int statusCode, String description);
	void OnConnectionStatus(String connectionEvent, int statusCode, String description);
	void OnDisconnected(int statusCode, String description);
	void OnError(int errorCode, String description);
	void OnEndTransfer(int direction);
	}
	/// <summary>
	/// Internal. IDataContainer.SetReader attaches one of these, and Fail takes an
	/// Asn1ParsingException to report a parse failure to it.
	/// </summary>
	internal interface IStreamReader {
	int Read(byte[] buffer, int offset, int count);
	/// <summary>
	/// Unlike Read, it returns nothing and takes tag and flags as well as the window.
	/// </summary>
	void ReadBlock(byte[] buffer, int offset, int count, int tag, int flags);
	void Feed(byte[] data);
	void Fail(Asn1ParsingException error);
	void Finish();
	void SetStrict(bool strict);
	void Reset();
	}
	/// <summary>
	/// SSL callbacks here are keyed by remote address and port, so this interface does not derive
	/// from ISslEvents.
	/// </summary>
	public interface ISyslogEvents {
	void FireError(int errorCode, String description);
	void FirePacketIn(int facilityCode, String facility, int severityCode, String severity, String timestamp, String hostname, String message, bool conforms, byte[] packet, String sourceAddress, int sourcePort);
	void FireConnected(String remoteAddress, int remotePort, int statusCode, String description);
	void FireDisconnected(String remoteAddress, int remotePort, int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	/// <summary>
	/// accept carries the handler's certificate decision back to the caller.
	/// </summary>
	void FireSSLServerAuthentication(String remoteAddress, int remotePort, byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept);
	void FireSSLClientAuthentication(String remoteAddress, int remotePort, byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept);
	void FireSSLStatus(String remoteAddress, int remotePort, String message);
	}
	public interface ITelnetOptionsEvents:IEventBase{
	void FireCommand(int commandCode);
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDataIn(byte[] text);
	void FireDisconnected(int statusCode, String description);
	/// <summary>
	/// The four option callbacks each take only an int optionCode.
	/// </summary>
	void FireDo(int optionCode);
	void FireDont(int optionCode);
	void FireError(int errorCode, String description);
	void FireReadyToSend();
	void FireSubOption(byte[] subOption);
	void FireWill(int optionCode);
	void FireWont(int optionCode);
	}
	/// <summary>
	/// Maps one object to another, and the caller casts the result.
	/// </summary>
	internal delegate object ObjectTransform(object o);
	public interface IOpmlEvents:IEventBase{
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireHeader(String field, String value);
	void FireRedirect(String location, bool[] accept);
	void FireSetCookie(String name, String value, String expires, String domain, String path, bool secure);
	void FireStatus(String HTTPVersion, int statusCode, String description);
	void FireLog(int logLevel, String message, String logType);
	void FireStartTransfer(int direction);
	void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
	void FireOPMLHeader(String field, String value);
	/// <summary>
	/// level is an int nesting depth, and all outline attributes are strings, with any others
	/// passed together in otherAttrs.
	/// </summary>
	void FireOPMLOutline(int level, String text, String typeName, String title, String URL, String XMLURL, String HTMLURL, String created, String description, String otherAttrs);
	}
	/// <summary>
	/// Internal node of the record tree. It holds a parent, content and attributes, and SetReader
	/// links it to the IStreamReader that supplies its bytes.
	/// </summary>
	internal interface IDataContainer {
	bool IsEmpty();
	int Read(byte[] buffer, int offset, int count);
	void Write(byte[] buffer, int offset, int count);
	/// <summary>
	/// Adds an int tag to the plain Write window.
	/// </summary>
	void WriteTagged(byte[] buffer, int offset, int count, int tag);
	object GetContent();
	object GetParent();
	/// <summary>
	/// A non-generic Hashtable, so keys and values are object and need casts.
	/// </summary>
	Hashtable GetAttributes();
	void SetReader(IStreamReader reader);
	void SetName(String name);
	void SetTypeName(String typeName);
	void SetIndefinite(bool indefinite);
	void SetState(IStateSnapshot state);
	void SetContent(object content);
	void SetTag(int tag);
	void SetOptions(IProtocolOptions options);
	void SetConstructed(bool constructed);
	void SetExplicit(bool isExplicit);
	void SetValue(String value);
	void SetParent(object parent);
	void Clear();
	void SetReadOnly(bool readOnly);
	}
	/// <summary>
	/// Internal record view. It pairs getters and setters for tag, length, flags and state, links
	/// to an IDataContainer through SetContainer, and reports failures as Asn1ParsingException.
	/// </summary>
	internal interface IRecordAccessor {
	object GetData();
	void SetData(object data);
	String GetName();
	void SetName(String name);
	int GetTag();
	void SetTag(int tag);
	String GetTypeName();
	void SetTypeName(String typeName);
	int GetTagClass();
	void SetTagClass(int tagClass);
	bool IsValid();
	bool IsConstructed();
	void SetConstructed(bool constructed);
	bool IsIndefinite();
	void SetIndefinite(bool indefinite);
	/// <summary>
	/// The length is a long while header length and offset are ints, so only the body length can
	/// exceed the int range.
	/// </summary>
	long GetLength();
	void SetLength(long length);
	bool IsExplicit();
	void SetExplicit(bool isExplicit);
	bool IsOptional();
	void SetOptional(bool optional);
	bool IsImplicit();
	void SetImplicit(bool isImplicit);
	int GetDepth();
	void SetDepth(int depth);
	bool IsEncoded();
	void SetEncoded(bool encoded);
	int GetOffset();
	void SetOffset(int offset);
	bool IsComplete();
	void SetComplete(bool complete);
	bool IsStrict();
	void SetStrict(bool strict);
	int GetHeaderLength();
	void SetHeaderLength(int length);
	bool IsCached();
	void SetCached(bool cached);
	bool IsSigned();
	void SetSigned(bool signed);
	bool IsEncrypted();
	void SetEncrypted(bool encrypted);
	int GetVersion();
	void SetVersion(int version);
	int GetIndex();
	void SetIndex(int index);
	int GetCount();
	void SetCount(int count);
	int GetFlags();
	void SetFlags(int flags);
	byte[] GetRawData();
	void SetRawData(byte[] data);
	int GetPosition();
	void SetPosition(int position);
	bool IsModified();
	void SetModified(bool modified);
	bool IsDetached();
	void SetDetached(bool detached);
	bool IsTruncated();
	void SetTruncated(bool truncated);
	bool IsBuffered();
	void SetBuffered(bool buffered);
	bool IsLocked();
	void SetLocked(bool locked);
	void Reset();
	void Close(bool force);
	void Finish(bool flush, bool validate);
	void Append(byte[] data);
	void AppendRange(byte[] buffer, int offset, int count);
	/// <summary>
	/// Takes a buffer window plus an expected int tag.
	/// </summary>
	void Decode(byte[] buffer, int offset, int count, int tag);
	int GetAvailable();
	void Encode(byte[] output);
	void Clear();
	void SetContainer(IDataContainer container);
	IDataContainer GetContainer();
	void Validate();
	/// <summary>
	/// OnParseError, OnParseWarning and Raise all take the same exception type, so the caller picks
	/// which path it goes through.
	/// </summary>
	void OnParseError(Asn1ParsingException error);
	void OnParseWarning(Asn1ParsingException error);
	void Load(byte[] data, bool strict);
	void Raise(Asn1ParsingException error);
	void Commit();
	void SetField(int index, byte[] value);
	}
	/// <summary>
	/// Its four signatures also appear in the HTTP-style and XMPP event sets. It does not extend
	/// IEventBase.
	/// </summary>
	public interface IConnectionEvents {
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireError(int errorCode, String description);
	}
	/// <summary>
	/// Inherits the five IEmailCommands members, and its OnAuthenticate takes an int mechanism and
	/// a String[] of credentials.
	/// </summary>
	public interface IAuthCommands:IEmailCommands{
	void OnAuthenticate(int mechanism, String[] credentials);
	}
	/// <summary>
	/// The twelve IHttpEvents signatures plus FireEventDetails and FireFreeBusy.
	/// </summary>
	public interface ICalendarEvents:IEventBase{
	void FireEventDetails(String resourceURI, String responseStatus, String ETag, String calendarData);
	void FireFreeBusy(String busyType, String busyRange);
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireHeader(String field, String value);
	void FireRedirect(String location, bool[] accept);
	void FireSetCookie(String name, String value, String expires, String domain, String path, bool secure);
	void FireStatus(String HTTPVersion, int statusCode, String description);
	void FireStartTransfer(int direction);
	void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
	void FireLog(int logLevel, String message, String logType);
	}
	public interface IListingCommands {
	void OnError(int errorCode, String description);
	/// <summary>
	/// size and time arrive as strings, not numbers.
	/// </summary>
	void OnEntry(int index, String name, String path, bool isDir, String size, String time, String attributes);
	void OnProgress(int current, int total);
	/// <summary>
	/// Carries header bytes and data bytes separately, with offset and length as ints.
	/// </summary>
	void OnBlock(byte[] header, String name, byte[] data, String type, int offset, int length);
	}
	/// <summary>
	/// Internal; it combines IConnectionProvider, IRecordSource and IRawStream, and adds
	/// ResolveConnection.
	/// </summary>
	internal interface IAddressResolver:IConnectionProvider, IRecordSource, IRawStream{
	IConnectionHandle ResolveConnection();
	}
	/// <summary>
	/// Each datagram comes with its source address and port.
	/// </summary>
	public interface IDatagramEvents {
	void FireDataIn(byte[] datagram, String sourceAddress, int sourcePort);
	void FireError(int errorCode, String description);
	void FireReadyToSend();
	}
	/// <summary>
	/// Internal. Update feeds a buffer window, and GetTotalLength returns a long.
	/// </summary>
	internal interface IChunkSource {
	void Update(byte[] buffer, int offset, int count);
	byte[] GetChunk();
	long GetTotalLength();
	}
	/// <summary>
	/// The twelve IHttpEvents signatures plus FireUploadProgress(int).
	/// </summary>
	public interface IUploadEvents:IEventBase{
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireHeader(String field, String value);
	void FireRedirect(String location, bool[] accept);
	void FireSetCookie(String name, String value, String expires, String domain, String path, bool secure);
	void FireUploadProgress(int percentDone);
	void FireStatus(String HTTPVersion, int statusCode, String description);
	void FireStartTransfer(int direction);
	void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
	void FireLog(int logLevel, String message, String logType);
	}
	public interface IEmailCommands {
	void OnMessage(byte[] data, String messageId, long size, int index);
	void OnRecipients(String[] addresses, bool[] accepted);
	void OnLine(String text, int index, int length, String source, bool[] cancel);
	void OnCommandStart(int command, bool[] cancel);
	void OnCommandEnd(int command);
	}
	/// <summary>
	/// Not derived from IEventBase. Certificates come as encoded bytes alongside their subject and
	/// issuer strings.
	/// </summary>
	public interface ICertStoreEvents {
	void FireCertChain(byte[] certEncoded, String certSubject, String certIssuer, String certSerialNumber, int trustStatus, int trustInfo);
	void FireCertList(byte[] certEncoded, String certSubject, String certIssuer, String certSerialNumber, bool hasPrivateKey);
	void FireKeyList(String keyContainer, int keyType, String algId, int keyLen);
	void FireError(int errorCode, String description);
	void FireStoreList(String certStore);
	void FireLog(int logLevel, String message, String logType);
	}
	/// <summary>
	/// GetDescriptiveProps returns an array of property names, and GetShouldSerialize a flag.
	/// </summary>
	public interface IDescriptive {
	String[] GetDescriptiveProps();
	bool GetShouldSerialize();
	}
	/// <summary>
	/// Internal; it inherits IHopProvider and adds ResolvePath.
	/// </summary>
	internal interface IPathResolver:IByteSink, IRawStream, IHopProvider{
	IConnectionHandle ResolvePath();
	}
	/// <summary>
	/// Its six members also appear, with the same signatures, in other connection-oriented sets in
	/// this file.
	/// </summary>
	public interface IReadyEvents:IEventBase{
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDataIn(byte[] text, bool EOL);
	void FireDisconnected(int statusCode, String description);
	void FireError(int errorCode, String description);
	void FireReadyToSend();
	}
	/// <summary>
	/// SSL callbacks here are keyed by remote address and port rather than connectionId.
	/// </summary>
	public interface IDnsResponseEvents {
	void FireError(int errorCode, String description);
	void FireResponse(int requestId, String domain, int statusCode, String description, bool authoritative);
	void FireSSLServerAuthentication(String remoteAddress, int remotePort, byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept);
	void FireSSLStatus(String remoteAddress, int remotePort, String message);
	}
	/// <summary>
	/// Shares FireProgress and FireError with IProgressEvents but lacks its FireHeader.
	/// </summary>
	public interface IProgressErrorEvents {
	void FireError(int errorCode, String description);
	void FireProgress(int percentDone);
	}
	/// <summary>
	/// Internal; it adds IV access to the ICryptoTransform contract.
	/// </summary>
	internal interface ICryptoTransformWrap:ICryptoTransform, IDisposable{
	byte[] GetIV();
	void SetIV(byte[] iv);
	}
	public interface IErrorCommands {
	void OnError(int errorCode, String description);
	}
	/// <summary>
	/// Internal. SetNext takes another IBlockSink, so sinks can be linked into a chain.
	/// </summary>
	internal interface IWriteSink:IBlockSink{
	void SetNext(IBlockSink next);
	}
	/// <summary>
	/// Extends ISaxContentHandler. ResolveEntity returns its result through value.
	/// </summary>
	public interface ISaxCommands:ISaxContentHandler{
	void ResolveEntity(int index, String[] value);
	}
	/// <summary>
	/// Internal. Send takes a buffer window, and Skip takes a long count.
	/// </summary>
	internal interface IStreamCommands {
	void SetTimeout(int timeout);
	void SetBlocking(bool blocking);
	void SetHeader(IPacketHeader header);
	void Connect();
	void Disconnect(bool force);
	void Send(byte[] buffer, int offset, int count);
	void Receive(int count);
	void Pause();
	void Resume();
	void SendLine(String line);
	void Skip(long count);
	}
	/// <summary>
	/// Internal; IRouteProvider and IAddressResolver reach the IConnectionSet through this.
	/// </summary>
	internal interface IConnectionProvider {
	IConnectionSet GetConnections();
	}
	/// <summary>
	/// The same twelve signatures as IHttpEvents.
	/// </summary>
	public interface IHttpRequestEvents:IEventBase{
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
	void FireHeader(String field, String value);
	void FireLog(int logLevel, String message, String logType);
	void FireRedirect(String location, bool[] accept);
	void FireSetCookie(String name, String value, String expires, String domain, String path, bool secure);
	void FireStatus(String HTTPVersion, int statusCode, String description);
	void FireStartTransfer(int direction);
	void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	}
	/// <summary>
	/// Internal; writes a window of buffer given by offset and count.
	/// </summary>
	internal interface IBlockSink {
	void WriteBlock(byte[] buffer, int offset, int count);
	}
	public interface IStreamNotifier {
	void OnConnected(int statusCode, String description);
	void OnConnectionStatus(String connectionEvent, int statusCode, String description);
	void OnDisconnected(int statusCode, String description);
	void OnError(int errorCode, String description);
	void OnDataIn(byte[] text, bool eol);
	void OnDataOut(byte[] text, bool eol);
	}
	/// <summary>
	/// Its six members are the base set that IFtpTransferEvents repeats and IFingerEvents extends.
	/// </summary>
	public interface IFileEvents:IEventBase{
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireError(int errorCode, String description);
	void FirePITrail(int direction, String message);
	void FireStartTransfer(int direction);
	void FireTransfer(int direction, long bytesTransferred, int percentDone);
	void FireEndTransfer(int direction);
	}
	/// <summary>
	/// Uses On names for HTTP-style callbacks. Even where the parameters match, a class also
	/// implementing IHttpEvents needs separate methods.
	/// </summary>
	public interface ICommandChannel:IEventBase{
	void OnConnected(int statusCode, String description);
	void OnConnectionStatus(String connectionEvent, int statusCode, String description);
	void OnDisconnected(int statusCode, String description);
	void OnEndTransfer(int direction);
	void OnError(int errorCode, String description);
	void OnHeader(String field, String value);
	void OnRedirect(String location, bool[] accept);
	void OnSetCookie(String name, String value, String expires, String domain, String path, bool secure);
	void OnStatus(String httpVersion, int statusCode, String description);
	void OnCommand(String command);
	void OnResponse(String response);
	void OnInfo(String message);
	void OnWarning(String message);
	void OnStartTransfer(int direction);
	void OnTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	}
	/// <summary>
	/// Input and output come as whole byte arrays, with no offset or count.
	/// </summary>
	public interface IAudioSink {
	void OnInput(byte[] data);
	void OnOutput(byte[] data);
	void OnError(int errorCode, String description);
	}
	/// <summary>
	/// Internal; it combines IRecordSource, IRawStream and IResultProvider, and adds
	/// GetNodeProvider.
	/// </summary>
	internal interface ITreeProvider:IRecordSource, IRawStream, IResultProvider{
	INodeProvider GetNodeProvider();
	}
}
