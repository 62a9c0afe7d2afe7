/*
 * Serves as the base type of the shared emulated-procedure object, and its static constructor
 * forces the Commands unit's type initializer to run first.
 */
using Elrevia.Delphi;
using System.Web;
using System.Security;
using System.Data.Common;
using System.Runtime.CompilerServices;
namespace Elrevia.Web
{
    [TUnitName("Elrevia.Web.Commands")]
    public class AdoProviderProcedureBase : object
    {
        static AdoProviderProcedureBase()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Commands).TypeHandle);
        }
    }
}
