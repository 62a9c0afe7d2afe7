// Units that TChangeExtFileDescriptionForm names only in its uses clause and that are not in the tree: nothing of them is
// used, so each stands here as an empty namespace.
namespace VersionInfoUnit { }
namespace FileHandlingUnit { }
namespace DocAdapterUnit { }
namespace WPFileUnit { }
