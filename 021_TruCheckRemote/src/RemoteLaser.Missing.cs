namespace TruCheckRemote
{
	public sealed partial class RemoteLaser
	{
		protected override void SaveDebugDataThreadStart(object parameters) { }
	}
}
