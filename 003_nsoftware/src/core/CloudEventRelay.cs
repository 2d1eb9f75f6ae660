/*
 * Base for the cloud relays. It holds the ics200nw owner and forwards error, log, progress and SSL
 * callbacks to it unchanged, doing nothing when owner is null. Start, transfer and end callbacks
 * also pass through SuppressTransferEvents, which subclasses override. Fragment and header
 * callbacks do nothing.
 */
namespace nsoftware.core
{
	internal abstract class CloudEventRelay
	{
		protected internal ics200nw owner;

		public CloudEventRelay(ics200nw owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Consulted on every start, transfer and end callback. This base version returns false, so
		/// those are forwarded unless a subclass decides otherwise.
		/// </summary>
		protected internal virtual bool SuppressTransferEvents()
		{
			return false;
		}

		public void FireEndTransfer(int direction)
		{
			if (owner != null)
			{
				if (!SuppressTransferEvents())
				{
					owner.c(direction);
				}
			}
		}

		public void FireError(int code, string description)
		{
			if (owner != null)
			{
				owner.b(code, description);
			}
		}

		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
		{
		}

		public void FireHeader(string field, string value)
		{
		}

		public void FireLog(int logLevel, string message, string logType)
		{
			if (owner != null)
			{
				owner.a(logLevel, message, logType);
			}
		}

		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone)
		{
			if (owner != null)
			{
				owner.a(direction, bytesTransferred, totalBytes, percentDone);
			}
		}

		/// <summary>
		/// accept is passed as the same array reference, so any value the owner writes into it is
		/// visible to whoever raised the event.
		/// </summary>
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
		{
			if (owner != null)
			{
				owner.a(certEncoded, certSubject, certIssuer, status, accept);
			}
		}

		public void FireSSLStatus(string message)
		{
			if (owner != null)
			{
				owner.q(message);
			}
		}

		public void FireStartTransfer(int direction)
		{
			if (owner != null)
			{
				if (!SuppressTransferEvents())
				{
					owner.d(direction);
				}
			}
		}

		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text)
		{
			if (owner != null)
			{
				if (!SuppressTransferEvents())
				{
					owner.a(direction, bytesTransferred, percentDone, text);
				}
			}
		}
	}
}
