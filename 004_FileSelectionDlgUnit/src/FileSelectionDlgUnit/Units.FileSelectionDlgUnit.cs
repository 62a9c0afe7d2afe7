// The resourcestring unit of FileSelectionDlgUnit; its strings are the embedded resource FileSelectionDlgUnit.resources.
namespace FileSelectionDlgUnit.Units
{
	public static partial class FileSelectionDlgUnit { }
}
