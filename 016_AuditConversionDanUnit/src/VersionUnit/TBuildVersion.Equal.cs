// VersionUnit.TBuildVersion.Equal(TBuildVersion) (not in the tree; only Equal(string) is): the two versions are the same
// in every part (TTemplateFileList_Frame compares the chosen archive's version with that of the file's templates).
namespace VersionUnit
{
	public partial struct TBuildVersion
	{
		public bool Equal(TBuildVersion Other) { return Compare(Other) == TCmpValue.cvEqual; }
	}
}
