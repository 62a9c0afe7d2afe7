// The unit CyveviaAdobeReaderVersion (not in the tree), which AptaISAOnPlanDlgUnit names only in its uses clause:
// nothing of it is used, so it stands here as an empty namespace.
namespace CyveviaAdobeReaderVersion.Units { }
