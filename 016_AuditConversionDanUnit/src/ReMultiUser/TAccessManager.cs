// The access list of a shared audit file (unit ReMultiUser, not in the tree): when a file is shared among users
// (ShareGuid set) each topic (work paper) is given to one user; a user's copy (OwnerGuid) may edit the topics given to
// it. Kept in the audit file's "access" entry.
using System.Collections.Generic;
using Elrevia.Delphi;

namespace ReMultiUser
{
	[TUnitName("ReMultiUser")]
	public class TAccessItem
	{
		public string TopicName = "";
		public string TopicGuid = "";
		public string UserName = "";
		public string UserGuid = "";
		/// <summary>Added in this copy after the file was shared.</summary>
		public bool NewItem;
		public bool Removed;
		internal TAccessManager FOwner;

		/// <summary>Takes the item out of its list.</summary>
		public void Free() { if (FOwner != null) FOwner.Remove(this); }
	}

	[TUnitName("ReMultiUser")]
	public class TAccessManager
	{
		readonly List<TAccessItem> FItems = new List<TAccessItem>();
		public string OwnerGuid = "";
		public string OriginalFileName = "";
		public string ShareGuid = "";
		public TDateTime ShareDate;

		public int Count { get { return FItems.Count; } }
		public TAccessItem this[int Index] { get { return FItems[Index]; } }

		public TAccessItem Add()
		{
			TAccessItem Result = new TAccessItem { FOwner = this };
			FItems.Add(Result);
			return Result;
		}

		public void Remove(TAccessItem Item) { FItems.Remove(Item); }
		public void Clear() { FItems.Clear(); }
		public TAccessItem Find(string TopicGuid) { return FItems.Find(I => string.Equals(I.TopicGuid, TopicGuid, System.StringComparison.OrdinalIgnoreCase)); }

		/// <summary>The file is a shared copy.</summary>
		public bool FileShared() { return !string.IsNullOrEmpty(ShareGuid); }

		/// <summary>Whether this copy's user may edit the item: always in a file that is not shared; else the item
		/// must be given to the owner of this copy and not removed.</summary>
		public bool HasAccess(int Index)
		{
			return !FileShared() || (string.Equals(FItems[Index].UserGuid, OwnerGuid, System.StringComparison.OrdinalIgnoreCase) && !FItems[Index].Removed);
		}

		/// <summary>HasAccess of the topic's item; a topic that was given to nobody is open to all.</summary>
		public bool HasAccess(string TopicGuid)
		{
			TAccessItem Item = Find(TopicGuid);
			return Item == null || HasAccess(FItems.IndexOf(Item));
		}

		public void Free() { }
	}
}
