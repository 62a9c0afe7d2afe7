/*
 * Class-reference object for the form TMvRichEditForm, parented on the general form class
 * reference and stored in SpecialRiskText by the static constructor before the form class is
 * initialised. It overrides both construction routes of a form reference: Create with an owner,
 * and CreateNew with an owner, a Dummy integer and a creation option.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Buttons.Win32;
using Elrevia.Vcl.Samples.Spin;//implicit uses
using MvStringLanguageRegUnit;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DelphiHelper;
namespace MvRichEditFormUnit
{
	public partial class TMvRichEditForm : TForm
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MvRichEditFormFactory : TForm.FormClassRef
		{
			public MvRichEditFormFactory()
			{
				FInstanceTypeHandle = typeof(TMvRichEditForm).TypeHandle;
				FClassParent = TForm.FormClassRef.Instance;
			}
		    static MvRichEditFormFactory()
			{
				SpecialRiskText = new MvRichEditFormFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRichEditForm).TypeHandle);
			}
			public override System.Object Create(System.ComponentModel.Component AOwner)
			{
				return new TMvRichEditForm(AOwner);
			}
			public override System.Object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] System.Int32 Dummy, [System.Runtime.InteropServices.In]
			[System.Runtime.InteropServices.DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption Option)
			{
				// All three arguments go to the matching constructor unchanged; Dummy carries a
				// declared default of 0.
				return new TMvRichEditForm(AOwner, Dummy, Option);
			}
		}
	}
}
