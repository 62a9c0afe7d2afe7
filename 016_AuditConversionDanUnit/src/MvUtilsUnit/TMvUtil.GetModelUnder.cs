// TMvUtil.GetModel in the form with the model's id (or path) under a parent address, as TAuditStepHandler and
// TPrintWorkPaper call it: GetModel(AppStorageUnit, "/root/years[1]/audit-template", "audit-programme-list").
using System.Runtime.InteropServices;
using BaseAppStorageUnit;
using MvModelUnit;

namespace MvUtilsUnit
{
	public partial class TMvUtil
	{
		/// <summary>The model Id (a name or a relative path; "" = the parent itself) under the model at Address; null when none.</summary>
		public static ModelNode GetModel(TBaseAppStorageUnit AppStorageUnit, [In] string Address, [In] string Id)
		{
			return string.IsNullOrEmpty(Id) ? GetModel(AppStorageUnit, Address) : GetModel(AppStorageUnit, Address.TrimEnd('/') + "/" + Id);
		}
	}
}
