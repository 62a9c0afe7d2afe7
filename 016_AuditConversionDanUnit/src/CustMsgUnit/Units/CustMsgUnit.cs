/*
 * Initialises the system, SysUtils, Forms, Classes and AuditBasicUnit units in that order, then
 * calls an empty initializer. The class has no other members.
 */
namespace CustMsgUnit.Units
{
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Elrevia.Delphi.SysUtils;
	using Elrevia.Delphi.Windows;
	using Elrevia.Delphi.Types;
	using Elrevia.Delphi.Boost;

	public sealed class CustMsgUnit
	{
		static CustMsgUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			// AuditBasicUnit is the only application unit this class depends on. The other four
			// are library units.
			RuntimeHelpers.RunClassConstructor(typeof(AuditBasicUnit.Units.AuditBasicUnit).TypeHandle);
			InitializeCustMsgUnit();
		}
		public static void InitializeCustMsgUnit()
		{
		}
	}
}
