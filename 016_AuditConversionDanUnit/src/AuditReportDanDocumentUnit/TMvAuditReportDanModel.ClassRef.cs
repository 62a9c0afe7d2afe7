// The class reference of TMvAuditReportDanModel (not in the tree): the Danish audit report form is kept under
// data/reporting/audit-report-data (TAuditConversionDan.Conversion2012_1's conversion to it names that place).
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace AuditReportDanDocumentUnit
{
	public partial class TMvAuditReportDanModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AuditReportDanModelFactory : AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory
		{
			public static new AuditReportDanModelFactory Instance;
			public static AuditReportDanModelFactory AuditReportKind { get { return Instance; } }
			public AuditReportDanModelFactory() { FInstanceTypeHandle = typeof(TMvAuditReportDanModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			static AuditReportDanModelFactory() { Instance = new AuditReportDanModelFactory(); }
			public override string GroupString() { return "reporting"; }
			public override string HardCodedFormId() { return "audit-report-data"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvAuditReportDanModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvAuditReportDanModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
