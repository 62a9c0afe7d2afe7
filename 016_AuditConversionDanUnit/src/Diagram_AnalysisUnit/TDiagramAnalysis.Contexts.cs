// Missing pieces of Diagram_AnalysisUnit (not in the tree): the frames TDiagramAnalysis' nested routines share (in
// Delphi, the outer function's parameter, its accounts manager and the coordinate lists of the rows it combines).
namespace Diagram_AnalysisUnit
{
	internal struct DiagramBaseContext
	{
		public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
		public AccountsManagerInterfaceUnit.IAccountsManager AM;
	}

	internal struct DiagramGraphContext
	{
		public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
		public AccountsManagerInterfaceUnit.IAccountsManager AM;
	}

	internal struct ThreeRowDiagramContext
	{
		public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
		public AccountsManagerInterfaceUnit.IAccountsManager AM;
		public MvModelUnit.ModelNode rwIG2_DiagramMdList, rwIG3_DiagramMdList, rwIG4_DiagramMdList;
	}

	internal struct FiveRowDiagramContext
	{
		public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
		public AccountsManagerInterfaceUnit.IAccountsManager AM;
		public MvModelUnit.ModelNode rwIG2_DiagramMdList, rwIG3_DiagramMdList, rwIG4_DiagramMdList, rwIG5_DiagramMdList, rwIG6_DiagramMdList;
	}

	internal struct LateRowDiagramContext
	{
		public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
		public AccountsManagerInterfaceUnit.IAccountsManager AM;
		public MvModelUnit.ModelNode rwIG9_DiagramMdList, rwIG10_DiagramMdList, rwIG11_DiagramMdList;
	}

	internal struct BalanceGroupDiagramContext
	{
		public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
		public AccountsManagerInterfaceUnit.IAccountsManager AM;
		public MvModelUnit.ModelNode rwBG1_DiagramMdList, rwBG2_DiagramMdList;
		public int I;
	}
}
