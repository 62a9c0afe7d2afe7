// TAuditApp.LogError (not in the tree): the model manager logs a failed write of a model block through the
// application; the message and the inner error go to the audit log as an error line.
using System;
using LogNetUnit;

namespace AuditAppUnit
{
	public abstract partial class TAuditApp
	{
		public void LogError(Exception E)
		{
			TLog.Msg(TLog.LogFactory.Audit, "", TLogLevel.llNormal, TLogType.ltError, E.Message + (E.InnerException != null ? " - " + E.InnerException.Message : ""));
		}
	}
}
