// The answer rules of the older Danish customer-knowledge checklist, unit CheckListAnswer_InfoSystDan2Unit (only its
// factory is in the tree; TCustomerKnowledgeDescriptionModel.IsDisabledRow picks it for every template but the Dan3 one).
// Its rules (which answers lock which rows, the guidance text per claim) are not in the tree: no row is locked and no
// guidance is given; as the base's contract says, every row is disabled when there is no customer-knowledge description.
using BaseAppStorageUnit;
using CompDataUnit;
using MvCompanyDescriptionUnit;

namespace CheckListAnswer_InfoSystDan2Unit
{
	public partial class TChLiAnswer_InfoSysDan2
	{
		protected internal override string GetLocalLanguage() { return "dan"; }

		public override bool IsDisabledRow(TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex)
		{
			UpdateIndex = -1;
			AnswerStr = "";
			return TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, TCompData.MakeYearsStr(1),
				TCustomerKnowledgeDescriptionModel.CustomerKnowledgeDescriptionModelFactory.Instance.HardCodedFormId()) == null;
		}
	}
}
