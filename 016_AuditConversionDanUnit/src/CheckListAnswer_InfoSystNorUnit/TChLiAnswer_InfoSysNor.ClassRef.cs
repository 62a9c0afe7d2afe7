// Missing piece of CheckListAnswer_InfoSystNorUnit (not in the tree): the static instance the class constructor of its answer factory
// (TChLiAnswer_InfoSysNor.Factory.cs) sets.
namespace CheckListAnswer_InfoSystNorUnit
{
	public partial class TChLiAnswer_InfoSysNor
	{
		public partial class ChLiAnswerInfoSysNorFactory { public static ChLiAnswerInfoSysNorFactory ChLiAnswerInfoSysNorFactoryInstance; }
	}
}
