// The unit CYVEVIAUtilityUnit, which TWpTemplateItem names only in its uses clause and which is not in the tree: nothing
// of it is used, so it stands as an empty namespace.
namespace CYVEVIAUtilityUnit { }
