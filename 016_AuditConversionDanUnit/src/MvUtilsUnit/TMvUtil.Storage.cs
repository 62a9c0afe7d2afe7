// The Mv framework unit MvUtilsUnit (not in the tree), second part: TMvUtil's helpers over the Mv model of an audit file
// (TAuditStorageUnit.ModelManager): models by address from the root, models added and deleted through the manager (so
// the observers hear of it), the group model of a year, and the audit file a model stands in.
using System.Runtime.InteropServices;
using BaseAppStorageUnit;
using MvModelUnit;

namespace MvUtilsUnit
{
	public partial class TMvUtil
	{
		public static TModelManager GetModelManager(TBaseAppStorageUnit AppStorageUnit)
		{
			AuditStorageUnit.TAuditStorageUnit Storage = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
			return Storage == null ? null : Storage.ModelManager;
		}

		/// <summary>The model at Address, read from the root ("root/years[1]/..." as "/root/years[1]/..."); null when none.</summary>
		public static ModelNode GetModel(TBaseAppStorageUnit AppStorageUnit, [In] string Address)
		{
			TModelManager Manager = GetModelManager(AppStorageUnit);
			if (Manager == null || Address == null) return null;
			return Manager.GetModelWithAddress(Address.StartsWith("/") ? Address : "/" + Address);
		}

		public static TGridMd GetGridModel(TBaseAppStorageUnit AppStorageUnit, [In] string Address)
		{
			return GetModel(AppStorageUnit, Address) as TGridMd;
		}

		public static T AddModel<T>(TBaseAppStorageUnit AppStorageUnit, ModelNode Parent, T Model) where T : ModelNode
		{
			return GetModelManager(AppStorageUnit).AddModel(Parent, Model);
		}

		public static T AddModel<T>(TBaseAppStorageUnit AppStorageUnit, [In] string ParentAddress, T Model) where T : ModelNode
		{
			return AddModel(AppStorageUnit, GetModel(AppStorageUnit, ParentAddress), Model);
		}

		public static void DeleteModel(TBaseAppStorageUnit AppStorageUnit, TAddress Address)
		{
			GetModelManager(AppStorageUnit).DeleteModel(Address);
		}

		public static void DeleteModel(TBaseAppStorageUnit AppStorageUnit, [In] string Address)
		{
			DeleteModel(AppStorageUnit, new TAddress(Address.StartsWith("/") ? Address : "/" + Address));
		}

		/// <summary>The model of the group Group ("workpaper", "fundamentaldata"...) under the year YearStr ("/root/years[1]/"),
		/// made when missing and Create; null when the year is missing.</summary>
		public static ModelNode GetGroupModel(TBaseAppStorageUnit AppStorageUnit, [In] string YearStr, [In] string Group, bool Create)
		{
			ModelNode Year = GetModel(AppStorageUnit, YearStr);
			// a form of no group stands under the year itself (TMvFormItemMd.GetMvAddress)
			if (Year == null || Group == "") return Year;
			ModelNode Result = Year.FindModel(Group, false);
			if (Result == null && Create) Result = AddModel(AppStorageUnit, Year, new TMd(Group));
			return Result;
		}

		/// <summary>The open audit file whose model tree holds Model; null when none does.</summary>
		public static TBaseAppStorageUnit GetAppStorageUnitFromModel(ModelNode Model)
		{
			TModelManager Manager = Model == null ? null : Model.ModelManager;
			AuditStorageUnitList.TAuditStorageUnitList List = AuditAppUnit.Units.AuditAppUnit.AuditApp.AuditStorageUnitList;
			if (Manager == null || List == null) return null;
			for (int I = 0; I < List.Count; I++)
				if (List[I].ModelManager == Manager) return List[I];
			return null;
		}
	}
}
