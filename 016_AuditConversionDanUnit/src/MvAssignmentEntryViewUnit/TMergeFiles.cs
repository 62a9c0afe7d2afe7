/*
 * Keeps an owned list of merge entries, each with a file name and a merge result, and answers how
 * many of them have completed and whether all have finished. Entries join the list in their own
 * constructor, which calls InternalAdd on the owner, and leave it in their own Dispose through
 * InternalRemove. So Add only has to construct an entry, and Clear only has to free entries until
 * the count reaches zero. CompletedCount and AllCompleted rescan the list on every call and keep
 * no cached totals.
 */
namespace MvAssignmentEntryViewUnit
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    
    
    #region Types in MvAssignmentEntryViewUnit
    
    [TUnitName("MvAssignmentEntryViewUnit")]
    public partial class TMergeFiles : IDisposable
    {

        /// <summary>
        /// Backing list of entries in the order they were created; only InternalAdd and
        /// InternalRemove change it, and both are driven by the entries themselves.
        /// </summary>
        internal TList FItems;
        
        /// <summary>
        /// Counts the entries whose Result is mrCompleted by scanning the whole list each time. For
        /// example, the results Completed, None, Completed give 2.
        /// </summary>
        internal int GetCompletedCount()
        {
            int Result;
            int I;
            Result = 0;
            for (I = 0; I <= Count - 1; I++)
            {
                if (this[I].Result == TMergeResult.mrCompleted) Result++;
            }
            return Result;
        }
        
        internal int GetCount()
        {
            return FItems.Count;
        }
        
        /// <summary>
        /// The as cast gives null for any stored object that is not a TMergeFile; an out-of-range
        /// index is left to the TList to handle.
        /// </summary>
        internal TMergeFile GetItem(int Index)
        {
            return FItems.get_Items(Index) as TMergeFile;
        }
        
        /// <summary>
        /// Set once Dispose has run, so a second Dispose does not clear and free the list again.
        /// </summary>
        protected internal bool Disposed_;
        
        /// <summary>
        /// Called from the TMergeFile constructor. There is no duplicate check, so the same entry
        /// added twice would be listed twice.
        /// </summary>
        protected internal void InternalAdd(TMergeFile Item)
        {
            FItems.Add(Item);
        }
        
        protected internal void InternalRemove(TMergeFile Item)
        {
            FItems.Remove(Item);
        }
        
        public TMergeFiles()
        {
            FItems = new TList();
        }
        
        /// <summary>
        /// Clear runs before FItems.Free so that each entry can still remove itself from the list
        /// while the list exists.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Clear();
                FItems.Free();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// The new entry is already in the list when it is returned, because its constructor
        /// registers it with this owner.
        /// </summary>
        public TMergeFile Add()
        {
            return new TMergeFile(this);
        }
        
        /// <summary>
        /// Always frees entry 0. The loop only ends if freeing an entry leads to its removal from
        /// FItems, which is what TMergeFile.Dispose does through InternalRemove.
        /// </summary>
        public void Clear()
        {
            while (Count > 0)
                this[0].Free();
        }
        
        /// <summary>
        /// False for an empty list or for a list with no completed entry. Otherwise it is false as
        /// soon as any entry is still mrNone; results other than mrNone and mrCompleted do not
        /// block it. Example: Completed plus another non-None result gives true, while Completed
        /// plus None gives false.
        /// </summary>
        public bool AllCompleted()
        {
            bool Result ;
            int I;
            Result = CompletedCount > 0;
            if (Result)
            {
                for (I = 0; I <= Count - 1; I++)
                    if (this[I].Result == TMergeResult.mrNone)
                    {
                        Result = false;
                        break;
                    }
            }
            return Result;
        }
        
        [Browsable(false)]
        public int Count
        {
            get
            {
                return GetCount();
            }
        }
        
        [Browsable(false)]
        public int CompletedCount
        {
            get
            {
                return GetCompletedCount();
            }
        }
        
        /// <summary>
        /// Read-only indexer exposed under the name Items; it delegates to GetItem.
        /// </summary>
        [IndexerName("Items")]
        [Browsable(false)]
        public TMergeFile this[int Index]
        {
            get
            {
                return GetItem(Index);
            }
        }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static string ClassName(MergeFilesSelf Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(MergeFilesSelf Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(MergeFilesSelf Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(MergeFilesSelf Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(MergeFilesSelf Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(MergeFilesSelf Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(MergeFilesSelf Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Forces the unit's class constructor to run before this type is used, so that unit-level
        /// initialization comes first.
        /// </summary>
        static TMergeFiles()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvAssignmentEntryViewUnit.Units.MvAssignmentEntryViewUnit).TypeHandle);
        }
    }
    
    [TUnitName("MvAssignmentEntryViewUnit")]
    public partial class TMergeFile : IDisposable
    {
        /// <summary>
        /// Owner given at construction; Dispose uses it to take this entry out of the owner's list.
        /// </summary>
        internal TMergeFiles FOwner;
        
        internal string FFileName;
        
        internal TMergeResult FResult;
        
        protected internal bool Disposed_;
        
        /// <summary>
        /// Registers with the owner before the other fields are set. A null AOwner fails at the
        /// InternalAdd call, before the entry is listed anywhere.
        /// </summary>
        public TMergeFile(TMergeFiles AOwner)
        {
            FOwner = AOwner;
            FOwner.InternalAdd(this);
            FFileName = "";
            // A new entry starts as mrNone, so AllCompleted on the owner stays false until this
            // entry's Result is changed.
            FResult = TMergeResult.mrNone;
        }
        
        /// <summary>
        /// Removes this entry from the owner's list only once; Disposed_ blocks a repeated removal.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FOwner.InternalRemove(this);
                Disposed_ = true;
            }
        }
        
        [Browsable(false)]
        public string FileName
        {
            get
            {
                return FFileName;
            }
            set
            {
                FFileName = value;
            }
        }
        
        [Browsable(false)]
        public TMergeResult Result
        {
            get
            {
                return FResult;
            }
            set
            {
                FResult = value;
            }
        }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static string ClassName(MergeFileSelf Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(MergeFileSelf Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(MergeFileSelf Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(MergeFileSelf Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(MergeFileSelf Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(MergeFileSelf Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(MergeFileSelf Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        static TMergeFile()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvAssignmentEntryViewUnit.Units.MvAssignmentEntryViewUnit).TypeHandle);
        }
    }
    #endregion
}
