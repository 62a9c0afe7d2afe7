// TopPanelFrameUnit.TTopPanel_Frame, its view (the frame and its form file are not in the tree): the header of every
// page, showing the page's caption, approvals and guide text (the models TTopPanel_Frame.Models.cs makes; its controls in
// TTopPanel_Frame.Controls.cs); a click on the caption maximizes or restores it and tells the page (OnTopPanelResize).
// Init binds it to the page's model and returns the height the page gives its panel.
using System;
using Elrevia.Vcl;
using MvModelUnit;

namespace TopPanelFrameUnit
{
	public partial class TTopPanel_Frame : TFrame
	{
		TTopPanelResizeEvent FOnTopPanelResize;
		bool FMaximized;

		public TTopPanel_Frame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			CreateControls();
			// as TExtentEndlessFrame: a panel given as owner (the page's top panel) holds the frame
			if (AOwner is TPanel) Parent = (TPanel)AOwner;
		}

		/// <summary>Shows the caption and guide text of the page's model Md; with ShowHelp the guide text is shown too.</summary>
		public int Init(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ModelNode Md, bool ShowHelp)
		{
			TopPanelModelView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager;
			TopPanelModelView.BaseAddress = Md.GetAddress().GetAsString();
			FMaximized = ShowHelp;
			HelptextMemo.Visible = ShowHelp;
			return ShowHelp ? 170 : CaptionLabel.Height + SignPanel.Height;
		}

		/// <summary>Whether the guide text is shown; setting it tells the page.</summary>
		public bool Maximized
		{
			get { return FMaximized; }
			set
			{
				FMaximized = value;
				HelptextMemo.Visible = value;
				FOnTopPanelResize?.Invoke(this, value);
			}
		}

		public void set_OnTopPanelResize(TTopPanelResizeEvent Value) { FOnTopPanelResize = Value; }
	}
}
