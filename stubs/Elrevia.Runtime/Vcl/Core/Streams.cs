// Replacement of the Delphi VCL-for-.NET Classes streams: TStream (over System.IO.Stream), TMemoryStream,
// TFileStream, TStringStream.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Elrevia.Vcl
{
	public enum TSeekOrigin { soBeginning, soCurrent, soEnd }

	public partial class EStreamError : IOException { public EStreamError(string Msg) : base(Msg) { } }
	public partial class EReadError : EStreamError { public EReadError(string Msg) : base(Msg) { } }
	public partial class EWriteError : EStreamError { public EWriteError(string Msg) : base(Msg) { } }
	public partial class EFOpenError : EStreamError { public EFOpenError(string Msg) : base(Msg) { } }
	public partial class EFCreateError : EStreamError { public EFCreateError(string Msg) : base(Msg) { } }

	/// <summary>Delphi TStream: a System.IO.Stream with Delphi's Read/Write/ReadBuffer/WriteBuffer/Seek/Size/CopyFrom.</summary>
	public abstract partial class TStream : Stream
	{
		public int Read(byte[] Buffer, int Count) { return Read(Buffer, 0, Count); }
		public int Write(byte[] Buffer, int Count) { Write(Buffer, 0, Count); return Count; }

		public void ReadBuffer(byte[] Buffer, int Count)
		{
			if (Count != 0 && ReadFully(Buffer, 0, Count) != Count) throw new EReadError("Stream read error");
		}
		public void ReadBuffer(byte[] Buffer, int Offset, int Count)
		{
			if (Count != 0 && ReadFully(Buffer, Offset, Count) != Count) throw new EReadError("Stream read error");
		}
		public void ReadBuffer(char[] Buffer, int Count)
		{
			byte[] B = new byte[Count];
			ReadBuffer(B, Count);
			for (int I = 0; I < Count && I < Buffer.Length; I++) Buffer[I] = (char)B[I];
		}
		/// <summary>Reads Count bytes into a value (bool, integers, enums, sets...), little-endian.</summary>
		public void ReadBuffer<T>(ref T Buffer, int Count) where T : struct
		{
			byte[] B = new byte[Math.Max(Count, Marshal.SizeOf(typeof(T).IsEnum ? Enum.GetUnderlyingType(typeof(T)) : typeof(T) == typeof(bool) ? typeof(byte) : typeof(T)))];
			ReadBuffer(B, Count);
			Buffer = FromBytes<T>(B);
		}
		public void WriteBuffer(byte[] Buffer, int Count) { if (Count != 0) Write(Buffer, 0, Count); }
		public void WriteBuffer(byte[] Buffer, int Offset, int Count) { if (Count != 0) Write(Buffer, Offset, Count); }
		public void WriteBuffer(char[] Buffer, int Count)
		{
			byte[] B = new byte[Count];
			for (int I = 0; I < Count; I++) B[I] = (byte)Buffer[I];
			WriteBuffer(B, Count);
		}
		/// <summary>Writes the first Count bytes of a value (bool, integers, enums, sets...), little-endian.</summary>
		public void WriteBuffer<T>(T Buffer, int Count) where T : struct
		{
			byte[] B = ToBytes(Buffer);
			if (B.Length < Count) Array.Resize(ref B, Count);
			WriteBuffer(B, Count);
		}

		static T FromBytes<T>(byte[] B) where T : struct
		{
			Type U = typeof(T).IsEnum ? Enum.GetUnderlyingType(typeof(T)) : typeof(T);
			object V;
			if (U == typeof(bool)) V = B[0] != 0;
			else if (U == typeof(byte)) V = B[0];
			else if (U == typeof(sbyte)) V = (sbyte)B[0];
			else if (U == typeof(short)) V = BitConverter.ToInt16(B, 0);
			else if (U == typeof(ushort)) V = BitConverter.ToUInt16(B, 0);
			else if (U == typeof(char)) V = (char)BitConverter.ToUInt16(B, 0);
			else if (U == typeof(int)) V = BitConverter.ToInt32(B, 0);
			else if (U == typeof(uint)) V = BitConverter.ToUInt32(B, 0);
			else if (U == typeof(long)) V = BitConverter.ToInt64(B, 0);
			else if (U == typeof(ulong)) V = BitConverter.ToUInt64(B, 0);
			else if (U == typeof(double)) V = BitConverter.ToDouble(B, 0);
			else if (U == typeof(float)) V = BitConverter.ToSingle(B, 0);
			else
			{
				GCHandle H = GCHandle.Alloc(B, GCHandleType.Pinned);
				try { return (T)Marshal.PtrToStructure(H.AddrOfPinnedObject(), typeof(T)); } finally { H.Free(); }
			}
			return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), V) : (T)V;
		}
		static byte[] ToBytes<T>(T Value) where T : struct
		{
			object V = typeof(T).IsEnum ? Convert.ChangeType(Value, Enum.GetUnderlyingType(typeof(T))) : Value;
			if (V is bool) return new[] { (byte)((bool)V ? 1 : 0) };
			if (V is byte) return new[] { (byte)V };
			if (V is sbyte) return new[] { (byte)(sbyte)V };
			if (V is short) return BitConverter.GetBytes((short)V);
			if (V is ushort) return BitConverter.GetBytes((ushort)V);
			if (V is char) return BitConverter.GetBytes((char)V);
			if (V is int) return BitConverter.GetBytes((int)V);
			if (V is uint) return BitConverter.GetBytes((uint)V);
			if (V is long) return BitConverter.GetBytes((long)V);
			if (V is ulong) return BitConverter.GetBytes((ulong)V);
			if (V is double) return BitConverter.GetBytes((double)V);
			if (V is float) return BitConverter.GetBytes((float)V);
			byte[] R = new byte[Marshal.SizeOf(typeof(T))];
			GCHandle H = GCHandle.Alloc(R, GCHandleType.Pinned);
			try { Marshal.StructureToPtr(Value, H.AddrOfPinnedObject(), false); } finally { H.Free(); }
			return R;
		}

		int ReadFully(byte[] Buffer, int Offset, int Count)
		{
			int Total = 0;
			while (Total < Count)
			{
				int N = Read(Buffer, Offset + Total, Count - Total);
				if (N <= 0) break;
				Total += N;
			}
			return Total;
		}

		public long Seek(long Offset, TSeekOrigin Origin) { return Seek(Offset, (SeekOrigin)(int)Origin); }
		public long Seek(long Offset, int Origin) { return Seek(Offset, (SeekOrigin)Origin); }
		public long Size { get { return Length; } set { SetLength(value); } }
		public void SetSize(long NewSize) { SetLength(NewSize); }

		/// <summary>Copies Count bytes from Source (all of it from the start when Count is 0).</summary>
		public long CopyFrom(Stream Source, long Count)
		{
			if (Count == 0) { Source.Position = 0; Count = Source.Length; }
			long Result = Count;
			byte[] B = new byte[Math.Min(Count, 0xF000)];
			while (Count > 0)
			{
				int N = (int)Math.Min(Count, B.Length);
				int R = Source.Read(B, 0, N);
				if (R != N) throw new EReadError("Stream read error");
				Write(B, 0, N);
				Count -= N;
			}
			return Result;
		}

		public void Free() { Dispose(); }
	}

	/// <summary>A TStream over another .NET stream.</summary>
	public partial class TCLRStreamWrapper : TStream
	{
		protected Stream FStream;
		public TCLRStreamWrapper(Stream AStream) { FStream = AStream; }
		public Stream Handle { get { return FStream; } }
		public override bool CanRead { get { return FStream.CanRead; } }
		public override bool CanSeek { get { return FStream.CanSeek; } }
		public override bool CanWrite { get { return FStream.CanWrite; } }
		public override long Length { get { return FStream.Length; } }
		public override long Position { get { return FStream.Position; } set { FStream.Position = value; } }
		public override void Flush() { FStream.Flush(); }
		public override int Read(byte[] buffer, int offset, int count) { return FStream.Read(buffer, offset, count); }
		public override long Seek(long offset, SeekOrigin origin) { return FStream.Seek(offset, origin); }
		public override void SetLength(long value) { FStream.SetLength(value); }
		public override void Write(byte[] buffer, int offset, int count) { FStream.Write(buffer, offset, count); }
		protected override void Dispose(bool disposing) { if (disposing && FStream != null) FStream.Dispose(); base.Dispose(disposing); }
	}

	/// <summary>Delphi TMemoryStream.</summary>
	public partial class TMemoryStream : TCLRStreamWrapper
	{
		public TMemoryStream() : base(new MemoryStream()) { }
		MemoryStream Mem { get { return (MemoryStream)FStream; } }
		/// <summary>The stream's bytes (a copy of exactly Size bytes).</summary>
		public byte[] Memory { get { return Mem.ToArray(); } }
		public byte[] ToArray() { return Mem.ToArray(); }
		public byte[] GetBuffer() { return Mem.GetBuffer(); }
		public void Clear() { Mem.SetLength(0); }
		public void LoadFromStream(Stream Stream) { Stream.Position = 0; Mem.SetLength(0); Stream.CopyTo(Mem); Mem.Position = 0; }
		public void LoadFromFile(string FileName) { using (var F = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) LoadFromStream(F); }
		public void SaveToStream(Stream Stream) { if (Mem.Length > 0) Stream.Write(Mem.GetBuffer(), 0, (int)Mem.Length); }
		public void SaveToFile(string FileName) { using (var F = new FileStream(FileName, FileMode.Create, FileAccess.Write)) SaveToStream(F); }
	}

	/// <summary>Delphi TFileStream: Mode fmCreate ($FFFF) or fmOpenRead/Write/ReadWrite with a share mode.</summary>
	public partial class TFileStream : TCLRStreamWrapper
	{
		readonly string FFileName;
		public TFileStream(string FileName, int Mode) : base(Open(FileName, Mode)) { FFileName = FileName; }
		public TFileStream(string FileName, int Mode, int Rights) : this(FileName, Mode) { }
		public string FileName { get { return FFileName; } }

		static Stream Open(string FileName, int Mode)
		{
			if ((Mode & 0xFFFF) == 0xFFFF)
				try { return new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read); }
				catch (Exception E) { throw new EFCreateError(string.Format("Cannot create file \"{0}\". {1}", FileName, E.Message)); }
			FileAccess A = (Mode & 3) == 1 ? FileAccess.Write : (Mode & 3) == 2 ? FileAccess.ReadWrite : FileAccess.Read;
			FileShare S;
			switch (Mode & 0xF0)
			{
				case 0x10: S = FileShare.None; break;
				case 0x20: S = FileShare.Read; break;
				case 0x30: S = FileShare.Write; break;
				default: S = FileShare.ReadWrite; break;
			}
			try { return new FileStream(FileName, FileMode.Open, A, S); }
			catch (Exception E) { throw new EFOpenError(string.Format("Cannot open file \"{0}\". {1}", FileName, E.Message)); }
		}
	}

	/// <summary>Delphi TStringStream: a memory stream holding a string's bytes.</summary>
	public partial class TStringStream : TCLRStreamWrapper
	{
		readonly Encoding FEncoding;
		public TStringStream(string AString) : this(AString, Encoding.Default) { }
		public TStringStream(string AString, Encoding AEncoding) : base(new MemoryStream()) { FEncoding = AEncoding; WriteString(AString); Position = 0; }
		public string DataString { get { return FEncoding.GetString(((MemoryStream)FStream).ToArray()); } }
		public string ReadString(int Count)
		{
			byte[] B = new byte[Math.Max(0, Math.Min(Count, (int)(Length - Position)))];
			int N = Read(B, 0, B.Length);
			return FEncoding.GetString(B, 0, N);
		}
		public void WriteString(string AString) { byte[] B = FEncoding.GetBytes(AString ?? ""); Write(B, 0, B.Length); }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class Classes
	{
		public const ushort fmCreate = 0xFFFF;
		public static void __initializer() { }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class Classes
	{
		/// <summary>The IDE's hook for component registration; nil outside the IDE.</summary>
		public static Action<string, Elrevia.Delphi.ObjectClassRef[]> RegisterComponentsProc;

		/// <summary>Registers components on a palette page (through RegisterComponentsProc, set by an IDE).</summary>
		public static void RegisterComponents(string Page, Elrevia.Delphi.ObjectClassRef[] ComponentClasses)
		{
			if (RegisterComponentsProc != null) RegisterComponentsProc(Page, ComponentClasses);
		}
	}
}
