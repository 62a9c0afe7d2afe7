/*
 * Supplies the class metadata for an exception type. A nested Meta singleton records which runtime
 * type it describes and links to the parent exception's Meta. Its Create overloads build a new
 * exception from a message, from nothing, or from a message with an inner exception.
 */
namespace IdSASLOTP {
  using System;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using IdException;
  
  [Elrevia.Delphi.TUnitNameAttribute("IdSASLOTP")] public partial class EIdOTPSASLException : IdException.EIdException {
    [System.CLSCompliant(false)] [System.Runtime.InteropServices.ComVisible(false)] new public partial class Meta : IdException.EIdException.MetaEIdException {
      public Meta() {
        this.FInstanceTypeHandle = typeof(EIdOTPSASLException).TypeHandle;
        this.FClassParent = IdException.EIdException.MetaEIdException.Instance;
      }
      /// <summary>
      /// Instance is assigned before the exception type's own class constructor is forced to run,
      /// so that constructor already finds a non-null singleton.
      /// </summary>
      static Meta() {
        Instance = new EIdOTPSASLException.Meta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdOTPSASLException).TypeHandle);
      }
      public override object Create(string AMsg) {
        object result = new EIdOTPSASLException(AMsg);
        return result;
      }
      public virtual object Create() {
        object result = new EIdOTPSASLException();
        return result;
      }
      public virtual object Create(string message, System.Exception innerException) {
        object result = new EIdOTPSASLException(message, innerException);
        return result;
      }
    }
  }
}
