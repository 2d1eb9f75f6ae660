/*
 * Declares the callback interfaces through which the engine reports SSH, SFTP and channel events
 * to the components that implement them. Where a parameter is an array although one value would do
 * (accept, success, response, packet), the matching event args shown elsewhere make that value
 * settable. This gives a handler a way to pass its answer back to the engine.
 */
using System;

namespace nsoftware.core {
	/// <summary>Events every SSH client component raises (the component implements this).</summary>
	internal interface ISSHEvents {
		void FireLog(int logLevel, string message, string logType);
		/// <summary>
		/// The packet array carries the settable Packet value of the custom auth event args.
		/// </summary>
		void FireSSHCustomAuth(string[] packet);
		void FireSSHKeyboardInteractive(string name, string instructions, string prompt, string[] response, bool echoResponse);
		/// <summary>
		/// Accept is a bool array, matching the settable Accept of the server authentication event
		/// args.
		/// </summary>
		void FireSSHServerAuthentication(byte[] hostKey, string fingerprint, string keyAlgorithm, string certSubject, string certIssuer, string status, bool[] accept);
		void FireSSHStatus(string message);
	}

	/// <summary>Events of the SFTP client.</summary>
	internal interface ISftpEvents {
		void FireConnected(int statusCode, string description);
		void FireConnectionStatus(string connectionEvent, int statusCode, string description);
		void FireDirList(string dirEntry, string fileName, bool isDir, long fileSize, string fileTime, bool isSymlink);
		void FireDisconnected(int statusCode, string description);
		void FireEndTransfer(int direction, string localFile, string remoteFile);
		void FireError(int errorCode, string description, string localFile, string remoteFile);
		void FireStartTransfer(int direction, string localFile, string remoteFile);
		/// <summary>
		/// The cancel array is how a transfer handler's cancel value reaches the engine.
		/// </summary>
		void FireTransfer(int direction, string localFile, string remoteFile, long bytesTransferred, int percentDone, byte[] text, bool[] cancel);
	}

	/// <summary>Events of the generic SSH client (channels).</summary>
	internal interface ISshclientEvents {
		void FireConnected(int statusCode, string description);
		void FireConnectionStatus(string connectionEvent, int statusCode, string description);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireSSHChannelClosed(string channelId);
		void FireSSHChannelData(string channelId, byte[] channelData);
		void FireSSHChannelEOF(string channelId);
		void FireSSHChannelOpened(string channelId);
		void FireSSHChannelOpenRequest(string channelId, string service, byte[] parameters, bool[] accept);
		void FireSSHChannelReadyToSend(string channelId);
		void FireSSHChannelRequest(string channelId, string requestType, byte[] packet, bool[] success);
		void FireSSHChannelRequested(string channelId, string requestType, byte[] packet);
	}

	/// <summary>Listener of SFTP operations run on a session channel (implemented by the SFTP client).</summary>
	internal interface iph200k7 {
		string g0();
		void g1(string connection, int errorCode, string description, string localFile, string remoteFile);
		/// <summary>
		/// Takes the same transfer progress values as FireTransfer, plus the connection and the
		/// remote path.
		/// </summary>
		void g2(string connection, int direction, string localFile, string remoteFile, string remotePath, long bytesTransferred, int percentDone, byte[] text, bool[] cancel);
		void g3(string connection, int direction, string localFile, string remoteFile, string remotePath, String[] stats);
		void g4(string connection, int direction, string localFile, string remoteFile, string remotePath);
		/// <summary>
		/// Passes the same entry type that DirEntry wraps, rather than the separate fields
		/// FireDirList takes.
		/// </summary>
		void g5(string connection, iph200f3 directoryEntry);
	}
}
