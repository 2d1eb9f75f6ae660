/*
 * Holds a prompt text and an echo flag in an SSHPromptCore behind a public SSHPrompt facade. It
 * also offers SSHPromptList, a list of such prompts that stores cores and wraps them when read.
 * SSHPrompt has public constructors, so callers can build prompts, add them to a writable list,
 * and have the list keep only their cores. The list works directly on the IList it is given, and
 * its Clone and AddRange store copies made through SSHPrompt.Clone.
 */
namespace nsoftware.BribeNexSSH {
  using System;
  using nsoftware.core;
  using nsoftware.core.j2cs;
  using System.ComponentModel;

  public class SSHPrompt : ICloneable, IDisposable, ISelfDescriptor  {
    private SSHPromptCore obj;

    /// <summary>
    /// Creates a fresh core with whatever defaults the core's own constructor sets.
    /// </summary>
    public SSHPrompt() {
      this.obj = new SSHPromptCore();
    }

    /// <summary>
    /// Both values go straight to the core constructor; no check is made here on a null prompt.
    /// </summary>
    public SSHPrompt(string prompt, bool echo) {
      this.obj = new SSHPromptCore(prompt, echo);
    }

    /// <summary>
    /// Used by SSHPromptList.Wrap to put a facade over a stored core; the core is shared, not
    /// copied.
    /// </summary>
    internal SSHPrompt(SSHPromptCore obj) {
      this.obj = obj;
    }

    internal SSHPromptCore Unwrap() {
      return obj;
    }


    /*
     Whether to echo the client's response.
    */
    [DefaultValue(false)]
    public bool Echo {
      get {
        try {
          return obj.GetEcho();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
      set {
        try {
          obj.SetEcho(value);
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
    }

    /*
     The prompt for the given user input.
    */
    [DefaultValue("")]
    public string Prompt {
      get {
        try {
          return obj.GetPrompt();
        } catch(InternalException e) {
          throw new BribeNexSSHException(e); 
        }
      }
      set {
        try {
          obj.SetPrompt(value);
        } catch(InternalException e) {
          throw new BribeNexSSHException(e);
        }
      }
    }

    /// <summary>
    /// Clearing obj makes repeated calls do nothing, and any later accessor throws
    /// NullReferenceException.
    /// </summary>
    public void Dispose() {
      if(obj != null && obj is IDisposable) {
        ((IDisposable) obj).Dispose();
      }
      obj = null;
    }

    public object Clone() {
      // Uses the core's Copy rather than Clone; the new facade wraps whatever Copy returns.
      return new SSHPrompt((SSHPromptCore) obj.Copy());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      if(obj is ISelfDescriptor) {
        return ((ISelfDescriptor) obj).GetDescriptiveProps();
      }
      return new string[] {};
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      return obj is ISelfDescriptor && ((ISelfDescriptor) obj).GetShouldSerialize();
    }

  }

  /// <summary>
  /// Unlike SFTPConnectionList and SSHChannelList, this keeps the IList it receives without
  /// copying, so additions, removals and index writes go straight into that list. Every mutating
  /// member checks readOnly first and throws NotSupportedException when it is set.
  /// </summary>
  public sealed class SSHPromptList : ICloneable, System.Collections.Generic.IList<SSHPrompt>, System.Collections.IList {
    private System.Collections.IList m_List;
    private bool readOnly;

    internal SSHPromptList(System.Collections.IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    public void Add(SSHPrompt value) {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(SSHPrompt value) {
      // Lookup is by the unwrapped core, so a separately obtained facade over the same core is
      // found.
      return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(SSHPrompt value) {
      return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, SSHPrompt value) {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.Insert(index, UnwrapHelper(value));
    }

    /// <summary>
    /// Returns whether the core was present before; only the first occurrence is removed.
    /// </summary>
    public bool Remove(SSHPrompt value) {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      bool b = m_List.Contains(UnwrapHelper(value));
      m_List.Remove(UnwrapHelper(value));

      return b;
    }

    public void CopyTo(SSHPrompt[] array, int index) {
      // Copies until either the items or the array run out: with three prompts, a length-4 array
      // and index 2, prompts one and two land at 2 and 3.
      System.Collections.IEnumerator enumerator = GetEnumerator();
      while (enumerator.MoveNext() && index < array.Length) {
        array.SetValue(WrapHelper(enumerator.Current), index++);
      }
    }

    public System.Collections.Generic.IEnumerator<SSHPrompt> GetEnumerator() {
      return new SSHPromptEnumerator(m_List.GetEnumerator(), new WrapFunc(Wrap));
    }

    /// <summary>
    /// Non-generic IList entry point. Any non-null value must be an SSHPrompt or SSHPromptCore,
    /// otherwise the cast in Unwrap throws InvalidCastException; it returns the position reported
    /// by the underlying list.
    /// </summary>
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

    object System.Collections.IList.this[int index] {
      get {
        return WrapHelper(m_List[index]);
      }
      set {
        if (readOnly) {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }
        m_List[index] = UnwrapHelper(value);
      }
    }


    /// <summary>
    /// This non-generic Remove returns nothing, so it gives no sign of whether an item was removed.
    /// </summary>
    public void Remove(object value) {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.Remove(UnwrapHelper(value));
    }



    /// <summary>
    /// Reads the underlying list directly, so each stored core is wrapped here; it uses the same
    /// stop rule as the generic CopyTo.
    /// </summary>
    public void CopyTo(Array array, int index) {
      System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
      while (enumerator.MoveNext() && index < array.Length) {
        array.SetValue(WrapHelper(enumerator.Current), index++);
      }
    }

    private static object Wrap(object o) {
      if (o is SSHPrompt) {
        return o;
      }
      return new SSHPrompt((SSHPromptCore) o);
    }

    private static object Unwrap(object o) {
      if (o is SSHPromptCore) {
        return o;
      }
      return ((SSHPrompt) o).Unwrap();
    }

    private object WrapHelper(object o) {
      if (o != null) {
        return Wrap(o);
      }
      return null;
    }

    private object UnwrapHelper(object o) {
      if (o != null) {
        return Unwrap(o);
      }
      return null;
    }



    public int Count {
      get {
        return m_List.Count;
      }
    }

    public bool IsSynchronized {
      get {
        return m_List.IsSynchronized;
      }
    }

    public object SyncRoot {
      get {
        return m_List.SyncRoot;
      }
    }

    /// <summary>
    /// Each prompt is cloned before being added, so this list gets its own facades built from Copy.
    /// A read-only target throws on the first Add, before anything is added.
    /// </summary>
    public void AddRange(SSHPromptList coll) {
      foreach (SSHPrompt tmp in coll) {
        Add((SSHPrompt) tmp.Clone());
      }
    }


    public void Clear() {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.Clear();
    }

    public bool IsFixedSize {
      get {
        return m_List.IsFixedSize;
      }
    }

    public bool IsReadOnly {
      get {
        return readOnly;
      }
    }



    public void RemoveAt(int index) {
      if (readOnly) {
        throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      }
      m_List.RemoveAt(index);
    }

    /// <summary>
    /// Every get creates a new facade over the stored core. Set stores the core of the given
    /// prompt, so the list and the caller's facade then share that core.
    /// </summary>
    public SSHPrompt this[int index] {
      get {
        return (SSHPrompt) WrapHelper(m_List[index]);
      }
      set {
        if (readOnly) {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }
        m_List[index] = UnwrapHelper(value);
      }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return new WrappingEnumerator(m_List.GetEnumerator(), new WrapFunc(Wrap));
    }


    /// <summary>
    /// Clones each prompt, unwraps the copy back to its core and collects the cores in a new
    /// Vector. The clone keeps the same readOnly flag, so a read-only list clones to a read-only
    /// list.
    /// </summary>
    public object Clone() {
      Vector tmp = new Vector();
      for (int i = 0; i < this.Count; i++) {
        tmp.Add(UnwrapHelper(this[i].Clone()));
      }
      return new SSHPromptList(tmp, this.readOnly);
    }

  }

  /// <summary>
  /// Wraps cores into SSHPrompt facades on each read of Current, so reading Current twice without
  /// calling MoveNext gives two facades.
  /// </summary>
  public class SSHPromptEnumerator : System.Collections.Generic.IEnumerator<SSHPrompt> {
    private System.Collections.IEnumerator m_Enumerator;
    private WrapFunc Wrap;

    internal SSHPromptEnumerator(System.Collections.IEnumerator enumerator, WrapFunc wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected object WrapHelper(object o) {
      if (o != null) {
        return Wrap(o);
      }
      return null;
    }

    public SSHPrompt Current {
      get {
        return (SSHPrompt) WrapHelper(m_Enumerator.Current);
      }
    }

    Object System.Collections.IEnumerator.Current {
      get {
        return WrapHelper(m_Enumerator.Current);
      }
    }

    public bool MoveNext() {
      return m_Enumerator.MoveNext();
    }

    public void Reset() {
      m_Enumerator.Reset();
    }

    /// <summary>
    /// Dropping the inner enumerator makes any later MoveNext, Reset or Current throw
    /// NullReferenceException.
    /// </summary>
    public void Dispose() { 
      m_Enumerator = null; 
    }
  }

}
