namespace ZalneTec.LicenseManagement
{
   /// <summary>
   /// The values are not contiguous, so callers should compare against the named members and not
   /// ranges.
   /// </summary>
   public enum ActivationResultCode
   {
      Success = 0,            // Success!
      NothingDone = 1,       // Nothing was done.  0 New Admin and 0 New Products added.

      UnexpectedFailure = 2,  // Should never happen.
      BadActCode = 2211,          // Server does not recognize this Act Code
      Refunded = 2212,            // Act Code was refunded
      CrackFraud = 2213,          // Crack attempt detected
      Suspended = 2214,           // Act Code is temporarily suspended
      RegCodeNotFound = 2215,     // Registration Code in activation request was not found
      TooManyForLicense = 2216,    // Server refuses to add admin or activate product because already too many.

      ActHttpOpen = 2251,         // System is not able to open the http act channel.  Most likely no internet connection.
      ActReqOpen = 2252,          // System is not able to open the activation request page

      /// <summary>
      /// This value and BadRegCodeLen are out of numeric order; their numbers should be kept as
      /// they are, because callers may compare the stored numbers.
      /// </summary>
      DBUpdateFail = 20225,        // System was unable to store new values to admin or licensed products to the local database

      BadRegCodeLen = 20208,        //Invalid registration code

      Other = 65535,                // Other unspecified cases
   }
}
