/*
 * Holds a numeric range: an Available flag plus Max and Min longs, as plain fields with get_/set_
 * pairs.
 */
using nsoftware.core;
using System;

namespace nsoftware.core {
  internal class ics200mr : ICloneable {
    private bool m_b0;
    private long m_l1;
    private long m_l2;
    public ics200mr() {
      Init();
    }
    /// <summary>
    /// Init, run by the constructor, sets the flag to false and both bounds to 0. Nothing here
    /// checks that Min does not exceed Max.
    /// </summary>
    public void Init() {
      m_b0 = false;
      m_l1 = 0L;
      m_l2 = 0L;
    }
    public bool get_Available() {
      return m_b0;
    }
    public void set_Available(bool a0_) {
      m_b0 = a0_;
    }
    public long get_Max() {
      return m_l1;
    }
    public void set_Max(long a0_) {
      m_l1 = a0_;
    }
    public long get_Min() {
      return m_l2;
    }
    public void set_Min(long a0_) {
      m_l2 = a0_;
    }
    /// <summary>
    /// Every field is a value type, so this shallow copy is fully independent of the original.
    /// </summary>
    public virtual Object Clone() {
      return this.MemberwiseClone();
    }
  }
}
