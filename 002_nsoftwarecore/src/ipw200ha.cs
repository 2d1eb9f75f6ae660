/*
 * Forwards Kerberos log messages and direction/description traces to an ipw200hb target, prefixed
 * "[Kerberos]" and typed "Kerberos"; a() detaches the target so later messages are dropped.
 */
namespace nsoftware.core {
internal class ipw200ha : ipw200ii {
  
  private ipw200hb logTarget;
  
  public ipw200ha(System.Object owner, System.Object context, ipw200hb target) : base(owner, context)
  {
    logTarget = target;
  }
  
  public override void ev(int level, string message, string logType) {
    if (logTarget != null)
      logTarget.b(level, "[Kerberos] " + message, "Kerberos");
  }
  
  public override void ew(int direction, string description) {
    if (logTarget != null)
      logTarget.b(3, "[Kerberos] Direction: " + direction + ", Description: " + description, "Kerberos");
  }
  
  public void a(){
    logTarget = null;
  }
}

}
