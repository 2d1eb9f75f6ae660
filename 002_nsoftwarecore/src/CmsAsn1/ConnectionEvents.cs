/*
 * Declares twelve callbacks for an HTTP-style exchange: connection lifecycle, status line,
 * headers, redirects, cookies, logging, transfer progress and errors. Its signatures match
 * IHttpEvents one for one, so one class can satisfy both.
 */
using System;
namespace CmsAsn1{  public interface IHttpStatusEvents:IEventBase{
	void FireConnected(int statusCode, String description);
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	void FireDisconnected(int statusCode, String description);
	void FireHeader(String field, String value);
	/// <summary>
	/// The method returns void, so a handler's answer goes back in an element of accept, which the
	/// caller reads after the call.
	/// </summary>
	void FireRedirect(String location, bool[] accept);
	void FireSetCookie(String name, String value, String expires, String domain, String path, bool secure);
	void FireStatus(String HTTPVersion, int statusCode, String description);
	void FireLog(int logLevel, String message, String logType);
	void FireStartTransfer(int direction);
	void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
} }
