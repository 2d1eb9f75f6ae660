/*
 * Implements a telnet client on ipw200h0. Outgoing calls frame commands and subnegotiations with
 * IAC bytes, while ez feeds incoming bytes through a state machine in parserState. That state
 * persists between calls, so a command split across chunks is still recognized. Plain data
 * collects in dataIn and is raised as DataIn before each command and at the end of each chunk. DO,
 * DONT, WILL, WONT, other commands and subnegotiation contents each become their own events. In
 * transparent mode, parsing is skipped.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw200kz : ipw200h0
	{

		// Instance variables
		private bool transparent;
		private ITelnetEvents events; // Class to raise events
		/// <summary>
		/// 1 is plain data, 2 follows IAC, 3 is inside a subnegotiation, 4 follows IAC within it,
		/// and 5 to 8 wait for the option byte of DO, DONT, WILL or WONT.
		/// </summary>
		private int parserState = 1; // Parser state
		private ipw200p5 dataIn = new ipw200p5();

		// Public Methods
		public ipw200kz(Object owner, Object context) // Constructor
			: base(owner, context)
		{

			if (owner is ITelnetEvents)
			{
				events = (ITelnetEvents)owner;
			}
			this.Reset();

		}


		public override void dl()
		{

			//Call Reset
			this.Reset();

		}



		private void Reset()
		{

			//Fields
			parserState = 1;
			transparent = false;
			dataIn = new ipw200p5();

			//Properties
			try
			{
				// 23 is the well-known telnet port. A rejection from af is ignored, and byx is set
				// regardless.
				af(23);
			}
			catch (ipw200p1)
			{
			}
			byx = 23;
		}

		// Public Methods

		public void a(String text)
		{

			//Output Data
			eh(text);
			//Flush
			ep(true);

		}



		// Instance Methods

		internal override void e0()
		{

			base.e0();

			ff();

		}



		internal override void eo()
		{

			// A zero from de() is replaced by 1, so bqz is never 0 after this.
			bqz = de();
			if (bqz == 0)
			{
				bqz = 1;
			}

		}



		public void a(byte[] data, int offset, int length)
		{


			ik(data, offset, length);

		}



		/// <summary>
		/// Sends IAC (255), the command byte and the option byte. b, c, d and e use this with DO
		/// 253, DONT 254, WILL 251 and WONT 252.
		/// </summary>
		public void a(byte command, byte option)
		{


			//Output Data
			byte[] sequence = new byte[] { 255, command, option };
			k(sequence);

		}



		public bool c()
		{

			return transparent;
		}


		public void a(bool value)
		{

			transparent = value;
		}

		public void a(byte[] data)
		{


			a(data, 0, data.Length);

		}



		public void a(int command)
		{

			//Write Data
			byte[] sequence = new byte[] { 255, (byte)command };
			k(sequence);


		}


		public void b(int option)
		{

			a((byte)253, (byte)option);

		}



		public void c(int option)
		{

			a((byte)254, (byte)option);

		}



		public void d(int option)
		{

			a((byte)251, (byte)option);

		}



		public void e(int option)
		{

			a((byte)252, (byte)option);

		}



		public void b(byte[] data)
		{

			b(data, 0, data.Length);

		}



		/// <summary>
		/// Frames data as a subnegotiation: IAC SB (255 250) before it and IAC SE (255 240) after
		/// it.
		/// </summary>
		public void b(byte[] data, int offset, int length)
		{

			byte[] begin = new byte[] { 255, 250 };
			k(begin);
			ik(data, offset, length);

			byte[] end = new byte[] { 255, 240 };
			k(end);

		}



		private void FlushDataIn()
		{

			if (dataIn.d() > 0)
			{
				c(dataIn.c());
				dataIn.a();
			}

		}



		public override void ez(byte[] data, bool flag)
		{

			//Split incoming data stream on telnet command boundaries 
			for (int index = 0; index < data.Length; index++)
			{

				//Only do this part if we are looking for DataIn
				if (transparent)
				{

					// The rest of the chunk goes to DataIn unparsed, and parserState is left as it
					// is.
					dataIn.c(data, index, data.Length - index);
					FlushDataIn();
					return;

				}

				byte current = data[index];
				//Pass the data through
				switch (parserState)
				{

					case 1:
						if (current == 255)
						{
							parserState = 2;
						}
						else
						{
							dataIn.a(current);
						}
						break;

					case 2:
						// IAC IAC is an escaped data byte, so 255 255 65 yields the data 255, 65.
						if (current == 255)
						{
							dataIn.a((byte)255);
							parserState = 1;
						}
						else
						{
							// Data collected so far is raised before the command, so events keep
							// stream order.
							FlushDataIn();
							/*************** command parser automation ****************/
							switch (current)
							{
								case 253:
									parserState = 5;
									break;

								case 254:
									parserState = 6;
									break;

								case 251:
									parserState = 7;
									break;

								case 252:
									parserState = 8;
									break;

								case 250:
									parserState = 3;
									break;

								// Any other command byte takes no option byte and is raised as
								// Command.
								default:
									f(current);
									parserState = 1;
									break;

							}
						}
						break;

					case 5:
						g(current);
						parserState = 1;
						break;

					case 6:
						h(current);
						parserState = 1;
						break;

					case 7:
						i(current);
						parserState = 1;
						break;

					case 8:
						j(current);
						parserState = 1;
						break;

					case 3:
						if (current == 255)
						{
							parserState = 4;
						}
						else
						{
							dataIn.a(current);
						}
						break;

					// Inside a subnegotiation, IAC SE ends it and raises the collected bytes as
					// SubOption, and IAC IAC is a literal 255. Anything else is reported as an
					// error and stops processing of this chunk.
					case 4:
						if (current == 255)
						{
							dataIn.a((byte)255);
							parserState = 3;
						}
						else if (current == 240)
						{
							if (dataIn.d() > 0)
							{
								d(dataIn.c());
								dataIn.a();
							}
							parserState = 1;
						}
						else
						{
							/*** telnet error ***/
							g(new ipw200p1(4001, "Invalid server response."));
							return;
						}
						break;

				}

			}

			FlushDataIn();

		}


		/// <summary>
		/// Event wrappers run only when the owner implements ITelnetEvents; c9 drops its extra
		/// argument.
		/// </summary>
		public virtual void f(int command)
		{

			if (events != null)
			{
				events.FireCommand(command);
			}

		}
		public override void da(int statusCode, String description)
		{

			if (events != null)
			{
				events.FireConnected(statusCode, description);
			}

		}
		public override void c9(String connectionEvent, int statusCode, String description, String extra)
		{

			if (events != null)
			{
				events.FireConnectionStatus(connectionEvent, statusCode, description);
			}

		}
		public override void dh(int statusCode, String description)
		{

			if (events != null)
			{
				events.FireDisconnected(statusCode, description);
			}

		}
		public virtual void c(byte[] text)
		{

			if (events != null)
			{
				events.FireDataIn(text);
			}

		}
		public virtual void g(int option)
		{

			if (events != null)
			{
				events.FireDo(option);
			}

		}
		public virtual void h(int option)
		{

			if (events != null)
			{
				events.FireDont(option);
			}

		}
		public override void FireError(int code, String description)
		{

			if (events != null)
			{
				events.FireError(code, description);
			}

		}
		public override void dv()
		{

			// The base handler runs before ReadyToSend is raised.
			base.dv();
			if (events != null)
			{
				events.FireReadyToSend();
			}

		}
		public virtual void d(byte[] subOption)
		{

			if (events != null)
			{
				events.FireSubOption(subOption);
			}

		}
		public virtual void i(int option)
		{

			if (events != null)
			{
				events.FireWill(option);
			}

		}
		public virtual void j(int option)
		{

			if (events != null)
			{
				events.FireWont(option);
			}

		}

	}
}
