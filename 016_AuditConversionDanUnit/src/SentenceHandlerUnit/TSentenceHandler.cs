/*
 * Keeps two sentence lists, a vendor list and a user list, each created on first access. Load
 * fills them from "StdSentence.ssx" beside the executable and "StdUserSentence.ssx" in a user
 * folder, and sets whether each list may be edited. Save writes back only the lists that exist and
 * report changes. The vendor list is saved only in system-template mode. GetInstance hands out one
 * shared handler kept in a unit-level variable.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using XmlUnit;
using OptionsUnit;
using AuditAppUnit;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using SentenceHandlerUnit.Units;

namespace SentenceHandlerUnit
{
	[global::Elrevia.Delphi.TUnitName("SentenceHandlerUnit")]
	public partial class TSentenceHandler : System.IDisposable
	{
		/// <summary>
		/// Null until first read through VendorsList or UserList, because the constructor leaves
		/// both unset. Dispose frees them.
		/// </summary>
		internal TSentenceList FVendorsList;
		internal TSentenceList FUserList;
		protected internal bool Disposed_;
		/// <summary>
		/// Creates the user list on first call and returns the same instance afterwards.
		/// </summary>
		internal TSentenceList GetUserList()
		{
			TSentenceList Result;
			if (this.FUserList == null) this.FUserList = new TSentenceList();
			Result = this.FUserList;
			return Result;
		}
		/// <summary>
		/// Creates the vendor list on first call and returns the same instance afterwards.
		/// </summary>
		internal TSentenceList GetVendorsList()
		{
			TSentenceList Result;
			if (this.FVendorsList == null) this.FVendorsList = new TSentenceList();
			Result = this.FVendorsList;
			return Result;
		}
		public TSentenceHandler() : base()
		{
			this.FVendorsList = null;
			this.FUserList = null;
		}
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				(FVendorsList).Free();
				(FUserList).Free();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// A list that was never created, or that reports no change, is not written. So calling
		/// Save right after Load with no edits writes nothing.
		/// </summary>
		public void Save(string UserPath)
		{
			// The vendor file beside the executable is written only in system-template mode, which
			// matches the editability Load gives that list.
			if (AuditAppUnit.Units.AuditAppUnit.AuditApp.IsSystemTemplateMode && (this.FVendorsList != null) && this.FVendorsList.Changed)
			{
				FVendorsList.Save(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName) + "StdSentence.ssx");
			}
			if ((this.FUserList != null) && (this.FUserList.Changed))
			{
				// If UserPath does not exist, the path from TOptions.GetPathThatExist is used
				// instead. For example, a missing "D:\Users\x" makes the user file go under that
				// options path.
				if (!Elrevia.Vcl.Units.SysUtils.DirectoryExists(UserPath))
				{
					UserPath = TOptions.GetInstance().GetPathThatExist();
				}
				// IncludeTrailingPathDelimiter puts exactly one separator between the folder and
				// the file name, whether or not UserPath ends with one.
				FUserList.Save(Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(UserPath) + "StdUserSentence.ssx");
			}
		}
		/// <summary>
		/// Clearing each list before loading makes a repeated Load replace the sentences rather
		/// than add to them. Going through the properties creates a list if it does not exist yet.
		/// The user folder is used as given here, with no fallback like the one in Save.
		/// </summary>
		public void Load([In] bool CanBeChanged, [In] string UserPath)
		{
			VendorsList.FSentences.Clear();
			global::System.String FilePath = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName);
			VendorsList.Load(FilePath + "StdSentence.ssx");
			// The vendor list can be edited only in system-template mode. The user list follows
			// the CanBeChanged argument.
			VendorsList.CanBeChanged = AuditAppUnit.Units.AuditAppUnit.AuditApp.IsSystemTemplateMode;
			UserList.FSentences.Clear();
			UserList.Load(Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(UserPath) + "StdUserSentence.ssx");
			UserList.CanBeChanged = CanBeChanged;
		}
		[Browsable(false)]
		public TSentenceList VendorsList
		{
			get
			{
				TSentenceList Result;
				Result = GetVendorsList();
				return Result;
			}
		}
		[Browsable(false)]
		public TSentenceList UserList
		{
			get
			{
				TSentenceList Result;
				Result = GetUserList();
				return Result;
			}
		}
		/// <summary>
		/// Creates the shared handler on the first call and returns that same object on every later
		/// call.
		/// </summary>
		[TMethod(0x04)]
		public static TSentenceHandler GetInstance(SentenceHandlerKind Self)
		{
			if (Units.SentenceHandlerUnit.SentenceHandler == null) Units.SentenceHandlerUnit.SentenceHandler = new TSentenceHandler();
			return Units.SentenceHandlerUnit.SentenceHandler;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ObjectClassRef))]
		public global::Elrevia.Delphi.ObjectClassRef ClassType()
		{
			global::Elrevia.Delphi.ObjectClassRef Result;
			Result = TObjectHelper.ClassType(this);
			return Result;
		}
		[TMethod(0x04)]
		public static string ClassName(SentenceHandlerKind Self)
		{
			string Result;
			Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		[TMethod(0x04)]
		public static bool ClassNameIs(SentenceHandlerKind Self, [In] string Name)
		{
			bool Result;
			Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ObjectClassRef))]
		[TMethod(0x04)]
		public static global::Elrevia.Delphi.ObjectClassRef ClassParent(SentenceHandlerKind Self)
		{
			global::Elrevia.Delphi.ObjectClassRef Result;
			Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		[TMethod(0x04)]
		public static System.Type ClassInfo(SentenceHandlerKind Self)
		{
			System.Type Result;
			Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		[TMethod(0x04)]
		public static bool InheritsFrom(SentenceHandlerKind Self, global::Elrevia.Delphi.ObjectClassRef AClass)
		{
			bool Result;
			Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		[TMethod(0x04)]
		public static System.Reflection.MemberInfo MethodAddress(SentenceHandlerKind Self, [In] string AName)
		{
			System.Reflection.MemberInfo Result;
			Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		[TMethod(0x04)]
		public static string MethodName(SentenceHandlerKind Self, System.Reflection.MemberInfo ACode)
		{
			string Result;
			Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		public object FieldAddress([In] string AName)
		{
			object Result;
			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TSentenceHandler()
		{
			// Forces the unit class's static constructor to run before this type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(global::SentenceHandlerUnit.Units.SentenceHandlerUnit).TypeHandle);
		}
	}
}
