using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using nsoftware.core;

namespace nsoftware.BribeNexSSH{
  public class Sshreversetunnel : System.ComponentModel.Component, nsoftware.core.ISshreversetunnelEvents, nsoftware.core.ISSHEvents
  {
    static Sshreversetunnel() 
    {
       
    }

    private core.iph200ly obj;
    private object syncObj;
    private bool rtk_pass;
    private string rtk;
    
    private object uiContext;

    private static bool IsAndroid;
    private static System.Reflection.Assembly UIAssembly;

    // constructor
    public Sshreversetunnel() : this("") {}

    // constructor
    public Sshreversetunnel(object context) : this(""){
      uiContext = context;
    }
    

    private string asyncMethodName = "";
    // Constructor
    public Sshreversetunnel(string rtk){
      
      // Construction steps run inside one try block. An iph200kq thrown by any step is swallowed,
      // and the calls after it are skipped.
      try{
      syncObj = new object();
      // obj is created with the same syncObj that this class holds. SyncRoot reads and writes the
      // lock object through obj, not through this field.
      obj = new core.iph200ly(this, syncObj);
 
      // These initial values match the DefaultValue attributes on the properties that use the same
      // setters: LocalPort 0 through dx, SSHAuthMode through f, compression through z, encryption
      // through aa, SSHHost through y, SSHPassword through t, SSHPort 22 through j, SSHUser
      // through s, and Timeout 60 through dv. If you change one, change the attribute too.
      obj.dx(0);
      obj.f(2);
      obj.z("none,zlib");
      obj.aa("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com");
      obj.y("");
      obj.t("");
      obj.j(22);
      obj.s("");
      obj.dv(60);
    }catch(core.iph200kq e){}
      // A non-null, non-empty key is checked once here, and rtk_pass is then set. Methods called
      // later skip their own check. An empty or null key postpones the check until the first
      // method call.
      if (rtk != null && rtk.Length > 0) {
        this.rtk = rtk;
        DoLicenseCheck();
        rtk_pass = true;
      }
    }

    #region MyDispose
    /// <summary>
    /// Releases obj, which holds the connection and channel state. Any member used after this calls
    /// into a disposed object.
    /// </summary>
    void MyDispose(){
      obj.Dispose();
    }
    #endregion

    // Destructor
    #region Dispose
     protected override void Dispose(bool disposing)
     {
         try
         {
             MyDispose();
         }
         finally
         {
             base.Dispose(disposing);
         }
     }
 
    #endregion

    #region DoLicenseCheck
    /// <summary>
    /// Runs the license check for product code 19 with the current key. If it fails with iph200a,
    /// the error message and a title go to ShowTrialDialog, and rtk_pass is set, so later calls do
    /// not check again. Any other exception type escapes to the caller.
    /// </summary>
    private void DoLicenseCheck()
    {
      try{
      core.iph200b.a(19, typeof(Sshreversetunnel), rtk);
      }
      catch (core.iph200a e) {

              string title = "BribeNex SSH 2020 (Sshreversetunnel)";
              string error = e.Message;

              ShowTrialDialog(error, title);
              // Callers also set rtk_pass after this method returns. Setting it here covers only
              // the failure branch.
              rtk_pass = true;
      }
    }
    #endregion


    private void ShowTrialDialog(string error, string title)
    {
    }

    [DefaultValue("")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [Category("SSHReverseTunnel")]
    public string RuntimeLicense{
      // A key that is already stored is returned as it is. Otherwise the getter tries to derive a
      // key and stores any result in rtk. Exceptions from that attempt are swallowed, and the
      // getter returns an empty string when nothing is found, never null.
      get{
        if (rtk != null && rtk.Length > 0)
          return rtk;
        try{
          int itmp = 0;
          rtk = core.iph200b.a(19, typeof(Sshreversetunnel), ref itmp);
        }catch(System.Exception){}
        if(rtk != null)
          return rtk;
        return "";
      }
      // A null or empty value is ignored and leaves the current key in place. "-" is the only
      // value that clears the key. It first passes the length test and is then replaced by null.
      set{
        if (value != null && value.Length > 0)
          rtk = value;
        if (value == "-")
          rtk = null;
      }
    }


    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("BribeNex SSH 2020 - www.nsoftware.com")]
    public string About {
      // Fixed text. The setter discards assignments so that designers which write the property
      // back do not fail.
      get{
        return "BribeNex SSH 2020 [Build 7928]";
      }
      // Intentionally a no-op.
      set{;}
    }
   
    #region OnConnected
    /// <exclude/>
    public delegate void OnConnectedHandler(object sender, SshreversetunnelConnectedEventArgs e);
    /// <summary>
    /// Fired immediately after a connection completes (or fails).
    /// </summary>
    [Description("Fired immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnected(int statusCode, string description) {
      
        // Nothing is allocated when no handler is attached. Events whose values pass through an
        // array then leave the caller's array unchanged.
        if (OnConnected != null) {
          SshreversetunnelConnectedEventArgs e = new SshreversetunnelConnectedEventArgs();
          // Every argument object takes its Charset from obj at the moment the event fires.
          // Changing the charset later does not affect arguments already created.
          e.Charset = obj.en();
          e._StatusCode = statusCode;
          e._Description = description;

          try {
            OnConnected(this, e);
          } catch(System.Exception err) {
            // Wraps the handler's exception with code -1 and a message naming the event. It is
            // then raised as OnError and handed on through the cast to iph200kl, so a throwing
            // handler does not end the dispatch with a raw exception.
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the Connected event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }

        }
      

    }
    #endregion
  
    #region OnConnectionStatus
    /// <exclude/>
    public delegate void OnConnectionStatusHandler(object sender, SshreversetunnelConnectionStatusEventArgs e);
    /// <summary>
    /// Fired to indicate changes in connection state.
    /// </summary>
    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
      
        if (OnConnectionStatus != null) {
          SshreversetunnelConnectionStatusEventArgs e = new SshreversetunnelConnectionStatusEventArgs();
          e.Charset = obj.en();
          e._ConnectionEvent = connectionEvent;
          e._StatusCode = statusCode;
          e._Description = description;

          try {
            OnConnectionStatus(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the ConnectionStatus event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }

        }
      

    }
    #endregion
  
    #region OnDisconnected
    /// <exclude/>
    public delegate void OnDisconnectedHandler(object sender, SshreversetunnelDisconnectedEventArgs e);
    /// <summary>
    /// Fired when a connection is closed.
    /// </summary>
    [Description("Fired when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDisconnected(int statusCode, string description) {
      
        if (OnDisconnected != null) {
          SshreversetunnelDisconnectedEventArgs e = new SshreversetunnelDisconnectedEventArgs();
          e.Charset = obj.en();
          e._StatusCode = statusCode;
          e._Description = description;

          try {
            OnDisconnected(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the Disconnected event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }

        }
      

    }
    #endregion
  
    #region OnError
    /// <exclude/>
    public delegate void OnErrorHandler(object sender, SshreversetunnelErrorEventArgs e);
    /// <summary>
    /// Information about errors during data delivery.
    /// </summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError ;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      
        if (OnError != null) {
          SshreversetunnelErrorEventArgs e = new SshreversetunnelErrorEventArgs();
          e.Charset = obj.en();
          e._ErrorCode = errorCode;
          e._Description = description;

          try {
            OnError(this, e);
          } catch(System.Exception err) {
            // FireError does not call ReportEventError. A throwing OnError handler is therefore
            // passed on through the cast to iph200kl and is not raised as OnError again.
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the Error event handler: " + err.Message);
            ((core.iph200kl)obj).a(ce);
          }

        }
      

    }
    #endregion
  
    #region OnLog
    /// <exclude/>
    public delegate void OnLogHandler(object sender, SshreversetunnelLogEventArgs e);
    /// <summary>
    /// Fires once for each log message.
    /// </summary>
    [Description("Fires once for each log message.")]
    public event OnLogHandler OnLog;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      
        if (OnLog != null) {
          SshreversetunnelLogEventArgs e = new SshreversetunnelLogEventArgs();
          e.Charset = obj.en();
          e._LogLevel = logLevel;
          e._Message = message;
          e._LogType = logType;

          try {
            OnLog(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the Log event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }

        }
      

    }
    #endregion
  
    #region OnReconnectAttempt
    /// <exclude/>
    public delegate void OnReconnectAttemptHandler(object sender, SshreversetunnelReconnectAttemptEventArgs e);
    /// <summary>
    /// Fires when attempting to reconnect.
    /// </summary>
    [Description("Fires when attempting to reconnect.")]
    public event OnReconnectAttemptHandler OnReconnectAttempt;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireReconnectAttempt(string host, int port, int retryCount, int retriesRemaining, int maxRetryCount, int retryInterval, int retryType, int remoteListeningPort, bool[] cancel) {
      
        if (OnReconnectAttempt != null) {
          SshreversetunnelReconnectAttemptEventArgs e = new SshreversetunnelReconnectAttemptEventArgs();
          e.Charset = obj.en();
          e._Host = host;
          e._Port = port;
          e._RetryCount = retryCount;
          e._RetriesRemaining = retriesRemaining;
          e._MaxRetryCount = maxRetryCount;
          e._RetryInterval = retryInterval;
          e._RetryType = retryType;
          e._RemoteListeningPort = remoteListeningPort;
          // Seeds Cancel from the caller's array, so a handler that ignores it leaves the caller's
          // value unchanged.
          e._Cancel = cancel[0];

          try {
            OnReconnectAttempt(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the ReconnectAttempt event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }
          // Copies the handler's decision back into the one-element array. This array is how the
          // caller sees a changed Cancel value. If a handler throws, the value it set before
          // throwing is still copied back.
          cancel[0] = e._Cancel;

        }
      

    }
    #endregion
  
    #region OnSSHChannelClosed
    /// <exclude/>
    public delegate void OnSSHChannelClosedHandler(object sender, SshreversetunnelSSHChannelClosedEventArgs e);
    /// <summary>
    /// Fired when a channel is closed.
    /// </summary>
    [Description("Fired when a channel is closed.")]
    public event OnSSHChannelClosedHandler OnSSHChannelClosed;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHChannelClosed(string channelId) {
      
        if (OnSSHChannelClosed != null) {
          SshreversetunnelSSHChannelClosedEventArgs e = new SshreversetunnelSSHChannelClosedEventArgs();
          e.Charset = obj.en();
          e._ChannelId = channelId;

          try {
            OnSSHChannelClosed(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the SSHChannelClosed event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }

        }
      

    }
    #endregion
  
    #region OnSSHChannelData
    /// <exclude/>
    public delegate void OnSSHChannelDataHandler(object sender, SshreversetunnelSSHChannelDataEventArgs e);
    /// <summary>
    /// Fired when the SSHHost sends channel data to the client.
    /// </summary>
    [Description("Fired when the SSHHost sends channel data to the client.")]
    public event OnSSHChannelDataHandler OnSSHChannelData;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHChannelData(string channelId, byte[] channelData) {
      
        if (OnSSHChannelData != null) {
          SshreversetunnelSSHChannelDataEventArgs e = new SshreversetunnelSSHChannelDataEventArgs();
          e.Charset = obj.en();
          e._ChannelId = channelId;
          // The byte array is handed over by reference, not copied. A handler that keeps it sees
          // any later changes to the same array.
          e._ChannelDataB = channelData;

          try {
            OnSSHChannelData(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the SSHChannelData event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }

        }
      

    }
    #endregion
  
    #region OnSSHChannelEOF
    /// <exclude/>
    public delegate void OnSSHChannelEOFHandler(object sender, SshreversetunnelSSHChannelEOFEventArgs e);
    /// <summary>
    /// Fired when the remote peer signals the end of the data stream for the channel.
    /// </summary>
    [Description("Fired when the remote peer signals the end of the data stream for the channel.")]
    public event OnSSHChannelEOFHandler OnSSHChannelEOF;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHChannelEOF(string channelId) {
      
        if (OnSSHChannelEOF != null) {
          SshreversetunnelSSHChannelEOFEventArgs e = new SshreversetunnelSSHChannelEOFEventArgs();
          e.Charset = obj.en();
          e._ChannelId = channelId;

          try {
            OnSSHChannelEOF(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the SSHChannelEOF event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }

        }
      

    }
    #endregion
  
    #region OnSSHChannelOpened
    /// <exclude/>
    public delegate void OnSSHChannelOpenedHandler(object sender, SshreversetunnelSSHChannelOpenedEventArgs e);
    /// <summary>
    /// Fired when a channel is successfully opened.
    /// </summary>
    [Description("Fired when a channel is successfully opened.")]
    public event OnSSHChannelOpenedHandler OnSSHChannelOpened;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHChannelOpened(string channelId) {
      
        if (OnSSHChannelOpened != null) {
          SshreversetunnelSSHChannelOpenedEventArgs e = new SshreversetunnelSSHChannelOpenedEventArgs();
          e.Charset = obj.en();
          e._ChannelId = channelId;

          try {
            OnSSHChannelOpened(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the SSHChannelOpened event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }

        }
      

    }
    #endregion
  
    #region OnSSHChannelOpenRequest
    /// <exclude/>
    public delegate void OnSSHChannelOpenRequestHandler(object sender, SshreversetunnelSSHChannelOpenRequestEventArgs e);
    /// <summary>
    /// Fired when the peer attempts to open a new channel.
    /// </summary>
    [Description("Fired when the peer attempts to open a new channel.")]
    public event OnSSHChannelOpenRequestHandler OnSSHChannelOpenRequest;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHChannelOpenRequest(string channelId, string service, string connectedAddress, int connectedPort, string originAddress, int originPort, bool[] accept) {
      
        if (OnSSHChannelOpenRequest != null) {
          SshreversetunnelSSHChannelOpenRequestEventArgs e = new SshreversetunnelSSHChannelOpenRequestEventArgs();
          e.Charset = obj.en();
          e._ChannelId = channelId;
          e._Service = service;
          e._ConnectedAddress = connectedAddress;
          e._ConnectedPort = connectedPort;
          e._OriginAddress = originAddress;
          e._OriginPort = originPort;
          // Accept starts from the caller's value rather than from false. A handler only needs to
          // act when it wants to change the outcome.
          e._Accept = accept[0];

          try {
            OnSSHChannelOpenRequest(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the SSHChannelOpenRequest event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }
          // Writes the handler's Accept choice back through the shared one-element array. Without
          // this step the caller only ever sees the value it passed in.
          accept[0] = e._Accept;

        }
      

    }
    #endregion
  
    #region OnSSHChannelReadyToSend
    /// <exclude/>
    public delegate void OnSSHChannelReadyToSendHandler(object sender, SshreversetunnelSSHChannelReadyToSendEventArgs e);
    /// <summary>
    /// Fired when the component is ready to send data.
    /// </summary>
    [Description("Fired when the component is ready to send data.")]
    public event OnSSHChannelReadyToSendHandler OnSSHChannelReadyToSend;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHChannelReadyToSend(string channelId) {
      
        if (OnSSHChannelReadyToSend != null) {
          SshreversetunnelSSHChannelReadyToSendEventArgs e = new SshreversetunnelSSHChannelReadyToSendEventArgs();
          e.Charset = obj.en();
          e._ChannelId = channelId;

          try {
            OnSSHChannelReadyToSend(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the SSHChannelReadyToSend event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }

        }
      

    }
    #endregion
  
    #region OnSSHChannelRequest
    /// <exclude/>
    public delegate void OnSSHChannelRequestHandler(object sender, SshreversetunnelSSHChannelRequestEventArgs e);
    /// <summary>
    /// Fired when the SSHHost sends a channel request to the client.
    /// </summary>
    [Description("Fired when the SSHHost sends a channel request to the client.")]
    public event OnSSHChannelRequestHandler OnSSHChannelRequest;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHChannelRequest(string channelId, string requestType, byte[] packet, bool[] success) {
      
        if (OnSSHChannelRequest != null) {
          SshreversetunnelSSHChannelRequestEventArgs e = new SshreversetunnelSSHChannelRequestEventArgs();
          e.Charset = obj.en();
          e._ChannelId = channelId;
          e._RequestType = requestType;
          e._PacketB = packet;
          // Success starts from the caller's value, so handlers that do not set it pass that value
          // through unchanged.
          e._Success = success[0];

          try {
            OnSSHChannelRequest(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the SSHChannelRequest event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }
          // Returns the handler's Success flag to the caller through success[0]. The flag is
          // copied even when the handler threw partway through.
          success[0] = e._Success;

        }
      

    }
    #endregion
  
    #region OnSSHChannelRequested
    /// <exclude/>
    public delegate void OnSSHChannelRequestedHandler(object sender, SshreversetunnelSSHChannelRequestedEventArgs e);
    /// <summary>
    /// Fired if the SSHChannelRequest was successful, any further processing for the channel request should be done here.
    /// </summary>
    [Description("Fired if the SSHChannelRequest was successful, any further processing for the channel request should be done here.")]
    public event OnSSHChannelRequestedHandler OnSSHChannelRequested;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHChannelRequested(string channelId, string requestType, byte[] packet) {
      
        if (OnSSHChannelRequested != null) {
          SshreversetunnelSSHChannelRequestedEventArgs e = new SshreversetunnelSSHChannelRequestedEventArgs();
          e.Charset = obj.en();
          e._ChannelId = channelId;
          e._RequestType = requestType;
          e._PacketB = packet;

          try {
            OnSSHChannelRequested(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the SSHChannelRequested event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }

        }
      

    }
    #endregion
  
    #region OnSSHCustomAuth
    /// <exclude/>
    public delegate void OnSSHCustomAuthHandler(object sender, SshreversetunnelSSHCustomAuthEventArgs e);
    /// <summary>
    /// Fired when the component is doing custom authentication.
    /// </summary>
    [Description("Fired when the component is doing custom authentication.")]
    public event OnSSHCustomAuthHandler OnSSHCustomAuth;
    /// <summary>
    /// The packet is passed in and out as a one-element string array so that a handler's
    /// replacement can reach the caller.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHCustomAuth(string[] packet) {
      
        if (OnSSHCustomAuth != null) {
          SshreversetunnelSSHCustomAuthEventArgs e = new SshreversetunnelSSHCustomAuthEventArgs();
          e.Charset = obj.en();
          e._Packet = packet[0];

          try {
            OnSSHCustomAuth(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the SSHCustomAuth event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }
          // The packet travels in and out through packet[0]. A handler may replace it, and the
          // replacement is what the caller reads after this method returns.
          packet[0] = e._Packet;

        }
      

    }
    #endregion
  
    #region OnSSHKeyboardInteractive
    /// <exclude/>
    public delegate void OnSSHKeyboardInteractiveHandler(object sender, SshreversetunnelSSHKeyboardInteractiveEventArgs e);
    /// <summary>
    /// Fired when the component receives a request for user input from the server.
    /// </summary>
    [Description("Fired when the component receives a request for user input from the server.")]
    public event OnSSHKeyboardInteractiveHandler OnSSHKeyboardInteractive;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHKeyboardInteractive(string name, string instructions, string prompt, string[] response, bool echoResponse) {
      
        if (OnSSHKeyboardInteractive != null) {
          SshreversetunnelSSHKeyboardInteractiveEventArgs e = new SshreversetunnelSSHKeyboardInteractiveEventArgs();
          e.Charset = obj.en();
          e._Name = name;
          e._Instructions = instructions;
          e._Prompt = prompt;
          e._Response = response[0];
          e._EchoResponse = echoResponse;

          try {
            OnSSHKeyboardInteractive(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the SSHKeyboardInteractive event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }
          // The reply travels back through response[0]. If no handler is attached, the array is
          // left untouched and keeps whatever the caller put in it.
          response[0] = e._Response;

        }
      

    }
    #endregion
  
    #region OnSSHServerAuthentication
    /// <exclude/>
    public delegate void OnSSHServerAuthenticationHandler(object sender, SshreversetunnelSSHServerAuthenticationEventArgs e);
    /// <summary>
    /// Fired after the server presents its public key to the client.
    /// </summary>
    [Description("Fired after the server presents its public key to the client.")]
    public event OnSSHServerAuthenticationHandler OnSSHServerAuthentication;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHServerAuthentication(byte[] hostKey, string fingerprint, string keyAlgorithm, string certSubject, string certIssuer, string status, bool[] accept) {
      
        if (OnSSHServerAuthentication != null) {
          SshreversetunnelSSHServerAuthenticationEventArgs e = new SshreversetunnelSSHServerAuthenticationEventArgs();
          e.Charset = obj.en();
          e._HostKeyB = hostKey;
          e._Fingerprint = fingerprint;
          e._KeyAlgorithm = keyAlgorithm;
          e._CertSubject = certSubject;
          e._CertIssuer = certIssuer;
          e._Status = status;
          // Accept starts from the caller's value. An empty handler therefore leaves the caller's
          // accept[0] as it was.
          e._Accept = accept[0];

          try {
            OnSSHServerAuthentication(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the SSHServerAuthentication event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }
          // Sends the handler's Accept decision back to the caller through accept[0]. If no
          // handler is attached, accept[0] keeps the value the caller passed in.
          accept[0] = e._Accept;

        }
      

    }
    #endregion
  
    #region OnSSHStatus
    /// <exclude/>
    public delegate void OnSSHStatusHandler(object sender, SshreversetunnelSSHStatusEventArgs e);
    /// <summary>
    /// Shows the progress of the secure connection.
    /// </summary>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSHStatusHandler OnSSHStatus;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSHStatus(string message) {
      
        if (OnSSHStatus != null) {
          SshreversetunnelSSHStatusEventArgs e = new SshreversetunnelSSHStatusEventArgs();
          e.Charset = obj.en();
          e._Message = message;

          try {
            OnSSHStatus(this, e);
          } catch(System.Exception err) {
            core.iph200kq ce = new core.iph200kq(err, -1, "An unhandled error occurred in the SSHStatus event handler: " + err.Message);
            ReportEventError(ce);
            ((core.iph200kl)obj).a(ce);
          }

        }
      

    }
    #endregion
  
    #region "ReportEventError"
    /// <summary>
    /// Forwards a failure from another event's handler to OnError. It builds the error arguments
    /// from the wrapped exception's code and text. Charset is not set here, unlike in FireError.
    /// The OnError call is not wrapped in try/catch, so an exception thrown by an OnError handler
    /// propagates out of the Fire method that called this.
    /// </summary>
    private void ReportEventError(core.iph200kq ce) {
      if (OnError != null) {
        SshreversetunnelErrorEventArgs e = new SshreversetunnelErrorEventArgs();
        e._ErrorCode = ce.a();
        e._Description = ce.b();

          OnError(this, e);
      }
    }

    #endregion

    public event OnCancelForwardingCompletedHandler CancelForwardingCompleted;
    public delegate void OnCancelForwardingCompletedHandler(object sender, SshreversetunnelAsyncCompletedEventArgs e);

    public event OnCloseChannelCompletedHandler CloseChannelCompleted;
    public delegate void OnCloseChannelCompletedHandler(object sender, SshreversetunnelAsyncCompletedEventArgs e);

    public event OnDecodePacketCompletedHandler DecodePacketCompleted;
    public delegate void OnDecodePacketCompletedHandler(object sender, SshreversetunnelAsyncCompletedEventArgs e);

    public event OnEncodePacketCompletedHandler EncodePacketCompleted;
    public delegate void OnEncodePacketCompletedHandler(object sender, SshreversetunnelAsyncCompletedEventArgs e);

    public event OnExchangeKeysCompletedHandler ExchangeKeysCompleted;
    public delegate void OnExchangeKeysCompletedHandler(object sender, SshreversetunnelAsyncCompletedEventArgs e);

    public event OnGetSSHParamCompletedHandler GetSSHParamCompleted;
    public delegate void OnGetSSHParamCompletedHandler(object sender, SshreversetunnelAsyncCompletedEventArgs e);

    public event OnGetSSHParamBytesCompletedHandler GetSSHParamBytesCompleted;
    public delegate void OnGetSSHParamBytesCompletedHandler(object sender, SshreversetunnelAsyncCompletedEventArgs e);

    public event OnRequestForwardingCompletedHandler RequestForwardingCompleted;
    public delegate void OnRequestForwardingCompletedHandler(object sender, SshreversetunnelAsyncCompletedEventArgs e);

    public event OnSendChannelDataCompletedHandler SendChannelDataCompleted;
    public delegate void OnSendChannelDataCompletedHandler(object sender, SshreversetunnelAsyncCompletedEventArgs e);

    public event OnSetSSHParamCompletedHandler SetSSHParamCompleted;
    public delegate void OnSetSSHParamCompletedHandler(object sender, SshreversetunnelAsyncCompletedEventArgs e);

    public event OnSSHLogoffCompletedHandler SSHLogoffCompleted;
    public delegate void OnSSHLogoffCompletedHandler(object sender, SshreversetunnelAsyncCompletedEventArgs e);

    public event OnSSHLogonCompletedHandler SSHLogonCompleted;
    public delegate void OnSSHLogonCompletedHandler(object sender, SshreversetunnelAsyncCompletedEventArgs e);

    /// <summary>
    /// Gets or sets an object that can be used to synchronize access to this component.
    /// </summary>
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public Object SyncRoot
    {
      get
      {
        // The lock object lives in obj. The constructor passes it syncObj, and assigning a new
        // value through the setter replaces it in obj.
        return obj.ek();
      }
      set
      {
        obj.dg(value);
      }
    }
    
    #region Public Methods
    /// <summary>
    /// Removes the remote port forwarding between the local and remote port information specified by the parameters.
    ///
    ///The BribeNexSSH class uses this method to issue the "cancel-tcpip-forward" request to the server over a session channel. Update the Address and Port parameters when message channel pooling is enabled.
    /// </summary>
    /// <param name="address">The Address of the client that was bound to the Port on the server.</param>
    /// <param name="port">The Port that was bound to by the Address client on the server.</param>
    public void CancelForwarding(string address, int port) {
      // Every public method runs the license check the first time it is called, unless the
      // constructor already did. rtk_pass stays true for the lifetime of the instance.
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // Engine errors are rethrown as the component's exception. The async version reports them
        // through CancelForwardingCompleted instead.
        obj.a(address, port);
      }
      catch(core.iph200kq e) {
        // Engine errors are rethrown as the component's own exception type, which wraps the
        // original. Callers never see iph200kq directly.
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    public System.Threading.Tasks.Task CancelForwardingAsync(string address, int port) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      // Only one ...Async call may be outstanding per instance. The name of the running method is
      // kept in asyncMethodName, and an empty string means none is running. The check and the
      // assignment that follows are two separate steps.
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "CancelForwardingAsync";
      // Exceptions of type iph200kq are caught and reported only through
      // CancelForwardingCompleted. The task itself completes normally in that case. Other
      // exception types propagate into the task.
      return System.Threading.Tasks.Task.Run(() => {
        core.iph200kq ex = null;
        try {
          obj.a(address, port);
          return;
        }
        catch (core.iph200kq e)
        {
          ex = e;
          return;
        }finally{
          // Cleared before the Completed event is raised, so a handler for that event can start
          // the next async call. An exception from the completion handler propagates into the
          // returned task.
          asyncMethodName = "";
          if (CancelForwardingCompleted != null)
          {
            SshreversetunnelAsyncCompletedEventArgs args = new SshreversetunnelAsyncCompletedEventArgs();
            // On success the arguments keep their defaults. Only a caught iph200kq fills in the
            // error code and description.
            if (ex != null)
            {
              args._ErrorCode = ex.a();
              args._Description = ex.b();
            }
            CancelForwardingCompleted(this, args);
          }
        }
      });
    }
    /// <summary>
    /// Closes the channel identified by ChannelId .
    ///
    ///This method initiates a clean closure of the identified channel. Once all remaining data has been sent, the channel will send an EOF IfTransfer is in FullDuplex or UploadOnly .
    /// </summary>
    /// <param name="channelId">The ID of the channel to be closed.</param>
    public void CloseChannel(string channelId) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // Engine errors are rethrown as the component's exception. The async version reports them
        // through CloseChannelCompleted instead.
        obj.af(channelId);
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    public System.Threading.Tasks.Task CloseChannelAsync(string channelId) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "CloseChannelAsync";
      return System.Threading.Tasks.Task.Run(() => {
        core.iph200kq ex = null;
        try {
          // A close failure of type iph200kq does not fault the returned task. Check the error
          // code in CloseChannelCompleted.
          obj.af(channelId);
          return;
        }
        catch (core.iph200kq e)
        {
          ex = e;
          return;
        }finally{
          asyncMethodName = "";
          if (CloseChannelCompleted != null)
          {
            SshreversetunnelAsyncCompletedEventArgs args = new SshreversetunnelAsyncCompletedEventArgs();
            if (ex != null)
            {
              args._ErrorCode = ex.a();
              args._Description = ex.b();
            }
            CloseChannelCompleted(this, args);
          }
        }
      });
    }
    /// <summary>
    /// Use this method to set or retrieve configuration settings.
    ///
    ///To set a configuration setting, pass its fully qualified name in the ConfigurationString parameter, and pass the desired value of the setting in the SettingValue parameter. Preface a setting name with an '@' symbol to set it as an Entity attribute instead of an Entity value.
    ///
    ///To retrieve a configuration setting, pass its fully qualified name to the method in ConfigurationString and the method will return the current value of the specified configuration setting. Prefix a setting name with an '@' symbol to retrieve the current value of the setting as an Entity attribute instead of an Entity value. In this case, the SettingValue will be ignored and can be empty.
    ///
    ///Configuration settings are available at varying levels of scope, and can pertain to the runtime environment, machine, and specific instances of your component. When possible, the component will attempt to resolve configuration requests within the scope the setting was set in (or throw an error if the setting is invalid); however, certain configuration settings can be resolved in a broader scope if not found within the requested scope -- for more details see Entity Scope and Configuration.
    ///
    ///Runtime Entity
    ///Entities within this scope pertain to the current runtime environment. These are globally-available, meaning that they apply to all components and instances thereof, regardless of the computer or account being used. For example, in Standard Edition builds of BribeNexSSH.NET that were deployed with a .config file, runtime configuration settings are specified in the <configuration> -> <appSettings> -> add nodes of the file. The name specified in the key attribute is the integrator entity reference (and is prefixed by "[Runtime]:"), while the value is specified in the value attribute.
    ///
    ///Scope Object
    ///Configuration settings in this scope are limited to the specific object ID -- only relative to the instance of the component and the user account running it.
    ///
    ///<i>Note:</i> Entities beginning with "[Debug]:" (only available in debug builds) or "[DesignTime]:" (only available inside the IDE) are not scoped by object ID -- see Config Settings - Debug and Design Time for more information.
    /// </summary>
    /// <param name="configurationString">A fully qualified configuration setting. Prefix with '@' to set or get an Entity attribute instead of a value.</param>
    public string Config(string configurationString) {
      // NodeID, BuildInfo and LicenseInfo are answered before the license check. They work even
      // when rtk_pass is false, and they never reach obj.
      if (configurationString == "NodeID") {
        return core.iph200ev.a();
      }
      
      if (configurationString == "BuildInfo") {
        return "20.0.7928";
      }
      if (configurationString == "LicenseInfo") {
        // Passes the stored key, which may be null, together with an empty string to the license
        // helper for product 19.
        return core.iph200b.a(19, typeof(Sshreversetunnel), rtk, "");
      }

      // Every other setting name triggers the one-time license check before obj is asked for the
      // value.
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return obj.a2(configurationString);
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    /// <summary>
    /// Parses an encoded SSH packet into plaintext bytes.
    ///
    ///This method reverses EncodePacket , giving you back a byte array that can keep being processed by the other methods provided by the component.
    /// </summary>
    /// <param name="encodedPacket">The encoded packet to decode.</param>
    public byte[] DecodePacket(string encodedPacket) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // Engine errors are rethrown as the component's exception. The async version returns null
        // instead and reports the error through DecodePacketCompleted.
        return obj.ag(encodedPacket);
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    public System.Threading.Tasks.Task<IList<byte>> DecodePacketAsync(string encodedPacket) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "DecodePacketAsync";
      return System.Threading.Tasks.Task.Run(() => {
        core.iph200kq ex = null;
        IList<byte> retval = null;
        
        try {
          retval = obj.ag(encodedPacket);
        }
        catch (core.iph200kq e) {
          ex = e;
        } finally {
          // Cleared in finally, so a failed decode still frees the slot for the next async call.
          asyncMethodName = "";
          if (DecodePacketCompleted != null)
          {
            SshreversetunnelAsyncCompletedEventArgs args = new SshreversetunnelAsyncCompletedEventArgs();
            if (ex != null) {
              args._ErrorCode = ex.a();
              args._Description = ex.b();
            }
            DecodePacketCompleted(this, args);
          }
        }
        // When the decode fails, retval stays null. The task then completes with null rather than
        // faulting, so callers must check the Completed event or the null result.
        return retval;
      });
    }
    /// <summary>
    /// Processes events from the internal message queue.
    ///
    ///This method processes events from the component's internal event queue. It functions similarly to the DoEvents method of most form controls.
    ///
    ///Call this method to make the component check its message queue and handle events, if any are in the queue.
    ///
    ///In most cases the component occupies no CPU while it is idle; however, certain components like the security and firewall components require background threads for internal processing and may be CPU intensive.
    /// </summary>
    public void DoEvents() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // Runs synchronously on the caller's thread. Event handlers raised while the queue is
        // processed run inside this call.
        obj.jl();
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }
    /// <summary>
    /// Encodes the SSH packet with padding for encryption. Note: This method should not be used when MessageChannelPooling is enabled.
    ///
    ///This method encodes a packet of data with the correct padding for encryption. If EncryptionAlgorithm is none, no padding is added.
    /// </summary>
    /// <param name="packet">The SSH packet to be encoded.</param>
    public string EncodePacket(byte[] packet) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // Engine errors are rethrown as the component's exception. The async version returns null
        // instead and reports the error through EncodePacketCompleted.
        return obj.d(packet);
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    public System.Threading.Tasks.Task<string> EncodePacketAsync(byte[] packet) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "EncodePacketAsync";
      return System.Threading.Tasks.Task.Run(() => {
        core.iph200kq ex = null;
        string retval = null;
        
        try {
          retval = obj.d(packet);
        }
        catch (core.iph200kq e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (EncodePacketCompleted != null)
          {
            SshreversetunnelAsyncCompletedEventArgs args = new SshreversetunnelAsyncCompletedEventArgs();
            if (ex != null) {
              args._ErrorCode = ex.a();
              args._Description = ex.b();
            }
            EncodePacketCompleted(this, args);
          }
        }
        // Null here means the encode failed. The error is delivered only through
        // EncodePacketCompleted.
        return retval;
      });
    }
    /// <summary>
    /// Exchanges key algorithm capabilities with the server.
    ///
    ///The exchange begins by first building a list of key exchange algorithms based on the whatever data has been placed in the KeyExchangeAlgorithms , EncryptionAlgorithms , MACAlgorithms , and CompressionAlgorithms properties. Note that the limited support for key algorithms may go so far as to have only one valid choice for each algorithm type; this is acceptable, and would be the equivalent of "taking no suggestions" from the server. If CompressionAlgorithms consists of only "none" then the list of compression algorithms will also be "none", while the rest of the lists will consist of the whatever is in their corresponding class properties.
    ///
    ///The sets of lists created represent everything the component can handle for encryption, compression, and so on. Before they are sent to the server, each entry on the lists is scanned (from left to right), and each entry that is identical to an entry on the server list will be removed to a similar new list. The new lists represent duplicates of algorithms already present on both the client and server machine.
    ///
    ///After this list is built, one entry from each list will be chosen as a key algorithm after the server sends the component the lists of algorithms it can support.
    ///
    ///Macintosh builds: ExchangeKeys must be called directly after a connection has been established. It cannot be called after any other channel has been opened.
    /// </summary>
    public void ExchangeKeys() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.av();
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    public System.Threading.Tasks.Task ExchangeKeysAsync() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "ExchangeKeysAsync";
      return System.Threading.Tasks.Task.Run(() => {
        core.iph200kq ex = null;
        try {
          // A failed key exchange of type iph200kq does not fault the returned task. Check the
          // error code in ExchangeKeysCompleted.
          obj.av();
          return;
        }
        catch (core.iph200kq e)
        {
          ex = e;
          return;
        }finally{
          asyncMethodName = "";
          if (ExchangeKeysCompleted != null)
          {
            SshreversetunnelAsyncCompletedEventArgs args = new SshreversetunnelAsyncCompletedEventArgs();
            if (ex != null)
            {
              args._ErrorCode = ex.a();
              args._Description = ex.b();
            }
            ExchangeKeysCompleted(this, args);
          }
        }
      });
    }
    /// <summary>
    /// Parses a value out of an SSH packet.
    ///
    ///Given the payload of an SSH packet and the name of the field, this method finds the given field within the payload and returns it as a string.
    ///
    ///Please refer to RFC4251 - Section 5 for the in depth details of each data type.
    /// </summary>
    /// <param name="payload">The payload buffer containing the "field".</param>
    /// <param name="field">The name of the field contained within the payload.</param>
    public string GetSSHParam(byte[] payload, string field) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // Engine errors are rethrown as the component's exception. The async version returns null
        // instead and reports the error through GetSSHParamCompleted.
        return obj.c(payload, field);
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    public System.Threading.Tasks.Task<string> GetSSHParamAsync(byte[] payload, string field) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "GetSSHParamAsync";
      return System.Threading.Tasks.Task.Run(() => {
        core.iph200kq ex = null;
        string retval = null;
        
        try {
          retval = obj.c(payload, field);
        }
        catch (core.iph200kq e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (GetSSHParamCompleted != null)
          {
            SshreversetunnelAsyncCompletedEventArgs args = new SshreversetunnelAsyncCompletedEventArgs();
            if (ex != null) {
              args._ErrorCode = ex.a();
              args._Description = ex.b();
            }
            GetSSHParamCompleted(this, args);
          }
        }
        // Null here means the lookup failed. The error code and description are delivered through
        // GetSSHParamCompleted.
        return retval;
      });
    }
    /// <summary>
    /// Parses a value out of an SSH packet and returns the value as a byte array.
    ///
    ///Given the payload of an SSH packet and the name of the field, this method finds the given field within the payload and returns it as a byte array.
    ///
    ///Please refer to RFC4251 - Section 5 for the in depth details of each data type.
    /// </summary>
    /// <param name="payload">The payload buffer containing the "field".</param>
    /// <param name="field">The name of the field contained within the payload.</param>
    public byte[] GetSSHParamBytes(byte[] payload, string field) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // Engine errors are rethrown as the component's exception. The async version returns null
        // instead and reports the error through GetSSHParamBytesCompleted.
        return obj.b(payload, field);
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    public System.Threading.Tasks.Task<IList<byte>> GetSSHParamBytesAsync(byte[] payload, string field) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "GetSSHParamBytesAsync";
      return System.Threading.Tasks.Task.Run(() => {
        core.iph200kq ex = null;
        IList<byte> retval = null;
        
        try {
          retval = obj.b(payload, field);
        }
        catch (core.iph200kq e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (GetSSHParamBytesCompleted != null)
          {
            SshreversetunnelAsyncCompletedEventArgs args = new SshreversetunnelAsyncCompletedEventArgs();
            if (ex != null) {
              args._ErrorCode = ex.a();
              args._Description = ex.b();
            }
            GetSSHParamBytesCompleted(this, args);
          }
        }
        // Null here means the lookup failed. The byte[] result is returned to the caller as an
        // IList<byte>.
        return retval;
      });
    }
    /// <summary>
    /// Creates a persistent reverse port forwarding channel between the local port and the remote port.
    ///
    ///This method is used to enable a client to advertise its willingness to accept connections via a reverse port forwarding request.
    ///
    ///The BribeNexSSH class uses this method to issue the "tcpip-forward" request to the server over a session channel.
    /// </summary>
    /// <param name="address">The address of the client that is requesting to be bound to the given port.</param>
    /// <param name="port">The port that the given client should be bound to on the specified address by the server.</param>
    /// <param name="forwardingHost">The host address that the server should forward incoming connections and messages to on this client.</param>
    /// <param name="forwardingPort">The port on the host to which the server should forward incoming connections and messages.</param>
    public void RequestForwarding(string address, int port, string forwardingHost, int forwardingPort) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // Engine errors are wrapped as the component's exception. The async version reports them
        // through RequestForwardingCompleted instead.
        obj.b(address, port, forwardingHost, forwardingPort);
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    public System.Threading.Tasks.Task RequestForwardingAsync(string address, int port, string forwardingHost, int forwardingPort) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "RequestForwardingAsync";
      return System.Threading.Tasks.Task.Run(() => {
        core.iph200kq ex = null;
        try {
          // An iph200kq from the request is reported through RequestForwardingCompleted only. The
          // returned task still completes normally.
          obj.b(address, port, forwardingHost, forwardingPort);
          return;
        }
        catch (core.iph200kq e)
        {
          ex = e;
          return;
        }finally{
          asyncMethodName = "";
          if (RequestForwardingCompleted != null)
          {
            SshreversetunnelAsyncCompletedEventArgs args = new SshreversetunnelAsyncCompletedEventArgs();
            if (ex != null)
            {
              args._ErrorCode = ex.a();
              args._Description = ex.b();
            }
            RequestForwardingCompleted(this, args);
          }
        }
      });
    }
    /// <summary>
    /// This method resets the component.
    /// </summary>
    public void Reset() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // Runs the same one-time license check as the other methods. Engine errors are rethrown as
        // the component's exception.
        obj.h5();
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }
    /// <summary>
    /// Sends data over the specified channel.  Use this to send a channel's initial piggybackData. This method should not be used when MessageChannelPooling is enabled.
    ///
    ///Sends data over the specified channel.
    /// </summary>
    /// <param name="channelId">The ID of the channel to write data to.</param>
    /// <param name="data">The data to send on the channel.</param>
    public void SendChannelData(string channelId, byte[] data) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        ((core.iph200lf)obj).a(channelId, data);
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    public System.Threading.Tasks.Task SendChannelDataAsync(string channelId, byte[] data) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "SendChannelDataAsync";
      return System.Threading.Tasks.Task.Run(() => {
        core.iph200kq ex = null;
        try {
          ((core.iph200lf)obj).a(channelId, data);
          return;
        }
        catch (core.iph200kq e)
        {
          ex = e;
          return;
        }finally{
          asyncMethodName = "";
          if (SendChannelDataCompleted != null)
          {
            SshreversetunnelAsyncCompletedEventArgs args = new SshreversetunnelAsyncCompletedEventArgs();
            if (ex != null)
            {
              args._ErrorCode = ex.a();
              args._Description = ex.b();
            }
            SendChannelDataCompleted(this, args);
          }
        }
      });
    }
    /// <summary>
    /// Sets the given field at the front of the packet.
    ///
    ///Given the payload of an SSH packet, the type, and the value, this method sets the given field at the front of the given payload and then returns that payload.
    ///
    ///Please refer to RFC4251 - Section 5 for the in depth details of each data type.
    /// </summary>
    /// <param name="payload">The payload buffer to contain the "field".</param>
    /// <param name="fieldType">The type of the field contained within the payload.  Valid values are:
    ///ftString - A String. Null-terminated text.
    ///ftBigInt - A multiple precision integer. Encrypted (binary) text.
    ///ftNameList - A list of comma-separated SSH identifiers.
    ///ftStringBlob - A Binary Large Object. Encrypted (binary) text.
    ///Please refer to RFC4251 - Section 5 for the in depth details of each data type.</param>
    /// <param name="fieldValue">The value that will be appended to the front of the payload.</param>
    public byte[] SetSSHParam(byte[] payload, string fieldType, string fieldValue) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // Returns the payload that obj builds with the field added. Engine errors are rethrown as
        // the component's exception.
        return obj.a(payload, fieldType, fieldValue);
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    public System.Threading.Tasks.Task<IList<byte>> SetSSHParamAsync(byte[] payload, string fieldType, string fieldValue) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "SetSSHParamAsync";
      return System.Threading.Tasks.Task.Run(() => {
        core.iph200kq ex = null;
        IList<byte> retval = null;
        
        try {
          retval = obj.a(payload, fieldType, fieldValue);
        }
        catch (core.iph200kq e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (SetSSHParamCompleted != null)
          {
            SshreversetunnelAsyncCompletedEventArgs args = new SshreversetunnelAsyncCompletedEventArgs();
            if (ex != null) {
              args._ErrorCode = ex.a();
              args._Description = ex.b();
            }
            SetSSHParamCompleted(this, args);
          }
        }
        // Null here means the call failed. The error is delivered only through
        // SetSSHParamCompleted.
        return retval;
      });
    }
    /// <summary>
    /// Disconnects from the SSH Host. Note: This method should not be used when MessageChannelPooling is enabled.
    /// </summary>
    public void SSHLogoff() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.gy();
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    public System.Threading.Tasks.Task SSHLogoffAsync() {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "SSHLogoffAsync";
      return System.Threading.Tasks.Task.Run(() => {
        core.iph200kq ex = null;
        try {
          // A logoff failure of type iph200kq does not fault the returned task. Check the error
          // code in SSHLogoffCompleted.
          obj.gy();
          return;
        }
        catch (core.iph200kq e)
        {
          ex = e;
          return;
        }finally{
          asyncMethodName = "";
          if (SSHLogoffCompleted != null)
          {
            SshreversetunnelAsyncCompletedEventArgs args = new SshreversetunnelAsyncCompletedEventArgs();
            if (ex != null)
            {
              args._ErrorCode = ex.a();
              args._Description = ex.b();
            }
            SSHLogoffCompleted(this, args);
          }
        }
      });
    }
    /// <summary>
    /// Logs in to the specified SSH Host. Note: This method should not be used when MessageChannelPooling is enabled.
    /// </summary>
    /// <param name="SSHHost">The address of the SSH host.</param>
    /// <param name="SSHPort">The SSHHost port for the connection.</param>
    public void SSHLogon(string SSHHost, int SSHPort) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        // The host and port are passed straight to obj. Engine failures are rethrown as the
        // component's exception.
        obj.b(SSHHost, SSHPort);
      }
      catch(core.iph200kq e) {
        throw new BribeNexSSHSshreversetunnelException(e);
      }
    }

    public System.Threading.Tasks.Task SSHLogonAsync(string SSHHost, int SSHPort) {
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "SSHLogonAsync";
      return System.Threading.Tasks.Task.Run(() => {
        core.iph200kq ex = null;
        try {
          // A logon failure of type iph200kq does not fault the returned task. Check the error
          // code in SSHLogonCompleted.
          obj.b(SSHHost, SSHPort);
          return;
        }
        catch (core.iph200kq e)
        {
          ex = e;
          return;
        }finally{
          asyncMethodName = "";
          if (SSHLogonCompleted != null)
          {
            SshreversetunnelAsyncCompletedEventArgs args = new SshreversetunnelAsyncCompletedEventArgs();
            if (ex != null)
            {
              args._ErrorCode = ex.a();
              args._Description = ex.b();
            }
            SSHLogonCompleted(this, args);
          }
        }
      });
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// A collection of currently open channels.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("A collection of currently open channels.")]
    public SSHRTChannelMap Channels {
      get {
        try {
          // A new SSHRTChannelMap wrapper is built on every read. Cache it locally in a loop
          // instead of reading Channels again each time.
          return new SSHRTChannelMap(((core.iph200ly)obj).bc());
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }

    /// <summary>
    /// Triggers a connection or disconnection.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("Triggers a connection or disconnection.")]
    [DefaultValue(false)]
    public bool Connected {
      get {
        try {
          return ((core.iph200ly)obj).c2();
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      // Setting true or false asks obj to change the connection state. Errors from that change are
      // raised here as the component's exception.
      set {
        try {
          ((core.iph200ly)obj).ir(value);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }

    /// <summary>
    /// A set of properties related to firewall access.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("A set of properties related to firewall access.")]
    public Firewall Firewall {
      get {
        try {
          core.iph200f5 val = ((core.iph200ly)obj).j3();
          // A null value from obj becomes a null Firewall. Otherwise the value is wrapped in a new
          // Firewall object on every read.
          return val == null ? null : new Firewall(val);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).j4(value == null ? null : value.Unwrap());
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }
    /// <summary>
    /// Designers serialize Firewall only when it is non-null, because the property has no
    /// DefaultValue to compare against.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      return this.Firewall != null;
    }

    /// <summary>
    /// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [DefaultValue("")]
    public string LocalHost {
      get {
        try {
          return ((core.iph200ly)obj).d0();
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).dy(value);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }

    /// <summary>
    /// The TCP port in the local host where the component binds.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("The TCP port in the local host where the component binds.")]
    [DefaultValue(0)]
    public int LocalPort {
      get {
        try {
          // The constructor sets the starting value to 0 through the same setter dx.
          return ((core.iph200ly)obj).dz();
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).dx(value);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }

    /// <summary>
    /// Instructs the component to accept the server host key that matches the supplied key.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("Instructs the component to accept the server host key that matches the supplied key.")]
    public Certificate SSHAcceptServerHostKey {
      get {
        try {
          core.iph200fd val = ((core.iph200ly)obj).am();
          // A null value means no key has been set. Each read wraps the value in a new
          // Certificate.
          return val == null ? null : new Certificate(val);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).a(value == null ? null : value.Unwrap());
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }
    /// <summary>
    /// Serialized only when a key has been set. Reading the property here goes through the getter
    /// and can throw the component's exception.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSHAcceptServerHostKey() {
      return SSHAcceptServerHostKey != null;
    }

    /// <summary>
    /// The authentication method to be used the component when calling SSHLogon .
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("The authentication method to be used the component when calling SSHLogon .")]
    [DefaultValue(SshreversetunnelSSHAuthModes.amPassword)]
    public SshreversetunnelSSHAuthModes SSHAuthMode {
      get {
        try {
          // The integer from obj is cast straight to the enum. A value with no named member still
          // passes the cast unchecked.
          return (SshreversetunnelSSHAuthModes)((core.iph200ly)obj).aq();
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).f((int)value);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }

    /// <summary>
    /// A certificate to be used for authenticating the SSHUser .
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("A certificate to be used for authenticating the SSHUser .")]
    public Certificate SSHCert {
      get {
        try {
          core.iph200fd val = ((core.iph200ly)obj).ba();
          // A null value means no certificate has been set. Each read wraps the value in a new
          // Certificate.
          return val == null ? null : new Certificate(val);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).b(value == null ? null : value.Unwrap());
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }
    /// <summary>
    /// Serialized only when a certificate has been set. SSHCert has no DefaultValue attribute, so
    /// this method decides.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSHCert() {
      return SSHCert != null;
    }

    /// <summary>
    /// A comma-separated list containing all allowable compression algorithms.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("A comma-separated list containing all allowable compression algorithms.")]
    [DefaultValue("none,zlib")]
    public string SSHCompressionAlgorithms {
      get {
        try {
          // Returns the list held by obj. The constructor sets it to "none,zlib", which matches
          // the DefaultValue attribute.
          return ((core.iph200ly)obj).a3();
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).z(value);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }

    /// <summary>
    /// A comma-separated list containing all allowable encryption algorithms.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("A comma-separated list containing all allowable encryption algorithms.")]
    [DefaultValue("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com")]
    public string SSHEncryptionAlgorithms {
      get {
        try {
          // Returns the list held by obj. The initial value set in the constructor matches the
          // DefaultValue string.
          return ((core.iph200ly)obj).a4();
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).aa(value);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }

    /// <summary>
    /// The address of the SSH host.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("The address of the SSH host.")]
    [DefaultValue("")]
    public string SSHHost {
      get {
        try {
          return ((core.iph200ly)obj).a0();
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).y(value);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }

    /// <summary>
    /// The password for SSH password-based authentication.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("The password for SSH password-based authentication.")]
    [DefaultValue("")]
    public string SSHPassword {
      get {
        try {
          return ((core.iph200ly)obj).ap();
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).t(value);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }

    /// <summary>
    /// The port on the SSH server where the SSH service is running; by default, 22.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("The port on the SSH server where the SSH service is running; by default, 22.")]
    [DefaultValue(22)]
    public int SSHPort {
      get {
        try {
          // The constructor sets the starting value to 22 through the same setter j.
          return ((core.iph200ly)obj).a1();
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).j(value);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }

    /// <summary>
    /// The username for SSH authentication.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("The username for SSH authentication.")]
    [DefaultValue("")]
    public string SSHUser {
      get {
        try {
          return ((core.iph200ly)obj).ao();
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).s(value);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }

    /// <summary>
    /// A timeout for the component.
    /// </summary>
    [Category("SSHReverseTunnel")]
    [Description("A timeout for the component.")]
    [DefaultValue(60)]
    public int Timeout {
      get {
        try {
          // The constructor sets the starting value to 60 through the same setter dv.
          return ((core.iph200ly)obj).eb();
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
      set {
        try {
          ((core.iph200ly)obj).dv(value);
        }
        catch(core.iph200kq e) {
          throw new BribeNexSSHSshreversetunnelException(e);
        }
      }
    }
    #endregion
  }
}
