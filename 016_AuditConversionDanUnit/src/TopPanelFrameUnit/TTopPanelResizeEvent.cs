// TopPanelFrameUnit.TTopPanelResizeEvent (not in the tree): the top panel tells its page that the user maximized or
// restored it (TMvWorkPaperFrame.TopPanelResize).
namespace TopPanelFrameUnit
{
	[Elrevia.Delphi.TUnitName("TopPanelFrameUnit")]
	public delegate void TTopPanelResizeEvent(object Sender, bool Maximized);
}
