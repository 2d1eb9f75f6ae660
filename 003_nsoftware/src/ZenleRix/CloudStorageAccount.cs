using System;

namespace nsoftware.ZenleRix 
{
  using nsoftware.core;

  /// <summary>
  /// Holds the credentials and login method for one storage account. Every member passes through to
  /// the inner object, and inner errors are rethrown as ZenleRixException.
  /// </summary>
  public class CloudStorageAccount: ICloneable, IDisposable, ISelfDescriptor
  {
    private ics200nx obj;

    /// <summary>
    /// A new account starts with a fresh inner object and AuthMechanism at camNone.
    /// </summary>
    public CloudStorageAccount() : base()
    {
      obj = new ics200nx();    
    }

    /// <summary>
    /// Wraps the given inner object without copying it, so edits reach the list that holds it.
    /// </summary>
    internal CloudStorageAccount(ics200nx obj) : base()
    {
      this.obj = obj;
    }

     
    internal ics200nx Unwrap()
    {
      return obj;
    }
    
    
    //// Property: AccessKey
    /// <summary>
    ///   The access key to be used for cloud storage service.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string AccessKey
    {
      get
      {
        try
        {
          // Getter and setter use differently named inner methods; their names do not line up
          // across this class.
          return obj.b();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.a(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: Account
    /// <summary>
    ///   The account name for authentication with the cloud storage service.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string Account
    {
      get
      {
        try
        {
          return obj.c();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.b(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: ApplicationKey
    /// <summary>
    ///   The application key to be used for authentication.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string ApplicationKey
    {
      get
      {
        try
        {
          return obj.d();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.c(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: ApplicationKeyId
    /// <summary>
    ///   The application key ID to be used for authentication.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string ApplicationKeyId
    {
      get
      {
        try
        {
          return obj.e();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.d(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: AuthMechanism
    /// <summary>
    ///   The mechanism to be used to authenticate the user.
    /// </summary>
    [System.ComponentModel.DefaultValue(CSAuthMechanisms.camNone)]
    public CSAuthMechanisms AuthMechanism
    {
      get
      {
        try
        {
          // The int is cast with no range check.
          return (CSAuthMechanisms)obj.f();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          // The enum's int value is sent with no range check.
          obj.a((int)value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: HadoopURL
    /// <summary>
    ///   The Hadoop endpoint URL.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string HadoopURL
    {
      get
      {
        try
        {
          return obj.g();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.e(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: Password
    /// <summary>
    ///   The password for authentication with the cloud storage service.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string Password
    {
      get
      {
        try
        {
          return obj.h();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.f(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: ProjectId
    /// <summary>
    ///   The project ID to be used for authentication with the Keystone authentication server.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string ProjectId
    {
      get
      {
        try
        {
          return obj.i();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.g(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: SecretKey
    /// <summary>
    ///   A secret key to be used for authentication with a cloud data service.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string SecretKey
    {
      get
      {
        try
        {
          return obj.j();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.h(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Property: User
    /// <summary>
    ///   The user name for authentication with the cloud storage service.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string User
    {
      get
      {
        try
        {
          return obj.k();
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
        
      }
      set
      {
        try
        {
          obj.i(value);
        }
        catch(ics200ee e)
        {
          throw new ZenleRixException(e);
        }
      }
    }
    
    
    //// Dispose
    public void Dispose()
    {
      // Safe to call more than once; afterwards every member throws a NullReferenceException.
      if (obj != null && obj is IDisposable)
        ((IDisposable)obj).Dispose();
      obj = null;
    }

    //// Clone
    public object Clone()
    {
      // Copies the inner object, credentials included, into a new account that is independent of
      // this one.
      return new CloudStorageAccount((ics200nx)obj.Clone());
    }

    #region ISelfDescriptor Members

	    #region ISelfDescriptor Members

        /// <summary>
        /// Gets a value indicating whether property(s) should be serialized at design time.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	    public string[] GetDescriptiveProps()
	    {
			// Returns an empty array when the inner object does not describe itself.
			if (obj is ISelfDescriptor)
				return ((ISelfDescriptor)obj).GetDescriptiveProps();
			return new string[0];
	    }

        /// <summary>
        /// Gets a value indicating whether property(s) should be serialized at design time.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	    public bool GetShouldSerialize()
	    {
	        return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
	    }

	    #endregion

    #endregion

  }
}
