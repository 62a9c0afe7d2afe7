/*
 * Declares an account-kind enum whose third value, NotAKonto, stands for something outside both
 * kinds. It also declares two structs that each wrap one reference: a windowed control or a
 * storage unit.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using BaseAppStorageUnit;

namespace AuditBasicUnit
{
	#region AuditBasicUnit.TKontoType
	[Elrevia.Delphi.TUnitName("AuditBasicUnit")]
	public enum TKontoType : byte
	{
		ResKonto,
		BalKonto,
		NotAKonto
	}
	
	#endregion
	[StructLayout(LayoutKind.Auto)]
	internal struct WinControlHolder
	{
		public TWinControl Control;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct AppStorageHolder
	{
		public TBaseAppStorageUnit AppStorageUnit;
	}
	
	
} /* namespace AuditBasicUnit */
