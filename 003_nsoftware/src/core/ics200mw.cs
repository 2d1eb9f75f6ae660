/*
 * Gathers service details in one record. ServiceName, ServiceID, ServiceType, SupplierKey,
 * SupplierName, ValueName and ValueData are strings in seven ics200d0 holders. ServiceFlags,
 * SupplierHandle and Timeout are longs. Every accessor reads or writes exactly one field, and the
 * string accessors go through a holder's a and e.
 */
using nsoftware.core;
using System;

namespace nsoftware.core {
  internal class ics200mw : ICloneable {
    private long m_l0;
    private long m_l1;
    private long m_l2;
    private ics200d0 m_o0 = new ics200d0();
    private ics200d0 m_o1 = new ics200d0();
    private ics200d0 m_o2 = new ics200d0();
    private ics200d0 m_o3 = new ics200d0();
    private ics200d0 m_o4 = new ics200d0();
    private ics200d0 m_o5 = new ics200d0();
    private ics200d0 m_o6 = new ics200d0();
    public ics200mw() {
      Init();
    }
    public void Init() {
      m_l0 = -1L;
      m_l1 = -1L;
      // Timeout starts at 0, while ServiceFlags and SupplierHandle start at -1. Changing any of
      // these defaults changes what a fresh record reports before any setter runs.
      m_l2 = 0L;
      m_o0.c();
      m_o1.c();
      m_o2.c();
      m_o3.c();
      m_o4.c();
      m_o5.c();
      m_o6.c();
    }
    public string get_ServiceName() {
      return m_o0.a();
    }
    public void set_ServiceName(String a0_) {
      m_o0.e(a0_);
    }
    public string get_ServiceID() {
      return m_o1.a();
    }
    public void set_ServiceID(String a0_) {
      m_o1.e(a0_);
    }
    public long get_ServiceFlags() {
      return m_l0;
    }
    public void set_ServiceFlags(long a0_) {
      m_l0 = a0_;
    }
    /// <summary>
    /// The holder numbers follow string fields only, so m_o2 to m_o6 back ServiceType, SupplierKey,
    /// SupplierName, ValueName and ValueData in that order.
    /// </summary>
    public string get_ServiceType() {
      return m_o2.a();
    }
    public void set_ServiceType(String a0_) {
      m_o2.e(a0_);
    }
    public string get_SupplierKey() {
      return m_o3.a();
    }
    public void set_SupplierKey(String a0_) {
      m_o3.e(a0_);
    }
    public string get_SupplierName() {
      return m_o4.a();
    }
    public void set_SupplierName(String a0_) {
      m_o4.e(a0_);
    }
    public long get_SupplierHandle() {
      return m_l1;
    }
    public void set_SupplierHandle(long a0_) {
      m_l1 = a0_;
    }
    public string get_ValueName() {
      return m_o5.a();
    }
    public void set_ValueName(String a0_) {
      m_o5.e(a0_);
    }
    public string get_ValueData() {
      return m_o6.a();
    }
    public void set_ValueData(String a0_) {
      m_o6.e(a0_);
    }
    public long get_Timeout() {
      return m_l2;
    }
    public void set_Timeout(long a0_) {
      m_l2 = a0_;
    }
    /// <summary>
    /// The copy gets its own three longs but refers to the same seven ics200d0 objects as the
    /// original.
    /// </summary>
    public virtual Object Clone() {
      return this.MemberwiseClone();
    }
  }
}
