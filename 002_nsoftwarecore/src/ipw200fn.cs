/*
 * Sends CalDAV requests for one calendar resource and keeps the fields of a single calendar
 * component. It builds XML bodies for MKCALENDAR and REPORT requests and iCalendar text for
 * uploads, then reads responses back into those fields by turning iCalendar text into XML and
 * querying it by path. Callbacks from the base class are passed on to an ICaldavEvents owner when
 * one was supplied, and parsed components and free/busy entries are reported through
 * FireEventDetails and FireFreeBusy. exportedCalendar holds the text of the last imported or
 * fetched calendar; field setters empty it, and isSnapshotCurrent drops it when the lists, time
 * zone or recurrence differ from their saved counterparts. Every request method calls
 * attachOwnerLink before it issues its request.
 */
using nsoftware.core;
using nsoftware.core.j2cs;
using System;

namespace nsoftware.core
{
	/// <summary>
	///   Everything required to send requests and receive responses for a given CALDAV resource.
	/// </summary>
	internal class ipw200fn : ipw200k3
	{
		/// <summary>
		/// Set only when the owner implements ICaldavEvents; otherwise it stays null and every
		/// forwarding method below does nothing beyond its base call.
		/// </summary>
		private ICaldavEvents events = null;
		private ipw200fp ownerLink = new ipw200fp();
		private ipw200fr reportFilter = new ipw200fr();
		private ipw200fq recurrence = new ipw200fq();
		private ipw200fs timeZone = new ipw200fs();
		/// <summary>
		/// Together with the other saved fields below, holds the state captured by saveSnapshot,
		/// which isSnapshotCurrent compares with the live state.
		/// </summary>
		private ipw200fs savedTimeZone = new ipw200fs();
		private string serverProductId, serverVersion;
		private string productId;
		private string displayName;
		private string descriptionLanguage;
		private string maxDateTime;
		private string minDateTime;
		private string supportedContentType;
		private string version;
		private string calendarData;
		private int maxInstances;
		private int maxAttendeesPerInstance;
		private int maxResourceSize;
		private bool expandRecurringEvents;
		private string attendees;
		private string categories;
		private string classification;
		private string completed;
		private string created;
		private string description;
		private string endDate;
		private string lastModified;
		private string location;
		private string organizer;
		private string responseStatus;
		private string resourceUri;
		private string etag;
		private string startDate;
		private string status;
		private string summary;
		private string timeStamp;
		private string transparency;
		private string uid;
		private string duration;
		private string dueDate;

		/// <summary>
		/// Read and written through the DebugTrace setting in d4; when true, parseCalendar reports
		/// the converted XML through c8 and passes each component's own text in EventDetails.
		/// </summary>
		internal bool a1 = false;

		private nsoftware.core.j2cs.ipw200g alarms = new nsoftware.core.j2cs.ipw200g();
		private nsoftware.core.j2cs.ipw200g freeBusyList = new nsoftware.core.j2cs.ipw200g();
		private nsoftware.core.j2cs.ipw200g customProperties = new nsoftware.core.j2cs.ipw200g();
		private nsoftware.core.j2cs.ipw200g savedAlarms = new nsoftware.core.j2cs.ipw200g();
		private nsoftware.core.j2cs.ipw200g savedFreeBusyList = new nsoftware.core.j2cs.ipw200g();
		private nsoftware.core.j2cs.ipw200g savedCustomProperties = new nsoftware.core.j2cs.ipw200g();
		private int eventType = 0, sequence = 0, priority = 0;
		/// <summary>
		/// Empty means no snapshot; any setter whose field is written by writeEvent empties it, so
		/// the next upload or export rebuilds the text.
		/// </summary>
		private string exportedCalendar = "";
		/// <summary>
		/// Unlike the builders created per call, this one persists between calls so the
		/// StartCalendar, BuildEvent and EndCalendar settings can assemble one calendar over
		/// several steps.
		/// </summary>
		private ipw200pr calendarBuilder = new ipw200pr();
		private ipw200fq savedRecurrence = new ipw200fq();

		public ipw200fn(object owner, object context) : base(owner, context)
		{
			if (owner is ICaldavEvents)
			{
				this.events = (ICaldavEvents)owner;
			}
			// A failure in dl is swallowed, so construction succeeds with whatever state dl set
			// before it threw.
			try
			{
				this.dl();
			}
			catch (ipw200p1)
			{
			}
		}

		/// <summary>
		/// Called by parseEvent once for each FREEBUSY child, after the entry has been added to
		/// freeBusyList.
		/// </summary>
		public void a(string busyType, string busyRange)
		{
			if (this.events != null)
			{
				this.events.FireFreeBusy(busyType, busyRange);
			}
		}

		/// <summary>
		/// Called for each parsed component in mode 1 of parseCalendar, for each multistatus
		/// response that has no calendar data, and once after a free/busy report.
		/// </summary>
		public void a(string uri, string statusText, string eTag, string data)
		{
			if (this.events != null)
			{
				this.events.FireEventDetails(uri, statusText, eTag, data);
			}
		}

		public override void FireError(int code, string message)
		{
			if (this.events != null)
			{
				this.events.FireError(code, message);
			}
		}

		/// <summary>
		/// The transfer is reported first and base.c8 then runs whether or not a listener exists.
		/// </summary>
		public override void c8(int direction, long bytesTransferred, byte[] data)
		{
			if (this.events != null)
			{
				this.events.FireTransfer(direction, bytesTransferred, ((ipw200h0)this).m[direction].b(bytesTransferred), data);
			}
            base.c8(direction, bytesTransferred, data);
		}

		public override void c9(string connectionEvent, int statusCode, string description, string extra)
		{
			if (this.events != null)
			{
				this.events.FireConnectionStatus(connectionEvent, statusCode, description);
			}
		}

		public override void da(int statusCode, string description)
		{
			if (this.events != null)
			{
				this.events.FireConnected(statusCode, description);
			}
		}

		/// <summary>
		/// Headers are reported only while the p field is null; dg applies the same rule to
		/// cookies.
		/// </summary>
		public override void db(string field, string value)
		{
			if (this.events != null && ((ipw200pw)this).p == null)
			{
				this.events.FireHeader(field, value);
			}
		}

		public override void dc(string location, bool[] accept)
		{
			if (this.events != null)
			{
				this.events.FireRedirect(location, accept);
			}
		}

		public override void dd(string httpVersion, int statusCode, string description)
		{
			if (this.events != null)
			{
				this.events.FireStatus(httpVersion, statusCode, description);
			}
		}

		public override void de(int direction)
		{
			if (this.events != null)
			{
				this.events.FireStartTransfer(direction);
			}
		}

		public override void df(int direction)
		{
			if (this.events != null)
			{
				this.events.FireEndTransfer(direction);
			}
		}

		public override void dg(string name, string value, string expires, string domain, string path, bool secure)
		{
			if (this.events != null && ((ipw200pw)this).p == null)
			{
				this.events.FireSetCookie(name, value, expires, domain, path, secure);
			}
		}

		/// <summary>
		/// The base handling runs before the listener hears of the disconnect.
		/// </summary>
		public override void dh(int statusCode, string description)
		{
			base.dh(statusCode, description);
			if (this.events != null)
			{
				this.events.FireDisconnected(statusCode, description);
			}
		}

		public override void di(int logLevel, string message, string logType)
		{
			if (this.events != null)
			{
				this.events.FireLog(logLevel, message, logType);
			}
		}
		/// <summary>
		/// Creates the link if it was cleared and hands it this instance unless its a() already
		/// returns this very object, so repeated calls do not re-link.
		/// </summary>
		private void attachOwnerLink()
		{
			if (this.ownerLink == null)
			{
				this.ownerLink = new ipw200fp();
			}
			if ((object)this.ownerLink.a() != (object)this)
			{
				this.ownerLink.a(this);
			}
		}

		public ipw200fp m()
		{
			return this.ownerLink;
		}

		public ipw200fr n()
		{
			return this.reportFilter;
		}

		public ipw200fq o()
		{
			return this.recurrence;
		}

		public ipw200fs p()
		{
			return this.timeZone;
		}

		/// <summary>
		/// Returns the live list, so edits made through it bypass the setters; isSnapshotCurrent
		/// catches them by comparing with savedAlarms.
		/// </summary>
		public nsoftware.core.j2cs.ipw200g q()
		{
			return this.alarms;
		}

		public nsoftware.core.j2cs.ipw200g r()
		{
			return this.customProperties;
		}

		public nsoftware.core.j2cs.ipw200g s()
		{
			return this.freeBusyList;
		}

		public void a(ipw200fp value)
		{
			this.ownerLink = value;
		}

		public void a(ipw200fr value)
		{
			this.reportFilter = value;
		}

		/// <summary>
		/// Replacing the recurrence or time zone does not empty exportedCalendar; isSnapshotCurrent
		/// detects the difference when the snapshot is next checked.
		/// </summary>
		public void a(ipw200fq value)
		{
			this.recurrence = value;
		}

		public void a(ipw200fs value)
		{
			this.timeZone = value;
		}

		public string t()
		{
			return this.displayName;
		}

		public string u()
		{
			return this.productId;
		}

		/// <summary>
		/// The display name is only used in the MKCALENDAR body and is not written by writeEvent,
		/// so unlike the setters below it leaves the snapshot alone.
		/// </summary>
		public void e(string value)
		{
			this.displayName = value;
		}

		/// <summary>
		/// Accepts 0 to 3, which writeEvent and parseEvent map to VEVENT, VTODO, VJOURNAL and
		/// VFREEBUSY; for example 4 throws 222 and leaves both the type and the snapshot unchanged.
		/// </summary>
		public void a(int value)
		{
			if (value < 0 || value >= 4)
			{
				throw new ipw200p1(222, "Invalid value for EventType.");
			}
			this.exportedCalendar = "";
			this.eventType = value;
		}

		/// <summary>
		/// This setter and the ones below empty exportedCalendar because each stored value appears
		/// in writeEvent's output, so a stale snapshot must not be resent.
		/// </summary>
		public void b(int value)
		{
			this.exportedCalendar = "";
			this.priority = value;
		}

		public void c(int value)
		{
			this.exportedCalendar = "";
			this.sequence = value;
		}

		public void f(string value)
		{
			this.exportedCalendar = "";
			this.attendees = value;
		}

		public void g(string value)
		{
			this.exportedCalendar = "";
			this.categories = value;
		}

		public void h(string value)
		{
			this.exportedCalendar = "";
			this.classification = value;
		}

		public void i(string value)
		{
			this.exportedCalendar = "";
			this.completed = value;
		}

		public void j(string value)
		{
			this.exportedCalendar = "";
			this.created = value;
		}

		public void k(string value)
		{
			this.exportedCalendar = "";
			this.description = value;
		}

		public void l(string value)
		{
			this.exportedCalendar = "";
			this.duration = value;
		}

		public void m(string value)
		{
			this.exportedCalendar = "";
			this.dueDate = value;
		}

		public void n(string value)
		{
			this.exportedCalendar = "";
			this.endDate = value;
		}

		public void o(string value)
		{
			this.exportedCalendar = "";
			this.lastModified = value;
		}

		public void p(string value)
		{
			this.exportedCalendar = "";
			this.location = value;
		}

		public void q(string value)
		{
			this.exportedCalendar = "";
			this.organizer = value;
		}

		public void r(string value)
		{
			this.exportedCalendar = "";
			this.startDate = value;
		}

		public void s(string value)
		{
			this.exportedCalendar = "";
			this.status = value;
		}

		public void t(string value)
		{
			this.exportedCalendar = "";
			this.summary = value;
		}

		public void u(string value)
		{
			this.exportedCalendar = "";
			this.timeStamp = value;
		}

		public void v(string value)
		{
			this.exportedCalendar = "";
			this.transparency = value;
		}

		public void w(string value)
		{
			this.exportedCalendar = "";
			this.uid = value;
		}

		/// <summary>
		/// The resource URI is written as the URL property of the event, so changing it also
		/// empties the snapshot.
		/// </summary>
		public override void dj(string value)
		{
			this.exportedCalendar = "";
			this.resourceUri = value;
		}

		/// <summary>
		/// The entity tag is not part of the exported text, so the snapshot is kept.
		/// </summary>
		public void x(string value)
		{
			this.etag = value;
		}

		public int v()
		{
			return this.eventType;
		}

		public int w()
		{
			return this.priority;
		}

		public int x()
		{
			return this.sequence;
		}

		public override string dk()
		{
			return this.resourceUri;
		}

		public string y()
		{
			return this.responseStatus;
		}

		public string z()
		{
			return this.attendees;
		}

		public string aa()
		{
			return this.categories;
		}

		public string ab()
		{
			return this.classification;
		}

		public string ac()
		{
			return this.completed;
		}

		public string ad()
		{
			return this.created;
		}

		public string ae()
		{
			return this.description;
		}

		public string af()
		{
			return this.duration;
		}

		public string ag()
		{
			return this.dueDate;
		}

		public string ah()
		{
			return this.endDate;
		}

		public string ai()
		{
			return this.lastModified;
		}

		public string aj()
		{
			return this.location;
		}

		public string ak()
		{
			return this.organizer;
		}

		public string al()
		{
			return this.startDate;
		}

		public string am()
		{
			return this.status;
		}

		public string an()
		{
			return this.summary;
		}

		public string ao()
		{
			return this.timeStamp;
		}

		public string ap()
		{
			return this.transparency;
		}

		public string aq()
		{
			return this.uid;
		}

		public string ar()
		{
			return this.etag;
		}

		/// <summary>
		/// Only the response state is cleared, so the display name, description, time zone and
		/// limits set beforehand go into the request body.
		/// </summary>
		public void y(string url)
		{
			this.attachOwnerLink();
			this.resetResponse();
			this.b(url, "MKCALENDAR", this.buildMkCalendarBody());
		}

		public void z(string url)
		{
			this.attachOwnerLink();
			this.resetResponse();
			this.a9();
			this.cy("text/calendar");
			this.ai(this.a8().c());
			// The stored text is resent unchanged only while the snapshot still matches; otherwise
			// the event is rebuilt from the fields without a METHOD line.
			if (this.isSnapshotCurrent())
			{
				d(ipw200pz.f(this.exportedCalendar));
			}
			else
			{
				d(ipw200pz.f(exportEvent()));
			}
			base.dj(url);
			this.g1(5);
			// Takes the entity tag of the upload response, or empties it when the response carries
			// none.
			this.readETag();
		}

		public void aa(string url)
		{
			this.attachOwnerLink();
			// Event fields are cleared first so values from an earlier event cannot mix with the
			// fetched one.
			this.resetEvent();
			this.@as(url);
            this.calendarData = ipw200pz.e(this.b8());
			// Mode 1 fires EventDetails for each component; its setters empty exportedCalendar, so
			// the snapshot must be saved afterwards or it would be lost at once.
			this.parseCalendar(this.calendarData, 1);
			this.saveSnapshot(ipw200pz.e(b8()));
		}

		public void ab(string url)
		{
			this.attachOwnerLink();
			this.resetEvent();
			this.a9();
			base.dj(url);
			this.bj("OPTIONS");
			this.ai(this.a8().c());
			try
			{
				this.m(1);
			}
			finally
			{
				this.bj("");
			}
		}

		public void ac(string url)
		{
			this.attachOwnerLink();
			this.resetEvent();
			// The query body is built from reportFilter, and every response element in the reply
			// is then parsed and reported.
			this.b(url, "REPORT", buildCalendarQuery());
			this.parseMultiStatus();
		}

		public void ad(string url)
		{
			this.attachOwnerLink();
			this.resetEvent();
			// A non-empty range start on the filter is required; without it the request is never
			// sent.
			if( reportFilter == null || reportFilter.f().Length == 0 )
			{
				throw new ipw200p1( 704, "You must set a ReportFilter.StartDate before requesting a Free/Busy report." );
			}
			this.b(url, "REPORT", buildFreeBusyQuery());
			this.calendarData = ipw200pz.e(b8());
			// Mode 0 parses only the first component and fires no EventDetails, so the single call
			// below reports the whole reply; FREEBUSY children have already fired FreeBusy during
			// parsing.
			this.parseCalendar(calendarData);
			this.readETag();
			this.a(base.dk(), b0(), ar(), this.calendarData);
		}

		public void b(string source, string destination)
		{
			this.attachOwnerLink();
			this.g(source, destination);
		}

		public void c(string source, string destination)
		{
			this.attachOwnerLink();
			this.h(source, destination);
		}

		public void ae(string url)
		{
			base.cy("text/xml; charset=\"utf-8\"");
			this.attachOwnerLink();
			this.aq(url);
		}

		public void af(string url)
		{
			base.cy("text/xml; charset=\"utf-8\"");
			this.attachOwnerLink();
			this.ap(url);
		}

		public void ag(string url)
		{
			this.attachOwnerLink();
			this.au(url);
			this.readETag();
		}

		/// <summary>
		/// Exports the event with METHOD:REQUEST, preferring the stored text while the snapshot is
		/// current.
		/// </summary>
		public string @as()
		{
			if (this.isSnapshotCurrent())
			{
				// For example, stored text starting BEGIN:VCALENDAR followed by a line break and
				// VERSION:2.0 becomes the tag, then a METHOD:REQUEST line, then the original line
				// break and VERSION:2.0, because the inserted text carries only a leading line
				// break.
				if (this.exportedCalendar.IndexOf("METHOD:") == -1)
				{
					string beginTag = "BEGIN:VCALENDAR";
					int beginIndex = this.exportedCalendar.IndexOf(beginTag);
					if (beginIndex == -1)
					{
						throw new ipw200p1(704, "Unable to export this calendar. Missing BEGIN:VCALENDAR.");
					}
					string withMethod = ipw200pz.a(this.exportedCalendar, 0, beginIndex + beginTag.Length);
					withMethod += "\r\nMETHOD:REQUEST";
					withMethod += ipw200pz.a(this.exportedCalendar, beginIndex + beginTag.Length);
					// Saving the edited text makes the return below include the method line and
					// keeps the saved lists in step.
					this.saveSnapshot(withMethod);
				}
				return this.exportedCalendar;
			}
			else
			{
				// The rebuilt text goes into calendarData but is not saved as a snapshot, so each
				// call rebuilds it again.
				this.calendarData = this.buildCalendar(true);
				return this.calendarData;
			}
		}

		/// <summary>
		/// Parses in mode 1, firing EventDetails per component, and only then saves the snapshot,
		/// because the parse setters empty it.
		/// </summary>
		public void ah(string calendar)
		{
			this.calendarData = calendar;
			this.parseCalendar(calendar, 1);
			this.saveSnapshot(calendar);
		}

		/// <summary>
		/// Adding a property changes the exported text, so the snapshot is dropped first; the list
		/// is recreated when it was cleared.
		/// </summary>
		public void d(string name, string value)
		{
			this.exportedCalendar = "";
			if (this.customProperties == null)
			{
				this.customProperties = new nsoftware.core.j2cs.ipw200g();
			}
			this.customProperties.Add(new ipw200fm(name, value));
		}

		/// <summary>
		/// Returns the object to its starting state; the base reset runs first so the field
		/// defaults below are not overwritten by it.
		/// </summary>
		public override void dl()
		{
			base.dl();
			((ipw200hb)this).d( true );
			this.resetResponse();
			this.resetEvent();
			this.reportFilter = new ipw200fr();
			f("D", "DAV:");
			f("C", "urn:ietf:params:xml:ns:caldav");
			// Zero limits and empty dates are left out of the MKCALENDAR body, because
			// buildMkCalendarBody writes them only when positive or non-empty.
			this.maxInstances = 0;
			this.maxAttendeesPerInstance = 0;
			this.maxResourceSize = 0;
			this.displayName = "";
			this.descriptionLanguage = "";
			this.maxDateTime = "";
			this.minDateTime = "";
			this.supportedContentType = "text/calendar";
            this.version = "2.0";
            this.productId = "/Example Vendor CALDAV/S Component - www.vendor.example";
			this.expandRecurringEvents = false;
			if (this.calendarBuilder == null)
			{
                this.calendarBuilder = new ipw200pr();
			}
			this.calendarBuilder.c();
			((ipw200hb)this).a(0L);
		}

		/// <summary>
		/// Clears data from the last reply; freeBusyList gets a new list, so a list obtained
		/// earlier through s() is no longer this object's list.
		/// </summary>
		private void resetResponse()
		{
			etag = this.calendarData = this.resourceUri = this.responseStatus = "";
			freeBusyList = new nsoftware.core.j2cs.ipw200g();
			serverProductId = serverVersion = "";
		}

		/// <summary>
		/// Clears all event fields and then the response state; custom properties and the report
		/// filter survive, while alarms, time zone and recurrence are replaced by new objects that
		/// earlier references no longer reach.
		/// </summary>
		private void resetEvent()
		{
			serverProductId = serverVersion = exportedCalendar = "";
			freeBusyList = new nsoftware.core.j2cs.ipw200g();
			alarms = new nsoftware.core.j2cs.ipw200g();
			timeZone = new ipw200fs();
			version = "2.0";
			serverProductId = "";
			attendees = "";
			categories = "";
			classification = "";
			completed = "";
			created = "";
			description = "";
			dueDate = "";
			endDate = "";
			lastModified = "";
			location = "";
			organizer = "";
			recurrence = new ipw200fq();
			startDate = "";
			status = "";
			summary = "";
			timeStamp = "";
			transparency = "";
			uid = "";
			duration = "";
			eventType = sequence = priority = 0;
			this.resetResponse();
		}

		/// <summary>
		/// Builds the MKCALENDAR XML: set and prop wrap each calendar property that has a value,
		/// using the prefixes chosen by dm and getCaldavPrefix.
		/// </summary>
		private string buildMkCalendarBody()
		{
			ipw200pr builder = new ipw200pr();
			string davPrefix = dm();
			string calPrefix = this.getCaldavPrefix();
			builder.b("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			builder.b("\r\n<" + calPrefix + "mkcalendar" + this.a0() + ">\r\n");
			builder.b("<" + davPrefix + "set>\r\n<" + davPrefix + "prop>\r\n");
			if (t().Length > 0)
			{
				b(builder, davPrefix, "displayname", t());
			}
			if (ae().Length > 0)
			{
				// An empty descriptionLanguage falls back to en, so the description always carries
				// an xml:lang attribute.
				string langAttribute = "xml:lang=\"" + ((descriptionLanguage.Length == 0)?"en":descriptionLanguage) + "\"";
				a(builder, calPrefix, "calendar-description", ae(), langAttribute);
			}
			// The time zone is wrapped in its own minimal VCALENDAR inside CDATA, so the iCalendar
			// lines need no XML escaping.
			if (timeZone.b())
			{
				builder.b("<" + calPrefix + "calendar-timezone>" + "<![CDATA[");
				a(builder, "BEGIN", "VCALENDAR");
				a(builder, "PRODID", u());
				a(builder, "VERSION", this.version);
				builder.b(timeZone.c());
				a(builder, "END", "VCALENDAR");
				builder.b("]]></" + calPrefix + "calendar-timezone>\r\n");
			}
			if (this.supportedContentType.Length > 0)
			{
				string dataAttributes = "version=\"" + this.version + "\" content-type=\"" + this.supportedContentType + "\"";
				builder.b("<" + calPrefix + "supported-calendar-data>\r\n");
				a(builder, calPrefix, "calendar-data", "", dataAttributes);
				builder.b("</" + calPrefix + "supported-calendar-data>\r\n");
			}
			// Each limit is written only when positive, so the default of zero omits it.
			if (this.maxInstances > 0)
			{
				a(builder, calPrefix, "max-instances", this.maxInstances);
			}
			if (this.maxResourceSize > 0)
			{
				a(builder, calPrefix, "max-resource-size", this.maxResourceSize);
			}
			if (this.maxAttendeesPerInstance > 0)
			{
				a(builder, calPrefix, "max-attendees-per-instance", this.maxAttendeesPerInstance);
			}
			if (this.maxDateTime.Length > 0)
			{
				b(builder, calPrefix, "max-date-time", this.maxDateTime);
			}
			if (this.minDateTime.Length > 0)
			{
				b(builder, calPrefix, "min-date-time", this.minDateTime);
			}
			builder.b("</" + davPrefix + "prop>\r\n</" + davPrefix + "set>\r\n</" + calPrefix + "mkcalendar>\r\n");
			return builder.a();
		}

		/// <summary>
		/// Builds a calendar-query REPORT body: a prop section that picks what to return, then a
		/// filter nested as VCALENDAR, an optional inner component and property tests.
		/// </summary>
		private string buildCalendarQuery()
		{
			ipw200pr builder = new ipw200pr();
			string davPrefix = dm();
			string calPrefix = this.getCaldavPrefix();
			builder.b("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n");
			builder.b("<" + calPrefix + "calendar-query" + this.a0() + ">\r\n");
			c(builder, davPrefix, "prop");
			if (reportFilter == null)
			{
				reportFilter = new ipw200fr();
			}
			string rangeStart = reportFilter.f();
			string rangeEnd = reportFilter.g();
			string recurrenceStart = reportFilter.d();
			string recurrenceEnd = reportFilter.e();
			string alarmStart = reportFilter.b();
			string alarmEnd = reportFilter.c();
			// When k() is 3, a() holds and a range is set, the range limits the free/busy set in
			// the returned calendar data instead of a recurrence range.
			if (reportFilter.k() == 3 && reportFilter.a() && (rangeStart.Length > 0 || rangeEnd.Length > 0))
			{
				c(builder, calPrefix, "calendar-data");
				this.writeTimeRange(builder, calPrefix, "limit-freebusy-set", rangeStart, rangeEnd);
				b(builder, calPrefix, "calendar-data");
			}
			else if (recurrenceStart.Length > 0 || recurrenceEnd.Length > 0)
			{
				// Recurrence limits only make sense on returned calendar data, so a() being false
				// here throws 704 before anything is sent.
				if (!reportFilter.a())
				{
					throw new ipw200p1(704, "The ReturnCalendarData field must be true when filtering by Recurrence dates.");
				}
				c(builder, calPrefix, "calendar-data");
				// The ExpandRecurringEvents setting chooses between expand and
				// limit-recurrence-set for the same start and end.
				this.writeTimeRange(builder, calPrefix, (this.expandRecurringEvents == true)? "expand" : "limit-recurrence-set", recurrenceStart, recurrenceEnd);
				b(builder, calPrefix, "calendar-data");
			}
			else
			{
				// With no range on the returned data, the body asks for the entity tag as an empty
				// element, plus the calendar data when a() holds.
				b(builder, davPrefix, "getetag", "");
				if (reportFilter.a())
				{
					b(builder, calPrefix, "calendar-data", "");
				}
			}
			b(builder, davPrefix, "prop");
			c(builder, calPrefix, "filter");
			c(builder, calPrefix, "comp-filter", "name=\"VCALENDAR\"");
			// k() values 0, 1, 2 and 3 name VEVENT, VTODO, VJOURNAL and VFREEBUSY as the inner
			// filter; 4 writes no inner filter, and the closing check further down must match this
			// one.
			if (reportFilter.k() != 4)
			{
				builder.b("<" + calPrefix + "comp-filter name=\"");
				switch (reportFilter.k())
				{
					case 0:
					{
						builder.b("VEVENT");
						break;
					}
					case 1:
					{
						builder.b("VTODO");
						break;
					}
					case 3:
					{
						builder.b("VFREEBUSY");
						break;
					}
					case 2:
					{
						builder.b("VJOURNAL");
						break;
					}
				}
				builder.b("\">\r\n");
			}
			// The main time range goes inside the inner filter, or directly inside VCALENDAR when
			// k() is 4; nothing is written when both ends are empty.
			this.writeTimeRange(builder, calPrefix, "time-range", rangeStart, rangeEnd);
			if (alarmStart.Length > 0 || alarmEnd.Length > 0)
			{
				c(builder, calPrefix, "comp-filter", "name=\"VALARM\"");
				this.writeTimeRange(builder, calPrefix, "time-range", alarmStart, alarmEnd);
				b(builder, calPrefix, "comp-filter");
			}
			if (reportFilter.i().Length > 0)
			{
				c(builder, calPrefix, "prop-filter", "name=\"UID\"");
				b(builder, calPrefix, "text-match", reportFilter.i());
				b(builder, calPrefix, "prop-filter");
			}
			if (reportFilter.h().Length > 0)
			{
				// blv and blw are read as pairs at the same index: blv gives the property name and
				// blw the match text; an empty match text writes an empty prop-filter element
				// carrying only the name.
				reportFilter.l();
				{
					string nameAttribute;
					for (int index = 0; index < reportFilter.blv.ad(); index++)
					{
						nameAttribute = "name=\"" + (string)reportFilter.blv.d(index) + "\"";
						string matchText = (string)reportFilter.blw.d(index);
						if (matchText.Length > 0)
						{
							c(builder, calPrefix, "prop-filter", nameAttribute);
							b(builder, calPrefix, "text-match", matchText);
							b(builder, calPrefix, "prop-filter");
						}
						else
						{
							a(builder, calPrefix, "prop-filter", "", nameAttribute);
						}
					}
				}
			}
			if (reportFilter.k() != 4)
			{
				b(builder, calPrefix, "comp-filter");
			}
			b(builder, calPrefix, "comp-filter");
			b(builder, calPrefix, "filter");
			// The value of j() is appended as is after the filter and before the closing tag.
			builder.b(reportFilter.j());
			b(builder, calPrefix, "calendar-query");
			return builder.a();
		}

		/// <summary>
		/// Scans every namespace entry; the last one with the CalDAV URI and a non-empty prefix
		/// other than C supplies the prefix, so a registered prefix cal yields cal:, and otherwise
		/// C: is used.
		/// </summary>
		private string getCaldavPrefix()
		{
			string prefix = "C:";
			for (int index = 0; index < ((ipw200hb)this).m.ad(); index++)
			{
				ipw200lg ns = (ipw200lg)((ipw200hb)this).m.e(index);
				if (ns.a().Equals("urn:ietf:params:xml:ns:caldav") && ns.b().Length > 0 && !ns.b().Equals("C"))
				{
					prefix = ((ipw200lg)((ipw200hb)this).m.e(index)).b() + ":";
				}
			}
			return prefix;
		}

		/// <summary>
		/// Same rule for the DAV: namespace with D: as the default.
		/// </summary>
		protected internal override string dm()
		{
			string prefix = "D:";
			for (int index = 0; index < ((ipw200hb)this).m.ad(); index++)
			{
				ipw200lg ns = (ipw200lg)((ipw200hb)this).m.e(index);
				if (ns.a().Equals("DAV:") && ns.b().Length > 0 && !ns.b().Equals("D"))
				{
					prefix = ((ipw200lg)((ipw200hb)this).m.e(index)).b() + ":";
				}
			}
			return prefix;
		}

		/// <summary>
		/// Writes an empty element holding whichever ends are set; with only an end the attributes
		/// begin with a space, which the element helpers accept without adding a second one.
		/// </summary>
		private void writeTimeRange(ipw200pr builder, string prefix, string element, string start, string end)
		{
			if ((start.Length == 0) && (end.Length == 0))
			{
				return;
			}
			string attributes = "";
			if (start.Length > 0)
			{
				attributes = "start=\"" + start + "\"";
			}
			if (end.Length > 0)
			{
				attributes = attributes + " end=\"" + end + "\"";
			}
			a(builder, prefix, element, "", attributes);
		}

		/// <summary>
		/// The body holds only the time range; ad has already made sure the start is set.
		/// </summary>
		private string buildFreeBusyQuery()
		{
			ipw200pr builder = new ipw200pr();
			string calPrefix = getCaldavPrefix();
			builder.b("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			builder.b("\r\n<" + calPrefix + "free-busy-query" + this.a0() + ">\r\n");
			this.writeTimeRange(builder, calPrefix, "time-range", this.reportFilter.f(), this.reportFilter.g());
			b(builder, calPrefix, "free-busy-query");
			return builder.a();
		}

		/// <summary>
		/// Adds the DAV: and CalDAV namespaces with prefixes D and C only when absent, so entries
		/// already registered with other prefixes are kept.
		/// </summary>
		protected internal override void dn()
		{
			bool hasDav = false;
			bool hasCaldav = false;
			for (int index = 0; index < ((ipw200hb)this).m.ad(); index++)
			{
				ipw200lg ns = (ipw200lg)((ipw200hb)this).m.e(index);
				if ("DAV:".Equals(ns.a()))
				{
					hasDav = true;
				}
				if ("urn:ietf:params:xml:ns:caldav".Equals(ns.a()))
				{
					hasCaldav = true;
				}
			}
			if (!hasDav)
			{
				((ipw200hb)this).m.Add(new ipw200lg("DAV:", "D"));
			}
			if (!hasCaldav)
			{
				((ipw200hb)this).m.Add(new ipw200lg("urn:ietf:params:xml:ns:caldav", "C"));
			}
		}

		private string exportEvent()
		{
			return this.buildCalendar(false);
		}

		/// <summary>
		/// The header, one component and the footer are written in that order into a new builder;
		/// writeEvent throws for the VFREEBUSY type.
		/// </summary>
		private string buildCalendar(bool includeMethod)
		{
			ipw200pr builder = new ipw200pr();
			this.writeCalendarHeader(builder, includeMethod);
			this.writeEvent(builder);
			this.writeCalendarFooter(builder);
			return builder.a();
		}

		private void writeCalendarHeader(ipw200pr builder, bool includeMethod)
		{
			// Ensures recurrence exists because writeEvent reads it without a check.
			if (recurrence == null)
			{
				recurrence = new ipw200fq();
			}
			((ipw200hb)this).cy("text/calendar");
			a(builder, "BEGIN", "VCALENDAR");
			a(builder, "PRODID", u());
			a(builder, "VERSION", this.version);
			if (includeMethod)
			{
				a(builder, "METHOD", "REQUEST");
			}
			// The time zone block is written between the version or method line and the component.
			if (timeZone != null)
			{
				builder.b(timeZone.c());
			}
		}

		private void writeEvent(ipw200pr builder)
		{
			string componentName = "VEVENT";
			int type = v();
			switch (type)
			{
				case 0:
				{
					componentName = "VEVENT";
					break;
				}
				case 2:
				{
					componentName = "VJOURNAL";
					break;
				}
				case 1:
				{
					componentName = "VTODO";
					break;
				}
				case 3:
				{
					// Free/busy components can only be read, so building one is refused; any type
					// outside 0 to 3 keeps the VEVENT default.
					throw new ipw200p1(222, "You cannot Put VFREEBUSY events.");
				}
			}
			a(builder, "BEGIN", componentName);
			a(builder, "UID", aq());
			a(builder, "DTSTAMP", ao());
			a(builder, "DTSTART", al());
			this.writeListProperty(builder, "ATTENDEE", z());
			a(builder, "CATEGORIES", aa());
			a(builder, "CLASS", ab());
			a(builder, "COMPLETED", ac());
			a(builder, "CREATED", ad());
			a(builder, "DESCRIPTION", ae());
			a(builder, "DURATION", af());
			a(builder, "DUE", ag());
			a(builder, "DTEND", ah());
			a(builder, "LAST-MODIFIED", ai());
			a(builder, "LOCATION", aj());
			a(builder, "ORGANIZER", ak());
			// Integers are turned into text first, so a priority or sequence of 0 is still written
			// as PRIORITY:0, while empty strings write no line.
			a(builder, "PRIORITY", w());
			a(builder, "RDATE", recurrence.b());
			// Exception dates are written one line each, with parameters taken from
			// recurrence.g(), the value the RecurrenceExceptionDatesAttrs setting reads.
			this.writeListProperty(builder, "EXDATE", recurrence.c(), recurrence.g());
			a(builder, "EXRULE", recurrence.d());
			a(builder, "RECURRENCE-ID", recurrence.e());
			a(builder, "RRULE", recurrence.f());
			a(builder, "SEQUENCE", x());
			a(builder, "STATUS", am());
			a(builder, "SUMMARY", an());
			a(builder, "TRANSP", ap());
			a(builder, "URL", this.resourceUri);
			if (this.alarms == null)
			{
				this.alarms = new nsoftware.core.j2cs.ipw200g();
			}
			if (this.customProperties == null)
			{
				this.customProperties = new nsoftware.core.j2cs.ipw200g();
			}
			// Alarms contribute their k() text as is, while custom properties go through the same
			// line writer as the built-in properties.
			for (int alarmIndex = 0; alarmIndex < this.alarms.ad(); alarmIndex++)
			{
				ipw200fl alarm = (ipw200fl)this.alarms.d(alarmIndex);
				builder.b(alarm.k());
			}
			for (int propertyIndex = 0; propertyIndex < this.customProperties.ad(); propertyIndex++)
			{
				ipw200fm property = (ipw200fm)this.customProperties.d(propertyIndex);
				a(builder, property.a(), property.b(), property.c());
			}
			a(builder, "END", componentName);
		}

		private void writeCalendarFooter(ipw200pr builder)
		{
			a(builder, "END", "VCALENDAR");
		}

		private void writeListProperty(ipw200pr builder, string name, string values)
		{
			this.writeListProperty(builder, name, values, "");
		}

		/// <summary>
		/// Splits the values on commas and pairs each with the parameter at the same position; for
		/// values a,b and parameters X=1 it writes NAME;X=1:a and then NAME:b, because the
		/// parameters run out after the first value.
		/// </summary>
		private void writeListProperty(ipw200pr builder, string name, string values, string parameters)
		{
			if (values == null || values.Length <= 0)
			{
				return;
			}
			string value = "";
			string parameter = "";
			int valueComma = 0;
			int parameterComma = 0;
			do
			{
				valueComma = values.IndexOf(",");
				if (valueComma > 0)
				{
					value = ipw200pz.a(values, 0, valueComma);
					values = ipw200pz.a(values, valueComma + 1);
					parameterComma = parameters.IndexOf(",");
					if (parameterComma >= 0)
					{
						parameter = ipw200pz.a(parameters, 0, parameterComma);
						parameters = ipw200pz.a(parameters, parameterComma + 1);
					}
					else
					{
						parameter = parameters;
						parameters = "";
					}
				}
				else
				{
					value = values;
					values = "";
					parameter = parameters;
					parameters = "";
				}
				a(builder, name, value, parameter);
			}
			while (valueComma > 0);
		}

		/// <summary>
		/// An empty reply is reported through FireError 701 and returns without throwing; a root
		/// without multistatus throws 700.
		/// </summary>
		private void parseMultiStatus()
		{
			if (this.b8().Length == 0)
			{
				this.FireError(701, "Calendar is empty.");
				return;
			}
			ipw200l1 reader = new ipw200l1();
			ipw200lh xml = new ipw200lh(this.events, new object());
			xml.o(true);
			xml.l(true);
			xml.k(ipw200pz.e(this.b8()));
			xml.u("/");
			if (((ipw200iw)xml).aq().IndexOf("multistatus") == -1)
			{
				throw new ipw200p1(700, "Unrecognized response.");
			}
			// Each response element is read by a zero-based index after resetting the event, so
			// fields never carry over from one response to the next.
			for (int count = ((ipw200iw)xml).au(), index = 0; index < count; index++)
			{
				resetEvent();
                this.resourceUri = reader.a(xml, "/multistatus/[%i]/href", index);
				this.responseStatus = reader.a(xml, "/multistatus/[%i]/propstat/status", index);
				x(reader.a(xml, "/multistatus/[%i]/propstat/prop/getetag", index));
				this.calendarData = reader.a(xml, "/multistatus/[%i]/propstat/prop/calendar-data", index);
				// When propstat has no status, the status of the response element itself is used.
				if (responseStatus.Length == 0)
				{
					responseStatus = reader.a(xml, "/multistatus/[%i]/status", index);
				}
				// A response with calendar data is reported by mode 1 for each component it holds;
				// one without it is reported once with empty data.
				if (calendarData.Length > 0)
				{
					this.parseCalendar(calendarData, 1);
				}
				else
				{
					a(this.dk(), y(), ar(), calendarData);
				}
				bb();
			}
		}

		/// <summary>
		/// Fills the fields from one component element at path; an element that is not one of the
		/// four known types returns early after the type has been set to 0.
		/// </summary>
		private void parseEvent(ipw200lh xml, string path)
		{
			ipw200l1 reader = new ipw200l1();
			this.recurrence = new ipw200fq();
			this.alarms = new nsoftware.core.j2cs.ipw200g();
			// Attendees are rebuilt by appending below, so the list must start empty; this also
			// empties the snapshot.
			f("");
			if (this.freeBusyList == null)
			{
				this.freeBusyList = new nsoftware.core.j2cs.ipw200g();
			}
			a(0);
			xml.u(path);
			string componentName = xml.aq();
			if (ipw200pz.c(componentName, "VEVENT"))
			{
				a(0);
			}
			else if (ipw200pz.c(componentName, "VTODO"))
			{
				a(1);
			}
			else if (ipw200pz.c(componentName, "VJOURNAL"))
			{
				a(2);
			}
			else if (ipw200pz.c(componentName, "VFREEBUSY"))
			{
				a(3);
			}
			else
			{
				return;
			}
			b(reader.a(reader.a(xml, path, "/PRIORITY")));
			c(reader.a(reader.a(xml, path, "/SEQUENCE")));
			g(reader.a(xml, path, "/CATEGORIES"));
			h(reader.a(xml, path, "/CLASS"));
			i(reader.a(xml, path, "/COMPLETED"));
			j(reader.a(xml, path, "/CREATED"));
			k(reader.a(xml, path, "/DESCRIPTION"));
			l(reader.a(xml, path, "/DURATION"));
			m(reader.a(xml, path, "/DUE"));
			n(reader.a(xml, path, "/DTEND"));
			o(reader.a(xml, path, "/LAST-MODIFIED"));
			p(reader.a(xml, path, "/LOCATION"));
			q(reader.a(xml, path, "/ORGANIZER"));
			recurrence.a(reader.a(xml, path, "/RDATE"));
			recurrence.c(reader.a(xml, path, "/EXRULE"));
			recurrence.d(reader.a(xml, path, "/RECURRENCE-ID"));
			recurrence.e(reader.a(xml, path, "/RRULE"));
			r(reader.a(xml, path, "/DTSTART"));
			s(reader.a(xml, path, "/STATUS"));
			t(reader.a(xml, path, "/SUMMARY"));
			u(reader.a(xml, path, "/DTSTAMP"));
			v(reader.a(xml, path, "/TRANSP"));
			w(reader.a(xml, path, "/UID"));
			resourceUri = reader.a(xml, path, "/URL");
			xml.u(path);
			// Children are indexed from 1 to the count inclusive; alarms, free/busy entries,
			// attendees and exception dates can repeat, so they are gathered here rather than read
			// by a single path.
			for (int count = xml.au(), index = 1; index <= count; index++)
			{
				xml.u(path + "/[" + index + "]");
				if (xml.aq().Equals("VALARM"))
				{
					ipw200fl alarm = new ipw200fl();
					alarm.a(xml, path + "/[" + index + "]");
					alarms.b(alarm);
				}
				else if (xml.aq().Equals("FREEBUSY"))
				{
					string busyRange = xml.aw();
					string busyType = xml.i("FBTYPE");
					freeBusyList.b(new ipw200fo(busyType, busyRange));
					this.a(busyType, busyRange);
					this.bb();
				}
				else if (xml.aq().Equals("ATTENDEE") && xml.aw().Length > 0)
				{
					// Repeated ATTENDEE lines are joined with commas, which writeListProperty
					// splits again on export.
					if (this.attendees.Length > 0)
					{
						this.attendees += ",";
					}
					this.attendees += xml.aw();
				}
				else if (xml.aq().Equals("EXDATE") && xml.aw().Length > 0)
				{
					string exceptionDates = recurrence.c();
					if (exceptionDates != null && exceptionDates.Length > 0)
					{
						exceptionDates += ",";
					}
					exceptionDates += xml.aw();
					recurrence.b(exceptionDates);
				}
			}
		}

		private void parseCalendar(string calendar)
		{
			this.parseCalendar(calendar, 0);
		}

		/// <summary>
		/// Mode 0 parses only the first of VEVENT, VTODO, VJOURNAL or VFREEBUSY found, in that
		/// order, and fires nothing; mode 1 parses every such child of VCALENDAR and fires
		/// EventDetails for each.
		/// </summary>
		private void parseCalendar(string calendar, int mode)
		{
			string calendarXml = calendarToXml(calendar);
			if (this.a1)
			{
				c8(0, 0L, ipw200pz.f(calendarXml));
			}
			ipw200lh xml = new ipw200lh(events, new object());
			xml.l(true);
			xml.o(true);
			xml.k(calendarXml);
			this.timeZone.a(xml);
			ipw200l1 reader = new ipw200l1();
			this.serverProductId = reader.a(xml, "/VCALENDAR/PRODID");
			this.version = reader.a(xml, "/VCALENDAR/VERSION");
			// A calendar without VERSION keeps 2.0 so later exports still write a version line.
			if (this.version.Length == 0)
			{
				this.version = "2.0";
			}
			if (mode == 0)
			{
				this.a(0);
				string componentPath;
				if (xml.s("/VCALENDAR/VEVENT"))
				{
					componentPath = "/VCALENDAR/VEVENT";
				}
				else if (xml.s("/VCALENDAR/VTODO"))
				{
					componentPath = "/VCALENDAR/VTODO";
				}
				else if (xml.s("/VCALENDAR/VJOURNAL"))
				{
					componentPath = "/VCALENDAR/VJOURNAL";
				}
				else if (xml.s("/VCALENDAR/VFREEBUSY"))
				{
					componentPath = "/VCALENDAR/VFREEBUSY";
				}
				else
				{
					return;
				}
				this.parseEvent(xml, componentPath);
				return;
			}
			else if (mode == 1)
			{
				// readETag empties the tag when the reply has no ETag header, so the tag set
				// beforehand, such as one taken from a multistatus response, is kept as the
				// fallback.
				string previousETag = ar();
				readETag();
				string statusText = this.responseStatus.Length > 0 ? this.responseStatus : b0();
				string eTag = this.etag.Length > 0 ? this.etag : previousETag;
				string details = this.calendarData;
				string defaultUri = this.resourceUri.Length > 0 ? this.resourceUri : base.dk();
				xml.u("/VCALENDAR");
				for (int count = ((ipw200iw)xml).au(), index = 1; index <= count; index++)
				{
					string childPath = "/VCALENDAR/[" + index + "]";
					xml.u(childPath);
					string childName = ((ipw200iw)xml).aq();
					if (ipw200pz.c(childName, "VEVENT") || ipw200pz.c(childName, "VTODO") || ipw200pz.c(childName, "VJOURNAL") || ipw200pz.c(childName, "VFREEBUSY"))
					{
						if (a1)
						{
							details = ((ipw200iw)xml).ao();
						}
						parseEvent(xml, childPath);
						// A URL property inside the component overrides the default URI, which is
						// the multistatus href or, failing that, the URI from dk().
						this.a(this.resourceUri.Length > 0 ? this.resourceUri : defaultUri, statusText, eTag, details);
						this.bb();
					}
				}
			}
		}

		/// <summary>
		/// Converts iCalendar text into XML so it can be read by path: BEGIN and END lines become
		/// opening and closing tags, and other lines become elements named by their first token.
		/// </summary>
		private string calendarToXml(string calendar)
		{
			ipw200pr builder = new ipw200pr();
			nsoftware.core.j2cs.ipw200g lines = new nsoftware.core.j2cs.ipw200g();
			nsoftware.core.j2cs.ipw200q normalized = new nsoftware.core.j2cs.ipw200q();
			for (int index = 0; index < calendar.Length; index++)
			{
				// Line endings are normalised to CR LF: A then LF then B becomes A CR LF B, and a
				// lone CR gains a following LF; an LF at index 0 gets no CR.
				if (index > 0 && calendar[index] == '\n' && calendar[index - 1] != '\r')
				{
					normalized.a('\r');
				}
				normalized.a(calendar[index]);
				if (calendar[index] == '\r')
				{
					if (index == (calendar.Length - 1) || calendar[index + 1] != '\n')
					{
						normalized.a('\n');
					}
				}
			}
			ipw200jx.c(lines, normalized.c());
			for (int lineIndex = 0; lineIndex < lines.ad(); lineIndex++)
			{
				ipw200g5 line = (ipw200g5)lines.d(lineIndex);
				if (line.d("BEGIN"))
				{
					builder.b("<" + line.b() + ">\r\n");
				}
				else if (line.d("END"))
				{
					builder.b("</" + line.b() + ">\r\n");
				}
				else
				{
					nsoftware.core.j2cs.ipw200i tokens = new nsoftware.core.j2cs.ipw200i(line.a(), ";");
					string elementName = tokens.c();
					string attributes = "";
					while (tokens.b())
					{
						string attribute = tokens.c();
						// A parameter token that splits into exactly two pieces on = becomes an
						// attribute with its value quoted and escaped; any other token is appended
						// unchanged.
						string[] parts = ipw200pz.a(attribute, "=", false, false);
						if (parts.Length == 2)
						{
							attribute = parts[0] + "=\"" + xmlEscape(parts[1]) + "\"";
						}
						attributes = attributes + " " + attribute;
					}
					builder.b("<" + elementName + attributes + ">");
					// Removing CR LF followed by a space undoes iCalendar line folding before the
					// value is escaped.
					builder.b(xmlEscape(line.b().Replace("\r\n ", "")));
					builder.b("</" + elementName + ">\r\n");
				}
			}
			return builder.a();
		}

		private void readETag()
		{
			ipw200g5 header = ipw200jx.a(this.bgp, "ETag");
			if (header == null)
			{
				x("");
				return;
			}
			x(header.b());
		}

		/// <summary>
		/// An empty calendar clears the snapshot instead; otherwise the text is stored and the
		/// saved lists, time zone and recurrence are rebuilt from the current ones so later
		/// comparisons have a baseline.
		/// </summary>
		private void saveSnapshot(string calendar)
		{
			if (calendar == null || calendar.Length == 0)
			{
				clearSnapshot();
				return;
			}
			this.exportedCalendar = calendar;
			this.savedAlarms = new nsoftware.core.j2cs.ipw200g();
			this.savedFreeBusyList = new nsoftware.core.j2cs.ipw200g();
			this.savedCustomProperties = new nsoftware.core.j2cs.ipw200g();
			for (int alarmIndex = 0; this.alarms != null && alarmIndex < this.alarms.ad(); alarmIndex++)
			{
				this.savedAlarms.b(ipw200fl.a(this.alarms.e(alarmIndex)));
			}
			for (int busyIndex = 0; this.freeBusyList != null && busyIndex < this.freeBusyList.ad(); busyIndex++)
			{
				this.savedFreeBusyList.b(ipw200fo.a(this.freeBusyList.e(busyIndex)));
			}
			for (int propertyIndex = 0; this.customProperties != null && propertyIndex < this.customProperties.ad(); propertyIndex++)
			{
				this.savedCustomProperties.b(ipw200fm.a(this.customProperties.e(propertyIndex)));
			}
			savedTimeZone = ipw200fs.a(timeZone);
			savedRecurrence = ipw200fq.a(recurrence);
		}

		private void clearSnapshot()
		{
			this.exportedCalendar = "";
			this.savedAlarms = null;
			this.savedFreeBusyList = null;
			this.savedCustomProperties = null;
			this.savedTimeZone = null;
			this.savedRecurrence = null;
		}

		/// <summary>
		/// Reports whether exportedCalendar can be resent unchanged: alarms, free/busy entries and
		/// custom properties must match their saved counterparts in count and order, and the time
		/// zone and recurrence must match too.
		/// </summary>
		private bool isSnapshotCurrent()
		{
			if (this.exportedCalendar != null && this.exportedCalendar.Length > 0)
			{
				nsoftware.core.j2cs.ipw200g current = this.alarms;
				nsoftware.core.j2cs.ipw200g saved = this.savedAlarms;
				// A null list counts as empty, so a null live list and an empty saved list compare
				// as equal.
				if (current == null)
				{
					current = new nsoftware.core.j2cs.ipw200g();
				}
				if (saved == null)
				{
					saved = new nsoftware.core.j2cs.ipw200g();
				}
				if (current.ad() != saved.ad())
				{
					// Any mismatch clears the snapshot as well as returning false, so later checks
					// fail at once without comparing again.
					this.clearSnapshot();
					return false;
				}
				for (int alarmIndex = 0; alarmIndex < current.ad(); alarmIndex++)
				{
					if (!ipw200fl.a(current.e(alarmIndex), saved.e(alarmIndex)))
					{
						this.clearSnapshot();
						return false;
					}
				}
				current = this.freeBusyList;
				saved = this.savedFreeBusyList;
				if (current == null)
				{
					current = new nsoftware.core.j2cs.ipw200g();
				}
				if (saved == null)
				{
					saved = new nsoftware.core.j2cs.ipw200g();
				}
				if (current.ad() != saved.ad())
				{
					this.clearSnapshot();
					return false;
				}
				for (int busyIndex = 0; busyIndex < current.ad(); busyIndex++)
				{
					if (!ipw200fo.a(current.e(busyIndex), saved.e(busyIndex)))
					{
						this.clearSnapshot();
						return false;
					}
				}
				current = this.customProperties;
				saved = this.savedCustomProperties;
				if (current == null)
				{
					current = new nsoftware.core.j2cs.ipw200g();
				}
				if (saved == null)
				{
					saved = new nsoftware.core.j2cs.ipw200g();
				}
				if (current.ad() != saved.ad())
				{
					this.clearSnapshot();
					return false;
				}
				for (int propertyIndex = 0; propertyIndex < current.ad(); propertyIndex++)
				{
					if (!ipw200fm.a(current.e(propertyIndex), saved.e(propertyIndex)))
					{
						this.clearSnapshot();
						return false;
					}
				}
				if (!ipw200fs.a(timeZone, savedTimeZone))
				{
					this.clearSnapshot();
					return false;
				}
				if (!ipw200fq.a(recurrence, savedRecurrence))
				{
					this.clearSnapshot();
					return false;
				}
				return true;
			}
			this.clearSnapshot();
			return false;
		}

		/// <summary>
		/// Replaces the five XML special characters with entities; for example a&lt;b&amp;c becomes
		/// a&amp;lt;b&amp;amp;c.
		/// </summary>
		private string xmlEscape(string text)
		{
			nsoftware.core.j2cs.ipw200q escaped = new nsoftware.core.j2cs.ipw200q();
			for (int index = 0; index < text.Length; index++)
			{
				char current = text[index];
				switch (current)
				{
					case '<':
					{
						escaped.a("&lt;");
						break;
					}
					case '>':
					{
						escaped.a("&gt;");
						break;
					}
					case '\'':
					{
						escaped.a("&apos;");
						break;
					}
					case '"':
					{
						escaped.a("&quot;");
						break;
					}
					case '&':
					{
						escaped.a("&amp;");
						break;
					}
					default:
					{
						escaped.a(current);
						break;
					}
				}
			}
			return escaped.c();
		}

		internal static void c(ipw200pr builder, string prefix, string element)
		{
			c(builder, prefix, element, "");
		}

		/// <summary>
		/// Writes an opening tag, adding a space before the attributes unless they already start
		/// with one.
		/// </summary>
		internal static void c(ipw200pr builder, string prefix, string element, string attributes)
		{
			builder.b("<" + prefix + element);
			if (attributes.Length > 0)
			{
				if (attributes[0] != ' ')
				{
					builder.a(' ');
				}
				builder.b(attributes);
			}
			builder.b(">\r\n");
		}

		/// <summary>
		/// Writes a closing tag; the four-argument overload below with the same name writes a whole
		/// element instead.
		/// </summary>
		internal static void b(ipw200pr builder, string prefix, string element)
		{
			builder.b("</" + prefix + element + ">\r\n");
		}

		internal static void a(ipw200pr builder, string prefix, string element, int value)
		{
			a(builder, prefix, element, value, "");
		}

		internal static void a(ipw200pr builder, string prefix, string element, int value, string attributes)
		{
			a(builder, prefix, element, value + "", attributes);
		}

		internal static void b(ipw200pr builder, string prefix, string element, string value)
		{
			a(builder, prefix, element, value, "");
		}

		/// <summary>
		/// An empty or null value gives a self-closing element, so b(builder, davPrefix, "getetag",
		/// "") writes D:getetag as an empty element.
		/// </summary>
		internal static void a(ipw200pr builder, string prefix, string element, string value, string attributes)
		{
			builder.b("<" + prefix + element);
			if (attributes.Length > 0)
			{
				if (attributes[0] != ' ')
				{
					builder.a(' ');
				}
				builder.b(attributes);
			}
			if (value == null || value.Length == 0)
			{
				builder.b("/>\r\n");
			}
			else
			{
				builder.b(">" + value + "</" + prefix + element + ">\r\n");
			}
		}

		internal static void a(ipw200pr builder, string name, int value)
		{
			a(builder, name, value, "");
		}

		internal static void a(ipw200pr builder, string name, string value)
		{
			a(builder, name, value, "");
		}

		internal static void a(ipw200pr builder, string name, int value, string parameters)
		{
			a(builder, name, value + "", parameters);
		}

		/// <summary>
		/// Writes one iCalendar line as NAME;PARAMETERS:VALUE followed by CR LF; an empty value
		/// writes nothing, and the semicolon appears only when parameters are present.
		/// </summary>
		internal static void a(ipw200pr builder, string name, string value, string parameters)
		{
			if (value != null && value.Length > 0)
			{
				builder.b(name);
				if (parameters.Length > 0)
				{
					builder.b(";" + parameters);
				}
				builder.b(":" + value + "\r\n");
			}
		}

		/// <summary>
		/// Handles named settings: when c() holds the current value is returned, otherwise the
		/// value from e(), g() or h() is stored and an empty string is returned; unknown names go
		/// to the base class.
		/// </summary>
		protected internal override string d4(ipw200px setting)
		{
			if (setting.a("FullRequest"))
			{
                // FullRequest and FullResponse can only be read; nothing is stored whatever c()
                // returns.
                return ipw200pz.e(this.bgd) + ipw200pz.e(this.bge.c());
			}
			if (setting.a("FullResponse"))
			{
                return b0() + "\r\n" + b9() + "\r\n" + ipw200pz.e(b8());
			}
			if (setting.a("Version"))
			{
                if (setting.c())
				{
                    return this.version;
				}
                this.version = setting.e();
				return "";
			}
			if (setting.a("ServerVersion"))
			{
                if (setting.c())
				{
					return serverVersion;
				}
                this.serverVersion = setting.e();
				return "";
			}
			if (setting.a("ProductId"))
			{
                if (setting.c())
				{
					return productId;
				}
                this.productId = setting.e();
				return "";
			}
			if (setting.a("ServerProductId"))
			{
                if (setting.c())
				{
					return serverProductId;
				}
                this.serverProductId = setting.e();
				return "";
			}
			if (setting.a("DebugTrace"))
			{
                if (setting.c())
				{
                    return (!a1)? "False" : "True";
				}
                a1 = setting.g();
				return "";
			}
			if (setting.a("AuthScheme"))
			{
                if (setting.c())
				{
					return (bt()) + "";
				}
                o(setting.h());
				return "";
			}
			if (setting.a("ExpandRecurringEvents"))
			{
                if (setting.c())
				{
                    return (!expandRecurringEvents)? "False" : "True";
				}
                expandRecurringEvents = setting.g();
				return "";
			}
			// StartCalendar, BuildEvent and EndCalendar act only when c() holds and must run in
			// that order, with BuildEvent once per event; EndCalendar returns the whole text
			// collected in calendarBuilder.
			if (setting.a("StartCalendar"))
			{
				if (setting.c())
				{
					calendarBuilder.c();
					writeCalendarHeader(calendarBuilder, false);
				}
				return "";
			}
			if (setting.a("BuildEvent"))
			{
				if (setting.c())
				{
					writeEvent(calendarBuilder);
				}
				return "";
			}
			if (setting.a("EndCalendar"))
			{
				if (setting.c())
				{
					writeCalendarFooter(calendarBuilder);
					return calendarBuilder.a();
				}
				return "";
			}
			if (setting.a("RecurrenceExceptionDatesAttrs"))
			{
				if ( setting.c() )
				{
					return recurrence.g();
				}
				recurrence.f(setting.e());
				return "";
			}
			return base.d4(setting);
		}
	}
}
