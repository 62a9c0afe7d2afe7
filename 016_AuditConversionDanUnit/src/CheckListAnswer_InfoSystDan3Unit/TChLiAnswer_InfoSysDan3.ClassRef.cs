// Missing piece of CheckListAnswer_InfoSystDan3Unit (not in the tree): the static instance the class constructor of its answer factory
// (TChLiAnswer_InfoSysDan3.Factory.cs) sets.
namespace CheckListAnswer_InfoSystDan3Unit
{
	public partial class TChLiAnswer_InfoSysDan3
	{
		public partial class ChLiAnswerInfoSysDan3Factory { public static ChLiAnswerInfoSysDan3Factory ChLiAnswerInfoSysDan3FactoryInstance; }
	}
}
