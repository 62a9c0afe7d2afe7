// The external documents manager of unit ExternalDocumentUnit (not in the tree), the members the attached files
// (AttachedFileExtenderUnit.TAttachedFile) and the conversions call: a document's metadata ("properties": version, uniqueid,
// year, category), content and time of change; embedding a file, opening a document or a file in its program, deleting
// one, and the shell icons of file types.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace ExternalDocumentUnit
{
	public partial class TExternalDocument
	{
		/// <summary>The document's metadata (TAttachedFile writes and reads it).</summary>
		public IXMLDocument MetaData;
		/// <summary>The embedded file's content.</summary>
		public byte[] Data = new byte[0];
		public TDateTime LastUpdated;
		/// <summary>The document stands for a file outside the audit file (nothing embedded).</summary>
		public bool IsLink;

		/// <summary>The small shell icon of the document's file type.</summary>
		public TIcon SmallIcon
		{
			get
			{
				TIcon Result = new TIcon();
				Result.Handle = TExternalDocumentManager.GetAssociatedIcon(TExternalDocumentManager.ManagerClassRef.Instance, SysUtils.ExtractFileExt(OriginalFilename), true);
				return Result;
			}
		}
	}

	public partial class TExternalDocumentManager
	{
		/// <summary>The class reference the class methods take (TExternalDocumentManager's own).</summary>
		public static partial class ManagerClassRef
		{
			public static ExternalDocumentManagerClass Instance { get { return ExternalDocumentManagerClass.Instance; } }
		}

		public TExternalDocument this[int Index] { get { return FDocuments[Index]; } }

		/// <summary>Embeds the file FileName with its metadata (Description and Password are kept in no place in this tree).</summary>
		public TExternalDocument AddEmbedded(string FileName, string Description, IXMLDocument MetaData, bool IsLink, string Password)
		{
			TExternalDocument Document = new TExternalDocument();
			Document.OriginalFilename = FileName;
			Document.MetaData = MetaData;
			Document.IsLink = IsLink;
			if (!IsLink)
				Document.Data = File.ReadAllBytes(FileName);
			Document.LastUpdated = SysUtils.Now();
			FDocuments.Add(Document);
			return Document;
		}

		/// <summary>Removes the document; FreeDocument: its extracted file is deleted too (when its program has let go of it).</summary>
		public void Delete(TExternalDocument Document, bool FreeDocument)
		{
			FDocuments.Remove(Document);
			if (FreeDocument && !Document.IsOpen() && !string.IsNullOrEmpty(Document.OpenFileName) && File.Exists(Document.OpenFileName))
				File.Delete(Document.OpenFileName);
		}

		/// <summary>Extracts the document to a file of its name in the temp folder and opens it in its program (read-only when ReadOnly).</summary>
		public void Open(TExternalDocument Document, bool ReadOnly)
		{
			string FileName = Document.IsLink ? Document.OriginalFilename : Document.OpenFileName;
			if (!Document.IsLink && !Document.IsOpen())
			{
				string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(Folder);
				FileName = Path.Combine(Folder, Path.GetFileName(Document.OriginalFilename));
				File.WriteAllBytes(FileName, Document.Data);
				if (ReadOnly)
					File.SetAttributes(FileName, FileAttributes.ReadOnly);
				Document.OpenFileName = FileName;
			}
			OpenFile(ManagerClassRef.Instance, FileName, Path.GetDirectoryName(FileName));
		}

		/// <summary>Opens FileName in the program the shell associates with it, in the folder Dir.</summary>
		[TMethod(4u)]
		public static void OpenFile(ExternalDocumentManagerClass Self, string FileName, string Dir)
		{
			Process.Start(new ProcessStartInfo(FileName) { UseShellExecute = true, WorkingDirectory = Dir });
		}

		/// <summary>The shell icon (HICON) of the file type Ext (".html"); zero where the shell gives none.</summary>
		[TMethod(4u)]
		public static IntPtr GetAssociatedIcon(ExternalDocumentManagerClass Self, string Ext, bool Small)
		{
			return ShellIcon(Ext, SHGFI_USEFILEATTRIBUTES, Small);
		}

		/// <summary>The shell icon (HICON) of the file FileName; zero where the shell gives none.</summary>
		[TMethod(4u)]
		public static IntPtr GetIconHandle(ExternalDocumentManagerClass Self, string FileName, bool Small)
		{
			return ShellIcon(FileName, 0, Small);
		}

		const uint SHGFI_ICON = 0x100, SHGFI_SMALLICON = 0x1, SHGFI_USEFILEATTRIBUTES = 0x10, FILE_ATTRIBUTE_NORMAL = 0x80;

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)] public string szTypeName;
		}

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

		static IntPtr ShellIcon(string Path, uint Flags, bool Small)
		{
			SHFILEINFO Info = new SHFILEINFO();
			try
			{
				SHGetFileInfo(Path, FILE_ATTRIBUTE_NORMAL, ref Info, (uint)Marshal.SizeOf(Info), SHGFI_ICON | Flags | (Small ? SHGFI_SMALLICON : 0));
			}
			catch (DllNotFoundException)
			{
				return IntPtr.Zero;
			}
			catch (EntryPointNotFoundException)
			{
				return IntPtr.Zero;
			}
			return Info.hIcon;
		}
	}
}
