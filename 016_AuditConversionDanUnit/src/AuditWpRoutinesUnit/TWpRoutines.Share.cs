// AuditWpRoutinesUnit.TWpRoutines (not in the tree), the members the assignment page's merge of shared files calls: a
// document found by its own id (the audit attribute's UniqueGuid, the topic guid of the access list), and a document of a
// user's copy copied into the main file.
using AuditWpAttributeUnit;
using WordProcessorModelManagerUnit;
using WordProcessorModelUnit;

namespace AuditWpRoutinesUnit
{
	public partial class TWpRoutines
	{
		/// <summary>The document of the audit file whose unique id is UniqueGuid (case ignored), or null.</summary>
		public static TWordProcessorModel FindWpWithUniqueGuid(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, string UniqueGuid)
		{
			TWordProcessorModelManager Manager = AuditStorageUnit.WpModelManager;
			for (int I = 0; I < Manager.ModelsCount; I++)
			{
				WordProcessorAttributes.IWordProcessorAttribute Attribute = Manager.get_Models(I).GetAttribute(TAuditWpAttribute.cId);
				if (Attribute != null && Elrevia.Vcl.Units.SysUtils.SameText(((TAuditWpAttribute)Attribute.GetInstance()).UniqueGuid, UniqueGuid))
					return Manager.get_Models(I);
			}
			return null;
		}

		/// <summary>Copies Model of Source into Target: as a new document (AddNew: it was made in the user's copy), else over
		/// the document of the same unique id (a new one when Target has none). False when Target has no free id.</summary>
		public static bool CopyWpModelFromOtherStorage(AuditStorageUnit.TAuditStorageUnit Source, AuditStorageUnit.TAuditStorageUnit Target, TWordProcessorModel Model, bool AddNew)
		{
			TWordProcessorModel TargetModel = AddNew ? null : FindWpWithUniqueGuid(Target, GetWpAttribute(Model).UniqueGuid);
			if (TargetModel == null)
			{
				int Id = FirstEmptyWpId(Target);
				if (Id < 0)
					return false;
				TargetModel = Target.WpModelManager.InsertModel(Id);
			}
			TargetModel.Assign(Model);
			return true;
		}
	}
}
