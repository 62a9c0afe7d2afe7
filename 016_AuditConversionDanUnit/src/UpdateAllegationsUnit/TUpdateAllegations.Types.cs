// The rest of unit UpdateAllegationsUnit (not in the tree): what the user chose when asked how to update a checklist's
// allegations (TAskResultUpdateAllegation), the interface that asks (IUpdateAllegations, set through
// TUpdateAllegations.SetInterface) and TUpdateAllegations' class reference (the Self of its class methods).
using System.Runtime.InteropServices;

namespace UpdateAllegationsUnit
{
	/// <summary>uaOk: reload the rows from the template; uaAllCb: clear every answer; uaAllNotes: clear every note and
	/// to-PM mark; uaCancel: leave the checklist as it is.</summary>
	public enum TAskResultUpdateAllegation { uaCancel, uaOk, uaAllCb, uaAllNotes }

	public interface IUpdateAllegations
	{
		TAskResultUpdateAllegation AskUpdateAllegations();
	}

	public partial class TUpdateAllegations
	{
		[ComVisible(false)]
		public partial class AllegationsClassRef : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly AllegationsClassRef Instance = new AllegationsClassRef();

			public AllegationsClassRef() { FInstanceTypeHandle = typeof(TUpdateAllegations).TypeHandle; }
		}
	}
}
