/*
 * Sends and receives length-framed messages over one ics200ep connection for its ics200la owner.
 * Sending prefixes the payload with its length, reconnects if the owner's host or port changed,
 * and writes the frame. Incoming bytes are buffered per remote host and port, and each complete
 * frame goes to the owner's gu.
 */
using System;
using System.Collections;

using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ics200lb : IIpportEvents, ISSLEvents
	{
		public ics200lb(System.Object A_0, System.Object A_1, ics200la A_2)
		{
			owner = A_2;
			if(A_0 is IKerberosEvents)
				events = (IKerberosEvents) A_0;
			connection = new ics200ep(this, A_1);
		}
		public bool a()
		{
			return active;
		}
		public void  b(bool A_0)
		{
			// Throws only when activating an object that is already active; deactivating twice is
			// allowed.
			if(a() & A_0)
				throw new ics200ee(104, "Control is already Active.");
			active = A_0;
			// Every toggle replaces the frame buffers, so any partial frame held from before is
			// dropped.
			buffers = new Hashtable();
			if(!A_0)
				SetConnected(false);
		}
		public void  a(byte[] A_0, int A_1)
		{
			if(A_0 == null || A_1 == 0)
				return ;
			// Prepends a 4-byte length holding the original count, so a 10-byte payload goes out
			// as 14 bytes.
			A_0 = ics200ec.a(ics200ec.a(A_1), A_0);
			A_1 += 4;
			System.String host = owner.a7();
			int port = owner.a8();
			connection.ci(0);
			if(connection.fh())
			{
				// Keeps the open connection unless the owner's host or port differs, in which case
				// it disconnects and reconnects to the new target.
				if(!connection.fd().Equals(host) || connection.ff() != port)
				{
					SetConnected(false);
					connection.bu(host);
					connection.x(port);
					SetConnected(true);
				}
			}
			else
			{
				connection.g6(owner.a5());
				connection.g5(owner.a6());
				connection.bu(host);
				connection.x(port);
				SetConnected(true);
			}
			connection.d(A_0, 0, A_1);
		}
		public void  b()
		{
			connection.gb();
		}
		public void  a(System.Exception A_0)
		{
			((ics200d9) connection).b(A_0);
		}
		public void  c()
		{
			connection.gz();
		}
		private void  SetConnected(bool A_0)
		{
			connection.cx(60);
			connection.an(A_0);
			connection.cx(owner.f5());
		}
		private void  HandleData(byte[] A_0, System.String A_1, int A_2)
		{
			// Keying by remote host and port keeps bytes from different peers in separate buffers,
			// so their frames never interleave.
			System.String key = A_1 + ":" + A_2;
			ics200ei buffer = null;
			if(!buffers.ContainsKey(key))
			{
				buffer = new ics200ei();
				ics200ef.a(buffers, key, buffer);
			}
			else
				buffer = (ics200ei) ics200ef.a(buffers, key);
			buffer.c(A_0);
			// Reads the length prefix once 4 bytes have arrived.
			// Delivers every complete frame in the buffer; a partial frame stays buffered until more
			// data arrives.
			while(buffer.d() >= 4)
			{
				int messageLength = ics200ec.f(buffer.c(), 0, 4);
				// With 12 bytes buffered and a prefix of 6, one 6-byte message is delivered and 10
				// bytes are removed. A prefix of 20 makes the loop wait for more data.
				if(buffer.d() < messageLength + 4)
					break;
				byte[] message = new byte[messageLength];
				Array.Copy(buffer.c(), 4, message, 0, messageLength);
				owner.gu(message, A_1, A_2);
				buffer.a(0, messageLength + 4);
			}
		}
		virtual public void  FireConnected(int statusCode, System.String description)
		{
		}
		virtual public void  FireConnectionStatus(System.String connectionEvent, int statusCode, System.String description)
		{
		}
		virtual public void  FireDataIn(byte[] text, bool EOL)
		{
			HandleData(text, connection.fd(), connection.ff());
		}
		virtual public void  FireDisconnected(int statusCode, System.String description)
		{
		}
		virtual public void  FireError(int errorCode, System.String description)
		{
			a(errorCode, description);
		}
		virtual public void  FireReadyToSend()
		{
		}
		virtual public void  FireSSLStatus(System.String message)
		{
		}
		virtual public void  FireSSLServerAuthentication(byte[] certEncoded, System.String certSubject, System.String certIssuer, System.String status, bool[] accept)
		{
		}
		public void  a(int A_0, System.String A_1)
		{
			if(events != null)
				events.FireError(A_0, A_1);
		}
		private ics200la owner;
		private IKerberosEvents events;
		private ics200ep connection;
		private bool active;
		private System.Collections.Hashtable buffers = new System.Collections.Hashtable();
	}
}
