using System.Collections.Generic;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Xunit;

namespace Tests018
{
	[Collection("Firebird")]
	public class SQLMonitorTests
	{
		readonly FirebirdFixture F;
		public SQLMonitorTests(FirebirdFixture Fixture) { F = Fixture; }

		sealed class Monitor : TIBCustomSQLMonitor
		{
			public readonly List<string> Texts = new List<string>();
			public Monitor() : base(null)
			{
				OnSQL += (Text, Time) => Texts.Add(Text);
				TraceFlags = TTraceFlags.tfQExecute;
			}
		}

		[Fact]
		public void MonitorReceivesExecutedStatements()
		{
			Monitor M = new Monitor();
			try
			{
				F.Exec("UPDATE " + F.Table + " SET NAME = NAME WHERE ID = 2");
				for (int i = 0; i < 100 && !M.Texts.Exists(T => T.Contains("[Execute]")); i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(20);
				}
				Assert.Contains(M.Texts, T => T.Contains("[Execute] UPDATE " + F.Table));
				Assert.DoesNotContain(M.Texts, T => T.Contains("[Prepare]"));
			}
			finally
			{
				M.Free();
			}
		}
	}
}
