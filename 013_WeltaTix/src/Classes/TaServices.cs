/*
 * Implements ITaServices by passing the call straight through to the dialog layer, so callers
 * holding only the interface can open the deleted-query selection dialog.
 */
using System.Collections.Generic;
using AptaTestTypesUnit;
using BaseAppStorageUnit;
using BaseFormUnit.Common;
using MvLogInfoUnit;
using ReportTypesUnit;
using ServiceProviderUnit;
using TestReportToolUnit;
using WeltaTix.Dialogs.SelectDeletedAptaTestQueriesDlg;

namespace WeltaTix.Classes
{
    /// <summary>
    /// Class used for providing implementations of the ITaServices interface
    /// </summary>
    public class TaServices : ITaServices
    {

        /// <summary>
        /// Returns whatever the dialog's static Execute returns and fills result through the same
        /// out parameter; no state is kept here.
        /// </summary>
        public bool SelectDeletedAptaTestQueriesDlg(TBaseAppStorageUnit appStorageUnit, out List<TAptaTestQuery> result)
        {
            return WeltaTix.Dialogs.SelectDeletedAptaTestQueriesDlg.SelectDeletedAptaTestQueriesDlg.Execute(appStorageUnit, out result);
        }
    }
}
