// TConvertMdbToSQLite's class reference (not in the tree): the Self its class methods take (TTransferAnnualAccount passes cdk).
using Elrevia.Delphi;

namespace ConvertMdbToSQLiteUnit
{
	public partial class TConvertMdbToSQLite
	{
		public partial class ClassRef : ClassReference
		{
			public static readonly ClassRef Instance = new ClassRef();
			public ClassRef() { FInstanceTypeHandle = typeof(TConvertMdbToSQLite).TypeHandle; }
		}
	}
}
