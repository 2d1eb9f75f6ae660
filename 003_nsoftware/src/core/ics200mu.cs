/*
 * Holds an attribute record: AttributeName, AttributeID, AttributeValue, ConfigurationPolicy and
 * ValueName as strings in five ics200d0 holders, plus an AttributeFlags long. Init, run once by
 * the constructor, sets the flags to -1 and calls c on each holder.
 */
using nsoftware.core;
using System;

namespace nsoftware.core {
  internal class ics200mu : ICloneable {
    private long m_l0;
    private ics200d0 m_o0 = new ics200d0();
    private ics200d0 m_o1 = new ics200d0();
    private ics200d0 m_o2 = new ics200d0();
    private ics200d0 m_o3 = new ics200d0();
    private ics200d0 m_o4 = new ics200d0();
    public ics200mu() {
      Init();
    }
    public void Init() {
      m_l0 = -1L;
      m_o0.c();
      m_o1.c();
      m_o2.c();
      m_o3.c();
      m_o4.c();
    }
    public string get_AttributeName() {
      return m_o0.a();
    }
    public void set_AttributeName(String a0_) {
      m_o0.e(a0_);
    }
    public string get_AttributeID() {
      return m_o1.a();
    }
    public void set_AttributeID(String a0_) {
      m_o1.e(a0_);
    }
    public string get_AttributeValue() {
      return m_o2.a();
    }
    public void set_AttributeValue(String a0_) {
      m_o2.e(a0_);
    }
    /// <summary>
    /// AttributeFlags is kept in m_l0 exactly as given, with no masking, so any long value,
    /// including a negative one, is stored.
    /// </summary>
    public long get_AttributeFlags() {
      return m_l0;
    }
    public void set_AttributeFlags(long a0_) {
      m_l0 = a0_;
    }
    /// <summary>
    /// The holder numbering counts only string fields, so m_o3 and m_o4 back ConfigurationPolicy
    /// and ValueName even though they come after the flags accessor.
    /// </summary>
    public string get_ConfigurationPolicy() {
      return m_o3.a();
    }
    public void set_ConfigurationPolicy(String a0_) {
      m_o3.e(a0_);
    }
    public string get_ValueName() {
      return m_o4.a();
    }
    public void set_ValueName(String a0_) {
      m_o4.e(a0_);
    }
    /// <summary>
    /// The shallow copy gets its own flags value but shares all five holders.
    /// </summary>
    public virtual Object Clone() {
      return this.MemberwiseClone();
    }
  }
}
