/*
 * Drives an SNPP paging session over the connection handled by ipw200h0: public calls map to
 * action codes, and PerformAction runs one action at a time, refusing another while currentAction
 * is set. Sending logs in when ij() is false (ft(), a null command, optional LOGI and CALL), then
 * issues PAGE, MESS or DATA, and SEND, each through a(String), which reads replies until an
 * accepted code. The keys SingleLineMessage and LoginId are handled in d4, and events reach the
 * host only when the target implements ISnppEvents.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200kd : ipw200h0
	{
		#region Public members

		public ipw200kd(Object target, Object context)
			#region function body
			: base(target, context)
		{
			
			// eventTarget stays null unless the target implements ISnppEvents, and the ed and
			// FireError overrides then drop everything.
			if (target is ISnppEvents)
				eventTarget = (ISnppEvents)target;
			
			i(ipw200pw.f);
			x(true);
			
			// A failure while setting port 444 is ignored so construction still succeeds.
			try
			{
				// Set the default port for this component.
				af(444);
			}
			catch (ipw200p1)
			{
			}
			
			// Initialize private fields.
			ResetFields();

		}
		#endregion function body


		public override void eg(Object target)
			#region function body
		{
			// A target without ISnppEvents keeps the previous eventTarget rather than clearing it.
			if (target is ISnppEvents)
				eventTarget = (ISnppEvents)target;
			
			base.eg(target);
		}
		#endregion function body

		
		protected internal override String d4(ipw200px setting)
			#region function body
		{
			// For both keys, setting.c() selects reading: the current value comes back as text (a
			// true flag as "True"); otherwise the value is stored and "" returned.
			if (setting.a("SingleLineMessage"))
			#region code block
			{
				if (setting.c())
					return "" + singleLineMessage;

				singleLineMessage = setting.g();
			}
			#endregion code block
			else if (setting.a("LoginId"))
			#region code block
			{
				if (setting.c())
					return loginId;

				loginId = setting.e();
			}
			#endregion code block
			else
			#region code block
			{
				return base.d4(setting);
			}
			#endregion code block

			return "";
		}
		#endregion function body
		

		public void e()
			#region function body
		{
			b(ActionConnect);
		}
		#endregion function body


		public override void fa()
			#region function body
		{
			b(ActionDisconnect);
		}
		#endregion function body


		public override void dl()
			#region function body
		{
			b(ActionReset);
		}
		#endregion function body


		public void f()
			#region function body
		{
			b(ActionSend);
		}
		#endregion function body


		#endregion

		#region Internal members

		// Send command.
		internal void a(String command)
		#region function body
		{
		// Null skips the outgoing trail entry; LogIn calls this with null right after ft().
		if (command != null)
		{
		// Notifies PITrail if enabled.
		ed(0, command);
		}
		
		o(command, "\r\n");
		
		bool failed = false;
		// Replies are judged by the first character of byt: '1' keeps reading, '2' returns unless
		// the reply starts with "214", '3', '8' or '9' return, and anything else, or an empty
		// reply, throws ipw200p1 321 with the reply text.
		while (true)
		{
		// Notifies PITrail if enabled.
		ed(1, byt);
		
		if (byt.Length > 0)
		{
		switch (byt[0])
		{
		
		case '1':
		#region code block
		{
		break;
		}
		#endregion code block
		case '2':
		#region code block
		{
		// A "214" reply does not end the command; the loop keeps reading until another accepted
		// reply arrives.
		if (!byt.StartsWith("214"))
		#region code block
		{
		return;
		}
		#endregion code block
		break;
		}
		#endregion code block
		case '3':
		case '8':
		case '9':
		#region code block
		{
		return;
		}
		#endregion code block
		default:
		#region code block
		{
		failed = true;
		break;
		}
		#endregion code block
		
		}
		}
		else
		failed = true;
		
		if (failed)
		throw new ipw200p1(321, ("SNPP protocol error. "+byt)+".");
		
		fc();
		}
		}
		#endregion function body


		// Sends a message to the SNPP server.
		private void SendPage()
		#region function body
		{
		// Make sure an pager (id) was specified.
		if (destinationUri.Length == 0)
		#region code block
		{
		// Thrown before PAGE is sent, so a missing pager id fails without any exchange with the
		// server.
		throw new ipw200p1(324, "Please specify a pagerId.");
		}
		#endregion code block
		
		a("PAGE "+destinationUri);
		
		// MESS sends the message as one line; otherwise DATA is followed by the message, a CRLF
		// and a lone '.', to which a(String) appends the final CRLF.
		if (singleLineMessage)
		#region code block
		{
		a("MESS "+message);
		}
		#endregion code block
		else
		#region code block
		{
		a("DATA");
		a(message+"\r\n"+".");
		}
		#endregion code block
		
		a("SEND");
		}
		#endregion function body


		// Resets the component's fields to their default values.
		private void ResetFields()
		#region function body
		{
		// loginId and singleLineMessage are not cleared, so a reset keeps the login settings.
		command = sendAddress = message = destinationUri = "";
		}
		#endregion function body


		// Log in to the SNPP Server
		private void LogIn()
		#region function body
		{
		// When ij() is true the whole login exchange is skipped, so a changed loginId or
		// sendAddress takes effect only after the next LogIn that runs it.
		if (!ij())
		#region code block
		{
		// Notifies PITrail if enabled.
		ed(2, "Connecting to SNPP server.");
		
		ft();
		
		try
		#region code block
		{
		a((String)null);
		
		// Do login, if login and call id are provided.
		if (loginId.Length > 0)
		#region code block
		{
		a("LOGI "+loginId);
		}
		#endregion code block
		
		if (sendAddress.Length > 0)
		#region code block
		{
		a("CALL "+sendAddress);
		}
		#endregion code block
		}
		#endregion code block
		catch (ipw200p1 snppe)
		#region code block
		{
		// Close the socket if there has been an error so that the next action will reconnect.
		try
		#region code block
		{
		// A failed login tears the session down through LogOut, whose own errors are swallowed so
		// the original ipw200p1 is what propagates.
		LogOut();
		}
		#endregion code block
		catch (ipw200p1)
		#region code block

		{

		}
		#endregion code block
		
		throw snppe;
		}
		#endregion code block
		}
		#endregion code block
		}
		#endregion function body


		// Log out of the SNPP Server.
		private void LogOut()
		#region function body
		{
		if (ij())
		#region code block
		{
		try
		#region code block
		{
		// Notifies PITrail if enabled.
		ed(2, "Forcing disconnection from SNPP server.");
		
		// ep(false) runs in finally, so it happens even when QUIT gets an error reply.
		a("QUIT");
		}
		#endregion code block
		finally
		#region code block
		{
		ep(false);
		}
		#endregion code block
		}
		#endregion code block
		}
		#endregion function body


		public bool g()
		#region function body
		{
			return currentAction == ActionNone;
		}
		#endregion function body


		public void b(int action)
		#region function body
		{
			PerformAction(action);
		}
		#endregion function body


		private void PerformAction(int action)
		#region function body
		{
		// ActionNone bypasses the busy check and the lock and only calls f5().
		if (action == ActionNone)
		#region code block
		{
			f5();
			return;
		}
		#endregion code block
		
		lock (((ipw200pw)this).s)
		#region lock block
		{
			// The check and the assignment share the lock on s, so two threads cannot both start
			// an action; the second gets ipw200p1 323.
			if (currentAction != ActionNone)
			#region code block
			{
			throw new ipw200p1(323, "Busy performing current action.");
			}
			#endregion code block
		
			e0();
		
			currentAction = action;
		}
		#endregion lock block
		
		try
		#region code block
		{
			switch (action)
		{
		
			case ActionSend:
			#region code block
			{
				LogIn();
				
				// Send message to server.
				SendPage();
				
				break;
			}
			#endregion code block
			case ActionConnect:
			#region code block
			{
				LogIn();
				
				break;
			}
			#endregion code block
			case ActionDisconnect:
			#region code block
			{
				LogOut();
				
				break;
			}
			#endregion code block
			case ActionReset:
			#region code block
			{
				ResetFields();
				
				break;
			}
			#endregion code block
			case ActionCommand:
			#region code block
			{
				// An empty command sends nothing but still passes through the busy check and the
				// cleanup.
				if (command.Length > 0)
				#region code block
				{
					a(command);
				}
				#endregion code block
				
				break;
			}
			#endregion code block
			default:
			#region code block
			{
				break;
			}
			#endregion code block
		
		}
		
		}
		#endregion code block
		finally
		#region code block
		{
		lock (((ipw200pw)this).s)
		#region lock block
		{
			try
			#region code block
			{
				// When p reports 201 the connection is dropped with errors ignored, then f0()
				// runs; currentAction is reset in the inner finally so a failure here never leaves
				// the component busy.
				if (((ipw200pw)this).p != null)
				#region code block
				{
					if (((ipw200pw)this).p.a() == 201)
					#region code block
					{
						try
						#region code block
						{
							// Disconnect.
							b(false, false);
						}
						#endregion code block
						catch (ipw200p1) { }
					}
					#endregion code block
		
					f0();
				}
				#endregion code block
			}
			#endregion code block
			finally
			#region code block
			{
				// Reset state.
				currentAction = ActionNone;
				
				ff();
			}
			#endregion code block
		}
		#endregion lock block
		}
		#endregion code block
		}
		#endregion function body


		public String h()
		#region function body
		{
			return d1();
		}
		#endregion function body


		public void b(String value)
		#region function body
		{
			try
			{
			eh(value);
			}
			catch (ipw200p1 x)
			{
			throw x;
			}
		}
		#endregion function body


		public int i()
		#region function body
		{
			return d3();
		}
		#endregion function body


		public void c(int port)
		#region function body
		{
			af(port);
		}
		#endregion function body


		public String j()
		#region function body
			{ return destinationUri; }
		#endregion function body


		public void c(String value)
		#region function body
			{   destinationUri = (value == null) ? "" : value; }
		#endregion function body


		public String k()
		#region function body
			{ return message; }
		#endregion function body


		public void d(String value)
		#region function body
			{   message = (value == null) ? "" : value; }
		#endregion function body


		public String l()
		#region function body
			{ return sendAddress; }
		#endregion function body


		public void e(String value)
		#region function body
			{   sendAddress = (value == null) ? "" : value; }
		#endregion function body


		public void f(String value)
		#region function body
			{   command = (value == null) ? "" : value; PerformAction(ActionCommand); }
		#endregion function body


		public override void c9(String connectionEvent, int statusCode, String description, String extra)
		#region function body
			{ 
				if (eventTarget != null)
						eventTarget.FireConnectionStatus(connectionEvent, statusCode, description);
			}
		#endregion function body


		public override void da(int statusCode, String description)
		#region function body
			{ 
				// Status 0 is logged as "Connected."; any other code becomes ipw200p1 322 and is
				// passed to g, as dh does for disconnection.
				if (statusCode == 0)
					ed(2, "Connected.");
				else {
					((ipw200pw)this).g(new ipw200p1(322, "Error communicating with server."));
				}
			}
		#endregion function body


		public override void dh(int statusCode, String description)
		#region function body
			{ 
				if (statusCode == 0)
					ed(2, "Disconnected.");
				else {
					((ipw200pw)this).g(new ipw200p1(322, "Error communicating with server."));
				}
			}
		#endregion function body


		public override void ed(int direction, String text) { if (eventTarget != null) eventTarget.FirePITrail(direction, text); }
		public override void FireError(int code, string description) { if (eventTarget != null) eventTarget.FireError(code, description); }
		
		#endregion

		#region Private members

		private const int ActionNone = 0;
		private const int ActionConnect = 1;
		private const int ActionDisconnect = 2;
		private const int ActionSend = 3;
		private const int ActionReset = 4;
		private const int ActionCommand = 5;

		bool singleLineMessage;
		String command = "";
		String message = "";
		String sendAddress = "";
		String destinationUri = "";
		String loginId = "";
		private int currentAction = 0;
		private ISnppEvents eventTarget = null;

		#endregion
	}
}
