// The units' initialization classes (Delphi unit Elrevia.Web.Commands and Elrevia.Web.Utilities), forced
// to run first by AdoProviderProcedureBase and CommandHelper; the units have no initialization code of their own.
namespace Elrevia.Web.Units
{
	public static partial class Commands
	{
	}

	public static partial class Utilities
	{
	}
}

namespace Elrevia.Web
{
	/// <summary>Parameter names shared by the personalization procedures.</summary>
	public static partial class ParamNames
	{
		public const string PageSettings = "@PageSettings";
	}

	/// <summary>
	/// @TablesToDeleteFrom of Users_DeleteUser by deleteAllRelatedData: false gives 1
	/// (aspnet_Membership only), true gives 15 (all four tables and the aspnet_Users row).
	/// </summary>
	public static partial class UserTables
	{
		public static readonly int[] DelTabCount = new int[] { 1, 15 };
	}
}
