/*
 * Shows a modal dialog asking where account data is imported from, then returns the choice and
 * stores it in the settings.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;

namespace ImportFileDlgUnit
{
using CYVEVIASettingsUnit;

[TUnitName("ImportFileDlgUnit")]
public partial class TImportFromDlgForm : TForm
{
	public TButton Button1;
	public TRadioButton ClosingTheBooksRadioButton;
	public TRadioButton SieFileRadioButton;
	public TShape Shape1;
	public TLabel Label2;
	public TLabel ImportAccountDataLabel;
	public TBevel Bevel1;
	public TButton Button2;
	[TMethod(4u)]
	public static TImportFrom Execute (ImportFromDlgFormFactory Self, bool UseSettings)
	{
		TImportFrom Result = TImportFrom.ifNone;
		TImportFromDlgForm DlgForm;
		TImportFrom DefSelection;
		
		DlgForm = new TImportFromDlgForm(null);
		try {
			// The SIE file option is hidden and the form is made 31 pixels shorter, which leaves
			// closing the books as the preselected choice.
			DlgForm.SieFileRadioButton.Visible = false;
			DlgForm.Height = DlgForm.Height - 31;
			DefSelection = TImportFrom.ifClosingTheBooks;
			DlgForm.ClosingTheBooksRadioButton.Checked = DefSelection == TImportFrom.ifClosingTheBooks;
			DlgForm.SieFileRadioButton.Checked = DefSelection == TImportFrom.ifSieFile;
			// The result stays ifNone unless OK is pressed with one of the two options checked.
			if (DlgForm.ShowModal() == Elrevia.Vcl.Units.Controls.mrOk) if (DlgForm.ClosingTheBooksRadioButton.Checked) Result = TImportFrom.ifClosingTheBooks; else if (DlgForm.SieFileRadioButton.Checked) Result = TImportFrom.ifSieFile;
			// The result is written as an integer under Application/NewImportSelection on every
			// call, including the ifNone value after a cancel.
			TMEPSettings.GetInstance().WriteInteger("Application", "NewImportSelection", (int) Result, false);
		}
		finally {
			DlgForm.Free();
		}
		return Result;
	}

	public TImportFromDlgForm (Component AOwner) : base(AOwner)
	{
	}

	[TIdentifier("CreateNew")]
	public TImportFromDlgForm (Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption a) : base(AOwner, Dummy, a)
	{
	}

	/// <summary>
	/// Casts a stored integer to TImportFrom, with ifNone as the result if the cast throws.
	/// </summary>
	private static TImportFrom ToImportFrom (int Value)
	{
		TImportFrom Result;
		try {
			Result = (TImportFrom) Value;
		}
		catch (Exception e) {
			Result = TImportFrom.ifNone;
		}
		return Result;
	}
}
}
