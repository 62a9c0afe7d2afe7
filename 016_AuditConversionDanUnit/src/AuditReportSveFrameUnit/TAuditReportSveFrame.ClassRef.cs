// The class reference of TAuditReportSveFrame (not in the tree), AuditReportSveFrameFactory: its class methods
// (GetCompanyType, TemplateGuidFromCompanyType) take it as Self; CompanyTemplate is its instance.
using System;
using System.Runtime.InteropServices;

namespace AuditReportSveFrameUnit
{
	public partial class TAuditReportSveFrame
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AuditReportSveFrameFactory : Elrevia.Vcl.TFrame.FrameClassRef
		{
			public static new AuditReportSveFrameFactory Instance;
			public static AuditReportSveFrameFactory CompanyTemplate { get { return Instance; } }
			public AuditReportSveFrameFactory() { FInstanceTypeHandle = typeof(TAuditReportSveFrame).TypeHandle; FClassParent = Elrevia.Vcl.TFrame.FrameClassRef.Instance; }
			static AuditReportSveFrameFactory() { Instance = new AuditReportSveFrameFactory(); }
			public override object Create(System.ComponentModel.Component AOwner) { return new TAuditReportSveFrame(AOwner); }
		}
	}
}
