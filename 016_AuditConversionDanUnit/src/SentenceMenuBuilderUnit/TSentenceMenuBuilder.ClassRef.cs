// TSentenceMenuBuilder's pieces not in the tree: its class reference (TSentenceMenuBuilderClassType, the Self of its class
// methods; the work paper frame passes its Instance) and the click of a sentence item, which puts the sentence's text
// into the focused edit (a negative tag: the vendor list, else the user list; the tag is the list index plus one).
using Elrevia.Delphi;
using SentenceHandlerUnit;

namespace SentenceMenuBuilderUnit
{
	public partial class TSentenceMenuBuilder
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class TSentenceMenuBuilderClassType : ObjectClassRef
		{
			public static readonly TSentenceMenuBuilderClassType Instance = new TSentenceMenuBuilderClassType { FInstanceTypeHandle = typeof(TSentenceMenuBuilder).TypeHandle };
		}

		internal void SentenceItemClick(object Sender)
		{
			int Tag = (Sender as Elrevia.Vcl.TMenuItem).Tag;
			TSentenceHandler Handler = TSentenceHandler.GetInstance(TSentenceHandler.SentenceHandlerKind.Instance);
			TSentenceList SentenceList = Tag < 0 ? Handler.VendorsList : Handler.UserList;
			TSentence Sentence = SentenceList[System.Math.Abs(Tag) - 1];
			if (Elrevia.Vcl.Units.Forms.Screen.ActiveControl is Elrevia.Vcl.TCustomEdit)
				(Elrevia.Vcl.Units.Forms.Screen.ActiveControl as Elrevia.Vcl.TCustomEdit).SelText = Sentence.Text;
		}
	}
}
