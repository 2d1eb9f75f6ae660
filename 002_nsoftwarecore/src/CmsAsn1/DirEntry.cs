/*
 * Declares FTP callbacks for connection status, directory entries, protocol trail, transfer
 * progress and errors, on top of IEventBase.
 */
using System;
namespace CmsAsn1{ public interface IFtpEvents:IEventBase{
	void FireConnectionStatus(String connectionEvent, int statusCode, String description);
	/// <summary>
	/// fileSize is a long, but fileTime arrives as unparsed text.
	/// </summary>
	void FireDirList(String dirEntry, String fileName, bool isDir, long fileSize, string fileTime);
	void FirePITrail(int direction, String message);
	void FireStartTransfer(int direction);
	void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	void FireEndTransfer(int direction);
	void FireError(int errorCode, String description);
} }
