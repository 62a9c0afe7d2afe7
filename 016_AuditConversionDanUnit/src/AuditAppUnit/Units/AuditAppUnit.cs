#pragma warning disable 1591
#pragma warning disable 109
namespace AuditAppUnit.Units {
    using Elrevia.Delphi;
    
    
    /// <summary>
    /// Empty unit holder whose type handle TAuditApp's static constructor uses to force unit
    /// initialization.
    /// </summary>
    public partial class AuditAppUnit {
    }
}
#pragma warning restore 1591
#pragma warning restore 109
