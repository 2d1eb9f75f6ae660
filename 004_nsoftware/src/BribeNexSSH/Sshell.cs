/*
 * Exposes an SSH remote-shell component as a designer-visible Component whose properties, methods
 * and events forward to one core object, obj, built in the key constructor together with syncObj.
 * Property accessors and synchronous methods turn core iph200kq exceptions into
 * BribeNexSSHSshellException. Before most method calls, a runtime-license check runs once per
 * instance, tracked by rtk_pass. Each Async method runs the same core call on a pool thread,
 * allows one pending Async call per instance through asyncMethodName, and reports its outcome
 * through a matching Completed event. The public Fire methods build event args, run user handlers
 * and route any handler exception to OnError and then to the core.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
  /// <summary>
  /// Implements both core event interfaces and passes itself to the core in the key constructor,
  /// which is where the Fire methods below are reachable from.
  /// </summary>
  public class Sshell : System.ComponentModel.Component, nsoftware.core.ISshellEvents, nsoftware.core.ISSHEvents
    {
      /// <summary>
      /// The single core instance that every member forwards to. It is created once in the key
      /// constructor, which the other constructors chain to, and it is disposed in MyDispose.
      /// </summary>
      private iph200ln obj;
      /// <summary>
      /// Plain object created in the constructor and handed to the core with this component; this
      /// class never locks on it itself.
      /// </summary>
      private object syncObj;
      /// <summary>
      /// Runtime license key; null or empty means none is held. It is set by the key constructor,
      /// by RuntimeLicense's setter, or lazily by RuntimeLicense's getter, and DoLicenseCheck
      /// passes it to the core check as it stands, even when it is null.
      /// </summary>
      private string rtk;
      /// <summary>
      /// Becomes true once the license check has run, whether it passed or was reported, so the
      /// gate at the top of each method runs the check at most once per instance.
      /// </summary>
      private bool rtk_pass;
      private object uiContext;
      private static bool IsAndroid = false;
      private static System.Reflection.Assembly UIAssembly;

      #region Public Constructors 
      /// <summary>
      /// Chains with an empty key, so no license check runs here; the first gated method or Config
      /// call runs it instead.
      /// </summary>
      public Sshell() : this("") { }

      /// <summary>
      /// Chains to the key constructor with an empty key, then only stores context in uiContext.
      /// </summary>
      public Sshell(object context) :
        this("") {
          this.uiContext = context;
          
        }

      /// <summary>
      /// Name of the Async method now running, or empty when none is. A single slot is shared by
      /// every Async method, so at most one may be pending per instance. It is set on the caller's
      /// thread before Task.Run and cleared in the task's finally block; the synchronous methods
      /// never look at it.
      /// </summary>
      private string asyncMethodName = "";

      /// <summary>
      /// Seeds the core through the same core setters the public properties call. For example,
      /// j(22) is SSHPort's setter call and z("none,zlib") is SSHCompressionAlgorithms' setter
      /// call, so these seeds match the values in the properties' DefaultValue attributes.
      /// </summary>
      public Sshell(string rtk) {
        // A core exception from any seeding call is swallowed. The seeding calls after it are
        // skipped, and construction goes on to the license step.
        try {
          this.syncObj = new Object();
          this.obj = new iph200ln(this, this.syncObj);
          this.obj.dx(0);
          this.obj.f(2);
          this.obj.z("none,zlib");
          this.obj.aa("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com");
          this.obj.y("");
          this.obj.t("");
          this.obj.j(22);
          this.obj.s("");
          this.obj.dv(0);          
        } catch (iph200kq e) {
        }

        // A non-empty key runs the license check at once and marks it done. A null or empty key
        // leaves rtk_pass false, so the first gated call runs the check.
        if (rtk != null && rtk.Length > 0)
        {
          this.rtk = rtk;
          DoLicenseCheck();
          rtk_pass = true;
        }
      }

      static Sshell() {
      }
      #endregion

#region Managed Callbacks

      private void MyDispose()  {
            obj.Dispose();
      }

      /// <summary>
      /// Disposes the core first; the finally lets the base Component dispose even when obj.Dispose
      /// throws. The core is disposed whether disposing is true or false.
      /// </summary>
      protected override void Dispose(bool disposing) {
        try {
          MyDispose();
         } finally {
            base.Dispose(disposing);
         }
      }

      /// <summary>
      /// Only iph200a is caught, and its message goes to ShowTrialDialog under a fixed title. Any
      /// other exception escapes. Callers set rtk_pass only after this method returns, so in that
      /// case the check runs again on the next gated call, or the constructor throws.
      /// </summary>
      private void DoLicenseCheck() {
        try {
          core.iph200b.a(63, typeof(Sshell), this.rtk);
        } catch (core.iph200a e) {
          string lic_title = "BribeNex SSH 2020 (Sshell)";
          string msg = e.Message;
          ShowTrialDialog(msg, lic_title);
          rtk_pass = true; // just show it once.
        }
      }

      private void ShowTrialDialog(string error, string title) {
      }
#endregion

#region Properties

      [DefaultValue(""), Description("Runtime license key (derived automatically from the development license).")]
      [Category("SShell")]
      public string RuntimeLicense {
        // A key already held is returned unchanged. Otherwise the core is asked for one, which is
        // then cached in rtk, and any exception from that request is swallowed. The getter never
        // returns null: it falls back to "". It neither runs the license check nor sets rtk_pass.
        get {
          if (rtk != null && rtk.Length > 0) { return rtk; }
          try {
            int lic_type = 0;
            this.rtk = core.iph200b.a(63, typeof(Sshell), ref lic_type);
          } catch (Exception e) { }
          if (rtk != null) { return rtk; }
          return "";
        }

        // A null or empty value leaves the key unchanged. "-" is non-empty, so it is stored first
        // and then replaced by null, which clears the key; after that the getter asks the core
        // again. Setting a key does not reset rtk_pass, so a new key is not checked once a check
        // has already run.
        set {
          if (value != null && value.Length > 0) {
            rtk = value;
          }
          if (value == "-") { rtk = null; }
        }
      }

      [DefaultValue("BribeNex SSH 2020 - www.component-vendor.example"), Description("Information about the component. Click to visit the product web page.")]
      public string About {
        // The setter discards every value, so the property always reads this fixed string.
        get{ return "BribeNex SSH 2020 [Build 7928]"; }
        set{ }
      }

  #region Object properties

      ///<summary>The command to be sent to the remote host.</summary>
      [DefaultValue("")]
      [Category("SShell")]
      [Description("The command to be sent to the remote host.")]
      public string Command {
        get {        
          try {
            return obj.c();
          } catch(core.iph200kq ex) {
            // Every accessor on this class turns the core exception into
            // BribeNexSSHSshellException. Callers only ever see the public exception type from
            // these members.
            throw new BribeNexSSHSshellException(ex);
          }
        }
        set {
          try {
            obj.b(value);
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }

      ///<summary>Triggers a connection or disconnection.</summary>
      [DefaultValue(false)]
      [Category("SShell")]
      [Description("Triggers a connection or disconnection.")]
      public bool Connected {
        get {        
          try {
            return obj.c2();
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        set {
          try {
            obj.ir(value);
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }


      ///<summary>The error message returned when any of the steps prior to command execution fail.</summary>
      [DefaultValue("")]
      [Category("SShell")]
      [Description("The error message returned when any of the steps prior to command execution fail.")]
      public string ErrorMessage {
        get {        
          try {
            return obj.h();
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }


      ///<summary>A set of properties related to firewall access.</summary>
      [Category("SShell")]
      [Description("A set of properties related to firewall access.")]
      public Firewall Firewall {
        // Each read wraps the core object in a new Firewall, so two reads give two different
        // wrapper instances. A null from the core stays null.
        get {
          try {
            iph200f5 ret = obj.j3();
            return ret != null ? new Firewall(ret) : null;
          }
          catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        // Sends the unwrapped core object to the core, or null when value is null.
        set {
          try {
            obj.j4( value != null ? value.Unwrap() : null );
          }
          catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }

      /// <summary>
      /// Follows the ShouldSerialize&lt;Property&gt; naming that the component model looks for. It
      /// reads the property through the core and asks for serialization only when a firewall object
      /// is present.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeFirewall() {
        return this.Firewall != null;
      }


      ///<summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
      [DefaultValue("")]
      [Category("SShell")]
      [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
      public string LocalHost {
        get {        
          try {
            return obj.d0();
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        set {
          try {
            obj.dy(value);
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }


      ///<summary>The TCP port in the local host where the component binds.</summary>
      [DefaultValue(0)]
      [Category("SShell")]
      [Description("The TCP port in the local host where the component binds.")]
      public int LocalPort {
        get {        
          try {
            return obj.dz();
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        set {
          try {
            obj.dx(value);
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }


      ///<summary>Instructs the component to accept the server host key that matches the supplied key.</summary>
      [Category("SShell")]
      [Description("Instructs the component to accept the server host key that matches the supplied key.")]
      public Certificate SSHAcceptServerHostKey {
        // Same wrapping as Firewall: each read gives a new Certificate, and null passes through
        // unchanged.
        get {
          try {
            iph200fd ret = obj.am();
            return ret != null ? new Certificate(ret) : null;
          }
          catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        // obj is cast to core.iph200lj to reach the method a on that type. The certificate goes in
        // unwrapped, or as null.
        set {
          try {
            ((core.iph200lj)obj).a(value != null ? value.Unwrap() : null);
          }
          catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeSSHAcceptServerHostKey() {
        return this.SSHAcceptServerHostKey != null;
      }


      ///<summary>The authentication method to be used the component when calling SSHLogon .</summary>

      [DefaultValue(SshellSSHAuthModes.amPassword)]
      [Category("SShell")]
      [Description("The authentication method to be used the component when calling SSHLogon .")]
      public SshellSSHAuthModes SSHAuthMode {
        // The core holds the mode as an int and the getter casts it back, so an int outside the
        // enum's declared members comes back as an undeclared SshellSSHAuthModes value rather than
        // throwing.
        get {        
          try {
            return (SshellSSHAuthModes) obj.aq();
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        // (int) value sends the enum's underlying number; the constructor seeded this same core
        // setter with 2.
        set {
          try {
            obj.f((int) value);
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }


      ///<summary>A certificate to be used for authenticating the SSHUser .</summary>

      [Category("SShell")]
      [Description("A certificate to be used for authenticating the SSHUser .")]
      public Certificate SSHCert {
        // A new Certificate is built on each read; the setter below reaches the core through a
        // cast to core.iph200lf.
        get {
          try {
            iph200fd ret = obj.ba();
            return ret != null ? new Certificate(ret) : null;
          }
          catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        set {
          try {
            ((core.iph200lf)obj).b(value != null ? value.Unwrap() : null);
          }
          catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
      private bool ShouldSerializeSSHCert() {
        return this.SSHCert != null;
      }


      ///<summary>A comma-separated list containing all allowable compression algorithms.</summary>

      [DefaultValue("none,zlib")]
      [Category("SShell")]
      [Description("A comma-separated list containing all allowable compression algorithms.")]
      public string SSHCompressionAlgorithms {
        get {        
          try {
            return obj.a3();
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        // The constructor passes "none,zlib" to this same core setter, so the starting core value
        // and the DefaultValue agree.
        set {
          try {
            obj.z(value);
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }


      ///<summary>A comma-separated list containing all allowable encryption algorithms.</summary>

      [DefaultValue("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com")]
      [Category("SShell")]
      [Description("A comma-separated list containing all allowable encryption algorithms.")]
      public string SSHEncryptionAlgorithms {
        get {        
          try {
            return obj.a4();
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        // The constructor passes this setter's DefaultValue list to obj.aa, the same call made
        // here.
        set {
          try {
            obj.aa(value);
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }


      ///<summary>The address of the SSH host.</summary>
      [DefaultValue("")]
      [Category("SShell")]
      [Description("The address of the SSH host.")]
      public string SSHHost {
        get {        
          try {
            return obj.a0();
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        set {
          try {
            obj.y(value);
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }


      ///<summary>The password for SSH password-based authentication.</summary>
      [DefaultValue("")]
      [Category("SShell")]
      [Description("The password for SSH password-based authentication.")]
      public string SSHPassword {
        get {        
          try {
            return obj.ap();
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        set {
          try {
            obj.t(value);
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }


      ///<summary>The port on the SSH server where the SSH service is running; by default, 22.</summary>
      [DefaultValue(22)]
      [Category("SShell")]
      [Description("The port on the SSH server where the SSH service is running; by default, 22.")]
      public int SSHPort {
        get {        
          try {
            return obj.a1();
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        set {
          try {
            obj.j(value);
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }


      ///<summary>The username for SSH authentication.</summary>
      [DefaultValue("")]
      [Category("SShell")]
      [Description("The username for SSH authentication.")]
      public string SSHUser {
        get {        
          try {
            return obj.ao();
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        set {
          try {
            obj.s(value);
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }


      ///<summary>A string of data to be sent to the remote host while connected.</summary>
      [Description("A string of data to be sent to the remote host while connected.")]
      [Category("SShell")]
      public byte[] StdinB {
        // Returns a new empty array on each read; bytes written through the setter are never read
        // back here.
        get{
          try {
            return new byte[0];
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        } set{
          // The array is cloned, so later changes to the caller's array don't reach the core; null
          // passes through as null.
          try {
            obj.b(value != null ? (byte[]) value.Clone() : null);
          }
          catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }


      ///<summary>A string of data to be sent to the remote host while connected.</summary>
      [DefaultValue("")]
      [Category("SShell")]
      [Description("A string of data to be sent to the remote host while connected.")]
      public string Stdin {
        // Always reads as an empty string, whatever was written.
        get {        
          try {
            return "";
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        set {
          try {
            // The string goes through iph200n.a together with obj.en(), the same value that each
            // Fire method puts into args.Charset, before it reaches obj.b.
            obj.b(iph200n.a(value, this.obj.en())); 
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }

      /// <summary>
      /// Sets value/length byte pair to be sent to Stdin
      /// </summary>
      public void SetStdin(byte[] value, int offset, int length) {
        // value, offset and length go through iph200ko.j, and the result reaches the core through
        // obj.b, the call that StdinB's setter also makes.
        try {
          obj.b(iph200ko.j(value, offset, length));
        }
        catch(core.iph200kq ex) {
          throw new BribeNexSSHSshellException(ex);
        }
      }

      ///<summary>A timeout for the component.</summary>

      [DefaultValue(0)]
      [Category("SShell")]
      [Description("A timeout for the component.")]
      public int Timeout {
        get {        
          try {
            return obj.eb();
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
        set {
          try {
            obj.dv(value);
          } catch(core.iph200kq ex) {
            throw new BribeNexSSHSshellException(ex);
          }
        }
      }

#endregion

#endregion

#region Configuration String
      public string Config(string configurationString) {
        // Three names are answered here without the license gate or the core: NodeID and
        // LicenseInfo through core helpers, and BuildInfo as a constant. Matching is exact and
        // case-sensitive, so "buildinfo" falls through to the core. Every other string runs the
        // license gate and then goes to obj.a2.
        if (configurationString == "NodeID")	  return core.iph200ev.a();
        if (configurationString == "BuildInfo")	  return "20.0.7928";
        if (configurationString == "LicenseInfo") return core.iph200b.a(63, typeof(Sshell), this.rtk, "");
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          return this.obj.a2(configurationString);
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }
#endregion

#region Methods
/// <summary>
/// Pattern shared by the synchronous methods: run the license check on first use, then call the
/// core and wrap an iph200kq in BribeNexSSHSshellException. Exceptions of other types pass through
/// unchanged.
/// </summary>
public byte[] DecodePacket(string encodedPacket) {       
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          return this.obj.ag(encodedPacket);
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }

      /// <summary>
      /// The license gate and the slot check run on the caller's thread, so their failures throw
      /// directly instead of failing the returned task.
      /// </summary>
      public Task<IList<byte>> DecodePacketAsync(string encodedPacket) {
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        // Example: start EncodePacketAsync, then call DecodePacketAsync before the first one
        // finishes. The second call throws InvalidOperationException naming 'EncodePacketAsync'.
        // The synchronous DecodePacket is not blocked by this.
        if (asyncMethodName.Length > 0) {
          throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
        }
        // The slot is claimed before Task.Run, so a second call made right after this method
        // returns already finds it taken.
        asyncMethodName = "DecodePacketAsync";

        return Task.Run(() => {

          IList<byte> retVal = null;
          // A core failure never faults this task: the task completes with a null result, and the
          // error's code and description reach only the DecodePacketCompleted args, when a handler
          // is attached.
          iph200kq error = null;       
          try {
            retVal = this.obj.ag(encodedPacket); 
            return retVal;
          } catch (iph200kq e) {
            error = e;
            return retVal;
          } finally {
            // The slot is freed before the Completed handler runs, so the handler may start
            // another Async call. The handler runs on the pool thread, and an exception it throws
            // from this finally block faults the task.
            asyncMethodName = "";

            // A non-iph200kq exception from the core also reaches this point. The event then fires
            // with no error fields set, and the task faults with that exception.
            if (DecodePacketCompleted != null) {
                SshellAsyncCompletedEventArgs e = new SshellAsyncCompletedEventArgs();
              if (error != null) {
                  // On success, _ErrorCode and _Description keep the args' defaults; only an
                  // iph200kq fills them.
                  e._ErrorCode = error.a();
                  e._Description = error.b();
              }
                DecodePacketCompleted(this, e);
            }
          }
        }); 
      }


public void DoEvents() {        
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          this.obj.jl();
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }


public string EncodePacket(byte[] packet) {       
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          return this.obj.d(packet);
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }

      /// <summary>
      /// Same flow as DecodePacketAsync: the gate and the slot are checked on the caller's thread,
      /// and a core failure completes the task with a null string, with the error shown only in the
      /// EncodePacketCompleted args.
      /// </summary>
      public Task<string> EncodePacketAsync(byte[] packet) {
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        if (asyncMethodName.Length > 0) {
          throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
        }
        asyncMethodName = "EncodePacketAsync";

        return Task.Run(() => {

          string retVal = null;
          iph200kq error = null;       
          try {
            retVal = this.obj.d(packet); 
            return retVal;
          } catch (iph200kq e) {
            error = e;
            return retVal;
          } finally {
            asyncMethodName = "";

            if (EncodePacketCompleted != null) {
                SshellAsyncCompletedEventArgs e = new SshellAsyncCompletedEventArgs();
              if (error != null) {
                  e._ErrorCode = error.a();
                  e._Description = error.b();
              }
                EncodePacketCompleted(this, e);
            }
          }
        }); 
      }


/// <summary>
/// command goes straight to the core; the Command property is not read or changed here.
/// </summary>
public void Execute(string command) {       
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          this.obj.gv(command);
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }

      public Task ExecuteAsync(string command) {
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        if (asyncMethodName.Length > 0) {
          throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
        }
        asyncMethodName = "ExecuteAsync";

        // Failures from the command fault the task only when no ExecuteCompleted handler is
        // attached. Otherwise they show up only in the ExecuteCompleted args.
        return Task.Run(() => {                    
          iph200kq error = null;       
          try {
            this.obj.gv(command);
            return;
          } catch (iph200kq e) {
            error = e;
            if (ExecuteCompleted == null) throw new BribeNexSSHSshellException(e);
            return;
          } finally {
            // Freed before the exception surfaces, so a caller that catches the failed task can
            // start another Async call at once.
            asyncMethodName = "";

            if (ExecuteCompleted != null) {
                SshellAsyncCompletedEventArgs e = new SshellAsyncCompletedEventArgs();
              if (error != null) {
                  e._ErrorCode = error.a();
                  e._Description = error.b();
              }
                ExecuteCompleted(this, e);
            }
          }
        }); 
      }


public string GetSSHParam(byte[] payload, string field) {       
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          return this.obj.c(payload, field);
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }

      /// <summary>
      /// A core failure completes the task with a null string; the error is visible only through
      /// GetSSHParamCompleted.
      /// </summary>
      public Task<string> GetSSHParamAsync(byte[] payload, string field) {
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        if (asyncMethodName.Length > 0) {
          throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
        }
        asyncMethodName = "GetSSHParamAsync";

        return Task.Run(() => {

          string retVal = null;
          iph200kq error = null;       
          try {
            retVal = this.obj.c(payload, field); 
            return retVal;
          } catch (iph200kq e) {
            error = e;
            return retVal;
          } finally {
            asyncMethodName = "";

            if (GetSSHParamCompleted != null) {
                SshellAsyncCompletedEventArgs e = new SshellAsyncCompletedEventArgs();
              if (error != null) {
                  e._ErrorCode = error.a();
                  e._Description = error.b();
              }
                GetSSHParamCompleted(this, e);
            }
          }
        }); 
      }


/// <summary>
/// Same inputs as GetSSHParam, but the core's byte result is returned instead of a string.
/// </summary>
public byte[] GetSSHParamBytes(byte[] payload, string field) {       
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          return this.obj.b(payload, field);
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }

      /// <summary>
      /// As in GetSSHParamAsync, a core failure yields a null list rather than a failed task.
      /// </summary>
      public Task<IList<byte>> GetSSHParamBytesAsync(byte[] payload, string field) {
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        if (asyncMethodName.Length > 0) {
          throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
        }
        asyncMethodName = "GetSSHParamBytesAsync";

        return Task.Run(() => {

          IList<byte> retVal = null;
          iph200kq error = null;       
          try {
            retVal = this.obj.b(payload, field); 
            return retVal;
          } catch (iph200kq e) {
            error = e;
            return retVal;
          } finally {
            asyncMethodName = "";

            if (GetSSHParamBytesCompleted != null) {
                SshellAsyncCompletedEventArgs e = new SshellAsyncCompletedEventArgs();
              if (error != null) {
                  e._ErrorCode = error.a();
                  e._Description = error.b();
              }
                GetSSHParamBytesCompleted(this, e);
            }
          }
        }); 
      }


/// <summary>
/// Not guarded by asyncMethodName, so it can be called while an Async call is still pending.
/// </summary>
public void Interrupt() {       
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          this.obj.dw();
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }


/// <summary>
/// Only the core is called; asyncMethodName, rtk and rtk_pass are left as they are.
/// </summary>
public void Reset() {       
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          this.obj.h5();
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }


public void Send(byte[] text) {       
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          this.obj.im(text);
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }

      /// <summary>
      /// A core failure never faults this task, whatever handlers are attached; it appears only in
      /// the SendCompleted args.
      /// </summary>
      public Task SendAsync(byte[] text) {
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        if (asyncMethodName.Length > 0) {
          throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
        }
        asyncMethodName = "SendAsync";

        return Task.Run(() => {                    
          iph200kq error = null;       
          try {
            this.obj.im(text);
            return;
          } catch (iph200kq e) {
            error = e;
            return;
          } finally {
            asyncMethodName = "";

            if (SendCompleted != null) {
                SshellAsyncCompletedEventArgs e = new SshellAsyncCompletedEventArgs();
              if (error != null) {
                  e._ErrorCode = error.a();
                  e._Description = error.b();
              }
                SendCompleted(this, e);
            }
          }
        }); 
      }


public byte[] SetSSHParam(byte[] payload, string fieldType, string fieldValue) {       
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          return this.obj.a(payload, fieldType, fieldValue);
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }

      /// <summary>
      /// As with the other value-returning Async methods, a core failure yields a null list, and
      /// the error shows only in SetSSHParamCompleted.
      /// </summary>
      public Task<IList<byte>> SetSSHParamAsync(byte[] payload, string fieldType, string fieldValue) {
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        if (asyncMethodName.Length > 0) {
          throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
        }
        asyncMethodName = "SetSSHParamAsync";

        return Task.Run(() => {

          IList<byte> retVal = null;
          iph200kq error = null;       
          try {
            retVal = this.obj.a(payload, fieldType, fieldValue); 
            return retVal;
          } catch (iph200kq e) {
            error = e;
            return retVal;
          } finally {
            asyncMethodName = "";

            if (SetSSHParamCompleted != null) {
                SshellAsyncCompletedEventArgs e = new SshellAsyncCompletedEventArgs();
              if (error != null) {
                  e._ErrorCode = error.a();
                  e._Description = error.b();
              }
                SetSSHParamCompleted(this, e);
            }
          }
        }); 
      }


public void SSHLogoff() {       
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          this.obj.gy();
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }

      /// <summary>
      /// Logs the component off the SSH service.
      /// </summary>
      public Task SSHLogoffAsync() {
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        if (asyncMethodName.Length > 0) {
          throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
        }
        asyncMethodName = "SSHLogoffAsync";

        // Unlike SSHLogonAsync, a core failure here never faults the task, even with no
        // SSHLogoffCompleted handler attached.
        return Task.Run(() => {                    
          iph200kq error = null;       
          try {
            this.obj.gy();
            return;
          } catch (iph200kq e) {
            error = e;
            return;
          } finally {
            asyncMethodName = "";

            if (SSHLogoffCompleted != null) {
                SshellAsyncCompletedEventArgs e = new SshellAsyncCompletedEventArgs();
              if (error != null) {
                  e._ErrorCode = error.a();
                  e._Description = error.b();
              }
                SSHLogoffCompleted(this, e);
            }
          }
        }); 
      }


public void SSHLogon(string SSHHost, int SSHPort) {       
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        try {
          // SSHHost and SSHPort here are the parameters, which hide the properties of the same
          // names; the arguments, not the property values, are what this call passes.
          this.obj.b(SSHHost,SSHPort);
        } catch(core.iph200kq e) { 
            throw new BribeNexSSHSshellException(e);
        }
      }

      public Task SSHLogonAsync(string SSHHost, int SSHPort) {
        if (!this.rtk_pass)
        {
          DoLicenseCheck();
          rtk_pass = true;
        }
        if (asyncMethodName.Length > 0) {
          throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
        }
        asyncMethodName = "SSHLogonAsync";

        // Failures during logon fault the task only when no SSHLogonCompleted handler is attached.
        // Otherwise check the SSHLogonCompleted args to detect them.
        return Task.Run(() => {                    
          iph200kq error = null;       
          try {
            this.obj.b(SSHHost,SSHPort);
            return;
          } catch (iph200kq e) {
            error = e;
            if (SSHLogonCompleted == null) throw new BribeNexSSHSshellException(e);
            return;
          } finally {
            asyncMethodName = "";

            if (SSHLogonCompleted != null) {
                SshellAsyncCompletedEventArgs e = new SshellAsyncCompletedEventArgs();
              if (error != null) {
                  e._ErrorCode = error.a();
                  e._Description = error.b();
              }
                SSHLogonCompleted(this, e);
            }
          }
        }); 
      }


#endregion      

#region Events

      public delegate void OnConnectedHandler(object sender, SshellConnectedEventArgs e);
      [Description("Fired immediately after a connection completes (or fails).")]
      public event OnConnectedHandler OnConnected;
      /// <summary>Fired immediately after a connection completes (or fails).</summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireConnected(int statusCode, string description) {
        // Args are built only when a handler is attached. Charset is taken from obj.en() on every
        // call.
        if (OnConnected != null) {
          SshellConnectedEventArgs args = new SshellConnectedEventArgs();
          args.Charset = this.obj.en();
          args._StatusCode = statusCode;
          args._Description = description;
          // A handler exception is wrapped with code -1 and the handler's message, reported
          // through OnError by ReportEventError, and then passed to the core's method a through a
          // cast to iph200kl instead of being rethrown here.
          try {
            OnConnected(this, args);
          } catch (Exception ex) {
            // Example: a handler that throws with message "x" produces description "An unhandled
            // error occurred in the Connected event handler: x".
            core.iph200kq ecx = new iph200kq(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
            ReportEventError(ecx);
            ((core.iph200kl)this.obj).a((Exception)ecx);
          }
        }
      }

      public delegate void OnConnectionStatusHandler(object sender, SshellConnectionStatusEventArgs e);
      [Description("Fired to indicate changes in connection state.")]
      public event OnConnectionStatusHandler OnConnectionStatus;
      /// <summary>Fired to indicate changes in connection state.</summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
        // Same handler-error routing as FireConnected.
        if (OnConnectionStatus != null) {
          SshellConnectionStatusEventArgs args = new SshellConnectionStatusEventArgs();
          args.Charset = this.obj.en();
          args._ConnectionEvent = connectionEvent;
          args._StatusCode = statusCode;
          args._Description = description;
          try {
            OnConnectionStatus(this, args);
          } catch (Exception ex) {
            core.iph200kq ecx = new iph200kq(ex, -1, "An unhandled error occurred in the ConnectionStatus event handler: " + ex.Message);
            ReportEventError(ecx);
            ((core.iph200kl)this.obj).a((Exception)ecx);
          }
        }
      }

      public delegate void OnDisconnectedHandler(object sender, SshellDisconnectedEventArgs e);
      [Description("Fired when a connection is closed.")]
      public event OnDisconnectedHandler OnDisconnected;
      /// <summary>Fired when a connection is closed.</summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireDisconnected(int statusCode, string description) {
        // Same handler-error routing as FireConnected.
        if (OnDisconnected != null) {
          SshellDisconnectedEventArgs args = new SshellDisconnectedEventArgs();
          args.Charset = this.obj.en();
          args._StatusCode = statusCode;
          args._Description = description;
          try {
            OnDisconnected(this, args);
          } catch (Exception ex) {
            core.iph200kq ecx = new iph200kq(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
            ReportEventError(ecx);
            ((core.iph200kl)this.obj).a((Exception)ecx);
          }
        }
      }

      public delegate void OnErrorHandler(object sender, SshellErrorEventArgs e);
      [Description("Information about errors during data delivery.")]
      public event OnErrorHandler OnError;
      /// <summary>Information about errors during data delivery.</summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireError(int errorCode, string description) {
        if (OnError != null) {
          SshellErrorEventArgs args = new SshellErrorEventArgs();
          args.Charset = this.obj.en();
          args._ErrorCode = errorCode;
          args._Description = description;
          try {
            OnError(this, args);
          } catch (Exception ex) {
            // Unlike the other Fire methods, this one skips ReportEventError, which would call
            // OnError, the handler that just threw, a second time.
            core.iph200kq ecx = new iph200kq(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
            ((core.iph200kl)this.obj).a((Exception)ecx);
          }
        }
      }

      public delegate void OnLogHandler(object sender, SshellLogEventArgs e);
      [Description("Fires once for each log message.")]
      public event OnLogHandler OnLog;
      /// <summary>Fires once for each log message.</summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireLog(int logLevel, string message, string logType) {
        // Same handler-error routing as FireConnected; logLevel, message and logType are copied
        // into the args unchanged.
        if (OnLog != null) {
          SshellLogEventArgs args = new SshellLogEventArgs();
          args.Charset = this.obj.en();
          args._LogLevel = logLevel;
          args._Message = message;
          args._LogType = logType;
          try {
            OnLog(this, args);
          } catch (Exception ex) {
            core.iph200kq ecx = new iph200kq(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
            ReportEventError(ecx);
            ((core.iph200kl)this.obj).a((Exception)ecx);
          }
        }
      }

      public delegate void OnSSHCustomAuthHandler(object sender, SshellSSHCustomAuthEventArgs e);
      [Description("Fired when the component is doing custom authentication.")]
      public event OnSSHCustomAuthHandler OnSSHCustomAuth;
      /// <summary>Fired when the component is doing custom authentication.</summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireSSHCustomAuth(string[] packet) {
        // packet is a one-element array used as an in/out slot. packet[0] goes into args, and
        // whatever the handler leaves in args._Packet is written back to it. With no handler
        // attached, packet is left untouched.
        if (OnSSHCustomAuth != null) {
          SshellSSHCustomAuthEventArgs args = new SshellSSHCustomAuthEventArgs();
          args.Charset = this.obj.en();
          args._Packet = packet[0];
          try {
            OnSSHCustomAuth(this, args);
          } catch (Exception ex) {
            core.iph200kq ecx = new iph200kq(ex, -1, "An unhandled error occurred in the SSHCustomAuth event handler: " + ex.Message);
            ReportEventError(ecx);
            ((core.iph200kl)this.obj).a((Exception)ecx);
          }
          // This runs after the catch, so a value the handler set before it threw still reaches
          // packet[0].
          packet[0] = args._Packet;
        }
      }

      public delegate void OnSSHKeyboardInteractiveHandler(object sender, SshellSSHKeyboardInteractiveEventArgs e);
      [Description("Fired when the component receives a request for user input from the server.")]
      public event OnSSHKeyboardInteractiveHandler OnSSHKeyboardInteractive;
      /// <summary>Fired when the component receives a request for user input from the server.</summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireSSHKeyboardInteractive(string name, string instructions, string prompt, string[] response, bool echoResponse) {
        // response[0] is an in/out slot like packet in FireSSHCustomAuth; echoResponse is input
        // only and is not written back.
        if (OnSSHKeyboardInteractive != null) {
          SshellSSHKeyboardInteractiveEventArgs args = new SshellSSHKeyboardInteractiveEventArgs();
          args.Charset = this.obj.en();
          args._Name = name;
          args._Instructions = instructions;
          args._Prompt = prompt;
          args._Response = response[0];
          args._EchoResponse = echoResponse;
          try {
            OnSSHKeyboardInteractive(this, args);
          } catch (Exception ex) {
            core.iph200kq ecx = new iph200kq(ex, -1, "An unhandled error occurred in the SSHKeyboardInteractive event handler: " + ex.Message);
            ReportEventError(ecx);
            ((core.iph200kl)this.obj).a((Exception)ecx);
          }
          response[0] = args._Response;
        }
      }

      public delegate void OnSSHServerAuthenticationHandler(object sender, SshellSSHServerAuthenticationEventArgs e);
      [Description("Fired after the server presents its public key to the client.")]
      public event OnSSHServerAuthenticationHandler OnSSHServerAuthentication;
      /// <summary>Fired after the server presents its public key to the client.</summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireSSHServerAuthentication(byte[] hostKey, string fingerprint, string keyAlgorithm, string certSubject, string certIssuer, string status, bool[] accept) {
        // accept[0] is an in/out slot. For example, if it is false on entry and the handler leaves
        // args._Accept true, accept[0] is true on return, even when the handler threw afterwards.
        // hostKey is stored in args as the same array, not a copy.
        if (OnSSHServerAuthentication != null) {
          SshellSSHServerAuthenticationEventArgs args = new SshellSSHServerAuthenticationEventArgs();
          args.Charset = this.obj.en();
          args._HostKeyB = hostKey;
          args._Fingerprint = fingerprint;
          args._KeyAlgorithm = keyAlgorithm;
          args._CertSubject = certSubject;
          args._CertIssuer = certIssuer;
          args._Status = status;
          args._Accept = accept[0];
          try {
            OnSSHServerAuthentication(this, args);
          } catch (Exception ex) {
            core.iph200kq ecx = new iph200kq(ex, -1, "An unhandled error occurred in the SSHServerAuthentication event handler: " + ex.Message);
            ReportEventError(ecx);
            ((core.iph200kl)this.obj).a((Exception)ecx);
          }
          accept[0] = args._Accept;
        }
      }

      public delegate void OnSSHStatusHandler(object sender, SshellSSHStatusEventArgs e);
      [Description("Shows the progress of the secure connection.")]
      public event OnSSHStatusHandler OnSSHStatus;
      /// <summary>Shows the progress of the secure connection.</summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireSSHStatus(string message) {
        // Same handler-error routing as FireConnected.
        if (OnSSHStatus != null) {
          SshellSSHStatusEventArgs args = new SshellSSHStatusEventArgs();
          args.Charset = this.obj.en();
          args._Message = message;
          try {
            OnSSHStatus(this, args);
          } catch (Exception ex) {
            core.iph200kq ecx = new iph200kq(ex, -1, "An unhandled error occurred in the SSHStatus event handler: " + ex.Message);
            ReportEventError(ecx);
            ((core.iph200kl)this.obj).a((Exception)ecx);
          }
        }
      }

      public delegate void OnStderrHandler(object sender, SshellStderrEventArgs e);
      [Description("Fired when data (complete lines) come in through stderr.")]
      public event OnStderrHandler OnStderr;
      /// <summary>Fired when data (complete lines) come in through stderr.</summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireStderr(byte[] text) {
        // text is stored in args as the same array, without copying.
        if (OnStderr != null) {
          SshellStderrEventArgs args = new SshellStderrEventArgs();
          args.Charset = this.obj.en();
          args._TextB = text;
          try {
            OnStderr(this, args);
          } catch (Exception ex) {
            core.iph200kq ecx = new iph200kq(ex, -1, "An unhandled error occurred in the Stderr event handler: " + ex.Message);
            ReportEventError(ecx);
            ((core.iph200kl)this.obj).a((Exception)ecx);
          }
        }
      }

      public delegate void OnStdoutHandler(object sender, SshellStdoutEventArgs e);
      [Description("Fired when data (complete lines) come in through stdout.")]
      public event OnStdoutHandler OnStdout;
      /// <summary>Fired when data (complete lines) come in through stdout.</summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireStdout(byte[] text) {
        // Same as FireStderr: the array is passed through uncopied, with the same handler-error
        // routing.
        if (OnStdout != null) {
          SshellStdoutEventArgs args = new SshellStdoutEventArgs();
          args.Charset = this.obj.en();
          args._TextB = text;
          try {
            OnStdout(this, args);
          } catch (Exception ex) {
            core.iph200kq ecx = new iph200kq(ex, -1, "An unhandled error occurred in the Stdout event handler: " + ex.Message);
            ReportEventError(ecx);
            ((core.iph200kl)this.obj).a((Exception)ecx);
          }
        }
      }
      /// <summary>
      /// Does nothing when no OnError handler is attached. An exception thrown by OnError here is
      /// not caught, so it leaves the calling Fire method's catch block before the core call that
      /// follows.
      /// </summary>
      void ReportEventError(core.iph200kq ce) {
        if (OnError != null) {
          SshellErrorEventArgs ee = new SshellErrorEventArgs();
          ee._ErrorCode = ce.a();
          ee._Description = ce.b();
          OnError(this, ee);
        }
      }
#endregion


#region Methods
/// <summary>
/// One Completed event per Async method. Each is raised from that task's finally block on the pool
/// thread, with error fields filled only when the core threw iph200kq.
/// </summary>
public delegate void OnDecodePacketCompletedHandler(object sender, SshellAsyncCompletedEventArgs e);
      public event OnDecodePacketCompletedHandler DecodePacketCompleted;

      public delegate void OnEncodePacketCompletedHandler(object sender, SshellAsyncCompletedEventArgs e);
      public event OnEncodePacketCompletedHandler EncodePacketCompleted;

      public delegate void OnExecuteCompletedHandler(object sender, SshellAsyncCompletedEventArgs e);
      public event OnExecuteCompletedHandler ExecuteCompleted;

      public delegate void OnGetSSHParamCompletedHandler(object sender, SshellAsyncCompletedEventArgs e);
      public event OnGetSSHParamCompletedHandler GetSSHParamCompleted;

      public delegate void OnGetSSHParamBytesCompletedHandler(object sender, SshellAsyncCompletedEventArgs e);
      public event OnGetSSHParamBytesCompletedHandler GetSSHParamBytesCompleted;

      public delegate void OnSendCompletedHandler(object sender, SshellAsyncCompletedEventArgs e);
      public event OnSendCompletedHandler SendCompleted;

      public delegate void OnSetSSHParamCompletedHandler(object sender, SshellAsyncCompletedEventArgs e);
      public event OnSetSSHParamCompletedHandler SetSSHParamCompleted;

      public delegate void OnSSHLogoffCompletedHandler(object sender, SshellAsyncCompletedEventArgs e);
      public event OnSSHLogoffCompletedHandler SSHLogoffCompleted;

      public delegate void OnSSHLogonCompletedHandler(object sender, SshellAsyncCompletedEventArgs e);
      public event OnSSHLogonCompletedHandler SSHLogonCompleted;

      #endregion

      /// <summary>
      /// Reads and writes go straight to the core, with no license gate and no exception wrapping.
      /// </summary>
      [Description("Gets or sets an object that can be used to synchronize access to this component.")]
      public object SyncRoot
      {
        get { return this.obj.ek(); }
        set { this.obj.dg(value); }
      }
    }
}
