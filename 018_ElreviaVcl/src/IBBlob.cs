// The IBX units IBBlob (TIBBlobStream: a blob read and written through isc_open_blob2 / isc_get_segment /
// isc_create_blob2 / isc_put_segment) and IBCustomDataSet's TIBDSBlobStream (a field's view of such a stream).
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>The whole blob is held in memory: read on first access, written as new blob by FinalizeBlob.</summary>
	[TUnitName("Elrevia.Vcl.IBBlob")]
	public partial class TIBBlobStream : TStream
	{
		internal TIBBase FBase;
		internal TGDS_QUAD FBlobID;
		internal MemoryStream FBuffer = new MemoryStream();
		internal bool FLoaded;
		internal bool FModified;
		internal TBlobStreamMode FMode = TBlobStreamMode.bmReadWrite;

		public TIBBlobStream()
		{
			FBase = new TIBBase(this);
		}

		public TIBDatabase Database { get { return FBase.Database; } set { FBase.Database = value; } }
		public TIBTransaction Transaction { get { return FBase.Transaction; } set { FBase.Transaction = value; } }
		public TBlobStreamMode Mode { get { return FMode; } set { FMode = value; } }
		public bool Modified { get { return FModified; } }

		public TGDS_QUAD DBBlobID
		{
			get { return FBlobID; }
			set
			{
				FBlobID = value;
				FLoaded = false;
				FModified = false;
				FBuffer.SetLength(0);
			}
		}

		bool HasBlobID { get { return FBlobID.gds_quad_high != 0 || FBlobID.gds_quad_low != 0; } }

		/// <summary>Reads the blob's segments into the buffer the first time it is needed.</summary>
		void CheckLoaded()
		{
			if (FLoaded)
				return;
			FLoaded = true;
			if (!HasBlobID || FMode == TBlobStreamMode.bmWrite)
				return;
			FBase.CheckDatabase();
			FBase.CheckTransaction();
			IGDSLibrary GDS = IBIntf.GetGDSLibrary();
			IntPtr Handle = Marshal.AllocHGlobal(IntPtr.Size);
			IntPtr Id = Marshal.AllocHGlobal(8);
			IntPtr Seg = Marshal.AllocHGlobal(32768);
			IntPtr Len = Marshal.AllocHGlobal(2);
			try
			{
				Marshal.WriteIntPtr(Handle, IntPtr.Zero);
				Marshal.WriteInt32(Id, FBlobID.gds_quad_high);
				Marshal.WriteInt32(Id, 4, (int)FBlobID.gds_quad_low);
				IB.Call(GDS.isc_open_blob2(IB.StatusVector, FBase.DBHandle, FBase.TRHandle, Handle, Id, 0, IntPtr.Zero), true);
				try
				{
					byte[] B = new byte[32768];
					while (true)
					{
						int Status = GDS.isc_get_segment(IB.StatusVector, Handle, Len, 32768, Seg);
						if (Status != 0 && Status != IBHeader.isc_segment && IB.StatusVectorArray(1) != IBHeader.isc_segment)
						{
							if (Status == IBHeader.isc_segstr_eof || IB.StatusVectorArray(1) == IBHeader.isc_segstr_eof)
								break;
							IB.IBDataBaseError();
						}
						int N = (ushort)Marshal.ReadInt16(Len);
						Marshal.Copy(Seg, B, 0, N);
						FBuffer.Write(B, 0, N);
					}
				}
				finally
				{
					GDS.isc_close_blob(IB.StatusVector, Handle);
				}
				FBuffer.Position = 0;
			}
			finally
			{
				Marshal.FreeHGlobal(Handle);
				Marshal.FreeHGlobal(Id);
				Marshal.FreeHGlobal(Seg);
				Marshal.FreeHGlobal(Len);
			}
		}

		/// <summary>Writes the buffer as a new blob when it was changed; DBBlobID then names it.</summary>
		public void FinalizeBlob()
		{
			if (!FModified)
				return;
			FBase.CheckDatabase();
			FBase.CheckTransaction();
			IGDSLibrary GDS = IBIntf.GetGDSLibrary();
			IntPtr Handle = Marshal.AllocHGlobal(IntPtr.Size);
			IntPtr Id = Marshal.AllocHGlobal(8);
			byte[] Data = FBuffer.ToArray();
			IntPtr Seg = Marshal.AllocHGlobal(System.Math.Max(1, System.Math.Min(Data.Length, 32000)));
			try
			{
				Marshal.WriteIntPtr(Handle, IntPtr.Zero);
				Marshal.WriteInt64(Id, 0);
				IB.Call(GDS.isc_create_blob2(IB.StatusVector, FBase.DBHandle, FBase.TRHandle, Handle, Id, 0, IntPtr.Zero), true);
				try
				{
					for (int Ofs = 0; Ofs < Data.Length; Ofs += 32000)
					{
						int N = System.Math.Min(32000, Data.Length - Ofs);
						Marshal.Copy(Data, Ofs, Seg, N);
						IB.Call(GDS.isc_put_segment(IB.StatusVector, Handle, (ushort)N, Seg), true);
					}
				}
				finally
				{
					IB.Call(GDS.isc_close_blob(IB.StatusVector, Handle), true);
				}
				FBlobID.gds_quad_high = Marshal.ReadInt32(Id);
				FBlobID.gds_quad_low = (uint)Marshal.ReadInt32(Id, 4);
				FModified = false;
			}
			finally
			{
				Marshal.FreeHGlobal(Handle);
				Marshal.FreeHGlobal(Id);
				Marshal.FreeHGlobal(Seg);
			}
		}

		/// <summary>Drops the changes: the stream reads the stored blob again.</summary>
		public void Cancel()
		{
			FModified = false;
			FLoaded = false;
			FBuffer.SetLength(0);
		}

		public void LoadFromStream(Stream Stream)
		{
			CheckLoaded();
			FBuffer.SetLength(0);
			Stream.Position = 0;
			Stream.CopyTo(FBuffer);
			FModified = true;
		}

		/// <summary>A blob's text, read in the given transaction.</summary>
		public static string ReadBlobAsString(TIBDatabase Database, TIBTransaction Transaction, TGDS_QUAD BlobID)
		{
			TIBBlobStream S = new TIBBlobStream();
			try
			{
				S.Mode = TBlobStreamMode.bmRead;
				S.Database = Database;
				S.Transaction = Transaction;
				S.DBBlobID = BlobID;
				S.CheckLoaded();
				return Encoding.Default.GetString(S.FBuffer.ToArray());
			}
			finally
			{
				S.Free();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && FBase != null)
			{
				FBase.Free();
				FBase = null;
			}
			base.Dispose(disposing);
		}

		public override bool CanRead { get { return FMode != TBlobStreamMode.bmWrite; } }
		public override bool CanSeek { get { return true; } }
		public override bool CanWrite { get { return FMode != TBlobStreamMode.bmRead; } }
		public override long Length { get { CheckLoaded(); return FBuffer.Length; } }
		public override long Position { get { CheckLoaded(); return FBuffer.Position; } set { CheckLoaded(); FBuffer.Position = value; } }
		public override void Flush() { }
		public override int Read(byte[] buffer, int offset, int count) { CheckLoaded(); return FBuffer.Read(buffer, offset, count); }
		public override long Seek(long offset, SeekOrigin origin) { CheckLoaded(); return FBuffer.Seek(offset, origin); }
		public override void SetLength(long value) { CheckLoaded(); FBuffer.SetLength(value); FModified = true; }
		public override void Write(byte[] buffer, int offset, int count) { CheckLoaded(); FBuffer.Write(buffer, offset, count); FModified = true; }
	}

	/// <summary>A blob field's stream: reads and writes its TIBBlobStream and tells the data set of a change.</summary>
	[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
	public partial class TIBDSBlobStream : TStream
	{
		internal TField FField;
		internal TIBBlobStream FBlobStream;
		internal bool FModified;

		public TIBDSBlobStream(TField AField, TIBBlobStream ABlobStream, TBlobStreamMode Mode)
		{
			FField = AField;
			FBlobStream = ABlobStream;
			FBlobStream.Seek(0L, SeekOrigin.Begin);
			if (Mode == TBlobStreamMode.bmWrite)
			{
				FBlobStream.SetLength(0);
				FModified = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && FModified && FField != null)
			{
				FModified = false;
				((TIBCustomDataSet)FField.DataSet).DataEvent(TDataEvent.deFieldChange, FField);
			}
			base.Dispose(disposing);
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return true; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { return FBlobStream.Length; } }
		public override long Position { get { return FBlobStream.Position; } set { FBlobStream.Position = value; } }
		public override void Flush() { }
		public override int Read(byte[] buffer, int offset, int count) { return FBlobStream.Read(buffer, offset, count); }
		public override long Seek(long offset, SeekOrigin origin) { return FBlobStream.Seek(offset, origin); }
		public override void SetLength(long value) { FBlobStream.SetLength(value); FModified = true; }

		public override void Write(byte[] buffer, int offset, int count)
		{
			TIBCustomDataSet DS = (TIBCustomDataSet)FField.DataSet;
			if (DS.State != TDataSetState.dsEdit && DS.State != TDataSetState.dsInsert)
				IB.IBError(TIBClientError.ibxeNotEditing, new object[] { null });
			FBlobStream.Write(buffer, offset, count);
			FModified = true;
		}
	}
}
