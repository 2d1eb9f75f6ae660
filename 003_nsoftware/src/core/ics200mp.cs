/*
 * Holds a connection record: three strings (Status, ConnectionString, SocketError) and two ints
 * (Port, Connected), read and written through get_/set_ method pairs. Each string sits in its own
 * ics200d0 holder and goes straight through that holder's a and e methods, while the ints are
 * stored directly. Init sets both ints to 0 and calls c on every holder, and the constructor runs
 * it once.
 */
using nsoftware.core;
using System;

namespace nsoftware.core {
  internal class ics200mp : ICloneable {
    private int m_i0;
    private int m_i1;
    private ics200d0 m_o0 = new ics200d0();
    private ics200d0 m_o1 = new ics200d0();
    private ics200d0 m_o2 = new ics200d0();
    public ics200mp() {
      Init();
    }
    public void Init() {
      m_i0 = 0;
      m_i1 = 0;
      m_o0.c();
      m_o1.c();
      m_o2.c();
    }
    public string get_Status() {
      return m_o0.a();
    }
    public void set_Status(String a0_) {
      m_o0.e(a0_);
    }
    public string get_ConnectionString() {
      return m_o1.a();
    }
    public void set_ConnectionString(String a0_) {
      m_o1.e(a0_);
    }
    public string get_SocketError() {
      return m_o2.a();
    }
    public void set_SocketError(String a0_) {
      m_o2.e(a0_);
    }
    public int get_Port() {
      return m_i0;
    }
    public void set_Port(int a0_) {
      m_i0 = a0_;
    }
    /// <summary>
    /// Connected is an int rather than a bool, and Init starts it at 0.
    /// </summary>
    public int get_Connected() {
      return m_i1;
    }
    public void set_Connected(int a0_) {
      m_i1 = a0_;
    }
    /// <summary>
    /// MemberwiseClone copies the two ints by value, but the copy refers to the same three ics200d0
    /// objects as the original.
    /// </summary>
    public virtual Object Clone() {
      return this.MemberwiseClone();
    }
  }
}
