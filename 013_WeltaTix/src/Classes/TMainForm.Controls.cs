// The controls of the main window (TMainForm), made in code: the menu bar (file items and one item per shell command;
// the print, options and file list items have no caption in the resources: theirs are plain Danish words),
// the header (the open file and the page's caption), the navigation tree beside the view container, and the start page.
using Elrevia.Vcl;
using System.Windows.Forms;
using R = WeltaTix.Properties.Resources;

namespace WeltaTix.Classes
{
	public partial class TMainForm
	{
		internal TMainMenu Main_Menu;
		internal TMenuItem File_MenuItem, New_MenuItem, Open_MenuItem, FileList_MenuItem, Save_MenuItem, SaveAs_MenuItem, Close_MenuItem, Print_MenuItem, Options_MenuItem, Exit_MenuItem;
		internal TMenuItem Tools_MenuItem;
		internal TPanel Header_Panel;
		internal TLabel File_Label;
		internal TTreeView Navigation_TreeView;
		internal TSplitter Navigation_Splitter;

		void CreateControls()
		{
			Text = "WeltaTix";
			Width = 1000; Height = 700;
			View_Container = new TWinControl(this) { Dock = DockStyle.Fill, Parent = this };
			StartPage_Panel = new TPanel(this) { Dock = DockStyle.Fill, Parent = this };
			new TLabel(this) { Caption = "Opret eller åbn en opgave.", AutoSize = true, Left = 20, Top = 20, Parent = StartPage_Panel };
			Navigation_Splitter = new TSplitter(this) { Dock = DockStyle.Left, Parent = this };
			Navigation_TreeView = new TTreeView(this) { Dock = DockStyle.Left, Width = 260, Parent = this };
			Navigation_TreeView.NodeMouseClick += (s, e) => { if (Navigation_TreeView.HitTest(e.Location).Location != TreeViewHitTestLocations.PlusMinus) NavigationTreeViewClick((TTreeNode)e.Node); };
			Navigation_TreeView.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && Navigation_TreeView.Selected != null) NavigationTreeViewClick(Navigation_TreeView.Selected); };
			Header_Panel = new TPanel(this) { Dock = DockStyle.Top, Height = 28, Parent = this };
			Header_Label = new TLabel(this) { Dock = DockStyle.Fill, Parent = Header_Panel };
			File_Label = new TLabel(this) { Dock = DockStyle.Left, AutoSize = true, Parent = Header_Panel };

			Main_Menu = new TMainMenu(this);
			File_MenuItem = MenuItem(Main_Menu.Items, R.Menu_File, null);
			New_MenuItem = MenuItem(File_MenuItem, R.Menu_New, NewMenuItemClick);
			Open_MenuItem = MenuItem(File_MenuItem, R.Menu_Open, OpenMenuItemClick);
			FileList_MenuItem = MenuItem(File_MenuItem, "Filliste...", FileListMenuItemClick);
			Save_MenuItem = MenuItem(File_MenuItem, R.Menu_Save, SaveMenuItemClick);
			SaveAs_MenuItem = MenuItem(File_MenuItem, R.Menu_Save_As, SaveAsMenuItemClick);
			Close_MenuItem = MenuItem(File_MenuItem, R.Menu_Close, CloseMenuItemClick);
			Print_MenuItem = MenuItem(File_MenuItem, "Udskriv...", PrintMenuItemClick);
			Options_MenuItem = MenuItem(File_MenuItem, "Indstillinger...", OptionsMenuItemClick);
			Exit_MenuItem = MenuItem(File_MenuItem, R.Menu_Exit, Sender => Close());
			Tools_MenuItem = MenuItem(Main_Menu.Items, R.Menu_Tools, null);
			foreach (TShellCommandItem C in ShellCommands())
			{
				TShellCommandItem Cmd = C;
				MenuItem(Tools_MenuItem, Cmd.Description, Sender => RunShellCommand(Cmd.Make, null));
			}
		}

		internal static TMenuItem MenuItem(TMenuItem Parent, string Caption, TNotifyEvent OnClick)
		{
			TMenuItem Item = new TMenuItem(null) { Caption = Caption, OnClick = OnClick };
			Parent.Add(Item);
			return Item;
		}
	}
}
