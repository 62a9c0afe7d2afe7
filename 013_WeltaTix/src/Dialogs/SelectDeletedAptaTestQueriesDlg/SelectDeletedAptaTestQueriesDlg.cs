// WeltaTix.Dialogs.SelectDeletedAptaTestQueriesDlg (not in the tree): the dialog in which the user takes back standard
// APTA test questions deleted from the audit file: the program's questions (AptaTestQuestions.xml beside the program)
// that the file's list no longer holds, each with a check box; OK gives the checked ones. The shell's own dialog is
// WPF; this one is a VCL form so that it runs here too.
using System.Collections.Generic;
using AptaTestTypesUnit;
using BaseAppStorageUnit;
using Elrevia.Vcl;

namespace WeltaTix.Dialogs.SelectDeletedAptaTestQueriesDlg
{
  public class SelectDeletedAptaTestQueriesDlg : TForm
  {
    public TLabel InfoLabel;
    public TCheckListBox QueriesCheckListBox;
    public TButton OkButton, CancelButton;

    public SelectDeletedAptaTestQueriesDlg() : base(null) { }

    protected override void CreateComponents()
    {
      Text = "Gendan slettede standardspørgsmål";
      ClientWidth = 420;
      ClientHeight = 320;
      InfoLabel = new TLabel(this) { Caption = "Markér de spørgsmål, der skal gendannes.", Left = 8, Top = 8, AutoSize = true, Parent = this };
      QueriesCheckListBox = new TCheckListBox(this) { Left = 8, Top = 28, Width = 404, Height = 248, Parent = this };
      OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 252, Top = 286, Parent = this };
      CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 332, Top = 286, Parent = this };
      AcceptButton = OkButton;
      ((System.Windows.Forms.Form)this).CancelButton = CancelButton;
    }

    /// <summary>Offers the standard questions the file's list lacks; true with the checked ones (copies) on OK.</summary>
    public static bool Execute(TBaseAppStorageUnit AppStorageUnit, out List<TAptaTestQuery> Result)
    {
      Result = new List<TAptaTestQuery>();
      TAptaTestQueries Current = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).AptaQueryManager.TestQuestions;
      TAptaTestQueries Standard = new TAptaTestQueries();
      string FileName = CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + "AptaTestQuestions.xml";
      if (System.IO.File.Exists(FileName))
        Standard.LoadFromFile(FileName);
      List<TAptaTestQuery> Deleted = new List<TAptaTestQuery>();
      for (int I = 0; I < Standard.Count; I++)
      {
        bool Found = false;
        for (int J = 0; J < Current.Count && !Found; J++)
          Found = Current.get_Items(J).Id == Standard.get_Items(I).Id;
        if (!Found)
          Deleted.Add(Standard.get_Items(I));
      }
      SelectDeletedAptaTestQueriesDlg Dlg = new SelectDeletedAptaTestQueriesDlg();
      try
      {
        foreach (TAptaTestQuery Query in Deleted)
          Dlg.QueriesCheckListBox.Items.Add(Query.Caption);
        if (Dlg.ShowModal() != (int)TModalResult.mrOk)
          return false;
        for (int I = 0; I < Deleted.Count; I++)
          if (Dlg.QueriesCheckListBox.get_Checked(I))
            Result.Add(Deleted[I]);
        return true;
      }
      finally { Dlg.Free(); }
    }
  }
}
