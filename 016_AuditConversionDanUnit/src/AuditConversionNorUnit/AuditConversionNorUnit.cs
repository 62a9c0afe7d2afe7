/*
 * Holds the values passed through a form conversion. One struct is a form reference that pairs the
 * form id and tree item with a new-model factory and an old-model class reference. Another is a
 * context that bundles the storage unit with two string lists and a row attribute, held both as an
 * interface and as an object. The last two are single-field storage wrappers.
 */
using System;
using System.Runtime.InteropServices;
using AuditStorageUnit;
using MvNavigationTreeUnit;
using Elrevia.Vcl;
using RowAttributeUnit;
using KeyRatioRowAttributeUnit;

namespace AuditConversionNorUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct NorFormItemRef
	{
		public String FormId;
		public TMvFormItemMd FormItemMd;
		public AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory NewModelClass;
		public MvModelUnit.ModelNode.ModelClassRef OldFormMdClass;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct NorConversionContext
	{
		public TAuditStorageUnit AuditStorageUnit;
		public TStringList RowAndKR_List;
		public TStringList FileInfoList;
		public RowAttributeUnit.IRowAttribute Attr;
		public KeyRatioRowAttributeUnit.TKeyRatioRowAttribute AttrObj;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct NorAuditStorageHolder
	{
		public TAuditStorageUnit AuditStorageUnit;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct NorAuditStorageRef
	{
		public TAuditStorageUnit AuditStorage;
	}
	
	
} /* namespace AuditConversionNorUnit */
