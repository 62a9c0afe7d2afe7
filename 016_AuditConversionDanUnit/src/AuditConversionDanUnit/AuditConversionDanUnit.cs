/*
 * Groups what one form conversion needs: the form id, its tree item, a factory for the new model
 * and a reference to the old model class. It also wraps the storage unit on its own.
 */
using System;
using System.Runtime.InteropServices;
using AuditStorageUnit;
using MvNavigationTreeUnit;

namespace AuditConversionDanUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct DanFormItemRef
	{
		public String FormId;
		public TMvFormItemMd FormItemMd;
		public AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory NewModelClass;
		public MvModelUnit.ModelNode.ModelClassRef OldFormMdClass;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct DanAuditStorageHolder
	{
		public TAuditStorageUnit AuditStorageUnit;
	}
	
	
} /* namespace AuditConversionDanUnit */
