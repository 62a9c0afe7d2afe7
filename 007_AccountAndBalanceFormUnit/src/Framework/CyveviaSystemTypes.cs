// The program's global values (CyveviaSystemTypes.TMEPGlobal): program and start paths, user, locale,
// application id and the customer information the program loads at start.
using System;
using System.Globalization;
using System.IO;

namespace CyveviaSystemTypes
{
	/// <summary>The two-letter id of an application, e.g. "BK" for the bookkeeping program.</summary>
	public struct TMEPApplicationId
	{
		public TMEPApplicationIdData Data;

		public TMEPApplicationId(string AId)
		{
			Data = new TMEPApplicationIdData { Text = AId ?? "" };
		}
	}

	/// <summary>The id's characters, read as the parts read them: a char array (007), the text, or Delphi
	/// short-string bytes (length byte first; 016's AuditApp).</summary>
	public struct TMEPApplicationIdData
	{
		internal string Text;
		public static implicit operator char[](TMEPApplicationIdData D) { return (D.Text ?? "").ToCharArray(); }
		public static implicit operator string(TMEPApplicationIdData D) { return D.Text ?? ""; }
		public static implicit operator byte[](TMEPApplicationIdData D)
		{
			byte[] Chars = System.Text.Encoding.Default.GetBytes(D.Text ?? "");
			byte[] Result = new byte[Chars.Length + 1];
			Result[0] = (byte)Chars.Length;
			Chars.CopyTo(Result, 1);
			return Result;
		}
	}

	public partial class TMEPGlobal
	{
		private static TMEPGlobal FInstance;

		public string ProgramPath = AppDomain.CurrentDomain.BaseDirectory;
		public string StartPath = Directory.GetCurrentDirectory().TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		public string UserName = Environment.UserName;
		public int LocaleId = CultureInfo.CurrentCulture.LCID;
		public TMEPApplicationId ApplicationId = new TMEPApplicationId("");
		public CustomerInfoUnit.TCustomerInfo CustomerInfo;

		public static TMEPGlobal GetInstance()
		{
			if (FInstance == null)
				FInstance = new TMEPGlobal();
			return FInstance;
		}
	}
}

namespace CustomerInfoUnit
{
	/// <summary>The customer's licence information as the program reads it; the kinds of licence derive from it.</summary>
	public partial class TCustomerInfo
	{
		public string ID = "";
		/// <summary>The copy runs as a demo until licence information says otherwise (nothing in the tree reads any).</summary>
		public bool DemoActive = true;
		public bool NetWorkActive;
		protected string[] FInfo = new string[0];

		public virtual string get_Info(int AIndex)
		{
			return AIndex >= 0 && AIndex < FInfo.Length ? FInfo[AIndex] : "";
		}
	}
}
