using System;
using nsoftware.core;
using System.ComponentModel;
namespace nsoftware.ZenleRix {
    ///<summary>Address and authentication scheme used by the component.  </summary>
    public class Proxy : ICloneable, IDisposable, ISelfDescriptor {
        /// <summary>
        /// All proxy settings pass through this object, and Dispose sets it to null.
        /// </summary>
        private ics200ey obj = null;

        public Proxy() {
            
              obj = new ics200ey();
            
        }
        
        public Proxy(string server, int port)  {
            
              obj = new ics200ey(server, port);
            
        }
        
        /// <summary>
        /// User and Password are given together here; by the property comments, authentication is
        /// tried only when both are set.
        /// </summary>
        public Proxy(string server, int port, string user, string password)  {
            
              obj = new ics200ey(server, port, user, password);
            
        }
        
        internal Proxy(ics200ey obj)  {
            
          this.obj = obj;
          
        }
        
        internal ics200ey Unwrap() { return obj; }

        
            /**
             * The authentication scheme to be used by the component.
             * 
             * This property specifies the authentication scheme the component should use for the proxy. Possible values are:
             *   * authBasic (0): Basic authentication.
             *   * authDigest (1): Digest authentication.
             *   * authProprietary (2): Proprietary authentication.
             *   * authNone (3): No authentication.
             * 
             * 
             * The default value is authBasic (0).
            */
            [DefaultValue(ProxyAuthSchemes.authBasic)]
                
            
            public ProxyAuthSchemes AuthScheme {
                get {
                  try{
                // The int from the inner object is cast without any check, so a value outside the
                // enum's defined values is not caught here.
                return (ProxyAuthSchemes) obj.c();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
                set {  
                  try{
                obj.b((int)value);
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /// <summary>
            /// Public property with no doc comment; it reads through j() and writes through
            /// e(bool).
            /// </summary>
            [DefaultValue(false)]
                
            
            public bool AutoDetect {
                get {
                  try{
                // The cast from object means the inner getter must return a boxed bool.
                return (bool) obj.j();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
                set {  
                  try{
                obj.e(value);
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * A password if authentication is to be used for the proxy.
             * 
             * If the Password property and the User property are both set, the component will attempt to authenticate with the specified proxy server. 
            */
            [DefaultValue("")]
                
            
            public string Password {
                get {
                  try{
                return (string) obj.e();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
                set {  
                  try{
                obj.b(value);
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * The transmission control protocol (TCP) port for the proxy Server.
            */
            [DefaultValue(80)]
                
            
            public int Port {
                get {
                  try{
                return (int) obj.f();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
                set {  
                  try{
                // Port and Server both write through overloads named c, one taking an int and one
                // a string. Changing an argument's type would send the value to the other field.
                obj.c(value);
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * Name or IP address of a proxy server (SOCKS or Tunneling). 
             * 
             * If a server name is specified, it will be resolved (using the systems naming service) before the connection is attempted. If the server name resolves to multiple IP addresses, the addresses will be tried in order until a connection is made.
            */
            [DefaultValue("")]
                
            
            public string Server {
                get {
                  try{
                return (string) obj.g();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
                set {  
                  try{
                obj.c(value);
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * Determines when the component will do an implicit switch to SSL.
             * 
             * The semantics of this property tell the component when to switch to SSL immediately after connecting to the proxy:
             *     * psAutomatic (0): (Default) The component will automatically determine whether to connect with or without SSL. Typically this means connecting without SSL except for port 443.
             *     * psNever (1): Never use SSL.
             *     * psAlways (2): Always use SSL.
            */
            [DefaultValue(ProxySSLTypes.psAutomatic)]
                
            
            public ProxySSLTypes SSL {
                get {
                  try{
                return (ProxySSLTypes) obj.h();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
                set {  
                  try{
                // Writes the enum as an int. In psAutomatic mode the property comment says SSL is
                // normally used only for port 443, so SSL and Port work together.
                obj.d((int)value);
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * A username if authentication is to be used for the proxy.
             * 
             * If the User property and the Password property are both set, the component will attempt to authenticate with the specified proxy server. 
            */
            [DefaultValue("")]
                
            
            public string User {
                get {
                  try{
                return (string) obj.i();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
                set {  
                  try{
                obj.d(value);
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

    #region Methods

            public void Dispose() {
              if (obj != null && obj is IDisposable) {
                ((IDisposable)obj).Dispose();
              }
              this.obj = null;
            }
            public object Clone() {
              // Copies every setting, including Password, into a separate inner object.
              return new Proxy((ics200ey) obj.Clone());
            }
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string[] GetDescriptiveProps() {
              if (obj is ISelfDescriptor)
                return ((ISelfDescriptor)obj).GetDescriptiveProps();
              return new string[0];
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            public bool GetShouldSerialize() {
              return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
            }

    #endregion
    }
}
