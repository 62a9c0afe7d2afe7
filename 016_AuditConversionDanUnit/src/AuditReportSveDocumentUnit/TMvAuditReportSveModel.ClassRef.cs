// The class reference of TMvAuditReportSveModel (not in the tree), AuditReportContext: the Swedish audit report form is
// kept under reporting/audit-report-data, as the Danish one (TMvAuditReportDanModel.ClassRef.cs).
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace AuditReportSveDocumentUnit
{
	public partial class TMvAuditReportSveModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AuditReportContext : AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory
		{
			public static new AuditReportContext Instance;
			public static AuditReportContext AuditReportLookup { get { return Instance; } }
			public AuditReportContext() { FInstanceTypeHandle = typeof(TMvAuditReportSveModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			static AuditReportContext() { Instance = new AuditReportContext(); }
			public override string GroupString() { return "reporting"; }
			public override string HardCodedFormId() { return "audit-report-data"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvAuditReportSveModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvAuditReportSveModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
