// AuditMvViewUnit.TAuditMvView, the part the navigation tree uses (the view class itself is not in the tree): the form
// model class a form item names (TMvFormItemMd.AuditFormMdStr) found by its class name among the model classes, and
// the options a form page's view opens with.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace AuditMvViewUnit
{
	[TUnitName("AuditMvViewUnit")]
	public partial class TAuditMvView
	{
		/// <summary>The class reference of the form model class named FormMdStr (null when no such form model class).</summary>
		public static AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory GetFormMdType([In] string FormMdStr)
		{
			return MvModelUnit.TRegisteredModels.GetInstance(null).FindRegisterdModel(FormMdStr) as AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory;
		}
	}

	/// <summary>How a form page's view opens: read-only when locked.</summary>
	[TUnitName("AuditMvViewUnit")]
	public partial class TAuditMvViewOptions
	{
		internal bool FViewLocked;
		public TAuditMvViewOptions(bool ViewLocked) { FViewLocked = ViewLocked; }
		[Browsable(false)] public bool ViewLocked { get { return FViewLocked; } }
	}
}
