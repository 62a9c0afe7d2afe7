// Missing pieces of the checklist answer units (not in the tree): the static instances the class constructors of the
// answer factories (TChLiAnswer_InfoSysBase.Factory.cs, TChLiAnswer_InfoSysDan.Factory.cs, TChLiAnswer_InfoSysDan2.cs) set.
namespace CheckListAnswer_InfoSystBaseUnit
{
	public abstract partial class TChLiAnswer_InfoSysBase
	{
		public partial class ChLiAnswerInfoSysBaseFactory { public static ChLiAnswerInfoSysBaseFactory ChLiAnswerInfoSysBaseFactoryInstance; }
	}
}

namespace CheckListAnswer_InfoSystDanUnit
{
	public partial class TChLiAnswer_InfoSysDan
	{
		public partial class ChLiAnswerInfoSysDanFactory { public static ChLiAnswerInfoSysDanFactory ChLiAnswerInfoSysDanFactoryInstance; }
	}
}

namespace CheckListAnswer_InfoSystDan2Unit
{
	public partial class TChLiAnswer_InfoSysDan2
	{
		public partial class ChLiAnswerInfoSysDan2Factory { public static ChLiAnswerInfoSysDan2Factory ChLiAnswerInfoSysDan2FactoryInstance; }
	}
}
