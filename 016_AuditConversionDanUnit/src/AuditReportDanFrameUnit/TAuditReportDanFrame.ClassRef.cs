// The class reference of TAuditReportDanFrame (not in the tree), AuditReportDanFrameFactory: its class methods
// (GetStatementType, TemplateGuidFromStatementType) take it as Self; StatementFrameItem is its instance.
using System;
using System.Runtime.InteropServices;

namespace AuditReportDanFrameUnit
{
	public partial class TAuditReportDanFrame
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AuditReportDanFrameFactory : Elrevia.Vcl.TFrame.FrameClassRef
		{
			public static new AuditReportDanFrameFactory Instance;
			public static AuditReportDanFrameFactory StatementFrameItem { get { return Instance; } }
			public AuditReportDanFrameFactory() { FInstanceTypeHandle = typeof(TAuditReportDanFrame).TypeHandle; FClassParent = Elrevia.Vcl.TFrame.FrameClassRef.Instance; }
			static AuditReportDanFrameFactory() { Instance = new AuditReportDanFrameFactory(); }
			public override object Create(System.ComponentModel.Component AOwner) { return new TAuditReportDanFrame(AOwner); }
		}
	}
}
