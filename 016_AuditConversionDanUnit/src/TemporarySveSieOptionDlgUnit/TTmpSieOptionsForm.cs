/*
 * Modal dialog that shows values read from an SIE file in a two-column list and lets the user
 * choose whether to import the previous year. ShowDlg hands the caller's string list to the form
 * before ShowModal, so FormShow can fill the list view from it. It copies the check box back only
 * when the dialog is accepted. F1 and the help button open the same help topic.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using HelpSystemUnit;
using Elrevia.Vcl;

namespace TemporarySveSieOptionDlgUnit
{
    [TUnitName("TemporarySveSieOptionDlgUnit")]
    public partial class TTmpSieOptionsForm : TForm
    {
        public TCheckBox ImportPrevYearCheckBox;
        public TButton Button1;
        public TButton Button2;
        public TButton HelpButton;
        public TListView FileInfoListView;

        /// <summary>
        /// Set through DataList; FormShow reads indices 0 to 7, so the list must hold at least
        /// eight strings before the form is shown.
        /// </summary>
        internal TStringList FDataList;

        public void FormShow(object Sender)
        {
            TListItem ListItem;
            int Col1Size = 100;
            int Col2Size = 300;

            // Columns are cleared and re-added, so each show starts with exactly two.
            FileInfoListView.Columns.Clear();
            FileInfoListView.Columns.Add();
            FileInfoListView.Columns.Add();
            FileInfoListView.Columns.get_Items(0).Caption = "Beskrivning";

            // Widths are designed for 96 DPI and scaled up only on denser screens: at 144 DPI, 100
            // and 300 become 150 and 450. At 96 DPI or less they stay unchanged.
            if (Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch > 96)
            {
                Col1Size = (int)System.Math.Round(Col1Size / 96.0 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch);
                Col2Size = (int)System.Math.Round(Col2Size / 96.0 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch);
            }

            FileInfoListView.Columns.get_Items(0).Width = (TWidth)Col1Size;
            FileInfoListView.Columns.get_Items(1).Caption = "Sie-filens värden";
            FileInfoListView.Columns.get_Items(1).Width = (TWidth)Col2Size;

            // Each row pairs a fixed caption with one DataList entry in index order: company,
            // organisation number, current year, previous year, client number, address, postal
            // code and postal address.
            ListItem = FileInfoListView.Items.Add();
            ListItem.Caption = "Företag";
            ListItem.SubItems.Add(FDataList.get_Strings(0));

            ListItem = FileInfoListView.Items.Add();
            ListItem.Caption = "Org.nr";
            ListItem.SubItems.Add(FDataList.get_Strings(1));

            ListItem = FileInfoListView.Items.Add();
            ListItem.Caption = "Innevarande år";
            ListItem.SubItems.Add(FDataList.get_Strings(2));

            ListItem = FileInfoListView.Items.Add();
            ListItem.Caption = "Föregående år";
            ListItem.SubItems.Add(FDataList.get_Strings(3));

            ListItem = FileInfoListView.Items.Add();
            ListItem.Caption = "Klientnummer";
            ListItem.SubItems.Add(FDataList.get_Strings(4));

            ListItem = FileInfoListView.Items.Add();
            ListItem.Caption = "Adress";
            ListItem.SubItems.Add(FDataList.get_Strings(5));

            ListItem = FileInfoListView.Items.Add();
            ListItem.Caption = "Postnummer";
            ListItem.SubItems.Add(FDataList.get_Strings(6));

            ListItem = FileInfoListView.Items.Add();
            ListItem.Caption = "Postadress";
            ListItem.SubItems.Add(FDataList.get_Strings(7));
        }

        public void HelpButtonClick(Object Sender)
        {
            THelpSystem.ShowHelp("SIEImport_ett");
        }

        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            // F1 opens help only when no modifier key is held, since an empty TShiftState means
            // none.
            if ((Key == (ushort)Keys.F1) && (Shift == new TShiftState()))
                HelpButtonClick(Sender);
        }

        /// <summary>
        /// ImportPrevYear is both input and output: it sets the check box and is overwritten only
        /// on a modal result of 1, so a cancelled dialog leaves it unchanged.
        /// </summary>
        public static Boolean ShowDlg(TTmpSieOptionsForm.SieOptionsSelfType Self, TStringList DataList, ref bool ImportPrevYear)
        {
            TTmpSieOptionsForm dlg = new TTmpSieOptionsForm(null);
            Boolean result = false;
            try
            {
                // DataList must be set before ShowModal, because FormShow reads it while the
                // dialog opens.
                dlg.DataList = DataList;
                dlg.ImportPrevYearCheckBox.Checked = ImportPrevYear;
                result = dlg.ShowModal() == 1;
                if (result)
                    ImportPrevYear = dlg.ImportPrevYearCheckBox.Checked;
            }
            finally
            {
                // The dialog is freed in finally, so it is released even when ShowModal throws.
                dlg.Free();
            };
            return result;

        }

        #region Property Access Methods

        [System.ComponentModel.Browsable(false)]
        public TStringList DataList
        {
            get { return FDataList; }
            set { FDataList = value; }
        }

        #endregion Property Access Methods

        #region Constructors and Destructors

        public TTmpSieOptionsForm(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }

        [Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
        public TTmpSieOptionsForm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption CreateOption)
            : base(AOwner, Dummy, CreateOption)
        {
        }

        #endregion Constructors and Destructors
    };


}
