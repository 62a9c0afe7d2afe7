// The row attributes of unit RowAttributeUnit (not in the tree): attributes a row carries (work page, key ratio...),
// each kind known by its guid, with the kind's metadata on the data row manager and its settings on a visual row manager.
using System.Collections.Generic;
using Elrevia.Delphi;

namespace RowAttributeUnit
{
	public partial interface IRowAttribute
	{
		string ID { get; }
		object GetInstance();
	}

	public partial interface IRowAttributeMetaData
	{
		string ID { get; }
		object GetInstance();
	}

	public partial interface IRowAttributeSetting
	{
		string ID { get; }
		object GetInstance();
	}

	/// <summary>The attributes of one row, at most one of each kind.</summary>
	[TUnitName("RowAttributeUnit")]
	public partial class TRowAttributeList
	{
		readonly List<IRowAttribute> FList = new List<IRowAttribute>();

		/// <summary>The row's attribute of kind ID, or null.</summary>
		public IRowAttribute ContainsId(string ID) { return FList.Find(A => A.ID == ID); }

		/// <summary>Adds Attribute, replacing the row's attribute of the same kind.</summary>
		public void Add(IRowAttribute Attribute)
		{
			FList.RemoveAll(A => A.ID == Attribute.ID);
			FList.Add(Attribute);
		}

		public TRowAttributeList CreateCopy()
		{
			TRowAttributeList Result = new TRowAttributeList();
			Result.FList.AddRange(FList);
			return Result;
		}
	}

	/// <summary>The metadata of each attribute kind a data row manager knows.</summary>
	[TUnitName("RowAttributeUnit")]
	public partial class TRowAttributeMetaDataList
	{
		readonly List<IRowAttributeMetaData> FList = new List<IRowAttributeMetaData>();

		public IRowAttributeMetaData get_MetaData(string ID) { return FList.Find(M => M.ID == ID); }
		public IRowAttributeMetaData this[string ID] { get { return get_MetaData(ID); } }
	}

	/// <summary>The settings of each attribute kind a visual row manager shows.</summary>
	[TUnitName("RowAttributeUnit")]
	public partial class TRowAttributeSettingList
	{
		readonly List<IRowAttributeSetting> FList = new List<IRowAttributeSetting>();

		public IRowAttributeSetting get_Setting(string ID) { return FList.Find(S => S.ID == ID); }

		public void AddSetting(IRowAttributeSetting Setting)
		{
			FList.RemoveAll(S => S.ID == Setting.ID);
			FList.Add(Setting);
		}
	}
}
