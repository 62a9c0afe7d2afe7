// TopPanelFrameUnit.TTopPanel_Frame, its view (the frame and its form file are not in the tree): the header of every
// page, showing the page's caption and guide text (the models TTopPanel_Frame.Models.cs makes); a click on the caption
// maximizes or restores it and tells the page (OnTopPanelResize). Init returns the height the page gives its panel.
using System;
using Elrevia.Vcl;
using MvModelUnit;

namespace TopPanelFrameUnit
{
	public partial class TTopPanel_Frame : TFrame
	{
		readonly System.Windows.Forms.Label CaptionLabel = new System.Windows.Forms.Label { Dock = System.Windows.Forms.DockStyle.Top, Height = 29, Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold) };
		readonly System.Windows.Forms.TextBox HelptextMemo = new System.Windows.Forms.TextBox { Dock = System.Windows.Forms.DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = System.Windows.Forms.ScrollBars.Vertical };
		TTopPanelResizeEvent FOnTopPanelResize;
		bool FMaximized;

		public TTopPanel_Frame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Controls.Add(HelptextMemo);
			Controls.Add(CaptionLabel);
			CaptionLabel.Click += (S, E) => { Maximized = !Maximized; };
			// as TExtentEndlessFrame: a panel given as owner (the page's top panel) holds the frame
			if (AOwner is TPanel) Parent = (TPanel)AOwner;
		}

		/// <summary>Shows the caption and guide text of the page's model Md; with ShowHelp the guide text is shown too.</summary>
		public int Init(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ModelNode Md, bool ShowHelp)
		{
			CaptionLabel.Text = (Md.FindModel(Units.TopPanelFrameUnit.CCaption_label) as TStrMd)?.Value ?? "";
			HelptextMemo.Text = (Md.FindModel(Units.TopPanelFrameUnit.CHelptext_memo) as TStrMd)?.Value ?? "";
			FMaximized = ShowHelp;
			HelptextMemo.Visible = ShowHelp;
			return ShowHelp ? 170 : CaptionLabel.Height;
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
