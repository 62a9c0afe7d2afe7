// TWhen's status class methods (not in the tree; class reference fs, instance boa): a status named language-independently
// (the status actions' Category is its TWhenStatus name), the click on a status (it turns that status on, or off when it
// is on), and a time's status set as text in the audit file's country (TBaseCountrySpecific.GetStatusAsString of each
// status set, joined by ", ").
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ReTypes;

namespace MvAuditStepModelsUnit
{
	public partial class TWhen
	{
		public sealed partial class MetaTWhen : ObjectClassRef
		{
			public static readonly MetaTWhen Instance = new MetaTWhen { FInstanceTypeHandle = typeof(TWhen).TypeHandle };
		}

		[TMethod(4u)]
		public static string StatusAsLanguageIndependentStr(MetaTWhen Self, TWhenStatus Status) { return Status.ToString(); }

		/// <summary>The status of the name (wsNone for an unknown one).</summary>
		[TMethod(4u)]
		public static TWhenStatus LanguageIndependentStrToWhenStatus(MetaTWhen Self, [In] string S)
		{
			for (TWhenStatus Status = TWhenStatus.wsNotSet; Status < TWhenStatus.wsNone; Status++)
				if (Status.ToString() == S) return Status;
			return TWhenStatus.wsNone;
		}

		/// <summary>Current with Status turned on, or off when it is on (wsNone: unchanged).</summary>
		[TMethod(4u)]
		public static TWhenStatusSet ApplyStatusChange(MetaTWhen Self, TWhenStatusSet Current, TWhenStatus Status)
		{
			if (Status >= TWhenStatus.wsConflict) return Current;
			TWhenStatusSet Flag = (TWhenStatusSet)(1 << (int)Status);
			return (Current & Flag) != 0 ? Current & ~Flag : Current | Flag;
		}

		[TMethod(4u)]
		public static string WhenStatusSetToStr(MetaTWhen Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TWhenStatusSet Status, bool GetCaptionStr = false)
		{
			CountrySpecificBaseUnit.TBaseCountrySpecific CountrySpecific = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).CountrySpecific;
			string Result = "";
			for (TWhenStatus S = TWhenStatus.wsNotSet; S < TWhenStatus.wsConflict; S++)
				if ((Status & (TWhenStatusSet)(1 << (int)S)) != 0)
				{
					string Text = CountrySpecific.GetStatusAsString(S, GetCaptionStr);
					if (Text != "") Result = Result == "" ? Text : Result + ", " + Text;
				}
			return Result;
		}
	}
}
