// The controls of TTemplateFileList_Frame (its frame file is not in the tree): created, placed and wired in code, top
// down: the current template line (Label2, CurrentTemplateLabel, LeaveTemplate_CheckBox inside Shape1), the archive
// line (Label1, TemplateArchivesComboBox), the select all / none buttons (GridPanel) and the documents of the archive.
// The tree gives the caption "Ingen skabelon indlæst" (Init) only; the others are short plain Danish ones made here
// ("Nuværende skabelon:", "Behold nuværende skabelon", "Skabelon:", "Vælg alle", "Vælg ingen").
using System.Windows.Forms;
using Elrevia.Vcl;

namespace TemplateFileListFrameUnit
{
	public partial class TTemplateFileList_Frame
	{
		protected override void CreateComponents()
		{
			SetBounds(0, 0, 580, 230);
			Panel1 = new TPanel(this) { Dock = DockStyle.Fill };
			Controls.Add(Panel1);
			Shape1 = new TShape(this);
			Shape1.SetBounds(0, 0, 576, 46);
			Label2 = new TLabel(this) { Caption = "Nuværende skabelon:", AutoSize = false };
			Label2.SetBounds(4, 4, 96, 18);
			CurrentTemplateLabel = new TLabel(this) { AutoSize = false };
			CurrentTemplateLabel.SetBounds(100, 4, 470, 18);
			LeaveTemplate_CheckBox = new TCheckBox(this) { Caption = "Behold nuværende skabelon" };
			LeaveTemplate_CheckBox.SetBounds(4, 24, 300, 20);
			Shape1.Controls.AddRange(new Control[] { Label2, CurrentTemplateLabel, LeaveTemplate_CheckBox });
			Label1 = new TLabel(this) { Caption = "Skabelon:", AutoSize = false };
			Label1.SetBounds(0, 52, 200, 18);
			TemplateArchivesComboBox = new TComboBox(this) { DropDownStyle = ComboBoxStyle.DropDownList };
			TemplateArchivesComboBox.SetBounds(0, 72, 576, 22);
			GridPanel = new TGridPanel(this) { ColumnCount = 2, RowCount = 1 };
			GridPanel.SetBounds(0, 98, 200, 28);
			SelectAllButton = new TButton(this) { Caption = "Vælg alle" };
			SelectNoneButton = new TButton(this) { Caption = "Vælg ingen" };
			GridPanel.Controls.Add(SelectAllButton, 0, 0);
			GridPanel.Controls.Add(SelectNoneButton, 1, 0);
			FilesInArchiveCheckListBox = new TCheckListBox(this);
			FilesInArchiveCheckListBox.SetBounds(0, 130, 576, 96);
			Panel1.Controls.AddRange(new Control[] { Shape1, Label1, TemplateArchivesComboBox, GridPanel, FilesInArchiveCheckListBox });

			LeaveTemplate_CheckBox.OnClick = LeaveTemplate_CheckBoxClick;
			TemplateArchivesComboBox.OnChange = TemplateArchivesComboBoxClick;
			SelectAllButton.OnClick = SelectAllButtonClick;
			SelectNoneButton.OnClick = SelectNoneButtonClick;
		}
	}
}
