/*
 * Declares a single byte constant plus a static constructor that calls an empty hook.
 */
namespace ReUtilsUnit.Units
{
	using System.Windows.Forms;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Samples;
	using Elrevia.Vcl.Samples.Spin;
	using Elrevia.Vcl.Samples.DBCtrlGrid;
	#region  Support Code
	/*===========================================================
	 * SUPPORT ROUTINES
	 *===========================================================*/
	public sealed class ReUtilsUnit
	{
		/// <summary>
		/// Declared as a byte, so any replacement value must stay within 0 to 255.
		/// </summary>
		public const byte cBottomScrollMargin = 10;
		static ReUtilsUnit()
		{
			InitializeHook();
		}
		public static void InitializeHook()
		{
		}
	}
	#endregion  Support Code

}
