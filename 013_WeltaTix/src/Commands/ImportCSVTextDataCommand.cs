/*
 * Collapsed command that imports TransferTable.csv into the active storage unit through
 * TCSVTextDataTransferManager. CanExecute allows it only while the storage unit is open, unlocked,
 * not shared and not locked against account changes.
 */
using System.Windows;
using System.Windows.Controls;
using BaseAppStorageUnit;
using BaseFormUnit;
using BaseFormUnit.Common;
using DataModel;
using DataProviderInterfaceUnit;
using GdModelTreeUnit;
using GdNavigationTreeUnit;
using ModelComponentUnit;
using WeltaTix.Classes;
using WeltaTix.umForms;

using ASMngtUnit2;
using AuditBasicUnit;
using AuditStorageIntfUnit;
using BaseAppFormUnit;
using BaseControlsUnit;
using BaseSceduleUnit;
using CSVTextDataTransferManagerUnit;
using FundamentalsManagerUnit;
using GdDataTypesUnit;
using GenDataLinkedFormUnit;
using ISaftCopyUnit;
using LogNetUnit;
using CyveviaBase64Unit;
using CyveviaMainUnit;
using CyveviaSystemTypes;
using CyveviaUnit;
using MvBaseFormUnit;
using MvConvertUnit;
using MvDataTypesUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUnit;
using SaftValidationUnit;

namespace WeltaTix.Commands
{
    class ImportCSVTextDataCommand : BaseCommand
    {
        public ImportCSVTextDataCommand(string commandDescription)
            : base()
        {
            base.CommandDesecription = commandDescription;
            base.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Only the bare file name is passed; locating and reading the file is left to the transfer
        /// manager.
        /// </summary>
        public override void Execute(object parameter)
        {

            TCSVTextDataTransferManager.ImportCSVData(App.auditApp.ActiveStorageUnit, "TransferTable.csv");

        }

        /// <summary>
        /// All four conditions must hold. The &amp;&amp; order matters: the later checks
        /// dereference ActiveStorageUnit and are reached only after it is known to be non-null, so
        /// a closed storage unit yields false instead of an exception.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            return App.auditApp.ActiveStorageUnit != null && !App.auditApp.ActiveStorageUnit.UserHasLockedFile && CurrentStorageUnitIsNotShared() && !App.auditApp.ActiveStorageUnit.UserControlHandler.LockAccountManipulation();
        }

    }
}
