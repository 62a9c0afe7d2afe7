// The storage unit of the storage framework (unit CYVEVIAStorageUnitUnit, not in the tree): one open file of the
// application: its model managers (one of each class, created on first use and set up by the application), its
// changed flag, and its file storage, which saves the managers' entries into an archive and reads them back.
using System;
using System.Collections.Generic;
using Elrevia.Delphi;
using Elrevia.Vcl;
using CYVEVIAModelManagerUnit;
using DataModelTypes;
using FileStorageOptionsComponentUnit;
using StorageManagerUnit;
using StorageTypes;

namespace CYVEVIAStorageUnitUnit
{
	[TUnitName("CYVEVIAStorageUnitUnit")]
	public class TMEPStorageUnit : IDisposable
	{
		internal readonly IMEPModelManagerInitializator FInitializator;
		internal readonly List<TMEPModelManager> FModelManagers = new List<TMEPModelManager>();
		internal bool FAnythingChanged;
		internal TMEPFileStorage FFileStorage;
		public int Id;

		public TMEPStorageUnit(IMEPModelManagerInitializator Initializator, TFileStorageOptionsComponent Options)
		{
			FInitializator = Initializator;
			FFileStorage = new TMEPFileStorage(this, Options);
		}

		public TMEPFileStorage FileStorage { get { return FFileStorage; } }
		public int ModelManagerCount { get { return FModelManagers.Count; } }
		public TMEPModelManager get_ModelManagers(int Index) { return FModelManagers[Index]; }

		public TMEPModelManager FindModelManager(ObjectClassRef ClassRef)
		{
			return ClassRef == null ? null : FindModelManager(ClassRef.InstanceType);
		}

		public TMEPModelManager FindModelManager(string ClassName)
		{
			foreach (TMEPModelManager Manager in FModelManagers)
				if (string.Equals(Manager.GetType().Name, ClassName, StringComparison.OrdinalIgnoreCase)) return Manager;
			return null;
		}

		TMEPModelManager FindModelManager(Type ManagerClass)
		{
			foreach (TMEPModelManager Manager in FModelManagers)
				if (Manager.GetType() == ManagerClass) return Manager;
			return null;
		}

		/// <summary>The unit's manager of the class ClassRef names; created (and handed to the application's
		/// InitModelManager) the first time it is asked for.</summary>
		public TMEPModelManager InsertModelManager(ObjectClassRef ClassRef)
		{
			TMEPModelManager Result = FindModelManager(ClassRef);
			if (Result == null)
				Result = AddModelManager((TMEPModelManager)ClassRef.Create());
			return Result;
		}

		/// <summary>InsertModelManager by class name: the manager must already be in the unit or be a loaded class.</summary>
		public TMEPModelManager InsertModelManager(string ClassName)
		{
			TMEPModelManager Result = FindModelManager(ClassName);
			if (Result == null)
			{
				foreach (var Asm in AppDomain.CurrentDomain.GetAssemblies())
					foreach (Type T in Asm.GetTypes())
						if (T.Name == ClassName && typeof(TMEPModelManager).IsAssignableFrom(T))
							return AddModelManager((TMEPModelManager)Activator.CreateInstance(T));
				throw new EStorageException("Model manager class \"" + ClassName + "\" not found.");
			}
			return Result;
		}

		TMEPModelManager AddModelManager(TMEPModelManager Manager)
		{
			Manager.FStorageUnit = this;
			FModelManagers.Add(Manager);
			if (FInitializator != null) FInitializator.InitModelManager(Manager);
			return Manager;
		}

		public bool GetAnythingChanged() { return FAnythingChanged; }
		public void SetAnythingChanged(bool NewValue) { FAnythingChanged = NewValue; }
		public void ResetAnythingChanged() { FAnythingChanged = false; }

		/// <summary>The managers that write into the archive.</summary>
		internal IEnumerable<IStorageWriter> Writers()
		{
			foreach (TMEPModelManager Manager in FModelManagers)
				if (Manager is IStorageWriter) yield return (IStorageWriter)Manager;
		}

		public void Dispose()
		{
			FFileStorage.CloseSaveFile(FFileStorage.FileName);
			for (int I = FModelManagers.Count - 1; I >= 0; I--) FModelManagers[I].Destroy();
			FModelManagers.Clear();
		}

		public void Free() { Dispose(); }
	}

	/// <summary>The file of a storage unit: saves it (asking the application for the name and the metadata, checking
	/// the metadata) and opens it (checking the archive's status and metadata before its entries are read).</summary>
	[TUnitName("CYVEVIAStorageUnitUnit")]
	public class TMEPFileStorage
	{
		readonly TMEPStorageUnit FStorageUnit;
		readonly TFileStorageOptionsComponent FOptions;
		System.IO.FileStream FLock;
		string FLockName = "";
		public string FileName = "";
		/// <summary>Keeps the saved or opened file open so that others see it locked while it is in use here.</summary>
		public bool UseLockingFile;

		public TMEPFileStorage(TMEPStorageUnit StorageUnit, TFileStorageOptionsComponent Options)
		{
			FStorageUnit = StorageUnit;
			FOptions = Options != null ? Options.Copy() : new TFileStorageOptionsComponent();
		}

		public TFileStorageOptionsComponent Options { get { return FOptions; } }

		/// <summary>Locks the file (others may read it, none may write it) until CloseSaveFile.</summary>
		public void OpenSaveFile(string AFileName)
		{
			if (string.IsNullOrEmpty(AFileName) || !System.IO.File.Exists(AFileName)) return;
			CloseSaveFile(FLockName);
			FLock = new System.IO.FileStream(AFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
			FLockName = AFileName;
		}

		public void CloseSaveFile(string AFileName)
		{
			if (FLock != null && (string.IsNullOrEmpty(AFileName) || string.Equals(AFileName, FLockName, StringComparison.OrdinalIgnoreCase)))
			{
				FLock.Dispose();
				FLock = null;
				FLockName = "";
			}
		}

		TStorageMetaData NewMetaData()
		{
			TStorageMetaData MetaData = new TStorageMetaData();
			MetaData.CreationDate = (TDateTime)DateTime.Now;
			if (FOptions.OnInitMetaData != null) FOptions.OnInitMetaData(FStorageUnit, MetaData);
			if (FOptions.OnValidate != null) FOptions.OnValidate(MetaData, false);
			return MetaData;
		}

		void WriteFile(string AFileName, TStorageMetaData MetaData, TWriteSettings Settings)
		{
			bool Relock = FLock != null && string.Equals(AFileName, FLockName, StringComparison.OrdinalIgnoreCase);
			if (Relock) CloseSaveFile(AFileName);
			try
			{
				TStorageManager.WriteArchive(AFileName, MetaData, FStorageUnit.Writers(), Settings);
			}
			finally
			{
				if (Relock) OpenSaveFile(AFileName);
			}
		}

		/// <summary>Saves the unit under its name (asking for one on SaveAs or when it has none); false when the
		/// application refuses or the user cancels.</summary>
		public bool Save(TMEPStorageUnit StorageUnit, TWriteSettings Settings, bool SaveAs)
		{
			if (FOptions.OnOkToWrite != null && !FOptions.OnOkToWrite(FStorageUnit)) return false;
			string NewName = FileName;
			if (SaveAs || string.IsNullOrEmpty(NewName))
			{
				if (FOptions.OnInitFileName != null && !FOptions.OnInitFileName(FStorageUnit, ref NewName, SaveAs)) return false;
				bool ResultOk = false;
				if (FOptions.OnUseExtPathCompose != null && FOptions.OnUseExtPathCompose(FStorageUnit, ref NewName, ref ResultOk))
				{
					if (!ResultOk) return false;
				}
				else if (!ExecuteDialog(true, ref NewName)) return false;
				if (System.IO.File.Exists(NewName) && !string.Equals(NewName, FileName, StringComparison.OrdinalIgnoreCase)
					&& FOptions.OnOkToOverwriteEvent != null && !FOptions.OnOkToOverwriteEvent(FStorageUnit, NewName, SaveAs))
					return false;
			}
			if (FOptions.OnPostPath != null && !FOptions.OnPostPath(FStorageUnit, ref NewName, false)) return false;
			bool Cancel = false;
			if (FOptions.OnPreSave != null) FOptions.OnPreSave(FStorageUnit, ref NewName, ref Cancel, SaveAs);
			if (Cancel) return false;
			WriteFile(NewName, NewMetaData(), Settings);
			if (!string.Equals(NewName, FileName, StringComparison.OrdinalIgnoreCase)) CloseSaveFile(FileName);
			FileName = NewName;
			if (UseLockingFile) OpenSaveFile(FileName);
			if (FOptions.OnPostSave != null) FOptions.OnPostSave(FStorageUnit, ref NewName, ref Cancel, SaveAs);
			return true;
		}

		/// <summary>Writes a copy of the unit into AutoFileName; the unit's name and lock stay as they are.</summary>
		public void AutoSave(TMEPStorageUnit StorageUnit, string AutoFileName, TWriteSettings Settings)
		{
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(AutoFileName)));
			WriteFile(AutoFileName, NewMetaData(), Settings);
		}

		/// <summary>Opens a file into the unit (asking for one when FileName is empty). Raises EStorageException
		/// when the file is no archive or is locked, and whatever the application's metadata checks raise.</summary>
		public bool Open(ref string AFileName)
		{
			bool Cancel = false;
			if (FOptions.OnPreOpen != null) FOptions.OnPreOpen(FStorageUnit, AFileName, ref Cancel);
			if (Cancel) return false;
			if (string.IsNullOrEmpty(AFileName) && !ExecuteDialog(false, ref AFileName)) return false;
			if (FOptions.OnPostPath != null && !FOptions.OnPostPath(FStorageUnit, ref AFileName, true)) return false;
			TArchiveReadManager Reader = new TArchiveReadManager(AFileName);
			try
			{
				TArchiveStatus Status = Reader.GetArchiveStatus();
				switch (Status)
				{
					case TArchiveStatus.asNotFound: throw new EStorageException("The file \"" + AFileName + "\" does not exist.");
					case TArchiveStatus.asNotArchive: throw new EStorageException("The file \"" + AFileName + "\" is not a valid file.");
					case TArchiveStatus.asLocked: throw new EStorageException("The file \"" + AFileName + "\" is in use.");
				}
				TStorageMetaData MetaData = Reader.GetMetaData();
				if (FOptions.OnValidate != null) FOptions.OnValidate(MetaData, true);
				if (FOptions.OnPreRead != null) FOptions.OnPreRead(Reader, FStorageUnit);
				bool ReadingOk = false;
				try
				{
					Reader.ReadRegisteredEntries(FStorageUnit);
					ReadingOk = true;
				}
				finally
				{
					if (FOptions.OnPostRead != null) FOptions.OnPostRead(Reader, FStorageUnit, ReadingOk);
				}
				Reader.Close();
				FileName = AFileName;
				if (UseLockingFile || Status == TArchiveStatus.asOk) OpenSaveFile(FileName);
				FStorageUnit.ResetAnythingChanged();
				if (FOptions.OnPostOpen != null) FOptions.OnPostOpen(FStorageUnit, AFileName, MetaData);
				return true;
			}
			finally
			{
				Reader.Close();
			}
		}

		bool ExecuteDialog(bool Saving, ref string AFileName)
		{
			using (System.Windows.Forms.FileDialog Dialog = Saving ? new System.Windows.Forms.SaveFileDialog() : new System.Windows.Forms.OpenFileDialog())
			{
				Dialog.Filter = FOptions.DialogFileFilter;
				Dialog.DefaultExt = FOptions.DefaultFileExtention.TrimStart('*', '.');
				Dialog.FileName = AFileName ?? "";
				// it opens in the suggested file's folder, else in the current folder (as the Windows dialog does; Mono's
				// would open in the folder it last used, which may be gone)
				string Folder = System.IO.Path.GetDirectoryName(AFileName ?? "");
				Dialog.InitialDirectory = string.IsNullOrEmpty(Folder) ? System.Environment.CurrentDirectory : Folder;
				if (Dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
				AFileName = Dialog.FileName;
				return true;
			}
		}
	}
}

namespace CYVEVIAStorageUnitUnit.Units
{
	[TUnitName("CYVEVIAStorageUnitUnit")]
	public sealed partial class CYVEVIAStorageUnitUnit { }
}
