/*
 * Declares a three-level account model. An IPostAccountList is looked up by post string or by
 * position and yields IAccountList instances. Each IAccountList hands out IAccountYears by
 * position, and each IAccountYears keeps integer Sru values and double IB and UB amounts per year,
 * next to its number and name. The internal structs each group a few values that pass between
 * these levels.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using BaseAppStorageUnit;
using AccountRowManagerTypes;

namespace AccountUnit
{
	#region AccountUnit.IAccountList
	[Elrevia.Delphi.TUnitName("AccountUnit")]
	[System.Runtime.InteropServices.Guid("B3C5B86F-A386-46CC-8021-BBF69ECB9F6F")]
	public interface IAccountList
	{
		IAccountYears GetAccount(int I);
		bool AnyAccountExist();
		int GetAccountCount();
		String GetPost();
		/// <summary>
		/// AddAccount returns an IAccountYears, so the caller can go on to set its per-year values
		/// on the result.
		/// </summary>
		IAccountYears AddAccount(String AccountNo, String AccountName);
	}
	
	#endregion
	
	#region AccountUnit.IAccountYears
	[System.Runtime.InteropServices.Guid("5025AFB0-BDBB-4433-8AD1-CC3B4DC05347")]
	[Elrevia.Delphi.TUnitName("AccountUnit")]
	public interface IAccountYears
	{
		/// <summary>
		/// Every getter and setter here takes a Year argument, so each value is kept separately for
		/// each year.
		/// </summary>
		int GetSru1(int Year);
		void SetSru1(int Year, int SruValue);
		int GetSru2(int Year);
		void SetSru2(int Year, int SruValue);
		double GetIB(int Year);
		void SetIB(int Year, double IB);
		double GetUB(int Year);
		void SetUB(int Year, double UB);
		String GetAccountNo();
		void SetAccountNo([In] String Value);
		String GetAccountName();
		void SetAccountName([In] String Value);
		int GetMaxSavedYears();
	}
	
	#endregion
	
	#region AccountUnit.IPostAccountList
	[Elrevia.Delphi.TUnitName("AccountUnit")]
	public interface IPostAccountList
	{
		IAccountList GetAccountList([In] String Post);
		IAccountList GetAccountList(int Index);
		int GetPostCount();
		IAccountList AddAccountList(IAccountList AccountList);
	}
	
	#endregion
	[StructLayout(LayoutKind.Auto)]
	internal struct AccountPostData
	{
		public String aPostId;
		public TObjectList aAccountProxys;
	}
	
	
	/// <summary>
	/// Keeps a start year and a count of years together with the storage unit they go with.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct AccountYearRange
	{
		public TBaseAppStorageUnit AppStorageUnit;
		public int StartYear;
		public int NoOfYears;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct AccountRowArmState
	{
		public int AuditsFirstYearIndex;
		public int AuditsLastHoldIndex;
		public AccountRowManagerTypes.TARMValues ARMValues;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct AccountRowKey
	{
		public String RowId;
	}
	
	
} /* namespace AccountUnit */
