/*
 * Stores six strings (Key, Name, Version, Description, Documentation, ID), each in its own
 * ics200d0 holder, and two longs, Features and ExtendedOptions, as plain fields. Each accessor
 * pair forwards to one holder's a and e, or reads and writes one long. No accessor validates its
 * value or touches any other field. Init is called from the constructor and can be called again.
 * It sets both longs to -1 and calls c on all six holders.
 */
using nsoftware.core;
using System;

namespace nsoftware.core {
  internal class ics200mt : ICloneable {
    private long m_l0;
    private long m_l1;
    private ics200d0 m_o0 = new ics200d0();
    private ics200d0 m_o1 = new ics200d0();
    private ics200d0 m_o2 = new ics200d0();
    private ics200d0 m_o3 = new ics200d0();
    private ics200d0 m_o4 = new ics200d0();
    private ics200d0 m_o5 = new ics200d0();
    public ics200mt() {
      Init();
    }
    public void Init() {
      // Both longs default to -1 rather than 0, so a fresh record reports -1 for Features and
      // ExtendedOptions until a setter runs.
      m_l0 = -1L;
      m_l1 = -1L;
      m_o0.c();
      m_o1.c();
      m_o2.c();
      m_o3.c();
      m_o4.c();
      m_o5.c();
    }
    public string get_Key() {
      return m_o0.a();
    }
    public void set_Key(String a0_) {
      m_o0.e(a0_);
    }
    public string get_Name() {
      return m_o1.a();
    }
    public void set_Name(String a0_) {
      m_o1.e(a0_);
    }
    public string get_Version() {
      return m_o2.a();
    }
    public void set_Version(String a0_) {
      m_o2.e(a0_);
    }
    public string get_Description() {
      return m_o3.a();
    }
    public void set_Description(String a0_) {
      m_o3.e(a0_);
    }
    public string get_Documentation() {
      return m_o4.a();
    }
    public void set_Documentation(String a0_) {
      m_o4.e(a0_);
    }
    public string get_ID() {
      return m_o5.a();
    }
    public void set_ID(String a0_) {
      m_o5.e(a0_);
    }
    public long get_Features() {
      return m_l0;
    }
    public void set_Features(long a0_) {
      m_l0 = a0_;
    }
    public long get_ExtendedOptions() {
      return m_l1;
    }
    public void set_ExtendedOptions(long a0_) {
      m_l1 = a0_;
    }
    /// <summary>
    /// The copy gets its own Features and ExtendedOptions values but refers to the same six
    /// ics200d0 objects as the original.
    /// </summary>
    public virtual Object Clone() {
      return this.MemberwiseClone();
    }
  }
}
