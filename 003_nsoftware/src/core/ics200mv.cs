/*
 * Holds a supplier reference: SupplierKey, SupplierName and ValueName strings in three ics200d0
 * holders and a ValueType long. The accessors pass values straight through. Init, run by the
 * constructor, sets ValueType to -1 and calls c on each holder.
 */
using nsoftware.core;
using System;

namespace nsoftware.core {
  internal class ics200mv : ICloneable {
    private long m_l0;
    private ics200d0 m_o0 = new ics200d0();
    private ics200d0 m_o1 = new ics200d0();
    private ics200d0 m_o2 = new ics200d0();
    public ics200mv() {
      Init();
    }
    public void Init() {
      m_l0 = -1L;
      m_o0.c();
      m_o1.c();
      m_o2.c();
    }
    public string get_SupplierKey() {
      return m_o0.a();
    }
    public void set_SupplierKey(String a0_) {
      m_o0.e(a0_);
    }
    public string get_SupplierName() {
      return m_o1.a();
    }
    public void set_SupplierName(String a0_) {
      m_o1.e(a0_);
    }
    public string get_ValueName() {
      return m_o2.a();
    }
    public void set_ValueName(String a0_) {
      m_o2.e(a0_);
    }
    /// <summary>
    /// ValueType is stored as a long and starts at -1 after Init.
    /// </summary>
    public long get_ValueType() {
      return m_l0;
    }
    public void set_ValueType(long a0_) {
      m_l0 = a0_;
    }
    /// <summary>
    /// MemberwiseClone copies ValueType by value and shares the three holders with the original.
    /// </summary>
    public virtual Object Clone() {
      return this.MemberwiseClone();
    }
  }
}
