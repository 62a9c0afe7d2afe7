/*
 * Declares one-member option enums for adding and for copying, each with a flag set whose only
 * flag is 1. A set of either kind is therefore 0, meaning empty, or 1.
 */
using System;

namespace DataRowManagerConvertUnit
{
	#region DataRowManagerConvertUnit.TAddOption
	[Elrevia.Delphi.TUnitName("DataRowManagerConvertUnit")]
	public enum TAddOption : byte
	{
		aoDeleteIntervals
	}
	
	#endregion
	
	#region DataRowManagerConvertUnit.TAddOptions
	[Elrevia.Delphi.TSetElementType(typeof(TAddOption))]
	[Elrevia.Delphi.TUnitName("DataRowManagerConvertUnit")]
	[System.Flags]
	[System.Serializable]
	public enum TAddOptions : byte
	{
		/// <summary>
		/// aoDeleteIntervals is 1 because its ordinal is 0; an option added at ordinal 1 would take
		/// the value 2.
		/// </summary>
		aoDeleteIntervals = 1
	}
	
	#endregion
	
	#region DataRowManagerConvertUnit.TCopyOption
	[Elrevia.Delphi.TUnitName("DataRowManagerConvertUnit")]
	public enum TCopyOption : byte
	{
		coCaption
	}
	
	#endregion
	
	#region DataRowManagerConvertUnit.TCopyOptions
	[Elrevia.Delphi.TSetElementType(typeof(TCopyOption))]
	[Elrevia.Delphi.TUnitName("DataRowManagerConvertUnit")]
	[System.Flags]
	[System.Serializable]
	public enum TCopyOptions : byte
	{
		coCaption = 1
	}
	#endregion
} /* namespace DataRowManagerConvertUnit */
