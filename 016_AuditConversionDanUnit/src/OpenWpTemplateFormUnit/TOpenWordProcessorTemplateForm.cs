/*
 * A modal dialog that lists word-processor templates from a sorted collection and lets the user
 * pick, rename or delete one. Execute fills the collection, shows the form, and returns the chosen
 * file name and template name when the modal result is 1 and a row is selected. UpdateListItems
 * rebuilds the list view from the collection in the same order. List index i is therefore
 * collection index i, and the rename and delete handlers rely on this. Templates flagged System
 * can't be renamed or deleted. Master templates can be changed only when the network is off or the
 * user name is "MASTER".
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace OpenWpTemplateFormUnit
{
    [TUnitName("OpenWpTemplateFormUnit")]
    public partial class TOpenWordProcessorTemplateForm : TForm
    {
        public TListView ListView;
        public TButton OpenButton;
        public TButton DeleteButton;
        public TButton RenameButton;
        public TButton CancelButton;
        public TButton HelpButton;
        /// <summary>
        /// Set by Execute from its KeyStr argument and passed to the help system.
        /// </summary>
        internal String FHelpKeyword;
        /// <summary>
        /// The form owns this list: the constructor creates it and Destroy frees it. Its items are
        /// TWpTemplateItem objects.
        /// </summary>
        internal SortedObjectListUnit.TSortedObjectList FSelectCollection;

        public void HelpButtonClick(object Sender)
        {
            HelpSystemUnit.THelpSystem.ShowHelp(HelpKeyword);
        }

        /// <summary>
        /// Renames the selected template's archive entry after the user enters a new name. The item
        /// and the list caption change only if the archive rename reports success, so a failed
        /// rename leaves the display unchanged.
        /// </summary>
        public void RenameButtonClick(object Sender)
        {
            String NewName;

            int Idx = ListView.ItemIndex;
            if (Idx >= 0)
            {
                // System templates get warning 3865. Master templates blocked for this user get
                // warning 3866.
                if (!((AuditWpTemplateFunctionsUnit.TWpTemplateItem)SelectCollection.get_Items(Idx)).System)
                {
                    // This check uses AuditApp's user name, while the delete handler and the list
                    // labels use the TMEPGlobal user name.
                    if ((!((AuditWpTemplateFunctionsUnit.TWpTemplateItem)SelectCollection.get_Items(Idx)).Master) ||
                        !CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.NetWorkActive || Elrevia.Delphi.Units.System.WStrCmp(AuditAppUnit.Units.AuditAppUnit.AuditApp.UserName, "MASTER") == 0)
                    {
                        NewName = ((AuditWpTemplateFunctionsUnit.TWpTemplateItem)SelectCollection.get_Items(Idx)).MallName;

                        // The input box starts with the current name and validates input with
                        // CheckMallName. Only a return of 1 goes on to rename.
                        if (UiInput.Units.UiInput.InputBox(AuditBasicUnit.TAuditBasic.GetMsgText(545), AuditBasicUnit.TAuditBasic.GetMsgText(545), ref NewName, 80, 0, new UiInput.TValidFunc(OpenWpTemplateFormUnit.Units.OpenWpTemplateFormUnit.CheckMallName), 0) == 1)
                        {
                            if (AuditWpTemplateArchiveUnit.TWpTemplateArchive.ChangeTemplateArchiveName(AuditWpTemplateArchiveUnit.TWpTemplateArchive.WpTemplateArchiveFactory.DefaultInstance, ((AuditWpTemplateFunctionsUnit.TWpTemplateItem)SelectCollection.get_Items(Idx)).FileName, NewName))
                            {
                                ((AuditWpTemplateFunctionsUnit.TWpTemplateItem)SelectCollection.get_Items(Idx)).MallName = NewName;
                                ListView.Items[Idx].Caption = NewName;
                            }
                        }

                    }
                    else CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.Warning, 3866, AuditBasicUnit.TAuditBasic.GetMsgText(5), "", "");

                }
                else CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.Warning, 3865, AuditBasicUnit.TAuditBasic.GetMsgText(4), "", "");
            }
        }

        /// <summary>
        /// Deletes the selected template's file after a Yes confirmation, removes the item from the
        /// collection, and rebuilds the list. The System and Master checks match the rename
        /// handler, but they show information messages instead of warnings.
        /// </summary>
        public void DeleteButtonClick(object Sender)
        {
            int Idx;
            AuditWpTemplateFunctionsUnit.TWpTemplateItem OpenWpTemplateItem;
            CyveviaSystemTypes.TMEPGlobal CYVEVIAGlobal;

            CYVEVIAGlobal = CyveviaSystemTypes.TMEPGlobal.GetInstance();

            Idx = ListView.ItemIndex;
            if (Idx >= 0)
            {
                OpenWpTemplateItem = (AuditWpTemplateFunctionsUnit.TWpTemplateItem)SelectCollection.get_Items(Idx);
                if (OpenWpTemplateItem.System)
                    CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.Information, 3868, "Du kan ikke slette en standardskabelon", "", "");
                else if (OpenWpTemplateItem.Master && CYVEVIAGlobal.CustomerInfo.NetWorkActive && Elrevia.Delphi.Units.System.WStrCmp(CYVEVIAGlobal.UserName, "MASTER") != 0)
                {
                    CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.Information, 3866, "Du kan ikke erstatte/slette en masterskabelon", "", "");
                }
                else
                {
                    if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(221, SysUtils.Format("Skal skabelon %0:S slettes?", new object[] { OpenWpTemplateItem.MallName }), CYVEVIAMessagesUnit.TAskMsgBtn.Yes) == CYVEVIAMessagesUnit.TAskMsgResult.Yes)
                    {
                        // The file is deleted first, and the collection and list are updated after
                        // it.
                        SysUtils.DeleteFile(((AuditWpTemplateFunctionsUnit.TWpTemplateItem)SelectCollection.get_Items(Idx)).FileName);
                        SelectCollection.Delete(Idx);
                        UpdateListItems();
                    }
                }
            }
        }

        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            // 112 is the F1 virtual key code, and the check requires that no modifiers are held.
            if ((Key == 112) && (Shift == new TShiftState()))
                HelpButtonClick(Sender);
        }

        public void FormShow(object Sender)
        {
            UpdateListItems();
        }

        /// <summary>
        /// Clears the list and refills it with one row per collection item. Each row has the name
        /// as caption and two subitems: a category tag and the template type text. The update calls
        /// stop the list from repainting while it is refilled.
        /// </summary>
        internal void UpdateListItems()
        {
            AuditWpTemplateFunctionsUnit.TWpTemplateItem OpenWpTemplateItem;
            TListItem ListItem;
            int i;
            int OldItemIndex;
            CyveviaSystemTypes.TMEPGlobal CYVEVIAGlobal;

            CYVEVIAGlobal = CyveviaSystemTypes.TMEPGlobal.GetInstance();

            OldItemIndex = ListView.ItemIndex;
            ListView.Items.BeginUpdate();
            ListView.Clear();

            int LastIndex = FSelectCollection.Count - 1;
            for (i = 0; i <= LastIndex; i++)
            {
                OpenWpTemplateItem = (AuditWpTemplateFunctionsUnit.TWpTemplateItem)SelectCollection.get_Items(i);
                ListItem = ListView.Items.Add();
                ListItem.Caption = OpenWpTemplateItem.MallName;
                // The tags follow the delete handler's tests. A template marked as master is
                // exactly one this user is blocked from deleting; otherwise a non-system item
                // counts as the user's own.
                if (OpenWpTemplateItem.System)
                    ListItem.SubItems.Add("[Standardskabelon]");
                else if (OpenWpTemplateItem.Master && CYVEVIAGlobal.CustomerInfo.NetWorkActive && Elrevia.Delphi.Units.System.WStrCmp(CYVEVIAGlobal.UserName, "MASTER") != 0)
                    ListItem.SubItems.Add("[Masterskabelon]");
                else
                    ListItem.SubItems.Add("[Egen]");
                ListItem.SubItems.Add(AuditWpTemplateArchiveUnit.Units.AuditWpTemplateArchiveUnit.TemplateTypeToText(OpenWpTemplateItem.TemplateType));
            }

            // Keeps the old selection and clamps it to the new row count. Example: an old index of
            // 4 with 3 rows selects 2, and an old index of -1 with any rows selects 0.
            if (OldItemIndex < 0)
                if (ListView.Items.Count > 0)
                    ListView.ItemIndex = 0;
                else ListView.ItemIndex = -1;
            else
            if (OldItemIndex >= ListView.Items.Count)
                ListView.ItemIndex = ListView.Items.Count - 1;
            else ListView.ItemIndex = OldItemIndex;

            ListView.Items.EndUpdate();
        }

        /// <summary>
        /// SelectCompare sets the sort order of the collection, and so the display order.
        /// </summary>
        public TOpenWordProcessorTemplateForm(Component AOwner) : base(AOwner)
        {
            FSelectCollection = new SortedObjectListUnit.TSortedObjectList(new SortedObjectListUnit.TCompareEvent(AuditWpTemplateFunctionsUnit.TWpTemplateItem.SelectCompare));
        }

        public override void Destroy()
        {
            if (!Disposed_)
            {
                FSelectCollection.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }

        [Browsable(false)]
        public String HelpKeyword
        {
            get { return FHelpKeyword; }
            set { FHelpKeyword = value; }
        }

        [Browsable(false)]
        public SortedObjectListUnit.TSortedObjectList SelectCollection
        {
            get { return FSelectCollection; }
        }

        /// <summary>
        /// Returns true only after a modal result of 1 with a row selected, and only then writes
        /// FileName and MallName. On cancel, or with no selection, both ref arguments are left
        /// unchanged.
        /// </summary>
        public static Boolean Execute(String Header, ReSimpleTypesUnit.TTemplateTypes TemplateTypes, String KeyStr, ref String MallName, ref String FileName)
        {
            TOpenWordProcessorTemplateForm Dlg;
            AuditWpTemplateFunctionsUnit.TWpTemplateItem SelectedItem;
            Boolean ResultOK;
            byte[] Options = null;

            ResultOK = false;
            Dlg = new TOpenWordProcessorTemplateForm(null);
            try
            {
                Dlg.Caption = Header;
                Dlg.HelpKeyword = KeyStr;
                // Fills the collection with templates of the requested types. The Options buffer
                // starts as null and is not read afterwards.
                AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance.AddMallToCollection(Dlg.SelectCollection, TemplateTypes, ref Options);
                if (Dlg.ShowModal() == 1 && Dlg.ListView.ItemIndex >= 0)
                {
                    SelectedItem = (AuditWpTemplateFunctionsUnit.TWpTemplateItem)Dlg.SelectCollection.get_Items(Dlg.ListView.ItemIndex);
                    FileName = SelectedItem.FileName;
                    MallName = SelectedItem.MallName;
                    ResultOK = true;
                }
            }
            finally
            {
                Dlg.Free();
            }

            return ResultOK;
        }
        static TOpenWordProcessorTemplateForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(OpenWpTemplateFormUnit.Units.OpenWpTemplateFormUnit).TypeHandle);
        }

        [TIdentifier("CreateNew")]
        public TOpenWordProcessorTemplateForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption a) : base(AOwner, Dummy, a)
        {
        }
    }
}
