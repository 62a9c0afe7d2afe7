// The key ratio row attribute's metadata on a data row manager (unit KeyRatioRowAttributeUnit, not in the tree): the key
// ratio items the rows can feed, in order, each a term and its caption. The year and file conversions add, rename and
// delete items (TAuditConversion.AddNewKeyRatio / RenameKeyRatio / DeleteKeyRatios). The item's third value is not named
// in the tree: the conversions add the program's own key ratios with false (read here as "user defined").
using System.Collections.Generic;
using Elrevia.Delphi;

namespace KeyRatioRowAttributeUnit
{
	[TUnitName("KeyRatioRowAttributeUnit")]
	public partial class TKeyRatioItem
	{
		public string Term;
		public string Caption;
		public bool UserDefined;

		public TKeyRatioItem(string Term, string Caption, bool UserDefined)
		{
			this.Term = Term;
			this.Caption = Caption;
			this.UserDefined = UserDefined;
		}
	}

	[TUnitName("KeyRatioRowAttributeUnit")]
	public partial class TKeyRatioRowAttributeMetaData : RowAttributeUnit.IRowAttributeMetaData
	{
		readonly List<TKeyRatioItem> FItems = new List<TKeyRatioItem>();

		public string ID { get { return TKeyRatioRowAttributeSetting.KeyRatioRowAttributeId; } }
		public object GetInstance() { return this; }

		/// <summary>The key ratio metadata of RowManager; with Create, a new empty one is added when it has none (else null).</summary>
		public static TKeyRatioRowAttributeMetaData GetInstance(CustomDataRows.TCustomDataRowManager RowManager, bool Create)
		{
			RowAttributeUnit.IRowAttributeMetaData MetaData = RowManager.RowAttributesMetaData.get_MetaData(TKeyRatioRowAttributeSetting.KeyRatioRowAttributeId);
			if (MetaData == null && Create)
			{
				MetaData = new TKeyRatioRowAttributeMetaData();
				RowManager.RowAttributesMetaData.Add(MetaData);
			}
			return MetaData == null ? null : (TKeyRatioRowAttributeMetaData)MetaData.GetInstance();
		}

		public int KeyRatioItemsCount { get { return FItems.Count; } }
		public TKeyRatioItem get_KeyRatioItems(int Index) { return FItems[Index]; }
		public void InsertKeyRatioItem(TKeyRatioItem Item, int Index) { FItems.Insert(Index, Item); }
		public void DeleteKeyRatioItem(int Index) { FItems.RemoveAt(Index); }
	}
}

namespace RowAttributeUnit
{
	public partial class TRowAttributeMetaDataList
	{
		/// <summary>Adds MetaData, replacing the metadata of the same kind.</summary>
		public void Add(IRowAttributeMetaData MetaData)
		{
			FList.RemoveAll(M => M.ID == MetaData.ID);
			FList.Add(MetaData);
		}
	}
}
