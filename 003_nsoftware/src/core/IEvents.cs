/*
 * Declares the callback contracts that components use to report events, one interface per
 * component, plus a few shared contracts and a cipher mode enumeration. Each event is a void
 * method whose name begins with Fire, so the implementer receives data pushed to it. Several
 * interfaces inherit ISSLEvents or ISSLServerEvents, so implementing them also means supplying the
 * TLS status and certificate callbacks. Where a parameter is an array, the implementer can write
 * into its elements, and the code that raised the event sees those values after the call returns.
 */
using System;

namespace nsoftware.core{
	/// <summary>
	/// Getter and setter pairs over one string, three integers, an enabled flag and an ics200fl
	/// handler. The two Has flag queries have no setters here, and nothing in this contract ties
	/// them to the other values.
	/// </summary>
	internal interface IInternalSettings {
		void SetValue(string value);
		string GetValue();
		void SetFirstNumber(int value);
		int GetFirstNumber();
		void SetSecondNumber(int value);
		int GetSecondNumber();
		void SetThirdNumber(int value);
		int GetThirdNumber();
		void SetEnabled(bool value);
		bool IsEnabled();
		bool HasFirstFlag();

		bool HasSecondFlag();
		void SetHandler(ics200fl value);
		ics200fl GetHandler();
	}

	#region Event Handling Classes
	/// <summary>
	/// The cancel array in FireIdleInfo and the inherited accept array in
	/// FireSSLServerAuthentication are the only parameters in this contract that let a handler hand
	/// a value back.
	/// </summary>
	public interface IImapEvents : ISSLEvents {
		void FireConnectionStatus(string connectionEvent, int statusCode, string description);
		void FireHeader(string field, string value);
		void FireMailboxACL(string mailbox, string user, string rights);
		void FireMailboxList(string mailbox, string separator, string flags);
		/// <summary>
		/// Size is a long, so message sizes beyond the int range still fit.
		/// </summary>
		void FireMessageInfo(string messageId, string subject, string messageDate, string from, string flags, long size);
		void FireMessagePart(string partId, long size, string contentType, string filename, string contentEncoding, string parameters, string multipartMode, string contentId, string contentDisposition);
		void FirePITrail(int direction, string message);
		void FireStartTransfer(int direction);
		/// <summary>
		/// Transfer text is a string here, while IJsonoldEvents and IOauthEvents pass a byte array
		/// and ISmtpEvents and ISoapEvents pass no text, so one handler signature cannot serve all
		/// of them.
		/// </summary>
		void FireTransfer(int direction, long bytesTransferred, int percentDone, string text);
		void FireEndTransfer(int direction);
		void FireError(int errorCode, string description);
		void FireIdleInfo(string message, bool[] cancel);
	}
	
	/// <summary>
	/// Every event except FireConnectionRequest carries a connectionId, and so does every inherited
	/// server SSL event, so one implementer can tell many open connections apart.
	/// </summary>
	public interface IIpdaemonEvents : ISSLServerEvents {
		void FireConnected(string connectionId, int statusCode, string description);
		/// <summary>
		/// A connection request arrives before any connectionId exists, so it is identified by
		/// remote address and port, and accept is writable.
		/// </summary>
		void FireConnectionRequest(string address, int port, bool[] accept);
		void FireDataIn(string connectionId, byte[] text, bool EOL);
		void FireDisconnected(string connectionId, int statusCode, string description);
		void FireError(string connectionId, int errorCode, string description);
		void FireReadyToSend(string connectionId);
	}
	
	/// <summary>
	/// Client counterpart of the daemon events, with a single connection and therefore no
	/// connectionId arguments.
	/// </summary>
	public interface IIpportEvents : ISSLEvents {
		void FireConnected(int statusCode, string description);
		void FireConnectionStatus(string connectionEvent, int statusCode, string description);
		void FireDataIn(byte[] text, bool EOL);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireReadyToSend();
	}
	
	/// <summary>
	/// Same members as IJsonpEvents plus FireJSON.
	/// </summary>
	public interface IJsonEvents {
		void FireError(int errorCode, string description);
		void FireCharacters(string text);
		void FireEndElement(string element);
		void FireIgnorableWhitespace(string text);
		void FireStartElement(string element);
		void FireJSON(string text);
		void FireStartDocument();
		void FireEndDocument();
	}
	
	/// <summary>
	/// Combines HTTP connection, header, cookie and redirect events with element parsing events,
	/// and inherits the client SSL events.
	/// </summary>
	public interface IJsonoldEvents : ISSLEvents {
		void FireConnected(int statusCode, string description);
		void FireConnectionStatus(string connectionEvent, int statusCode, string description);
		void FireDisconnected(int statusCode, string description);
		void FireEndTransfer(int direction);
		void FireError(int errorCode, string description);
		void FireHeader(string field, string value);
		/// <summary>
		/// The handler can write into the accept element after seeing the redirect location.
		/// </summary>
		void FireRedirect(string location, bool[] accept);
		void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure);
		void FireStatus(string HTTPVersion, int statusCode, string description);
		void FireCharacters(string text);
		void FireEndElement(string element);
		void FireIgnorableWhitespace(string text);
		void FireStartElement(string element);
		void FireStartTransfer(int direction);
		void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	}
	
	public interface IJsonpEvents {
		void FireCharacters(string text);
		void FireEndElement(string element);
		void FireError(int errorCode, string description);
		void FireIgnorableWhitespace(string text);
		void FireStartElement(string element);
		void FireStartDocument();
		void FireEndDocument();
	}
	
	public interface IKerberosEvents {
		void FireError(int errorCode, string description);
		void FirePITrail(int direction, string message);
		void FireLog(int level, string msg, string logType);
	}
	
	public interface IMimeEvents {
		void FireProgress(int percentDone);
		void FireError(int errorCode, string description);
		/// <summary>
		/// Header values arrive as raw bytes with the index of the part they belong to.
		/// </summary>
		void FireHeader(int partIndex, string field, byte[] value);
	}
	
	public interface INetcodeEvents {
		void FireError(int errorCode, string description);
		void FireProgress(int percentDone);
	}
	
	/// <summary>
	/// Unlike the other HTTP style contracts, this one adds FireReturnURL and FireLaunchBrowser.
	/// </summary>
	public interface IOauthEvents : ISSLEvents {
		/// <summary>
		/// responseHeaders and responseBody are arrays, so a handler can write the reply content
		/// into them.
		/// </summary>
		void FireReturnURL(string URLPath, string queryString, string[] responseHeaders, string[] responseBody);
		/// <summary>
		/// Both URL and command are arrays, so a handler can replace the values before they are
		/// used.
		/// </summary>
		void FireLaunchBrowser(string[] URL, string[] command);
		void FireConnected(int statusCode, string description);
		void FireConnectionStatus(string connectionEvent, int statusCode, string description);
		void FireDisconnected(int statusCode, string description);
		void FireEndTransfer(int direction);
		void FireError(int errorCode, string description);
		void FireHeader(string field, string value);
		void FireRedirect(string location, bool[] accept);
		void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure);
		void FireStatus(string HTTPVersion, int statusCode, string description);
		void FireLog(int logLevel, string message, string logType);
		void FireStartTransfer(int direction);
		void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	}
	
	public interface IPkcs11Events {
		void FireError(int errrCode, string description);
		void FireSlotList(int slotId, string desc, string manufacturerId, bool removableDevice, string tokenLabel, string tokenModel, string tokenSerialNumber);
		void FireSlotEvents(int slotId, int eventType);
		/// <summary>
		/// The certificate id and value are raw byte arrays, and index is an integer passed with
		/// each listed certificate.
		/// </summary>
		void FireCertificateList(byte[] certId, string certName, byte[] certValue, string keyClass, int keyType, int index);
	}
	
	public interface IRsaEvents {
		void FireError(int errorCode, string description);
		void FireProgress(long bytesProcessed, int percentProcessed);
	}
	
	/// <summary>
	/// The certificate handle is typed as object, so implementers and callers must agree on its
	/// runtime type and cast it themselves.
	/// </summary>
	public interface ISSLCoreMethods {
		void SetSSLCertHandle(object sslCertHandle);
		object GetSSLCertHandle();
		string GetSSLCertStorePassword();
		int GetSSLCertStoreType();
	}
	
	public interface ISSLEvents {
		void FireSSLStatus(string message);
		/// <summary>
		/// The accept array lets the handler write back whether it accepts the certificate
		/// described by the other arguments.
		/// </summary>
		void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept);
	}
	
	/// <summary>
	/// Unlike ISSLEvents, every member here takes a connectionId, so FireSSLStatus becomes a
	/// separate overload in a type that implements both contracts.
	/// </summary>
	public interface ISSLServerEvents {
		void FireSSLClientAuthentication(string connectionId, byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept);
		void FireSSLStatus(string connectionId, string message);
		/// <summary>
		/// certStoreType, certStore, certPassword and certSubject are arrays the handler can fill
		/// with the certificate to use for that connection.
		/// </summary>
		void FireSSLConnectionRequest(string connectionId, string supportedCipherSuites, string supportedSignatureAlgs, int[] certStoreType, string[] certStore, string[] certPassword, string[] certSubject);
	}
	
	public interface ISelfDescriptor
	{
		String[] GetDescriptiveProps();
		bool GetShouldSerialize();
	}

	/// <summary>
	/// The transfer event here has no data argument, only the direction, byte count and percentage.
	/// </summary>
	public interface ISmtpEvents : ISSLEvents {
		void FireConnectionStatus(string connectionEvent, int statusCode, string description);
		void FireExpand(string address);
		void FirePITrail(int direction, string message);
		void FireStartTransfer(int direction);
		void FireTransfer(int direction, long bytesTransferred, int percentDone);
		void FireEndTransfer(int direction);
		void FireError(int errorCode, string description);
	}
	
	/// <summary>
	/// Covers HTTP connection, redirect and cookie events plus logging, with byte counts but no
	/// payload in FireTransfer.
	/// </summary>
	public interface ISoapEvents : ISSLEvents {
		void FireConnected(int statusCode, string description);
		void FireConnectionStatus(string connectionEvent, int statusCode, string description);
		void FireDisconnected(int statusCode, string description);
		void FireHeader(string field, string value);
		void FireRedirect(string location, bool[] accept);
		void FireSetCookie(string name, string value, string expires, string domain, string path, bool secure);
		void FireStatus(string HTTPVersion, int statusCode, string description);
		void FireStartTransfer(int direction);
		void FireTransfer(int direction, long bytesTransferred, int percentDone);
		void FireEndTransfer(int direction);
		void FireError(int errorCode, string description);
		void FireLog(int logLevel, string message, string logType);
	}
	
	/// <summary>
	/// Same member signatures as IRsaEvents.
	/// </summary>
	public interface ISymmetricBaseEvents {
		void FireError(int errorCode, string description);
		void FireProgress(long bytesProcessed, int percentProcessed);
	}
	
	/// <summary>
	/// Numbering starts at 1, so the default value of this enum, zero, matches no named mode, and
	/// an unset field or cast integer must be checked before use.
	/// </summary>
	public enum MyCipherMode {
		/// <summary>
		/// CBC
		/// </summary>
		CBC = 1,
		/// <summary>
		/// ECB
		/// </summary>
		ECB = 2,
		/// <summary>
		/// OFB
		/// </summary>
		OFB = 3,
		/// <summary>
		/// CFB
		/// </summary>
		CFB = 4,
		/// <summary>
		/// CTS
		/// </summary>
		CTS = 5,
		/// <summary>
		/// CTR
		/// </summary>
		CTR = 6,
	}
	
	/// <summary>
	/// Each datagram carries its source address and port, because there is no connection object to
	/// identify the sender.
	/// </summary>
	public interface IUdpportEvents {
		void FireDataIn(byte[] datagram, string sourceAddress, int sourcePort);
		void FireError(int errorCode, string description);
		void FireReadyToSend();
	}
	
	/// <summary>
	/// Same members as IXmlpEvents plus FireXML.
	/// </summary>
	public interface IXmlEvents {
		void FireCharacters(string text);
		void FireComment(string text);
		/// <summary>
		/// isEmpty is reported on both the start and end element events.
		/// </summary>
		void FireEndElement(string nameSpace, string element, string QName, bool isEmpty);
		void FireEndPrefixMapping(string prefix);
		void FireError(int errorCode, string description);
		/// <summary>
		/// The value array lets the handler supply the text for an entity.
		/// </summary>
		void FireEvalEntity(string entity, string[] value);
		void FireIgnorableWhitespace(string text);
		void FireMeta(string text);
		void FirePI(string text);
		void FireSpecialSection(string sectionId, string text);
		void FireStartElement(string nameSpace, string element, string QName, bool isEmpty);
		void FireStartPrefixMapping(string prefix, string URI);
		void FireXML(string text);
	}
	
	public interface IXmlpEvents {
		void FireCharacters(string text);
		void FireComment(string text);
		void FireEndElement(string nameSpace, string element, string QName, bool isEmpty);
		void FireEndPrefixMapping(string prefix);
		void FireError(int errorCode, string description);
		void FireEvalEntity(string entity, string[] value);
		void FireIgnorableWhitespace(string text);
		void FireMeta(string text);
		void FirePI(string text);
		void FireSpecialSection(string sectionId, string text);
		void FireStartElement(string nameSpace, string element, string QName, bool isEmpty);
		void FireStartPrefixMapping(string prefix, string URI);
	}
	
	public interface IXmlsigEvents {
		void FireError(int errorCode, string description);
		void FireSignatureInfo(string signatureId, bool signerCertParsed);
		void FireStatus(string message);
		/// <summary>
		/// isEOF is writable, so the handler can write into it while progress is reported for the
		/// given operation code.
		/// </summary>
		void FireProgress(long bytesProcessed, int percentProcessed, int operation, bool[] isEOF);
	}
	
	/// <summary>
	/// The only event this contract defines is FireError.
	/// </summary>
	public interface IXmlwEvents {
		void FireError(int errorCode, string description);
	}
	
	/// <summary>
	/// Compressed and decompressed output is delivered through these events as byte arrays.
	/// </summary>
	public interface IZipstreamEvents {
		void FireCompressedData(byte[] data);
		void FireDecompressedData(byte[] data);
		void FireError(int errorCode, string description);
	}
	#endregion

}
