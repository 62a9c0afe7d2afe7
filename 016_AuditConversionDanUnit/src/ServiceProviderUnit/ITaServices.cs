// ServiceProviderUnit.ITaServices (not in the tree): the transaction analysis services the .NET host gives the Delphi
// code (013's WeltaTix.Classes.TaServices): the dialog choosing deleted system questions of the APTA test to take back.
using System.Collections.Generic;

namespace ServiceProviderUnit
{
	public interface ITaServices
	{
		bool SelectDeletedAptaTestQueriesDlg(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, out List<AptaTestTypesUnit.TAptaTestQuery> result);
	}

	public partial class TServiceProvider
	{
		public ITaServices TaServices { get; set; }
	}
}
