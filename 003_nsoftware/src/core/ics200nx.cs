/*
 * Holds settings and record data for an object-storage component, and adapts that component's
 * events and streams. DigitaloceanConfig keeps agent, URL, authentication, firewall and proxy
 * settings, and only AuthMechanism is range-checked. The data classes are plain value holders:
 * text values are read with a(), written with e() and passed to c() by Reset, each on its own
 * ics200d0 field. Every Clone uses MemberwiseClone, so a clone shares its ics200d0 instances with
 * the source. ics200n0 forwards base-class events to its owner when the owner implements
 * IDigitaloceanEvents, returns three fixed stream fields and rejects six config names.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core {

/// <summary>
/// Settings holder with one getter and setter pair per field. Only SetAuthMechanism validates its
/// input, and every other setter hands the value straight to e() on its ics200d0 field.
/// </summary>
internal class DigitaloceanConfig : ICloneable {
  /// <summary>
  /// Calls c() on all nine ics200d0 fields and returns authMechanism to 0, its starting value. No
  /// constructor calls Reset, so a new instance starts from the field initializers instead.
  /// </summary>
  public void Reset() {
    agent.c();
    authorizeBaseUrl.c();
    baseAccessTokenUrl.c();
    baseRevocationUrl.c();
    authMechanism = 0;
    firewallHost.c();
    firewallPassword.c();
    firewallUser.c();
    proxyHost.c();
    proxyPassword.c();
  }
  public String GetAgent() { return agent.a(); }
  public void SetAgent(String value) { agent.e(value); }

  public String GetAuthorizeBaseUrl() { return authorizeBaseUrl.a(); }
  public void SetAuthorizeBaseUrl(String value) { authorizeBaseUrl.e(value); }

  public String GetBaseAccessTokenUrl() { return baseAccessTokenUrl.a(); }
  public void SetBaseAccessTokenUrl(String value) { baseAccessTokenUrl.e(value); }

  public String GetBaseRevocationUrl() { return baseRevocationUrl.a(); }
  public void SetBaseRevocationUrl(String value) { baseRevocationUrl.e(value); }

  public int GetAuthMechanism() { return authMechanism; }
  public void SetAuthMechanism(int value) {
    // The accepted range is 0 to 5 inclusive. For example, 6 or -1 throws ics200ee with code 202
    // and leaves the stored value unchanged, because the assignment below is never reached.
    if(value < 0 || value > 5) throw new ics200ee(202, "Invalid AuthMechanism, must be 0, 1, 2, 3, 4, or 5.");
    authMechanism = value;
  }

  public String GetFirewallHost() { return firewallHost.a(); }
  public void SetFirewallHost(String value) { firewallHost.e(value); }

  public String GetFirewallPassword() { return firewallPassword.a(); }
  public void SetFirewallPassword(String value) { firewallPassword.e(value); }

  public String GetFirewallUser() { return firewallUser.a(); }
  public void SetFirewallUser(String value) { firewallUser.e(value); }

  public String GetProxyHost() { return proxyHost.a(); }
  public void SetProxyHost(String value) { proxyHost.e(value); }

  public String GetProxyPassword() { return proxyPassword.a(); }

  public void SetProxyPassword(String value) { proxyPassword.e(value); }

  /// <summary>
  /// MemberwiseClone copies reference fields by reference. The clone and the original therefore
  /// hold the same ics200d0 objects, and calling SetAgent on one can show up through GetAgent on
  /// the other. Only authMechanism is copied by value.
  /// </summary>
  public Object Clone() {
    return this.MemberwiseClone();
  }

  private ics200d0 agent = new ics200d0();
  private ics200d0 authorizeBaseUrl = new ics200d0();
  private ics200d0 baseAccessTokenUrl = new ics200d0();
  private ics200d0 baseRevocationUrl = new ics200d0();
  /// <summary>
  /// Stays at 0 until SetAuthMechanism accepts a value in the range 0 to 5.
  /// </summary>
  private int authMechanism;
  private ics200d0 firewallHost = new ics200d0();
  private ics200d0 firewallPassword = new ics200d0();
  private ics200d0 firewallUser = new ics200d0();
  private ics200d0 proxyHost = new ics200d0();
  private ics200d0 proxyPassword = new ics200d0();
}

/// <summary>
/// Read-only record: there are no setters, so field values come only from a constructor, and a
/// clone shares them afterward.
/// </summary>
internal class DigitaloceanTransferInfo : ICloneable {
  /// <summary>
  /// Sets flag and length to false and 0, which match their defaults. The three ics200d0 fields
  /// stay as freshly constructed and receive no e() call.
  /// </summary>
  public DigitaloceanTransferInfo() {
    flag = false;
    length = 0;
  }
  /// <summary>
  /// Stores each argument through e() on its own ics200d0 field, except the bool and long, which
  /// are assigned directly. Arguments are not checked, so a null string or a negative length
  /// reaches storage as given.
  /// </summary>
  public DigitaloceanTransferInfo(String directoryPathValue,String fileNameValue,bool flagValue,long lengthValue,String uploadIdValue) {
    directoryPath.e(directoryPathValue);
    fileName.e(fileNameValue);
    flag = flagValue;
    length = lengthValue;
    uploadId.e(uploadIdValue);
  }

  public String GetDirectoryPath() { return directoryPath.a(); }
  public String GetFileName() { return fileName.a(); }
  public long GetLength() { return length; }
  public bool GetFlag() { return flag; }
  public String GetUploadId() { return uploadId.a(); }

  /// <summary>
  /// Shallow copy. The directoryPath, fileName and uploadId objects are shared with the source.
  /// </summary>
  public Object Clone() {
    return this.MemberwiseClone();
  }

  private long length;
  private bool flag;
  private ics200d0 directoryPath = new ics200d0();
  private ics200d0 fileName = new ics200d0();
  private ics200d0 uploadId = new ics200d0();
}

// Handles events and opening streams for digitalocean
internal class ics200n0 : ics200or<ics200os, ics200ou, ics200ov> {
  /// <summary>
  /// The value 1 is passed unchanged to the ics200or base constructor. When owner does not
  /// implement IDigitaloceanEvents, events stays null and both Fire overrides below do nothing.
  /// </summary>
  public ics200n0(Object owner,Object state):base(owner,state,1) {
    if (owner is IDigitaloceanEvents) {
      events = (IDigitaloceanEvents)owner;
    }
  }

  /// <summary>
  /// These three factory overrides return a new instance on every call, so callers never share the
  /// returned objects.
  /// </summary>
  protected internal override ics200os hi() {
    return new ics200os();
  }
  protected internal override ics200ou hj() {
    return new ics200ou();
  }
  protected internal override ics200ov hk() {
    return new ics200ov();
  }
  /// <summary>
  /// Unlike the factories above, these three overrides return the same ics200c field on every call.
  /// Any state a caller leaves in one of them remains for the next caller.
  /// </summary>
  protected internal override ics200c hl() {
    return firstStream;
  }
  protected internal override ics200c hm() {
    return secondStream;
  }
  protected internal override ics200c hn() {
    return thirdStream;
  }
  /// <summary>
  /// The six names are tested with A_0.a in order, and the || chain stops at the first true result.
  /// A match throws ics200ee with code 202, with A_0.d() quoted in the message, and the base ho is
  /// then not called. Any other A_0 is handled by base.ho.
  /// </summary>
  protected internal override String ho(ics200ea A_0) {
    if (A_0.a("EnableTransferAcceleration") || A_0.a("UseTransferAcceleration") || A_0.a("StorageClass") || A_0.a("ProductToken") || A_0.a("UserToken") || A_0.a("UseServerSideEncryption")) {
      throw new ics200ee(202, "Unknown config property name \"" + A_0.d() + "\".");
    }
    return base.ho(A_0);
  }

  // These are the base class methods that can be overridden to receive various events
  // FireFragmentComplete
  public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
    // Without the null check, an owner that does not implement the event interface would cause a
    // NullReferenceException on every fragment.
    if (events != null) {
      // The interrupt array is passed by reference, so a handler can write into it and the caller
      // sees the change.
      events.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
    }
  }
  /// <summary>
  /// Passes all seven arguments to FirePartList in their received order, or drops them when events
  /// is null.
  /// </summary>
  public override void hp(int A_0, String A_1, String A_2, long A_3, String A_4, String A_5, String A_6) {
    if (events != null) {
      events.FirePartList(A_0, A_1, A_2, A_3, A_4, A_5, A_6);
    }
  }

  /// <summary>
  /// Set once in the constructor and never reassigned, so whether events are forwarded is fixed for
  /// the life of the object.
  /// </summary>
  private IDigitaloceanEvents events;
  // used to track open streams
  private ics200c firstStream = new ics200c();
  private ics200c secondStream = new ics200c();
  private ics200c thirdStream = new ics200c();
}

/// <summary>
/// Value holder for twelve text fields, four long values and one int. Every field has a getter and
/// a setter, and none of them validates input.
/// </summary>
internal class DigitaloceanObjectData : ICloneable {
   public DigitaloceanObjectData() {
     // The field initializers already give the same numeric values. Reset also calls c() on each
     // text field, so a new object starts in the same state that Reset produces later.
     Reset();
   }

   /// <summary>
   /// Sets the five numeric fields to 0 and calls c() on all twelve ics200d0 fields.
   /// </summary>
   public void Reset() {
    number1 = 0;
    number2 = 0;
    number3 = 0;
    intValue = 0;
    number4 = 0;
    text1.c();
    text2.c();
    text3.c();
    text4.c();
    text5.c();
    text6.c();
    text7.c();
    text8.c();
    text9.c();
    text10.c();
    text11.c();
    text12.c();
   }

   public String GetText1() { return text1.a(); }
   public void SetText1(String value) { text1.e(value); }

   public String GetText2() { return text2.a(); }
   public void SetText2(String value) { text2.e(value); }

   public String GetText3() { return text3.a(); }
   public void SetText3(String value) { text3.e(value); }

   public String GetText4() { return text4.a(); }
   public void SetText4(String value) { text4.e(value); }

   public String GetText5() { return text5.a(); }
   public void SetText5(String value) { text5.e(value); }

   public String GetText6() { return text6.a(); }
   public void SetText6(String value) { text6.e(value); }

   public String GetText7() { return text7.a(); }
   public void SetText7(String value) { text7.e(value); }

   public String GetText8() { return text8.a(); }
   public void SetText8(String value) { text8.e(value); }

   public String GetText9() { return text9.a(); }
   public void SetText9(String value) { text9.e(value); }

   public String GetText10() { return text10.a(); }
   public void SetText10(String value) { text10.e(value); }

   public String GetText11() { return text11.a(); }
   public void SetText11(String value) { text11.e(value); }

   public String GetText12() { return text12.a(); }
   public void SetText12(String value) { text12.e(value); }

   public long GetNumber1() { return number1; }
   public void SetNumber1(long value) { number1 = value; }

   public long GetNumber2() { return number2; }
   public void SetNumber2(long value) { number2 = value; }

   public long GetNumber3() { return number3; }
   public void SetNumber3(long value) { number3 = value; }

   public int GetIntValue() { return intValue; }
   public void SetIntValue(int value) { intValue = value; }

   public long GetNumber4() { return number4; }
   public void SetNumber4(long value) { number4 = value; }

   /// <summary>
   /// Virtual, so a subclass can replace it. The base version is shallow, and the twelve ics200d0
   /// fields are shared with the clone.
   /// </summary>
   public virtual Object Clone() {
     return this.MemberwiseClone();
   }

   private ics200d0 text1 = new ics200d0();
   private ics200d0 text2 = new ics200d0();
   private ics200d0 text3 = new ics200d0();
   private ics200d0 text4 = new ics200d0();
   private ics200d0 text5 = new ics200d0();
   private ics200d0 text6 = new ics200d0();
   private ics200d0 text7 = new ics200d0();
   private ics200d0 text8 = new ics200d0();
   private ics200d0 text9 = new ics200d0();
   private ics200d0 text10 = new ics200d0();
   private ics200d0 text11 = new ics200d0();
   private ics200d0 text12 = new ics200d0();
   private long number1 = 0;
   private long number2 = 0;
   private long number3 = 0;
   private int intValue = 0;
   private long number4 = 0;
}

/// <summary>
/// Value holder for ten text fields, two ints, one bool and one long. It is the only data class
/// here with CopyFrom.
/// </summary>
internal class DigitaloceanBucketData : ICloneable {
   public DigitaloceanBucketData() {
     Reset();
   }

   /// <summary>
   /// Sets the two ints, the bool and the long to 0 or false, and calls c() on all ten ics200d0
   /// fields.
   /// </summary>
   public void Reset() {
    intValue1 = 0;
    flag = false;
    number = 0;
    intValue2 = 0;
    text1.c();
    text2.c();
    text3.c();
    text4.c();
    text5.c();
    text6.c();
    text7.c();
    text8.c();
    text9.c();
    text10.c();
   }

   public int GetIntValue1() { return intValue1; }
   public void SetIntValue1(int value) { intValue1 = value; }

   public String GetText1() { return text1.a(); }
   public void SetText1(String value) { text1.e(value); }

   public bool GetFlag() { return flag; }
   public void SetFlag(bool value) { flag = value; }

   public String GetText2() { return text2.a(); }
   public void SetText2(String value) { text2.e(value); }

   public String GetText3() { return text3.a(); }
   public void SetText3(String value) { text3.e(value); }

   public String GetText4() { return text4.a(); }
   public void SetText4(String value) { text4.e(value); }

   public String GetText5() { return text5.a(); }
   public void SetText5(String value) { text5.e(value); }

   public String GetText6() { return text6.a(); }
   public void SetText6(String value) { text6.e(value); }

   public String GetText7() { return text7.a(); }
   public void SetText7(String value) { text7.e(value); }

   public String GetText8() { return text8.a(); }
   public void SetText8(String value) { text8.e(value); }

   public String GetText9() { return text9.a(); }
   public void SetText9(String value) { text9.e(value); }

   public String GetText10() { return text10.a(); }
   public void SetText10(String value) { text10.e(value); }

   public long GetNumber() { return number; }
   public void SetNumber(long value) { number = value; }

   public int GetIntValue2() { return intValue2; }
   public void SetIntValue2(int value) { intValue2 = value; }

   /// <summary>
   /// Shallow copy, so the ten ics200d0 fields are shared with the clone. Use CopyFrom when this
   /// object must keep its own instances.
   /// </summary>
   public virtual Object Clone() {
     return this.MemberwiseClone();
   }

   /// <summary>
   /// Copies all fourteen values through the setters, so each text goes through e() on this
   /// object's own ics200d0 field. No field is reassigned, so unlike Clone the two objects do not
   /// end up sharing text holders. A null other throws NullReferenceException at the first getter
   /// call.
   /// </summary>
   public void CopyFrom(DigitaloceanBucketData other) {
    SetIntValue1(other.GetIntValue1());
    SetText1(other.GetText1());
    SetFlag(other.GetFlag());
    SetText2(other.GetText2());
    SetText3(other.GetText3());
    SetText4(other.GetText4());
    SetText5(other.GetText5());
    SetText6(other.GetText6());
    SetText7(other.GetText7());
    SetText8(other.GetText8());
    SetText9(other.GetText9());
    SetText10(other.GetText10());
    SetNumber(other.GetNumber());
    SetIntValue2(other.GetIntValue2());
  }

  private ics200d0 text1 = new ics200d0();
  private ics200d0 text2 = new ics200d0();
  private ics200d0 text3 = new ics200d0();
  private ics200d0 text4 = new ics200d0();
  private ics200d0 text5 = new ics200d0();
  private ics200d0 text6 = new ics200d0();
  private ics200d0 text7 = new ics200d0();
  private ics200d0 text8 = new ics200d0();
  private ics200d0 text9 = new ics200d0();
  private ics200d0 text10 = new ics200d0();
  private int intValue1 = 0;
  private bool flag = false;
  private long number = 0;
  private int intValue2 = 0;
}

/// <summary>
/// Value holder for five text fields, one bool and two ints, with an unchecked getter and setter
/// for each.
/// </summary>
internal class DigitaloceanPartData : ICloneable {
   public DigitaloceanPartData() {
     Reset();
   }

   /// <summary>
   /// Sets flag, intValue1 and intValue2 to false and 0, and calls c() on the five ics200d0 fields.
   /// </summary>
   public void Reset() {
    flag = false;
    intValue1 = 0;
    intValue2 = 0;
    text1.c();
    text2.c();
    text3.c();
    text4.c();
    text5.c();
   }

   public bool GetFlag() { return flag; }
   public void SetFlag(bool value) { flag = value; }

   public String GetText1() { return text1.a(); }
   public void SetText1(String value) { text1.e(value); }

   public String GetText2() { return text2.a(); }
   public void SetText2(String value) { text2.e(value); }

   public String GetText3() { return text3.a(); }
   public void SetText3(String value) { text3.e(value); }

   public String GetText4() { return text4.a(); }
   public void SetText4(String value) { text4.e(value); }

   public int GetIntValue1() { return intValue1; }
   public void SetIntValue1(int value) { intValue1 = value; }

   public String GetText5() { return text5.a(); }
   public void SetText5(String value) { text5.e(value); }

   public int GetIntValue2() { return intValue2; }
   public void SetIntValue2(int value) { intValue2 = value; }

   /// <summary>
   /// Shallow copy, so the five ics200d0 fields are shared with the clone.
   /// </summary>
   public virtual Object Clone() {
     return this.MemberwiseClone();
   }

  private ics200d0 text1 = new ics200d0();
  private ics200d0 text2 = new ics200d0();
  private ics200d0 text3 = new ics200d0();
  private ics200d0 text4 = new ics200d0();
  private ics200d0 text5 = new ics200d0();
  private bool flag = false;
  private int intValue1 = 0;
  private int intValue2 = 0;
}

/// <summary>
/// Value holder whose four long fields start at -1 rather than 0, both in their initializers and in
/// Reset.
/// </summary>
internal class DigitaloceanRangeData : ICloneable {
   public DigitaloceanRangeData() {
     Reset();
   }

   /// <summary>
   /// Sets number1 through number4 back to -1, clears flag to false and calls c() on the three
   /// ics200d0 fields. Code that reads these numbers after Reset sees -1, not 0.
   /// </summary>
   public void Reset() {
    flag = false;
    number1 = -1;
    number2 = -1;
    number3 = -1;
    number4 = -1;
    text1.c();
    text2.c();
    text3.c();
   }

   public bool GetFlag() { return flag; }
   public void SetFlag(bool value) { flag = value; }

   public long GetNumber1() { return number1; }
   public void SetNumber1(long value) { number1 = value; }

   public String GetText1() { return text1.a(); }
   public void SetText1(String value) { text1.e(value); }

   public String GetText2() { return text2.a(); }
   public void SetText2(String value) { text2.e(value); }

   public String GetText3() { return text3.a(); }
   public void SetText3(String value) { text3.e(value); }

   public long GetNumber2() { return number2; }
   public void SetNumber2(long value) { number2 = value; }

   public long GetNumber3() { return number3; }
   public void SetNumber3(long value) { number3 = value; }

   public long GetNumber4() { return number4; }
   public void SetNumber4(long value) { number4 = value; }

   /// <summary>
   /// Shallow copy, so text1 to text3 are shared with the clone while the numbers and the flag are
   /// copied by value.
   /// </summary>
   public virtual Object Clone() {
     return this.MemberwiseClone();
   }

  private ics200d0 text1 = new ics200d0();
  private ics200d0 text2 = new ics200d0();
  private ics200d0 text3 = new ics200d0();
  private bool flag = false;
  private long number1 = -1;
  private long number2 = -1;
  private long number3 = -1;
  private long number4 = -1;
}

/// <summary>
/// Value holder for three text fields, one bool and one int.
/// </summary>
internal class DigitaloceanItemData : ICloneable {
   public DigitaloceanItemData() {
     Reset();
   }

   /// <summary>
   /// Sets flag and intValue to false and 0, and calls c() on the three ics200d0 fields.
   /// </summary>
   public void Reset() {
    flag = false;
    intValue = 0;
    text1.c();
    text2.c();
    text3.c();
   }

   public bool GetFlag() { return flag; }
   public void SetFlag(bool value) { flag = value; }

   public String GetText1() { return text1.a(); }
   public void SetText1(String value) { text1.e(value); }

   public String GetText2() { return text2.a(); }
   public void SetText2(String value) { text2.e(value); }

   public String GetText3() { return text3.a(); }
   public void SetText3(String value) { text3.e(value); }

   public int GetIntValue() { return intValue; }
   public void SetIntValue(int value) { intValue = value; }

   public virtual Object Clone() {
     return this.MemberwiseClone();
   }

   private ics200d0 text1 = new ics200d0();
   private ics200d0 text2 = new ics200d0();
   private ics200d0 text3 = new ics200d0();
   private bool flag = false;
   private int intValue = 0;
}

/// <summary>
/// Value holder for three text fields, one bool and three ints. Like the other data classes, its
/// constructor runs Reset.
/// </summary>
internal class DigitaloceanListData : ICloneable {
   public DigitaloceanListData() {
     Reset();
   }

   /// <summary>
   /// Sets flag and the three ints to false and 0, and calls c() on text1, text2 and text3.
   /// </summary>
   public void Reset() {
    flag = false;
    intValue1 = 0;
    intValue2 = 0;
    intValue3 = 0;
    text1.c();
    text2.c();
    text3.c();
   }

   public bool GetFlag() { return flag; }
   public void SetFlag(bool value) { flag = value; }

   public String GetText1() { return text1.a(); }
   public void SetText1(String value) { text1.e(value); }

   public String GetText2() { return text2.a(); }
   public void SetText2(String value) { text2.e(value); }

   public String GetText3() { return text3.a(); }
   public void SetText3(String value) { text3.e(value); }

   public int GetIntValue1() { return intValue1; }
   public void SetIntValue1(int value) { intValue1 = value; }

   public int GetIntValue2() { return intValue2; }
   public void SetIntValue2(int value) { intValue2 = value; }

   public int GetIntValue3() { return intValue3; }
   public void SetIntValue3(int value) { intValue3 = value; }

   /// <summary>
   /// Shallow copy, so the three ics200d0 fields are shared with the clone.
   /// </summary>
   public virtual Object Clone() {
     return this.MemberwiseClone();
   }

   private ics200d0 text1 = new ics200d0();
   private ics200d0 text2 = new ics200d0();
   private ics200d0 text3 = new ics200d0();
   private bool flag = false;
   private int intValue1 = 0;
   private int intValue2 = 0;
   private int intValue3 = 0;
}
}
