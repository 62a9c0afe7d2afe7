// Missing piece of CheckListAnswer_InfoSystSveUnit (not in the tree): the static instance the class constructor of its answer factory
// (TChLiAnswer_InfoSysSve.Factory.cs) sets.
namespace CheckListAnswer_InfoSystSveUnit
{
	public partial class TChLiAnswer_InfoSysSve
	{
		public partial class ChLiAnswerInfoSysSveFactory { public static ChLiAnswerInfoSysSveFactory ChLiAnswerInfoSysSveFactoryInstance; }
	}
}
