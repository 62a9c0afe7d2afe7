// The unit class of AuditKeyRatioSveUnit (not in the tree): its table of the Swedish key ratios (id and name), which
// TAuditKeyRatioSve reads. The table is not in the tree: this Danish program does not support Swedish audit files
// (TSveCountrySpecific), so reading it refuses them the same way.
using System;
using Elrevia.Delphi;

namespace AuditKeyRatioSveUnit.Units
{
	[TUnitName("AuditKeyRatioSveUnit")]
	public sealed partial class AuditKeyRatioSveUnit
	{
		internal static TIdText[] KeyRatioArraySve
		{
			get { throw new NotSupportedException("SVE not supported in TReRoot.GetCountrySpecific."); }
		}
	}
}
