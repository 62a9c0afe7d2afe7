// Missing pieces of Diagram_AnalysisEngineUnit (not in the tree): the class reference TDiagramAnalysEngine's class
// methods take as Self (Instance), and the frames its nested routines
// share (in Delphi, the outer function's Result and its account list).
namespace Diagram_AnalysisEngineUnit
{
	public partial class TDiagramAnalysEngine
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class DiagramAnalysEngineFactory : Elrevia.Delphi.ClassReference
		{
			public static readonly DiagramAnalysEngineFactory Instance = new DiagramAnalysEngineFactory();
			public DiagramAnalysEngineFactory() { FInstanceTypeHandle = typeof(TDiagramAnalysEngine).TypeHandle; }
		}
	}

	internal struct TotalAccumulator
	{
		public Elrevia.Vcl.TObjectList Result;
		public AccountsManagerInterfaceUnit.IAccountList AccountList;
	}

	internal struct DifferenceAccumulator
	{
		public Elrevia.Vcl.TObjectList Result;
		public AccountsManagerInterfaceUnit.IAccountList AccountList;
	}

	internal struct FirstPeriodAccumulator
	{
		public AccountsManagerInterfaceUnit.IAccountList AccountList;
	}
}
