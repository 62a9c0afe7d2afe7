/*
 * Shows a single shared, non-modal form with a message label while work is in progress, and hides
 * it on request.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace WorkInProgressMessageFormUnit
{
    [TUnitName("WorkInProgressMessageFormUnit")]
    public partial class TWorkInProgressMessageForm : TForm
    {
        public TLabel MessageLabel;
        internal static TWorkInProgressMessageForm FInstance;

        [TMethod(4)]
        public static void ShowMessage(FormClassRef Self, [In] string Message)
        {
            // Created once without an owner and reused by every later call; only the caption
            // changes.
            if (FInstance == null)
                FInstance = new TWorkInProgressMessageForm(null);
            FInstance.MessageLabel.Caption = Message;
            FInstance.Show();
            // Repaint draws the new caption immediately instead of waiting for the message loop.
            FInstance.Repaint();
        }

        [TMethod(4)]
        public static void HideMessage(FormClassRef Self)
        {
            // Hiding keeps the instance for reuse; calling this before any ShowMessage does
            // nothing.
            if (FInstance != null)
                FInstance.Hide();
        }

        static TWorkInProgressMessageForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof (WorkInProgressMessageFormUnit.Units.WorkInProgressMessageFormUnit).TypeHandle);
        }

        public TWorkInProgressMessageForm(TComponent AOwner)
            : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TWorkInProgressMessageForm(TComponent AOwner, [Optional] int Dummy, [In] [Optional] TCustomForm.CustomFormCreateOption AOption)
            : base(AOwner, Dummy, AOption)
        {
        }
    }
}
