/*
 * Runs a modal yes/no/cancel dialog about code page conversion. The extended constructor loads its
 * icon to match the colour depth and stores the help topic. The help button and the key handler
 * both use that stored topic.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using HelpSystemUnit;

namespace SieCodePageConversionFormUnit
{
    public partial class TSieCodePageConversionForm : TForm
    {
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


        internal string FHelpTopicId;

        public void HelpButtonClick(Object Sender)
        {
            THelpSystem.ShowHelp(FHelpTopicId);
        }
		
        public void FormKeyDown(Object Sender, ref ushort Key, TShiftState Shift)
        {
            // Shows help only for key code 112 pressed without modifiers, and only when a help
            // topic is set.
            if ((Key == 112) & (Shift == TShiftState.Empty) & !string.IsNullOrEmpty(FHelpTopicId)) THelpSystem.ShowHelp(FHelpTopicId);
        }
		
        public void FormDestroy(Object Sender)
        {
            Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
        }
		
        /// <summary>
        /// Chooses icon index 0 for a high-colour display without the 16-colour flag, otherwise 1.
        /// It hides the help button when it is not wanted or no topic is given.
        /// </summary>
        public TSieCodePageConversionForm(Component AOwner, [In] string AHelpTopicId, bool AShowHelpButton, [DefaultParameterValue(false)] bool AUse16ColorIcons, [In][DefaultParameterValue(FormOptions.None)] FormOptions Dummy) : this(AOwner)
        {
            TIcon VIcon;
            VIcon = new TIcon();
            try
            {
                ImageListMainImages.GetIcon(Elrevia.Vcl.Units.Math.IfThen(SieReaderMiscellaneousRoutinesUnit.Units.SieReaderMiscellaneousRoutinesUnit.IsAtLeastHighColorUsed() & (!AUse16ColorIcons), 0, 1), VIcon);
                CodePageConversionImage.Picture.Assign(VIcon);
            }
            finally
            {
                VIcon.Free();
            };
            FHelpTopicId = AHelpTopicId;
            // The remaining buttons each move into the next button's slot, and Cancel ends where
            // Help was. Each Left is read before it changes, so the order of these assignments
            // matters.
            if ((!AShowHelpButton) || string.IsNullOrEmpty(FHelpTopicId))
            {
                HelpButton.Visible = false;
                YesButton.Left = NoButton.Left;
                NoButton.Left = CancelButton.Left;
                CancelButton.Left = HelpButton.Left;
            };
        }
        public TSieCodePageConversionForm(Component AOwner)
			: base(AOwner)
        {
        }

        public enum FormOptions : byte
        {
            None = 0,
        }
		
    }
}
