// The class reference of TAuditApp (not in the tree; TAuditApp.ClientsAndCommands and TAuditApp.Helpers: ClassName, InheritsFrom, MethodAddress... take it).
namespace AuditAppUnit
{
	public abstract partial class TAuditApp
	{
		public partial class AppInstanceHandle : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly AppInstanceHandle Instance = new AppInstanceHandle { FInstanceTypeHandle = typeof(TAuditApp).TypeHandle };
		}
	}
}
