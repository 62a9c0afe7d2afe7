// The class reference of the shell's Danish conversion (not in the tree): the audit storage unit runs the conversion's
// class methods through the class reference of App.Cnv (a TAuditConversion.ConversionHost), as Delphi's class of
// TAuditConversion does.
namespace WeltaTix.Classes
{
   internal partial class AuditConversionDan
   {
      public class AuditConversionDanClassRef : AuditConversionUnit.TAuditConversion.ConversionHost
      {
         public static readonly new AuditConversionDanClassRef Instance = new AuditConversionDanClassRef();
         public AuditConversionDanClassRef() { FInstanceTypeHandle = typeof(AuditConversionDan).TypeHandle; }
      }
   }
}
