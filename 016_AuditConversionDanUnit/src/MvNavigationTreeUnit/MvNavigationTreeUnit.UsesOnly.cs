// Units that MvNavigationTreeUnit.cs names only in its uses clause (`using X;`) and that are not in the tree: nothing
// of them is used, so each stands here as an empty namespace (as in UsesOnlyUnits.cs). Resources is the unit's own
// resource namespace (kept inside MvNavigationTreeUnit so that no other unit's `Resources` is hidden);
// Storage.Rows._Interfaces.IGenericRow is the row interface of the storage assembly, named only by the alias TRowPtr.
namespace AccountRowManagerUnit { }
namespace DebugUnit { }
namespace EnvironmentUnit { }
namespace CyveviaExchange { }
namespace CyveviaImages { }
namespace CyveviaStringConstants { }
namespace MvNavigationTreeUnit.Resources { }
namespace Storage.Rows._Interfaces
{
	public interface IGenericRow { }
}
