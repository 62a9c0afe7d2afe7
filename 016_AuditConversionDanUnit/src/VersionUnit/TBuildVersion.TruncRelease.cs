// A piece of VersionUnit.TBuildVersion: TruncRelease, the version cut to major.minor (the conversions compare file and
// program versions per major.minor: FileVersion.Equal("2014.1"), Cnv2011_3_TO_2012_1...).
namespace VersionUnit
{
	public partial struct TBuildVersion
	{
		/// <summary>Drops release and build (they read as absent, as in a version written "major.minor").</summary>
		public void TruncRelease()
		{
			Init(Major, Minor, -1, -1);
		}
	}
}
