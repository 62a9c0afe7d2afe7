// The model of an audit form page (unit AuditMvModelUnit, not in the tree): TAuditModelManager.InsertAuditMvModel keeps
// one per form address of a storage unit; TMvFormItemMd.Execute shows it in a TAuditMvView.
using System.ComponentModel;
using Elrevia.Delphi;
using CYVEVIAModelUnit;

namespace AuditMvModelUnit
{
	[TUnitName("AuditMvModelUnit")]
	public partial class TAuditMvModel : TMEPModel
	{
		internal int FStorageUnitId;
		internal string FFormAddress;

		/// <summary>The model of the form at FormAddress ("/root/years[n]/group/form") of the storage unit StorageUnitId;
		/// its manager is that storage unit's audit model manager.</summary>
		public TAuditMvModel(int StorageUnitId, string FormAddress)
			: base(AuditAppUnit.Units.AuditAppUnit.AuditApp.AuditStorageUnitList.Find(StorageUnitId)?.AuditManager)
		{
			FStorageUnitId = StorageUnitId;
			FFormAddress = FormAddress;
		}

		/// <summary>The same storage unit and the same form address.</summary>
		public bool IsEqual(int StorageUnitId, string FormAddress)
		{
			return (FStorageUnitId == StorageUnitId) && (string.CompareOrdinal(FFormAddress, FormAddress) == 0);
		}

		[Browsable(false)] public int StorageUnitId { get { return FStorageUnitId; } }
		[Browsable(false)] public string FormAddress { get { return FFormAddress; } }
	}
}

namespace AuditMvModelUnit.Units
{
	[TUnitName("AuditMvModelUnit")]
	public sealed partial class AuditMvModelUnit { }
}
