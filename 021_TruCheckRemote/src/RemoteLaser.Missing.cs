// RemoteLaser's debug-data writer (the abstract TruCheckUSBRemote.SaveDebugDataThreadStart), missing from the tree.
using System.Threading;

namespace TruCheckRemote
{
	public sealed partial class RemoteLaser
	{
		/// <summary>
		/// Runs on the worker thread that SaveDebugData starts; parameters are { softwareVer, debugFileName }.
		/// The laser's debug data is its scans, written by the remote in the layout mSetupPrgrmrDebug replays;
		/// then the 8 progress steps SaveDebugData sized the dialog for are filled and the dialog is closed.
		/// </summary>
		protected override void SaveDebugDataThreadStart(object parameters)
		{
			string[] p = (string[])parameters;
			try
			{
				if (activeRemote != null)
				{
					activeRemote.mSaveDebug(p[1]);
				}
				for (int step = 0; step < 8; step++)
				{
					frmStatus.PerformStep();
				}
			}
			finally
			{
				while (!frmStatus.Visible)
					Thread.Sleep(10);
				frmStatus.CloseDialog();
			}
		}
	}
}
