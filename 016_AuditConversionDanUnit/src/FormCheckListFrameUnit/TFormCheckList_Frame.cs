// FormCheckListFrameUnit.TFormCheckList_Frame (not in the tree, nor its form file): the "form checklist" a section's head
// page (company description summary, other information top, planning, process and diagram analysis heads) shows
// under its top panel: the pages under the head page in the navigation tree (those its printout's checklist lists,
// TAuditMvPrintout.PrintCheckList), each ticked when it holds data. The head pages' models keep nothing for it, so the
// ticks are read from the pages (TItemMd.HasData) and the user cannot change them.
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace FormCheckListFrameUnit
{
	[TUnitName("FormCheckListFrameUnit")]
	public partial class TFormCheckList_Frame : TFrame
	{
		internal TCheckListBox FormsCheckListBox;

		/// <summary>The frame fills AOwner (the host panel the head page made for it).</summary>
		public TFormCheckList_Frame(Component AOwner) : base(AOwner)
		{
			FormsCheckListBox = new TCheckListBox(this) { Dock = DockStyle.Fill, CheckOnClick = false };
			Controls.Add(FormsCheckListBox);
			Parent = AOwner as Control;
			Align = TAlign.alClient;
		}

		/// <summary>Lists the visible pages under ItemMd, ticked when they hold data.</summary>
		public void Init(TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd ItemMd)
		{
			FormsCheckListBox.Items.Clear();
			if (ItemMd == null) return;
			for (int I = 0; I < ItemMd.ModelCount(); I++)
			{
				TItemMd Page = ItemMd.GetModel(I) as TItemMd;
				if (Page == null || !Page.GetVisible(AppStorageUnit)) continue;
				int Index = FormsCheckListBox.Items.Add(Page.Caption);
				FormsCheckListBox.set_Checked(Index, Page.HasData(AppStorageUnit));
				FormsCheckListBox.set_ItemEnabled(Index, false);
			}
		}
	}
}
