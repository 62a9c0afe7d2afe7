/*
 * Builds the dialog in which the user picks the chart-of-accounts type to load a SIE file with.
 * The constructor takes two findings, the type declared by the file's type record and the type the
 * content appears to be. From them it picks the case icon, trims the layout when only one option
 * applies, loads the matching explanatory text and preselects a radio button. OKButtonClick turns
 * the checked radio button into FChosenChartOfAccountsType, which ChosenChartOfAccountsType
 * exposes. FHelpTopicId is set once in the constructor and drives both the Help button and the
 * keyboard help shortcut.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using HelpSystemUnit;
using SieReaderMiscellaneousRoutinesUnit.Units;
using SieStringsUnit.Units;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using AccountsManagerWithWindowsGuiCyvevia2RemObjectsProxyClass;

namespace SieChartOfAccountsTypeFormUnit
{
	
	/// <summary>
	/// A form that presents the Chart Of Accounts type of a SIE file in the loading process of such a file.
	/// </summary>
	[TUnitName("SieChartOfAccountsTypeFormUnit")]
	public class TSieChartOfAccountsTypeForm : TForm
	{
		
		public enum ChartOfAccountsTypeFormOption : byte { Default }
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
		public TImageList ImageListMainImages;
		public TImageList ImageListCaseImages;
		/// <summary>
		/// Help topic given to the constructor; an empty value hides the Help button and disables
		/// the key shortcut in FormKeyDown.
		/// </summary>
		internal string FHelpTopicId;
		/// <summary>
		/// Assigned only in OKButtonClick and read through ChosenChartOfAccountsType.
		/// </summary>
		internal TChosenChartOfAccountsType FChosenChartOfAccountsType;
		
		/// <summary>
		/// Constructor for objects of class TSieChartOfAccountsTypeForm.
		/// The parts of the constructor that are not created by Delphi follow below.
		/// </summary>
		[TIdentifier("CreateSieChartOfAccountsTypeForm")]
		public TSieChartOfAccountsTypeForm(Component AOwner, TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord, TChartOfAccountsTypeItSeemsToBe AChartOfAccountsTypeItSeemsToBe, [In] string AHelpTopicId, bool AShowHelpButton, [DefaultParameterValue(false)] bool AUse16ColorIcons, [In, DefaultParameterValue(TSieChartOfAccountsTypeForm.ChartOfAccountsTypeFormOption.Default)] TSieChartOfAccountsTypeForm.ChartOfAccountsTypeFormOption AOption) : base(AOwner)
		{
			// The three choice captions are loaded from the SieStringsUnit resource strings at run
			// time.
			this.NewChartOfAccountsTypeRadioButton.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorNewChartOfAccountsTypeRadioButtonCaption");
			this.OldChartOfAccountsTypeRadioButton.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorOldChartOfAccountsTypeRadioButtonCaption");
			this.NoChartOfAccountsTypeRadioButton.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorNoChartOfAccountsTypeRadioButtonCaption");
			{
				// Each temporary icon is freed in finally, so it is released even if GetIcon or
				// Assign raises.
				var TempIcon = new TIcon();
				try
				{
					// Index 0 is used only when the caller did not ask for 16-color icons and
					// IsAtLeastHighColorUsed returns true; otherwise index 1.
					this.ImageListMainImages.GetIcon(Elrevia.Vcl.Units.Math.IfThen((AUse16ColorIcons == false) && SieReaderMiscellaneousRoutinesUnit.Units.SieReaderMiscellaneousRoutinesUnit.IsAtLeastHighColorUsed(), 0, 1), TempIcon);
					this.ChartOfAccountsTypeImage.Picture.Assign(TempIcon);
				}
				finally
				{
					TempIcon.Free();
				}
			}
			{
				var TempIcon = new TIcon();
				try
				{
					// True when record and content disagree (record New but content Old, or the
					// reverse) or when the content fits both types. Unknown content never makes
					// this true, and neither does a record of None with content Old or New.
					bool AtLeastTwoOptions = ((AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord == TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrNew) && (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbOld)) || ((AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord == TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrOld) && (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbNew)) || (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbBoth);
					// Index ranges 0 to 3: the first term gives 0 for two options or 1 otherwise,
					// and the second adds 0 when the color-depth check passes or 2 otherwise. For
					// example, two options with 16-color icons requested gives 0 + 2 = 2.
					this.ImageListCaseImages.GetIcon(Elrevia.Vcl.Units.Math.IfThen(AtLeastTwoOptions, 0, 1) + Elrevia.Vcl.Units.Math.IfThen((AUse16ColorIcons == false) && SieReaderMiscellaneousRoutinesUnit.Units.SieReaderMiscellaneousRoutinesUnit.IsAtLeastHighColorUsed(), 0, 2), TempIcon);
					this.CaseImage.Picture.Assign(TempIcon);
					if (AtLeastTwoOptions == false)
					{
						this.CaseImage.Visible = false;
						// Width must be computed before Left changes because it reads the old
						// Left. With Left 56 and Width 300, the new Width is 300 + 56 - 32 = 324
						// at Left 16, so the label's right edge moves from 356 to 340.
						this.InfoTextLabel2.Width = this.InfoTextLabel2.Width + this.InfoTextLabel2.Left - 32;
						this.InfoTextLabel2.Left = 16;
						// The form shrinks by 16 pixels to take up the space left by the hidden
						// case image.
						this.Height = this.Height - 16;
					}
				}
				finally
				{
					TempIcon.Free();
				}
			}
			// Unknown content always leaves AtLeastTwoOptions false, so together with the step
			// above this takes 24 pixels off the height.
			if (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbUnknown)
			{
				this.Height = this.Height - 8;
			}
			// The text is a two-level choice: the outer branch tests the record's declared type,
			// and the inner switch tests the apparent type. Its default case covers New and,
			// through the else, every other value such as Both.
			if (AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord == TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrOld)
			{
				switch (AChartOfAccountsTypeItSeemsToBe)
				{
					case TChartOfAccountsTypeItSeemsToBe.coatistbOld:
						this.InfoTextLabel2.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorMatchesSeemsToBeOldTypeStr");
						break;
					case TChartOfAccountsTypeItSeemsToBe.coatistbUnknown:
						this.InfoTextLabel2.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorAccordingToRecordOldTypeStr");
						break;
					default:
						if (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbNew)
						{
							this.InfoTextLabel2.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorDoesNotMatchSeemsToBeNewTypeStr");
						}
						else
						{
							this.InfoTextLabel2.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorAccordingToRecordOldTypeSeemsToBeBothTypesStr");
						}
						break;
				}
			}
			else if (AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord == TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrNew)
			{
				switch (AChartOfAccountsTypeItSeemsToBe)
				{
					case TChartOfAccountsTypeItSeemsToBe.coatistbOld:
						this.InfoTextLabel2.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorDoesNotMatchSeemsToBeOldTypeStr");
						break;
					case TChartOfAccountsTypeItSeemsToBe.coatistbUnknown:
						this.InfoTextLabel2.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorAccordingToRecordNewTypeStr");
						break;
					default:
						if (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbNew)
						{
							this.InfoTextLabel2.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorMatchesSeemsToBeNewTypeStr");
						}
						else
						{
							this.InfoTextLabel2.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorAccordingToRecordNewTypeSeemsToBeBothTypesStr");
						}
						break;
				}
			}
			else
			{
				// Reached for any record value other than Old and New.
				switch (AChartOfAccountsTypeItSeemsToBe)
				{
					case TChartOfAccountsTypeItSeemsToBe.coatistbOld:
						this.InfoTextLabel2.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorNoRecordSeemsToBeOldTypeStr");
						break;
					case TChartOfAccountsTypeItSeemsToBe.coatistbUnknown:
						this.InfoTextLabel2.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NoTypeInfoAtAllStr");
						break;
					default:
						if (AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbNew)
						{
							this.InfoTextLabel2.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorNoRecordSeemsToBeNewTypeStr");
						}
						else
						{
							this.InfoTextLabel2.Caption = Elrevia.Delphi.Units.System.LoadResourceString(typeof(SieStringsUnit.Units.SieStringsUnit), "SieStringsUnit:NorNoRecordSeemsToBeBothTypesStr");
						}
						break;
				}
			}
			// Old is preselected when the content looks Old, or when the record says Old and the
			// content is not New (Unknown or Both). Every other case, including record None with
			// Unknown content, preselects New. The No radio button is never preselected here.
			if ((AChartOfAccountsTypeItSeemsToBe == TChartOfAccountsTypeItSeemsToBe.coatistbOld) || ((AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord == TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrOld) && (AChartOfAccountsTypeItSeemsToBe != TChartOfAccountsTypeItSeemsToBe.coatistbNew)))
			{
				this.OldChartOfAccountsTypeRadioButton.Checked = true;
			}
			else
			{
				this.NewChartOfAccountsTypeRadioButton.Checked = true;
			}
			this.FHelpTopicId = AHelpTopicId;
			// An empty topic hides the button even when AShowHelpButton is true.
			if ((AShowHelpButton == false) || (Elrevia.Delphi.Units.System.WStrCmp(this.FHelpTopicId, Elrevia.Vcl.Units.SysUtils.EmptyStr) == 0))
			{
				this.HelpButton.Visible = false;
				// Order matters: OK takes Cancel's position before Cancel moves into Help's slot,
				// closing the gap. Swapping these two lines would put both buttons at Help's Left.
				this.OKButton.Left = this.CancelButton.Left;
				this.CancelButton.Left = this.HelpButton.Left;
			}
		}
		/// <summary>
		/// Sets mrOK and then records the choice. A checked No button, or no checked button at all,
		/// maps to ccoatNone.
		/// </summary>
		public void OKButtonClick(object Sender)
		{
			this.ModalResult = TModalResult.mrOK;
			if (this.NewChartOfAccountsTypeRadioButton.Checked)
			{
				this.FChosenChartOfAccountsType = TChosenChartOfAccountsType.ccoatNew;
			}
			else if (this.OldChartOfAccountsTypeRadioButton.Checked)
			{
				this.FChosenChartOfAccountsType = TChosenChartOfAccountsType.ccoatOld;
			}
			else
			{
				this.FChosenChartOfAccountsType = TChosenChartOfAccountsType.ccoatNone;
			}
		}
		/// <summary>
		/// Reachable only while the button is visible, which requires a non-empty topic.
		/// </summary>
		public void HelpButtonClick(object Sender)
		{
			THelpSystem.ShowHelp(this.FHelpTopicId);
		}
		public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			// Key code 112 with an empty shift state opens the same topic, but only when a topic
			// was given. Unlike the button, this shortcut ignores AShowHelpButton.
			if ((Key == 112) && (Shift == 0) && (Elrevia.Delphi.Units.System.WStrCmp(this.FHelpTopicId, Elrevia.Vcl.Units.SysUtils.EmptyStr) != 0))
			{
				THelpSystem.ShowHelp(this.FHelpTopicId);
			}
		}
		public void FormDestroy(object Sender)
		{
			// Pumps pending window messages while the form is being destroyed.
			Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
		}
		
		/// <summary>
		/// Read-only view of FChosenChartOfAccountsType, hidden from property browsers by
		/// Browsable(false).
		/// </summary>
		[Browsable(false)]
		public TChosenChartOfAccountsType ChosenChartOfAccountsType
		{
			get
			{
				TChosenChartOfAccountsType result = this.FChosenChartOfAccountsType;
				return result;
			}
		}
		/// <summary>
		/// Initializer for class TSieChartOfAccountsTypeForm.
		/// </summary>
		static TSieChartOfAccountsTypeForm()
		{
			// Runs the static constructor of the unit class before this form type is first used,
			// so unit-level initialization has already happened.
			RuntimeHelpers.RunClassConstructor(typeof(SieChartOfAccountsTypeFormUnit.Units.SieChartOfAccountsTypeFormUnit).TypeHandle);
		}
	}
	
}
