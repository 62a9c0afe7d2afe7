// Unit TigerCommandLineParametersUnit (not in the tree): the bureau ids the bureau program (Tiger) hands the audit
// program on its command line, read once (TAuditApp.InitParams copies them into CurrentClientIDS). The unit's switch
// names are not in the tree: each value is given as "/<property name>=<value>" (case does not matter), e.g.
// "/Klient_Id=1234"; WinKlientConversion and StartTransferWizard are the switches "/WinKlientConversion" and
// "/StartTransferWizard" alone.
using System;

namespace TigerCommandLineParametersUnit
{
	[Elrevia.Delphi.TUnitName("TigerCommandLineParametersUnit")]
	public partial class TTigerCommandLineParameters
	{
		private static TTigerCommandLineParameters FInstance;

		public string UserName, UserPassword, Klient_Id, Period_Id, Service_Id, Document_Id, Admin_Id, FolderPath,
			Respite_Id, Respite_Form;
		public bool WinKlientConversion, StartTransferWizard;

		public static TTigerCommandLineParameters GetInstance()
		{
			if (FInstance == null) FInstance = new TTigerCommandLineParameters();
			return FInstance;
		}

		private TTigerCommandLineParameters()
		{
			UserName = Value("UserName"); UserPassword = Value("UserPassword"); Klient_Id = Value("Klient_Id");
			Period_Id = Value("Period_Id"); Service_Id = Value("Service_Id"); Document_Id = Value("Document_Id");
			Admin_Id = Value("Admin_Id"); FolderPath = Value("FolderPath"); Respite_Id = Value("Respite_Id");
			Respite_Form = Value("Respite_Form");
			WinKlientConversion = Given("/WinKlientConversion");
			StartTransferWizard = Given("/StartTransferWizard");
		}

		private static bool Given(string Switch)
		{
			for (int I = 1; I <= Elrevia.Delphi.Units.System.ParamCount(); I++)
				if (string.Equals(Elrevia.Delphi.Units.System.ParamStr(I), Switch, StringComparison.OrdinalIgnoreCase)) return true;
			return false;
		}

		/// <summary>The value of the switch "/Name=value", "" when it is not given.</summary>
		private static string Value(string Name)
		{
			string Switch = "/" + Name + "=";
			for (int I = 1; I <= Elrevia.Delphi.Units.System.ParamCount(); I++)
			{
				string Param = Elrevia.Delphi.Units.System.ParamStr(I);
				if (Param.StartsWith(Switch, StringComparison.OrdinalIgnoreCase)) return Param.Substring(Switch.Length);
			}
			return "";
		}
	}
}
