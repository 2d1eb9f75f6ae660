using System;
using nsoftware.core;
namespace nsoftware.ZenleRix {
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using ics200ee=nsoftware.core.ics200ee;
    using ics200em=nsoftware.core.ics200em;
    using ics200d2=nsoftware.core.ics200d2;
    using ics200d3=nsoftware.core.ics200d3;
    using nsoftware.core;
    using nsoftware.core.j2cs;
    /// <summary>
    /// <p>The Firewall type is used to configure firewall information for any Connectoid components.
    /// Firewall takes five important values that you can configure to determine how your components connect through the firewall: <b>FirewallType</b>, <b>Host</b>, <b>Port</b>, <b>User</b>, and <b>Password</b>. In addition you can set <b>AutoDetect</b> to read the firewall settings from the system. </p>
    /// <p>An instance of this class is configured on any Connectoid component. Each component of this type has a "Firewall" property
    /// (i.e. HTTP has HTTP.Firewall, SMTP has SMTP.Firewall, etc.)</p>
    /// <p>This class has no native methods. The calling application simply uses the properties to configure the instance of this class on the desired Connectoid component.</p>
    /// </summary>
    public class Firewall : System.ICloneable, System.IDisposable, ISelfDescriptor
    {
        /// <summary>
        /// Every property reads and writes through this inner object, so the wrapper holds no state
        /// of its own; after Dispose it is null and any property access will throw.
        /// </summary>
        ics200em obj;
        /// <summary>Creates an instance of Firewall with default settings. </summary>
        public Firewall() {
            // A fresh inner object means a new Firewall starts with the inner defaults, which the
            // DefaultValue attributes below describe.
            obj = new ics200em();
        }
        /// <summary>
        /// Wraps an existing inner object without copying it, so changes through this wrapper are
        /// seen by every other holder of the same object.
        /// </summary>
        internal Firewall(ics200em obj) {
            this.obj = obj;
        }

        /// <summary>
        /// Hands out the live inner object, not a copy; the list classes store this so that the
        /// list and the wrapper share state.
        /// </summary>
        internal ics200em Unwrap() {
             return obj; 
        }

        /// <summary>
        /// Enables or disables automatic detection.
        /// </summary>
        /// <remarks><p>Set <b>AutoDetect</b> to true if the component should use the system's settings to determine the firewall type and customize how the component connects to the internet. When set to true, your component sets the <b>FirewallType</b>, <b>Host</b>, <b>Port</b>, <b>User</b>, and <b>Password</b> properties automatically.</p></remarks>
        [DefaultValue(false)]
        public bool AutoDetect {
            /// <summary>
            /// Returns whether automatic detection is enabled.
            /// </summary>
            get {
                // Inner exceptions of type ics200ee are rethrown as ZenleRixException so
                // callers only see the library's public exception type; every accessor below
                // follows this pattern.
                try { return obj.i(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            /// <summary>
            /// Enables or disables automatic detection.
            /// </summary>
            set {
                try { obj.a(value);} 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The firewall type.
        /// </summary>
        /// <remarks><p>The firewall type that should be used. If <b>AutoDetect</b> is set to true the component will attempt to automatically obtain the firewall information and the <b>FirewallType</b> property will be ignored. </p></remarks>
        [DefaultValue(FirewallTypes.fwNone)]
        public FirewallTypes FirewallType {
            /// <summary>
            /// The type of firewall to be used.
            /// </summary>
            get {
                // The int from the inner object is cast straight to the enum with no range check,
                // so an unknown value comes back as an undefined FirewallTypes member rather than
                // an error.
                try { return (FirewallTypes) obj.f(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            /// <summary>
            /// The type of firewall to be used.
            /// </summary>
            set {
                // The enum is passed as its underlying int, so the enum values must stay in step
                // with the codes the inner object expects.
                try { obj.b((int) value);} 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The Name or IP address of the firewall (optional port number can be appended with a ':').
        /// </summary>
        [DefaultValue("")]
        public string Host {
            /// <summary>
            /// Returns the IP address of the firewall.
            /// </summary>
            get {
                try { return obj.c(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            /// <summary>
            /// Sets the IP address of the firewall.
            /// </summary>
            set {
                // Host and FirewallType both use a setter named b; they differ only by argument
                // type (string here, int above), so changing a parameter type could silently pick
                // the other overload.
                try { obj.b(value);} 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// A password if authentication is to be used when connecting through the firewall.
        /// </summary>
        /// <remarks>If <b>FirewallType</b> is fwSocks4 or fwSocks4A the <b>User</b> field specifies a user id embedded in the socks packet. If <b>FirewallType</b> is  fwSocks5, and the socks server requires it, the User and Password fields are used to specify credentials for socks authentication. This must always be done for fwTunnel and fwStateless.</remarks>
        [DefaultValue("")]
        public string Password {
            /// <summary>
            /// Returns the password for authentication on the firewall.
            /// </summary>
            get {
                try { return obj.d(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            /// <summary>
            /// Sets the password for authentication on the firewall.
            /// </summary>
            set {
                try { obj.c(value);} 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The transmission control protocol (TCP) port the service resides upon for the firewall.
        /// </summary>
        /// <remarks><p>Port is the number of the TCP port the service resides upon on the machine indicated by the Host property.</p></remarks>
        [DefaultValue(0)]
        public int Port {
            /// <summary>
            /// Returns the Port the firewall uses to communicate.
            /// </summary>
            get {
                try { return obj.e(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            /// <summary>
            /// Sets the Port the firewall uses to communicate.
            /// </summary>
            set {
                // Port and AutoDetect both go through a setter named a, picked by overload on int
                // or bool.
                try { obj.a(value);} 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// A user name if authentication is to be used when connecting through the firewall.
        /// </summary>
        /// <remarks><p>Optionally, a user name can be specified. If <b>FirewallType</b> is fwSocks4 or fwSocks4A, the <b>User</b> field specifies a user ID embedded in the socks packet. If <b>FirewallType</b> is fwSocks5 and the socks server requires it, the <b>User</b> and <b>Password</b> fields will be used to specify credentials for socks authentication. This must always be done for fwTunnel and fwStateless.</p></remarks>
        [DefaultValue("")]
        public string User {
            /// <summary>
            /// Returns the user name for authentication on the firewall.
            /// </summary>
            get {
                try { return obj.g(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            /// <summary>
            /// Sets the user name for authentication on the firewall.
            /// </summary>
            set {
                try { obj.d(value);} 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        #region Standard Methods
        /// <summary>
        /// Clones the inner object and wraps the copy, so the clone and the original no longer
        /// share settings.
        /// </summary>
        public object Clone() { return new Firewall ((ics200em) obj.Clone()); }


#region IDisposable Members

  /// <summary>
  /// Releases resources associated with this instance of the component.
  /// </summary>
  /// <remarks>
  /// Releases resources associated with instances of this component.
  /// The component cannot be used afterwards.
  /// </remarks>
  public void Dispose() {
    // Disposes the inner object only if it implements IDisposable; the null check lets Dispose be
    // called more than once.
    if (obj != null && obj is System.IDisposable) {
      ((System.IDisposable) obj).Dispose();
    }
    // Clearing the reference makes later property access fail instead of touching a disposed
    // object.
    obj = null;
  }

#endregion

#region ISelfDescriptor Implementation

/// <summary>
/// Allows the debugger to see component properties rather than public properties of java component class.
/// </summary>
/// <remarks>This function is never intended to be used other than to support the debugger.</remarks>
[EditorBrowsable(EditorBrowsableState.Never)]
public string[] GetDescriptiveProps() {
  // Debugger support simply forwards to the inner object; if it doesn't describe itself, an empty
  // array is returned rather than null.
  if (obj is ISelfDescriptor) {
    return ((ISelfDescriptor) obj).GetDescriptiveProps();
  }
  return new string[0];
}

/// <summary>
/// Allows the debugger to determine if properties need to be serialized
/// </summary>
/// <remarks>This function is never intended to be used other than to support the debugger.</remarks>
[EditorBrowsable(EditorBrowsableState.Never)]
public bool GetShouldSerialize() {
  if (obj is ISelfDescriptor) {
    return ((ISelfDescriptor) obj).GetShouldSerialize();
  }
  return false;
}

#endregion

        #endregion
    }

    /// <summary>
    /// Typed view over an untyped list that holds inner objects: elements are unwrapped on the way
    /// in and wrapped on the way out, so each read returns a new wrapper around the same inner
    /// object.
    /// </summary>
    public sealed class FirewallList : System.ICloneable, IList<Firewall>, ICollection<Firewall>, IEnumerable<Firewall>, IEnumerable, IList, ICollection {
        IList m_List;
        bool readOnly;
        /// <summary>
        /// The given list is kept by reference, not copied, so changes made through the list that
        /// owns it show up here.
        /// </summary>
        internal FirewallList(IList list, bool readOnly) {
            m_List = list;
            this.readOnly = readOnly;
        }

        #region IList/ICollection public methods
        public void Add(Firewall value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            // Every mutating member checks readOnly first, so nothing changes in the inner list
            // once the flag is set.
            m_List.Add(UnwrapHelper(value));
        }

        public bool Contains(Firewall value) {
            // Lookups compare inner objects, so two different Firewall wrappers over the same
            // inner object count as equal.
            return m_List.Contains(UnwrapHelper(value));
        }

        public int IndexOf(Firewall value) {
            return m_List.IndexOf(UnwrapHelper(value));
        }

        public void Insert(int index, Firewall value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.Insert(index, UnwrapHelper(value));
        }

        public bool Remove(Firewall value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            // The non-generic IList.Remove returns nothing, so presence is checked first to get
            // the bool that ICollection<T> requires.
            bool contains = m_List.Contains(UnwrapHelper(value));
            m_List.Remove(UnwrapHelper(value));
            return contains;
        }

        public void CopyTo(Firewall[] array, int index) {
            IEnumerator en = GetEnumerator();
            // Copying stops quietly when the array is full instead of throwing, so a short array
            // gets only the first elements.
            while (en.MoveNext()  && index < array.Length) {
                // The enumerator has already wrapped the item; Wrap returns a Firewall unchanged,
                // so wrapping it again does no harm.
                array.SetValue(WrapHelper(en.Current), index++);
            }
        }

        public System.Collections.Generic.IEnumerator<Firewall> GetEnumerator() {
            return new FirewallEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
        }


#endregion

#region IList/ICollection object-typed methods

        #region IList Members
        public int Add(object value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            return m_List.Add(UnwrapHelper(value));
        }

        public bool Contains(object value) {
            return m_List.Contains(UnwrapHelper(value));
        }

        public int IndexOf(object value) {
            return m_List.IndexOf(UnwrapHelper(value));
        }

        public void Insert(int index, object value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.Insert(index, UnwrapHelper(value));
        }

        /// <summary>
        /// Explicit non-generic indexer so untyped callers still get wrapped Firewall objects.
        /// </summary>
        object System.Collections.IList.this[int index] {
            get {
                return WrapHelper(m_List[index]);
            }
            set {
                if (readOnly) {
                    throw new System.NotSupportedException("Operation prohibited: list is read-only.");
                }
                // Any value that is neither an inner object nor a Firewall makes Unwrap throw an
                // InvalidCastException.
                m_List[index] = UnwrapHelper(value);
            }
        }

        public void Remove(object value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.Remove(UnwrapHelper(value));
        }
        #endregion

        #region ICollection Members
        public void CopyTo(System.Array array, int index) {
            IEnumerator en = m_List.GetEnumerator();
            while (en.MoveNext() && index < array.Length) {
                array.SetValue(WrapHelper(en.Current), index++);
            }
        }
        #endregion
#endregion

#region Private helper methods
        /// <summary>
        /// Passes Firewall instances through unchanged, so this works whether the backing list
        /// holds wrappers or inner objects.
        /// </summary>
        private static object Wrap(object o) {
            if (o is Firewall) {
                return o;
            }
            return new Firewall((ics200em) o);
        }

        /// <summary>
        /// Accepts either form; anything else fails the cast to Firewall.
        /// </summary>
        private static object Unwrap(object o) {
            if (o is ics200em) {
                return o;
            }
            return ((Firewall) o).Unwrap();
        }

        // Convenience function for wrapping a single element, making sure to preserve null.
        private object WrapHelper(object o) {
            if (o != null) {
                return Wrap(o);
            }
            return null;
        }
        
        // Convenience function for unwrapping a single element, making sure to preserve null.
        private object UnwrapHelper(object o) {
            // Null is passed through so the backing list may hold null entries.
            if (o != null) {
                return Unwrap(o);
            }
            return null;
        }
#endregion
        #region ICollection Members (just call into wrapped list)
        public int Count {
            get { return m_List.Count; }
        }

        public bool IsSynchronized {
            get { return m_List.IsSynchronized; }
        }

        public object SyncRoot {
            get { return m_List.SyncRoot; }
        }

	/// <summary>
	/// Adds clones, so the two lists never share inner objects; this also throws if this list is
	/// read-only.
	/// </summary>
	public void AddRange(FirewallList coll) {
            foreach (Firewall val in coll) {
                Add((Firewall) val.Clone());
            }
        }


#endregion
#region IList Members (just call into wrapped list)
        public void Clear() {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.Clear();
        }

        /// <summary>
        /// Comes from the backing list; a read-only list may still report that its size is not
        /// fixed.
        /// </summary>
        public bool IsFixedSize {
            get { return m_List.IsFixedSize; }
        }

        public bool IsReadOnly {
            get { return this.readOnly; }
        }

        public void RemoveAt(int index) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.RemoveAt(index);
        }

        public Firewall this[int index] {
            get {
                return (Firewall) WrapHelper(m_List[index]);
            }
            set {
                if (readOnly) {
                    throw new System.NotSupportedException("Operation prohibited: list is read-only.");
                }
                m_List[index] = UnwrapHelper(value);
            }
        }

#endregion
        #region IEnumerable Members (enumerator will Wrap/Unwrap on the fly)
        /// <summary>
        /// Non-generic enumeration uses the core enumerator with the same Wrap delegate, so it
        /// yields Firewall objects like the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() {
            return new ics200d3(m_List.GetEnumerator(), new ics200d2(Wrap));
        }
        #endregion
        #region ICloneable Members
        /// <summary>
        /// Deep copy: each element is cloned into a new backing list, and the read-only flag is
        /// carried over.
        /// </summary>
        public object Clone() {
            ics200c copy = new ics200c ();
            for (int i = 0; i < Count; i++) {
                copy.Add (this[i].Clone ());
            }
            return new FirewallList(copy, readOnly);
        }
        #endregion    
    }
    
    /// <summary>
    /// Wraps each element as it is read; MoveNext and Reset go straight to the underlying
    /// enumerator.
    /// </summary>
    public class FirewallEnumerator : IEnumerator<Firewall> {
        IEnumerator m_Enumerator;
        ics200d2 Wrap;
        internal FirewallEnumerator(IEnumerator enumerator, ics200d2 wrap) {
            m_Enumerator = enumerator;
            this.Wrap = wrap;
        }

        protected object WrapHelper(object o) {
            if (o != null) {
                return Wrap(o);
            }
            return null;
        }
#region IEnumerator<Firewall> Members
        public Firewall Current {
            get { return (Firewall) WrapHelper(m_Enumerator.Current); }
        }
#endregion
#region IEnumerator Members
        object IEnumerator.Current {
            get { return WrapHelper(m_Enumerator.Current); }
        }

        public bool MoveNext() {
            return m_Enumerator.MoveNext();
        }

        public void Reset() {
            m_Enumerator.Reset();
        }
#endregion
#region IDisposable Members
        /// <summary>
        /// Only drops the reference, so using Current or MoveNext afterwards throws a
        /// NullReferenceException.
        /// </summary>
        public void Dispose() {
            // Nothing special needs to be disposed here.
            m_Enumerator = null;
        }
#endregion
    }
}
