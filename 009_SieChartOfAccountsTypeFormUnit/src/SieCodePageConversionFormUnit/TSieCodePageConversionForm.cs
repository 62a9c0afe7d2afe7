/*
 * Builds a Yes/No/Cancel dialog with an icon chosen by color depth and an optional Help button.
 * The constructor stores the help topic, which HelpButtonClick and FormKeyDown then share. When
 * the topic is empty or help is not wanted, the Help button is hidden and the remaining buttons
 * shift right to fill its place.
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

namespace SieCodePageConversionFormUnit
{
	
	/// <summary>
	/// A form that presents the SIE file's code page and the file's detected most likely code page.
	/// </summary>
	[TUnitName("SieCodePageConversionFormUnit")]
	public class TSieCodePageConversionForm : TForm
	{
		
		public enum CodePageConversionFormOption : byte { Default }
		public TShape EmbeddedHelpShape;
		public TBevel EmbeddedHelpBevel;
		public TImage CodePageConversionImage;
		public TLabel HeaderLabel;
		public TLabel InfoTextLabel;
		public TButton YesButton;
		public TButton NoButton;
		public TButton CancelButton;
		public TButton HelpButton;
		public TImageList ImageListMainImages;
		/// <summary>
		/// Set once in the constructor; an empty value both hides the Help button and disables the
		/// key shortcut.
		/// </summary>
		internal string FHelpTopicId;
		
		/// <summary>Constructor for objects of class TSieCodePageConversionForm.</summary>
		[TIdentifier("CreateSieCodePageConversionForm")]
		public TSieCodePageConversionForm(Component AOwner, [In] string AHelpTopicId, bool AShowHelpButton, [DefaultParameterValue(false)] bool AUse16ColorIcons, [In, DefaultParameterValue(TSieCodePageConversionForm.CodePageConversionFormOption.Default)] TSieCodePageConversionForm.CodePageConversionFormOption AOption) : base(AOwner)
		{
			{
				var TempIcon = new TIcon();
				try
				{
					// Index 0 is used only when 16-color icons were not requested and
					// IsAtLeastHighColorUsed returns true; otherwise index 1.
					this.ImageListMainImages.GetIcon(Elrevia.Vcl.Units.Math.IfThen((AUse16ColorIcons == false) && SieReaderMiscellaneousRoutinesUnit.Units.SieReaderMiscellaneousRoutinesUnit.IsAtLeastHighColorUsed(), 0, 1), TempIcon);
					this.CodePageConversionImage.Picture.Assign(TempIcon);
				}
				finally
				{
					TempIcon.Free();
				}
			}
			this.FHelpTopicId = AHelpTopicId;
			if ((AShowHelpButton == false) || (Elrevia.Delphi.Units.System.WStrCmp(this.FHelpTopicId, Elrevia.Vcl.Units.SysUtils.EmptyStr) == 0))
			{
				this.HelpButton.Visible = false;
				// Each button takes its right neighbour's Left, working from left to right so
				// every value is read before it is overwritten. Cancel ends up where Help was.
				this.YesButton.Left = this.NoButton.Left;
				this.NoButton.Left = this.CancelButton.Left;
				this.CancelButton.Left = this.HelpButton.Left;
			}
		}
		public void HelpButtonClick(object Sender)
		{
			THelpSystem.ShowHelp(this.FHelpTopicId);
		}
		public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			// Key code 112 with no shift keys shows help whenever a topic exists, regardless of
			// AShowHelpButton.
			if ((Key == 112) && (Shift == 0) && (Elrevia.Delphi.Units.System.WStrCmp(this.FHelpTopicId, Elrevia.Vcl.Units.SysUtils.EmptyStr) != 0))
			{
				THelpSystem.ShowHelp(this.FHelpTopicId);
			}
		}
		public void FormDestroy(object Sender)
		{
			Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
		}
		
		/// <summary>Initializer for class TSieCodePageConversionForm.</summary>
		static TSieCodePageConversionForm()
		{
			// Ensures the unit class's static constructor has run before this form type is used.
			RuntimeHelpers.RunClassConstructor(typeof(SieCodePageConversionFormUnit.Units.SieCodePageConversionFormUnit).TypeHandle);
		}
	}
	
}
