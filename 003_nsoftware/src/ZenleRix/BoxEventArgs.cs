/*
 * Event-argument classes for the Box component. Each class keeps its values in internal fields,
 * which only code in this assembly can fill before raising the event, and exposes them to handlers
 * through read-only properties. Two properties, Interrupt and Accept, also have setters, so a
 * handler can write a value back onto the same object for the raising code to read once the
 * handler returns. Where a payload is held as bytes, a matching string property is built from
 * those bytes and the Charset field on each read.
 */
namespace nsoftware.ZenleRix {
	using System;

	/// <summary>
	/// Direction is stored as a plain int; this class defines no named values for it.
	/// </summary>
	public class BoxEndTransferEventArgs : EventArgs {
		internal String Charset;
		/// <summary>
		/// Set before the event is raised; the public property below only returns it.
		/// </summary>
		internal int _Direction;
		public int Direction {
			get {
				return _Direction;
			}
		}
		public BoxEndTransferEventArgs() {}
	}

	/// <summary>
	/// Pairs a numeric error code with its text, so a handler can branch on the number and log the
	/// description.
	/// </summary>
	public class BoxErrorEventArgs : EventArgs {
		internal String Charset;
		internal int _ErrorCode;
		internal String _Description;
		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}

		public String Description {
			get {
				return _Description;
			}
		}
		public BoxErrorEventArgs() {}
	}

	/// <summary>
	/// Raised with the number of the fragment just finished and the total fragment count.
	/// </summary>
	public class BoxFragmentCompleteEventArgs : EventArgs {
		internal String Charset;
		internal int _FragmentNumber;
		internal int _FragmentCount;
		internal bool _Interrupt;
		public int FragmentNumber {
			get {
				return _FragmentNumber;
			}
		}

		public int FragmentCount {
			get {
				return _FragmentCount;
			}
		}

		/// <summary>
		/// The only writable member here: setting it in a handler changes the field on this same
		/// object, which the raising code can read after the call.
		/// </summary>
		public bool Interrupt {
			get {
				return _Interrupt;
			}
			set {
				_Interrupt = value;
			}
		}
		public BoxFragmentCompleteEventArgs() {}
	}

	public class BoxHeaderEventArgs : EventArgs {
		internal String Charset;
		internal String _Field;
		internal String _Value;
		public String Field {
			get {
				return _Field;
			}
		}

		public String Value {
			get {
				return _Value;
			}
		}
		public BoxHeaderEventArgs() {}
	}

	public class BoxLogEventArgs : EventArgs {
		internal String Charset;
		internal int _LogLevel;
		internal String _Message;
		internal String _LogType;
		public int LogLevel {
			get {
				return _LogLevel;
			}
		}

		public String Message {
			get {
				return _Message;
			}
		}

		public String LogType {
			get {
				return _LogType;
			}
		}
		public BoxLogEventArgs() {}
	}

	/// <summary>
	/// Carries one name/value pair together with the container scope, the schema and the ResourceId
	/// it belongs to.
	/// </summary>
	public class BoxMetadataListEventArgs : EventArgs {
		internal String Charset;
		internal String _Name;
		internal String _Value;
		/// <summary>
		/// Kept as an int next to Value, which is always held as a string whatever this code says.
		/// </summary>
		internal int _ValueType;
		internal String _ContainerScope;
		internal String _ContainerSchema;
		internal String _ResourceId;
		public String Name {
			get {
				return _Name;
			}
		}

		public String Value {
			get {
				return _Value;
			}
		}

		public int ValueType {
			get {
				return _ValueType;
			}
		}

		public String ContainerScope {
			get {
				return _ContainerScope;
			}
		}

		public String ContainerSchema {
			get {
				return _ContainerSchema;
			}
		}

		public String ResourceId {
			get {
				return _ResourceId;
			}
		}
		public BoxMetadataListEventArgs() {}
	}

	/// <summary>
	/// PercentDone is stored, not computed from BytesTransferred and TotalBytes here; the getter
	/// returns whatever the raising code assigned.
	/// </summary>
	public class BoxProgressEventArgs : EventArgs {
		internal String Charset;
		internal int _Direction;
		/// <summary>
		/// long, so counts past int range, such as 3,000,000,000 bytes, fit without overflow.
		/// </summary>
		internal long _BytesTransferred;
		internal long _TotalBytes;
		internal int _PercentDone;
		public int Direction {
			get {
				return _Direction;
			}
		}

		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}

		public long TotalBytes {
			get {
				return _TotalBytes;
			}
		}

		public int PercentDone {
			get {
				return _PercentDone;
			}
		}
		public BoxProgressEventArgs() {}
	}

	/// <summary>
	/// Describes one resource in a single flat object with no nested types.
	/// </summary>
	public class BoxResourceListEventArgs : EventArgs {
		internal String Charset;
		internal String _Id;
		internal String _Name;
		internal String _Description;
		internal int _ResourceType;
		/// <summary>
		/// Times are kept as strings exactly as assigned; nothing here parses or checks their
		/// format.
		/// </summary>
		internal String _CreatedTime;
		internal String _ModifiedTime;
		/// <summary>
		/// long for the same reason as the transfer counters: sizes above 2 GB stay exact.
		/// </summary>
		internal long _Size;
		internal String _VersionId;
		internal String _ETag;
		internal String _Hash;
		internal bool _Trashed;
		internal String _SharedLink;
		public String Id {
			get {
				return _Id;
			}
		}

		public String Name {
			get {
				return _Name;
			}
		}

		public String Description {
			get {
				return _Description;
			}
		}

		public int ResourceType {
			get {
				return _ResourceType;
			}
		}

		public String CreatedTime {
			get {
				return _CreatedTime;
			}
		}

		public String ModifiedTime {
			get {
				return _ModifiedTime;
			}
		}

		public long Size {
			get {
				return _Size;
			}
		}

		public String VersionId {
			get {
				return _VersionId;
			}
		}

		public String ETag {
			get {
				return _ETag;
			}
		}

		public String Hash {
			get {
				return _Hash;
			}
		}

		public bool Trashed {
			get {
				return _Trashed;
			}
		}

		public String SharedLink {
			get {
				return _SharedLink;
			}
		}
		public BoxResourceListEventArgs() {}
	}

	public class BoxSSLServerAuthenticationEventArgs : EventArgs {
		internal String Charset;
		/// <summary>
		/// The getter hands out the array reference itself, so a handler that changes its elements
		/// changes what this object holds.
		/// </summary>
		internal byte[] _CertEncodedB;
		internal String _CertSubject;
		internal String _CertIssuer;
		internal String _Status;
		internal bool _Accept;
		public byte[] CertEncodedB {
			get {
				return _CertEncodedB;
			}
		}

		/// <summary>
		/// Built anew on every read from CertEncodedB and Charset; no string is cached, so repeated
		/// reads repeat the work.
		/// </summary>
		public String CertEncoded {
			get {
				return nsoftware.core.j2cs.ics200k.a(CertEncodedB, Charset);
			}
		}

		public String CertSubject {
			get {
				return _CertSubject;
			}
		}

		public String CertIssuer {
			get {
				return _CertIssuer;
			}
		}

		public String Status {
			get {
				return _Status;
			}
		}

		/// <summary>
		/// Writable so the handler's choice, defaulting to false when never set, reaches the
		/// raising code through this object.
		/// </summary>
		public bool Accept {
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}
		public BoxSSLServerAuthenticationEventArgs() {}
	}

	public class BoxSSLStatusEventArgs : EventArgs {
		internal String Charset;
		internal String _Message;
		public String Message {
			get {
				return _Message;
			}
		}
		public BoxSSLStatusEventArgs() {}
	}

	public class BoxStartTransferEventArgs : EventArgs {
		internal String Charset;
		internal int _Direction;
		public int Direction {
			get {
				return _Direction;
			}
		}
		public BoxStartTransferEventArgs() {}
	}

	public class BoxTransferEventArgs : EventArgs {
		internal String Charset;
		internal int _Direction;
		internal long _BytesTransferred;
		internal int _PercentDone;
		/// <summary>
		/// Raw bytes of the chunk; Text below is derived from them and Charset on each read.
		/// </summary>
		internal byte[] _TextB;
		public int Direction {
			get {
				return _Direction;
			}
		}

		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}

		public int PercentDone {
			get {
				return _PercentDone;
			}
		}

		public byte[] TextB {
			get {
				return _TextB;
			}
		}

		/// <summary>
		/// Depends on Charset having been set along with _TextB, since both go into the result.
		/// </summary>
		public String Text {
			get {
				return nsoftware.core.j2cs.ics200k.a(TextB, Charset);
			}
		}
		public BoxTransferEventArgs() {}
	}

	/// <summary>
	/// Unlike the other classes it has no Charset field, since it holds no byte payload, only a
	/// code and its description.
	/// </summary>
	public class BoxAsyncCompletedEventArgs : EventArgs {
		internal int _ErrorCode;
		internal String _Description;
		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}

		public String Description { 
			get {
				return _Description;
			}
 		}
		public BoxAsyncCompletedEventArgs() {}

	}
}
