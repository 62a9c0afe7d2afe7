// The error register of unit ErrorRegistrationUnit (not in the tree): the error seekers (IErrorSeeker) report each
// check of an audit file under its own id (a GUID) with UpdateErrorStatus: the error is listed while the check fails
// and removed when it passes. The navigation tree marks a form that has errors (ErrorsExist), the info view lists
// them (ErrorCount, Errors[i]) and jumps to the place through the error's command; TAuditApp.DeleteAll clears them.
using System.Collections.Generic;
using Elrevia.Delphi;

namespace ErrorRegistrationUnit
{
	/// <summary>One registered error.</summary>
	[TUnitName("ErrorRegistrationUnit")]
	public partial class TErrorItem
	{
		public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
		public string Id;
		public string FormId;
		public TValidationControlType ValidationControlType;
		public string Caption;
		public string Description;
		public IExecuteCommand ExecuteCommand;
	}

	[TUnitName("ErrorRegistrationUnit")]
	public partial class TRegisterError
	{
		internal readonly List<TErrorItem> FErrors = new List<TErrorItem>();

		/// <summary>The one register of the application, created on first use.</summary>
		public static TRegisterError GetInstance()
		{
			if (Units.ErrorRegistrationUnit.RegisterError == null)
				Units.ErrorRegistrationUnit.RegisterError = new TRegisterError();
			return Units.ErrorRegistrationUnit.RegisterError;
		}

		public int ErrorCount { get { return FErrors.Count; } }
		public List<TErrorItem> Errors { get { return FErrors; } }

		int IndexOf(string Id)
		{
			return FErrors.FindIndex(E => E.Id == Id);
		}

		/// <summary>Lists the error Id (or updates it) when IsError, else removes it.</summary>
		public void UpdateErrorStatus(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Id, string FormId, bool IsError, TValidationControlType ValidationControlType, string Caption, string Description, IExecuteCommand ExecuteCommand)
		{
			int Index = IndexOf(Id);
			if (!IsError)
			{
				if (Index >= 0) FErrors.RemoveAt(Index);
				return;
			}
			TErrorItem Item = Index >= 0 ? FErrors[Index] : new TErrorItem();
			Item.AppStorageUnit = AppStorageUnit;
			Item.Id = Id;
			Item.FormId = FormId;
			Item.ValidationControlType = ValidationControlType;
			Item.Caption = Caption;
			Item.Description = Description;
			Item.ExecuteCommand = ExecuteCommand;
			if (Index < 0) FErrors.Add(Item);
		}

		/// <summary>True when an error of the form is listed.</summary>
		public bool ErrorsExist(string FormId)
		{
			return FErrors.Exists(E => E.FormId == FormId);
		}

		public void RemoveAllErrors()
		{
			FErrors.Clear();
		}
	}

	public partial class TRegisterErrorSeeker
	{
		/// <summary>The class reference its static methods take as Self.</summary>
		public partial class RegisterErrorSeekerClass : ObjectClassRef
		{
			public static readonly RegisterErrorSeekerClass Instance = new RegisterErrorSeekerClass { FInstanceTypeHandle = typeof(TRegisterErrorSeeker).TypeHandle };
		}
	}
}
