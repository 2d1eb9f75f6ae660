/*
 * Pairs a Name and a Value string, each in an ics200d0 holder built by a field initializer, so the
 * empty constructor still leaves both holders in place.
 */
using nsoftware.core;
using System;

namespace nsoftware.core {
  internal class ics200mq : ICloneable {
    private ics200d0 m_o0 = new ics200d0();
    private ics200d0 m_o1 = new ics200d0();
    public ics200mq() {
    }
    /// <summary>
    /// Arguments are passed to e in order: the first becomes Name, the second Value.
    /// </summary>
    public ics200mq(String a0_, String a1_) {
      m_o0.e(a0_);
      m_o1.e(a1_);
    }
    public string get_Name() {
      return m_o0.a();
    }
    public void set_Name(String a0_) {
      m_o0.e(a0_);
    }
    public string get_Value() {
      return m_o1.a();
    }
    public void set_Value(String a0_) {
      m_o1.e(a0_);
    }
    /// <summary>
    /// Unlike the Init-based records, Clone is not virtual, and the shallow copy shares both
    /// holders.
    /// </summary>
    public Object Clone() {
      return this.MemberwiseClone();
    }
  }
}
