// RendableReportUnit (not in the tree): the base of a report the report generator can render: InitReport lays out its
// pages (the report engine, CyveviaReportUnit.TCyveviaReport, overrides it), Destroy frees it once (Disposed_).
namespace RendableReportUnit
{
	[Elrevia.Delphi.TUnitName("RendableReportUnit")]
	public partial class TRendableReport : ReportTypesUnit.IRendableReportData, ReportTypesUnit.IRendableReportContainer
	{
		/// <summary>Set by Destroy once the report is freed, so that a second Destroy does nothing.</summary>
		public bool Disposed_;

		public virtual void InitReport() { }

		public virtual void Destroy() { Disposed_ = true; }

		public void Free() { if (!Disposed_) Destroy(); }
	}
}
