/*
 * Runs a modal dialog that asks whether a file being read uses the old or the new chart of
 * accounts. The extended constructor takes what the file's #KPTYP record says and what its
 * accounts suggest. From these it picks the icons, writes the second info text, preselects a radio
 * button and shrinks the form to fit. OKButtonClick turns the checked radio button into
 * FChosenChartOfAccountsType, which callers read through ChosenChartOfAccountsType after the
 * dialog closes. The help topic given to the constructor is kept in FHelpTopicId and shared by the
 * help button and the key handler.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using HelpSystemUnit;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace SieChartOfAccountsTypeFormUnit
{
    public partial class TSieChartOfAccountsTypeForm : TForm
	{
		
		
		public TShape EmbeddedHelpShape;
		public TBevel EmbeddedHelpBevel;
		public TImage ChartOfAccountsTypeImage;
		public TImage CaseImage;
		public TLabel HeaderLabel;
		public TLabel InfoTextLabel;
		public TLabel InfoTextLabel2;
		public TButton OKButton;
		public TButton CancelButton;
		public TButton HelpButton;
		
		public TLabel ChartOfAccountsTypeChoiceLabel;
		public TRadioButton NewChartOfAccountsTypeRadioButton;
		public TRadioButton OldChartOfAccountsTypeRadioButton;
		public TRadioButton NoChartOfAccountsTypeRadioButton;
		/// <summary>
		/// Holds the high-colour icon at index 0 and the 16-colour one at index 1, as the
		/// constructor selects them.
		/// </summary>
		public TImageList ImageListMainImages;
		/// <summary>
		/// Indexes 0 and 1 hold the icons for the conflicting or ambiguous case and for every other
		/// case, in high colour; 2 and 3 hold the same pair in 16 colour.
		/// </summary>
		public TImageList ImageListCaseImages;
		

        /// <summary>
        /// Creates the bare form; the extended constructor chains to it before customising
        /// anything.
        /// </summary>
        public TSieChartOfAccountsTypeForm(Component AOwner) : base(AOwner) {}
		
		
		/// <summary>
		/// Set by the extended constructor; null or empty hides the help button and makes
		/// FormKeyDown do nothing.
		/// </summary>
		internal string FHelpTopicId;
        /// <summary>
        /// Because the extended constructor hides the "no chart" radio button, anything other than
        /// the new chart counts as the old one, so this handler never stores ccoatNone.
        /// </summary>
        public void OKButtonClick(Object Sender)
		{
			ModalResult = TModalResult.mrOk;
			if (NewChartOfAccountsTypeRadioButton.Checked)
			{
				FChosenChartOfAccountsType = TChosenChartOfAccountsType.ccoatNew;
			}
			else
			{
				FChosenChartOfAccountsType = TChosenChartOfAccountsType.ccoatOld;
			};
		}
		
		public void HelpButtonClick(Object Sender)
		{
			THelpSystem.ShowHelp(FHelpTopicId);
		}
		
		/// <summary>
		/// Opens help for key code 112 pressed without modifiers, but only when a help topic was
		/// given.
		/// </summary>
		public void FormKeyDown(Object Sender, ref ushort Key, TShiftState Shift)
		{
			if ((Key == 112) & (Shift == TShiftState.Empty) & !string.IsNullOrEmpty(FHelpTopicId)) THelpSystem.ShowHelp(FHelpTopicId);
		}
		
		/// <summary>
		/// Pumps pending application messages while the form is being destroyed.
		/// </summary>
		public void FormDestroy(Object Sender)
		{
			Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
		}
		
        /// <summary>
        /// Each pairing of 3 record values with 4 apparent values gets its own info text, 12 in
        /// all. AUse16ColorIcons forces the 16-colour pictures even on high-colour displays.
        /// </summary>
        public TSieChartOfAccountsTypeForm(Component AOwner, TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord, TChartOfAccountsTypeItSeemsToBe AChartOfAccountsTypeItSeemsToBe, [In] string AHelpTopicId, bool AShowHelpButton, [DefaultParameterValue(false)] bool AUse16ColorIcons, [In][DefaultParameterValue(FormOptions.None)] FormOptions Dummy2) : this(AOwner)
		{
			NewChartOfAccountsTypeRadioButton.Caption = SysUtils.Format(SieStringsUnit.Units.SieStringsUnit.NewChartOfAccountsTypeRadioButtonCaption, new object[] { "BAS 20XX" });
			OldChartOfAccountsTypeRadioButton.Caption = SieStringsUnit.Units.SieStringsUnit.OldChartOfAccountsTypeRadioButtonCaption;
			// Hiding the "no chart" option leaves exactly two choices.
			NoChartOfAccountsTypeRadioButton.Visible = false;
			// Top anchors keep the choice controls in place while the form gives up the 24 pixels
			// of the hidden radio button. Switching to bottom anchors afterwards makes them move
			// up with every later height reduction.
			ChartOfAccountsTypeChoiceLabel.Anchors = TAnchors.akLeft|TAnchors.akTop;
			NewChartOfAccountsTypeRadioButton.Anchors = TAnchors.akLeft|TAnchors.akTop;
			OldChartOfAccountsTypeRadioButton.Anchors = TAnchors.akLeft|TAnchors.akTop;
			Height = Height - 24;
			ChartOfAccountsTypeChoiceLabel.Anchors = TAnchors.akLeft|TAnchors.akBottom;
			NewChartOfAccountsTypeRadioButton.Anchors = TAnchors.akLeft|TAnchors.akBottom;
			OldChartOfAccountsTypeRadioButton.Anchors = TAnchors.akLeft|TAnchors.akBottom;
			TIcon VIcon;
			VIcon = new TIcon();
			try
			{
				// Index 0 when the display has at least high colour and 16-colour icons were not
				// asked for, otherwise 1.
				ImageListMainImages.GetIcon(Elrevia.Vcl.Units.Math.IfThen(SieReaderMiscellaneousRoutinesUnit.Units.SieReaderMiscellaneousRoutinesUnit.IsAtLeastHighColorUsed() & (!AUse16ColorIcons), 0, 1), VIcon);
				ChartOfAccountsTypeImage.Picture.Assign(VIcon);
			}
			finally
			{
				VIcon.Free();
			};
			TIcon VIcon2;
			VIcon2 = new TIcon();
			try
			{
				bool VBoolean2;
				// True when record and accounts disagree (new against old, either way) or the
				// accounts fit both charts. A missing record or unknown accounts alone do not set
				// it; for example, record None with Unknown gives false, while record None with
				// Both gives true.
				if ((AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord == TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrNew) & (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbOld) || (AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord == TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrOld) & (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbNew) || AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbBoth)
				{
					VBoolean2 = true;
				}
				else
				{
					VBoolean2 = false;
				};
				// Adds the case offset (0 or 1) to the colour offset (0 or 2); for example, no
				// conflict with 16-colour icons gives 1 + 2 = 3.
				ImageListCaseImages.GetIcon((VBoolean2 ? 0 : 1) + (SieReaderMiscellaneousRoutinesUnit.Units.SieReaderMiscellaneousRoutinesUnit.IsAtLeastHighColorUsed() & (!AUse16ColorIcons) ? 0 : 2), VIcon2);
				CaseImage.Picture.Assign(VIcon2);
				// Without a conflict the case icon is hidden and the second text takes its room.
				// For example, Left 56 and Width 300 become Left 16 and Width 324, and the form
				// loses 16 pixels.
				if (!VBoolean2)
				{
					CaseImage.Visible = false;
					InfoTextLabel2.Width = InfoTextLabel2.Width + InfoTextLabel2.Left - 32;
					InfoTextLabel2.Left = 16;
					Height = Height - 16;
				};
			}
			finally
			{
				VIcon2.Free();
			};
			if (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbUnknown)
			{
				Height = Height - 8;
			};
			// Chooses the second info text by record type first and apparent type second. Every
			// format string naming the new chart gets "BAS 20XX"; the new-record-with-both case
			// needs it twice.
			if (AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord == TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrOld)
			{
				switch (AChartOfAccountsTypeItSeemsToBe)
				{
					case TChartOfAccountsTypeItSeemsToBe.coatistbOld:
						InfoTextLabel2.Caption = SieStringsUnit.Units.SieStringsUnit.MatchesSeemsToBeOldTypeStr;
						break;
					case TChartOfAccountsTypeItSeemsToBe.coatistbUnknown:
						InfoTextLabel2.Caption = SieStringsUnit.Units.SieStringsUnit.AccordingToRecordOldTypeStr;
						break;
					default:
						if (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbNew)
						{
							InfoTextLabel2.Caption = SysUtils.Format(SieStringsUnit.Units.SieStringsUnit.DoesNotMatchSeemsToBeNewTypeStr, new object[] { "BAS 20XX" });
						}
						else
						{
							InfoTextLabel2.Caption = SysUtils.Format(SieStringsUnit.Units.SieStringsUnit.AccordingToRecordOldTypeSeemsToBeBothTypesStr, new object[] { "BAS 20XX" });
						};
						break;
				};
			}
			else
			{
				if (AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord == TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrNew)
				{
					switch (AChartOfAccountsTypeItSeemsToBe)
					{
						case TChartOfAccountsTypeItSeemsToBe.coatistbOld:
							InfoTextLabel2.Caption = SysUtils.Format(SieStringsUnit.Units.SieStringsUnit.DoesNotMatchSeemsToBeOldTypeStr, new object[] { "BAS 20XX" });
							break;
						case TChartOfAccountsTypeItSeemsToBe.coatistbUnknown:
							InfoTextLabel2.Caption = SysUtils.Format(SieStringsUnit.Units.SieStringsUnit.AccordingToRecordNewTypeStr, new object[] { "BAS 20XX" });
							break;
						default:
							if (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbNew)
							{
								InfoTextLabel2.Caption = SysUtils.Format(SieStringsUnit.Units.SieStringsUnit.MatchesSeemsToBeNewTypeStr, new object[] { "BAS 20XX" });
							}
							else
							{
								InfoTextLabel2.Caption = SysUtils.Format(SieStringsUnit.Units.SieStringsUnit.AccordingToRecordNewTypeSeemsToBeBothTypesStr, new object[] { "BAS 20XX", "BAS 20XX" });
							};
							break;
					};
				}
				else
				{
					switch (AChartOfAccountsTypeItSeemsToBe)
					{
						case TChartOfAccountsTypeItSeemsToBe.coatistbOld:
							InfoTextLabel2.Caption = SieStringsUnit.Units.SieStringsUnit.NoRecordSeemsToBeOldTypeStr;
							break;
						case TChartOfAccountsTypeItSeemsToBe.coatistbUnknown:
							InfoTextLabel2.Caption = SieStringsUnit.Units.SieStringsUnit.NoTypeInfoAtAllStr;
							break;
						default:
							if (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbNew)
							{
								InfoTextLabel2.Caption = SysUtils.Format(SieStringsUnit.Units.SieStringsUnit.NoRecordSeemsToBeNewTypeStr, new object[] { "BAS 20XX" });
							}
							else
							{
								InfoTextLabel2.Caption = SysUtils.Format(SieStringsUnit.Units.SieStringsUnit.NoRecordSeemsToBeBothTypesStr, new object[] { "BAS 20XX" });
							};
							break;
					};
				};
			};
			// Old is preselected when the accounts look old, or when the record says old and the
			// accounts do not look new. Every other case preselects New, for example no record
			// with unknown accounts, or a new record with accounts that fit both.
			if ((AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbOld) || (AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord == TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrOld) & (AChartOfAccountsTypeItSeemsToBe != TChartOfAccountsTypeItSeemsToBe.coatistbNew))
			{
				OldChartOfAccountsTypeRadioButton.Checked = true;
			}
			else
			{
				NewChartOfAccountsTypeRadioButton.Checked = true;
			};
			FHelpTopicId = AHelpTopicId;
			// Hiding the help button moves OK into Cancel's slot and Cancel into Help's slot,
			// closing the gap. Each Left is read before it is overwritten, so this order must be
			// kept.
			if ((!AShowHelpButton) || string.IsNullOrEmpty(FHelpTopicId))
			{
				HelpButton.Visible = false;
				OKButton.Left = CancelButton.Left;
				CancelButton.Left = HelpButton.Left;
			};
		}
		
		
		/// <summary>
		/// Keeps its default, ccoatNone, until OKButtonClick sets it, so ChosenChartOfAccountsType
		/// reports ccoatNone if OK was never clicked.
		/// </summary>
		internal TChosenChartOfAccountsType FChosenChartOfAccountsType;
		[Browsable(false)]
		public TChosenChartOfAccountsType ChosenChartOfAccountsType
		{
			get
			{
				return FChosenChartOfAccountsType;
			}
		}

		/// <summary>
		/// Single-value enum that serves as the default of the extended constructor's last
		/// parameter.
		/// </summary>
		public enum FormOptions : byte
		{
			None = 0,
		}

	}
}
