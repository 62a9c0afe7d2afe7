// The pieces of TReportToWp that are not in the tree: its class reference, the records its read and execute steps
// pass along, and the constructor that reads the item from the model XML (ReadOk takes the report id).
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;

namespace MvNavigationTreeUnit
{
	public partial class TReportToWp
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ReportToWpMarker : ItemMdClassRef
		{
			public static new ReportToWpMarker Instance;
			public ReportToWpMarker() { FInstanceTypeHandle = typeof(TReportToWp).TypeHandle; FClassParent = ItemMdClassRef.Instance; }
			static ReportToWpMarker() { Instance = new ReportToWpMarker(); }
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct ReportLoadState
		{
			public IXMLNode ModelElement;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct ReportExecuteState
		{
			public AuditStorageUnit.TAuditStorageUnit AuditStorageUnit;
		}

		[TIdentifier("CreateXml")]
		public TReportToWp(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag))
			: base(ModelElement, FileVersion, Flag)
		{
			ReportLoadState State = new ReportLoadState();
			State.ModelElement = ModelElement;
			if (!ReadOk(ref State, this)) FReportId = TReportId.riNone;
		}
	}
}
