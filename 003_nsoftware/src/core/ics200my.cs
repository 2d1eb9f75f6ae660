/*
 * Holds a resource entry: a ResourceHandle long, a ResourceUsage int, ResourceType and ResourceID
 * strings in two ics200d0 holders, and an Index long. Init, run by the constructor, sets the
 * handle and usage to -1 and the index to 0, then calls c on both holders.
 */
using nsoftware.core;
using System;

namespace nsoftware.core {
  internal class ics200my : ICloneable {
    private long m_l0;
    private int m_i0;
    private long m_l1;
    private ics200d0 m_o0 = new ics200d0();
    private ics200d0 m_o1 = new ics200d0();
    public ics200my() {
      Init();
    }
    public void Init() {
      m_l0 = -1L;
      m_i0 = -1;
      m_l1 = 0L;
      m_o0.c();
      m_o1.c();
    }
    public long get_ResourceHandle() {
      return m_l0;
    }
    public void set_ResourceHandle(long a0_) {
      m_l0 = a0_;
    }
    public string get_ResourceType() {
      return m_o0.a();
    }
    public void set_ResourceType(String a0_) {
      m_o0.e(a0_);
    }
    public int get_ResourceUsage() {
      return m_i0;
    }
    public void set_ResourceUsage(int a0_) {
      m_i0 = a0_;
    }
    public string get_ResourceID() {
      return m_o1.a();
    }
    public void set_ResourceID(String a0_) {
      m_o1.e(a0_);
    }
    /// <summary>
    /// Index has a getter but no setter. Within this class only Init assigns m_l1, so a fresh
    /// record reports 0.
    /// </summary>
    public long get_Index() {
      return m_l1;
    }
    /// <summary>
    /// The handle, usage and index are copied by value, while both string holders are shared with
    /// the original.
    /// </summary>
    public virtual Object Clone() {
      return this.MemberwiseClone();
    }
  }
}
