// The model interface of the storage framework (unit DataModelTypes, not in the tree): a model a model manager holds
// and a view shows (TMEPModel).
namespace DataModelTypes
{
	public interface IMEPModel
	{
		object GetInstance();
		IMEPModelManager GetModelManager();
	}
}
