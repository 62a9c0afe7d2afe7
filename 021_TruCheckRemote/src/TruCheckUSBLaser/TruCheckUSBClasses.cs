/*
 * Provides helpers for a device link: default limits for a D/A converter, packing of strings and
 * bytes into buffers with a running checksum, conversion between calendar dates and Modified
 * Julian Dates, and a binary record format for stored file segments. The byte helpers read or
 * write at a caller-owned index through pointers, so successive calls continue where the last one
 * stopped and add to one shared checksum. WFSFatRecord writes its fields with BinaryWriter and
 * ends the record with a checksum. CreateFromMemory reads the same field order back and rejects a
 * record whose checksum does not match. The record's timestamp is a double, the same form that
 * JulianDate's methods return.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TruCheckRemote.TruCheckUSBLaser
{
	#region DA clasS

	/// <summary>
	/// The constructor gives every field a fixed default, so a new instance already holds a
	/// complete description.
	/// </summary>
	public class D2A_hardware
	{
		public int m_version;

		public double m_clock_freq_hz;
		public int m_resolution;
		public int m_memory_depth;

		public double m_output_gain;

		public double m_max_pos_peak_volts;
		public double m_max_neg_peak_volts;

		public double m_max_pos_dc_ofs_volts;
		public double m_max_neg_dc_ofs_volts;

		public D2A_hardware()
		{
			m_version = 0x00000100;
			m_clock_freq_hz = 1.000e+6;

			m_max_pos_peak_volts = 2.5;
			m_max_neg_peak_volts = 0.5;

			m_max_pos_dc_ofs_volts = 2;
			m_max_neg_dc_ofs_volts = -0;

			m_output_gain = 1.0;

			// 12 bits of resolution gives 2^12 = 4096 output levels.
			m_resolution = 12;
			m_memory_depth = 65536;

		}
	}
	#endregion

	#region BufrManip

    /// <summary>
    /// Each method advances *indx past the bytes it uses and adds every byte it reads or copies to
    /// *checksum, so the caller can chain calls over one buffer and check the sum at the end.
    /// </summary>
    class BufrManip 
	{
		public BufrManip()
		{
		}
        /// <summary>
        /// Writes each character as one byte and then a zero terminator, so Length + 1 bytes must
        /// be free from *indx. Example: "AB" at *indx 0 stores 65, 66, 0, leaves *indx at 3 and
        /// adds 131 to *checksum. Convert.ToByte throws OverflowException for a character above
        /// 255.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool mToBytes( string hStr_var, byte* pBytes, int* indx, int* checksum )
		{
			int indx0, indx1;
			bool bSuccess = false;
			indx0 = 0;
			indx1 = 1;
			// The indx1 countdown means the body runs at most once; the while only serves the null
			// checks.
			while( (pBytes != null) && (hStr_var != null) )
			{
				indx0 = 0;
				if( 0 < hStr_var.Length )
				{
					do
					{
						pBytes[*indx] = Convert.ToByte( hStr_var[indx0] );
						*checksum += pBytes[*indx];
						++(*indx);
						++indx0;

					} while( indx0 < hStr_var.Length );
				}
				pBytes[*indx] = 0;
				++(*indx);

				--indx1;
				if( 0 == indx1 )
				{
					break;
				}
			}

			// With a null pBytes nothing is written, and only an empty string then counts as
			// success.
			if( indx0 == hStr_var.Length )
			{
				bSuccess = true;
			}
			return bSuccess;
		}
        /// <summary>
        /// Reads exactly str_len bytes and appends them to str_val, which is extended, not
        /// replaced. No terminator is consumed, so after a string written by mToBytes its zero byte
        /// is still at *indx. Returns true when str_len is zero, false when it is negative.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool mFromBytes( byte[] hBytes, ref string str_val, int str_len, int* indx, int* checksum )
		{
			int indx0, indx1, base_var;
			bool bSuccess = false;
			base_var = 0;
			indx1 = 1;
			while( hBytes != null )
			{
				base_var = 0;
				if( 0 < str_len )
				{
					indx0 = str_len;
					base_var = str_len;
					do
					{
						*checksum += hBytes[*indx];
						byte tChar = hBytes[*indx];
						++(*indx);
						str_val += Convert.ToChar( tChar );

					} while( 0 < --indx0 );
				}
				--indx1;
				if( 0 == indx1 )
				{
					break;
				}
			}
			if( base_var == str_len )
			{
				bSuccess = true;
			}
			return bSuccess;
		}
        /// <summary>
        /// Copies one byte into *byte_val and advances *indx by one. When hBytes is null it changes
        /// nothing and returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool mFromBytes( byte[] hBytes, byte* byte_val, int* indx, int* checksum )
		{
			int indx0;
			bool bSuccess = false;
			indx0 = 1;
			while( hBytes != null )
			{
				*checksum += hBytes[*indx];
				*byte_val = hBytes[*indx];
				++(*indx);

				bSuccess = true;

				--indx0;
				if( 0 == indx0 )
				{
					break;
				}
			} 
			return bSuccess;
		}
        /// <summary>
        /// Same steps as the array overload. Pointer reads are not bounds-checked, so the caller
        /// must ensure str_len bytes are readable from *indx.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool mFromBytes( byte *pBytes, ref string str_val, int str_len, int* indx, int* checksum )
		{
			int indx0, indx1, base_var;
			bool bSuccess = false;
			base_var = 0;
			indx1 = 1;
			while( pBytes != null )
			{
				base_var = 0;
				if( 0 < str_len )
				{
					indx0 = str_len;
					base_var = str_len;
					do
					{
						*checksum += pBytes[*indx];
						byte tChar = pBytes[*indx];
						++(*indx);
						str_val += Convert.ToChar( tChar );

					} while( 0 < --indx0 );
				}
				--indx1;
				if( 0 == indx1 )
				{
					break;
				}
			}
			if( base_var == str_len )
			{
				bSuccess = true;
			}
			return bSuccess;
		}
	}


	#endregion BufrManip

	#region JulianDate class

    /// <summary>
    /// Converts between calendar dates and Modified Julian Dates (JD minus 2400000.5), switching
    /// between the Julian and Gregorian calendars in October 1582.
    /// </summary>
    public class JulianDate
    {
		public JulianDate()
		{
		}
		/// <summary>
		/// Returns Double.MaxValue for an out-of-range field. The ushort casts turn negative values
		/// into large ones, so -1 fails as 65535.
		/// </summary>
		public double mGetModJulianDate( short yr, short mo, short day, short hr, short min, short sec, short mSec, short uSec, short nSec )
		{
			if( ((ushort)mo)  > 12 )
			{
				return Double.MaxValue;
			}
			if( ((ushort)day)  > 31 )
			{
				return Double.MaxValue;
			}
			if( ((ushort)hr)  > 24 )
			{
				return Double.MaxValue;
			}
			if( ((ushort)min)  > 60 )
			{
				return Double.MaxValue;
			}
			
			if( ((ushort)sec)  > 60 )
			{
				return Double.MaxValue;
			}
			if( ((ushort)mSec)  > 999 )
			{
				return Double.MaxValue;
			}
			if( ((ushort)uSec)  > 999 )
			{
				return Double.MaxValue;
			}
			if( ((ushort)nSec)  > 999 )
			{
				return Double.MaxValue;
			}
			Double m = mo, y = yr, a = 0, b;
			// Day of the month plus the time as a fraction of a day; for example, day 1 at 12:00
			// gives 1.5.
			Double r = (Double)(hr/24.0 + day + min/1440.0 + sec/86400.0 + mSec/86400000.0 + uSec/86400000000.0 + nSec/86400000000000.0);

			// January and February count as months 13 and 14 of the previous year, which puts any
			// leap day at the end of the counted year.
			if( m==1 || m==2 )
			{
				y = y - 1;
				m = m + 12;
			}
			// b is the Gregorian correction 2 - a + a/4, where a is the century. For 2000-01-01, y
			// is 1999, a is 19 and b is -13.
			a = (Int16)((int)(y/100.0));
			b = (Int16)(int)(a*0.25) + (2-a);

			// b is zeroed for every date up to and including 15 Oct 1582.
			if( yr < 1582 || ( yr<=1582 && (mo<10 || (mo==10 && day<=15 )) ) )
			{ // pre-15Oct1582 Julian Calendar
				b = 0;
			}
			// For 2000-01-01 00:00 the terms are 428 + 2452653 + 1 - 13 - 1524.5, which gives JD
			// 2451544.5 and returns MJD 51544.
			return (Int16)(int)((m + 1)*30.6001) + (Int32)((y + 4716)*365.25) + r + b - 1524.5 - 2400000.5;

		}
		/// <summary>
		/// Same formula taken from a DateTime. Only fields down to milliseconds are used, and
		/// ts.Kind is never consulted.
		/// </summary>
		public Double mGetModJulianDate( DateTime ts )
		{
			Double day, sec;
			DateTime EOJ_PreGregUTC = new DateTime( 1582, 10, 4, 23, 59, 59 );
			DateTime BOJ_PostGregUTC = new DateTime( 1582, 10, 15, 0, 0, 0 );

			day = ts.Day;
			day = ts.Hour/24.0 + day;
			day = ts.Minute/1440.0 + day;
			day = ts.Second/86400.0 + day;
			day = ts.Millisecond/86400000.0 + day;
			Double m = ts.Month, y = ts.Year, a = 0, b;

			if( m==1 || m==2 )
			{
				y = y - 1;
				m = m + 12;
			}
			a = (int)(y/100.0);
			b = (int)(a*0.25) + (2-a);
			// Here the switch is exact: instants before 15 Oct 1582 00:00 use the Julian calendar.
			if( ts < BOJ_PostGregUTC )
			{ // pre-15Oct1582 Julian Calendar
				b = 0;
			}
			// Casting truncates toward zero, so (int)(14 * -30.6001) is -428 and subtracting it
			// adds 428, as in the other overload.
			return (Int32)((y + 4716)*365.25) - (Int32)((m + 1)*-30.6001) + day + b - 1524.5 - 2400000.5;
		}
        /// <summary>
        /// Writes each date part through the pointers even when those parts cannot form a DateTime;
        /// in that case the returned box holds 1 Jan 0001.
        /// </summary>
        public unsafe System.ValueType mGetCalendarDate( double MJD, int* Yr, int* Mo, int* Day, int* Hr, int* Min, int* Sec, int* mSec )
		{
			Double m = double.MaxValue, y = double.MaxValue, a = 0;
			int l;
			Double Temp1, frac_amt, JD, FractLongs, a1, a2, a3, dateSeconds, seconds, minutes
				, hours, m3, y3, dayOfMonth, msecs;
			int b, c, d4, yr, term;

			Double TempDays, TempHours, TempMins, TempSeconds, I3; 
			DateTime CalToDate = new DateTime(1, 1, 1, 0, 0, 0);

			// The extra 0.5 makes the integer part a day count that starts at midnight, so
			// frac_amt is the part of the day since midnight.
			JD = MJD + 2400000.5 + 0.5;
			b = (int)(JD);
			d4 = b;
			frac_amt = JD - d4;

			// Gregorian adoption
			if( d4 >= 2299161) 
			{
				l = (int)((d4 - 1867216.25) / 36524.25);
				d4 = d4 + l - l / 4 + 1;
			}
			else
			{
				d4 = d4;
			}

			c = d4 + 1524;
			y3 = (int)((c - 122.1) / 365.25);
			l = (int)(y3*365.25);
			m3 = (int)((c - l) / 30.6001);

			dayOfMonth = c - (int)(m3*30.6001) - l + frac_amt;
			// m3 values 14 and 15 map to January and February, which belong to the following year;
			// that is why those months subtract 4715.
			if (m3 < 14 )
			{
				m = m3 - 1;
			}
			if( m3 == 14 || m3 == 15) 
			{
				m = m3 - 13;
			}
			if (m > 2) 
			{
				y = y3 - 4716;
			}
			if (m == 1 || m==2) 
			{
				y = y3 - 4715;
			}
			TempDays = dayOfMonth;
			dayOfMonth = Math.Truncate( dayOfMonth );

			// Trace for MJD 51544.5: d4 becomes 2451558, c is 2453082, y3 is 6715 and m3 is 14.
			// That gives 2000-01-01 with 0.5 of a day left, which becomes 12 hours.
			dateSeconds = TempDays - dayOfMonth;
			TempHours = Math.Truncate( dateSeconds*24 );
			a3 = dateSeconds - TempHours/24;

			minutes = Math.Truncate( a3*1440 );
			a2 = a3 - minutes/1440;

			seconds = Math.Truncate( a2*86400 );
			msecs = Math.Truncate( (a2-seconds/86400.0)*86400*1000 );


			// convert from double to return type
			if( y >= 1 && y <= 9999 && m >= 1 && m <= 12 
				&& dayOfMonth >= 1 && dayOfMonth <= 31 && TempHours >= 0 && TempHours <= 23 &&
				minutes >= 0 && minutes <= 59 && seconds >= 0 && seconds <= 59)
			{
				// The DateTime leaves out msecs; milliseconds reach the caller only through *mSec.
				CalToDate = new DateTime( (int)y, (int)m, ((int)dayOfMonth), ((int)TempHours), ((int)minutes), ((int)seconds));
			}
			*Yr = (int)y;
			*Mo = (int)m;
			*Day = (int)dayOfMonth;
			*Hr = (int)TempHours;
			*Min = (int)minutes;
			*Sec = (int)seconds;
			*mSec = (int)msecs;

			return CalToDate; 
		}
	}


	#endregion JulinDate

	#region WFSFileInfo

	/// <summary>
	/// A plain data holder with no behaviour of its own.
	/// </summary>
	public class WFSFileInfo
	{
		public string m_hStrFileName;
		public string m_hStrFilePath;

		/// <summary>
		/// Typed as System.ValueType so it can hold a boxed struct, such as the DateTime that
		/// mGetCalendarDate returns.
		/// </summary>
		public System.ValueType m_hUTC_file_timestamp;

		public Int64 m_file_len;
		public int m_rmt_fs_addr;
		public int m_saved_segments;
		public Int64 m_file_checksum;

		public WFSFileInfo()
		{
		}
	}
	#endregion WFSFileInfo

	#region WFSFatRecord
    /// <summary>
    /// The address fields are stored in the serialized record. The m_NextFatRec-style references
    /// are in-memory links, and loading clears them.
    /// </summary>
    class WFSFatRecord
	{
		public byte m_FatRev;
		public string m_hStrFileName;
		public string m_hStrDirectory;
		public double m_UTC_JD_Mod;
		public int m_FileLength, 
			m_FileSegmentAddr, m_FileSegmentLen;
		public byte m_FileSegmentIndx, m_FileSegmentCount;
		public int m_NextFatRecAddr, m_PrevFatRecAddr
			, m_NextFileFatRecAddr, m_PrevFileFatRecAddr;
		public Int64 m_file_checksum;
		public int m_fat_checksum;

		public bool m_bDirty;
		public int m_FatAddr;
		public int m_FatByteCnt;
		public int m_FileBytesProcessed;

		public System.IO.FileInfo m_hFileDetail;

		/// <summary>
		/// Revision 1 uses the shared CRC32 instance. Any other revision sums the bytes, which
		/// yields 0 when count is zero or negative.
		/// </summary>
		public static int ComputeChecksum( byte[] memBytes, int offset, int count, byte rev )
		{
			int checksum = 0, i, j;
			switch( rev )
			{
			default: 
				{ 
					i = offset; 
					j = offset + count; 
					if( offset < j )
					{
						do
						{
							checksum += memBytes[i];
							++i;
						} while( i < j );
					}
					break;
				}
			case 1:
				checksum = crc32.ComputeInt32Hash(memBytes, offset, count);
				break;
			}
			return checksum;
		}
		public static WFSFatRecord CreateFromMemory( byte[] memBytes )
		{
			WFSFatRecord obj = new WFSFatRecord();

			System.IO.MemoryStream memStream = new System.IO.MemoryStream( memBytes );
			System.IO.BinaryReader reader = new System.IO.BinaryReader( memStream );
			int nbr_bytes;
			byte rev;
			rev = reader.ReadByte();
			obj.m_FatRev = rev;
			// A first byte other than 0 or 1 returns null. A buffer too short for the fields makes
			// BinaryReader throw EndOfStreamException.
			switch( rev )
			{
			default: 
				obj = null;
				break;
			case 0:
			case 1:
				{
					obj.m_hStrFileName = reader.ReadString();
					obj.m_hStrDirectory = reader.ReadString();

					obj.m_UTC_JD_Mod = reader.ReadDouble();

					obj.m_FileLength = reader.ReadInt32();
					obj.m_FileSegmentAddr = reader.ReadInt32();
					obj.m_FileSegmentLen = reader.ReadInt32();

					obj.m_FileSegmentIndx = reader.ReadByte();
					obj.m_FileSegmentCount = reader.ReadByte();

					obj.m_NextFatRecAddr = reader.ReadInt32();
					obj.m_PrevFatRecAddr = reader.ReadInt32();
					obj.m_NextFileFatRecAddr = reader.ReadInt32();
					obj.m_PrevFileFatRecAddr = reader.ReadInt32();

					obj.m_file_checksum = reader.ReadInt64();
					obj.m_fat_checksum = reader.ReadInt32();

					obj.m_NextFatRec = null;
					obj.m_PrevFatRec = null;
					obj.m_NextFileFatRec = null;
					obj.m_PrevFileFatRec = null;

					// recompute checksum
					nbr_bytes = obj.ComputeSizeInBytes() - 4; // don't include checksum bytes
					// The size is recomputed from the strings just read, so the check covers the
					// same span that GetBytes sealed.
					if( ComputeChecksum( memBytes, 0, nbr_bytes, obj.m_FatRev ) == obj.m_fat_checksum )
					{
						// A valid revision 0 record is upgraded in memory: its revision becomes 1
						// and its checksum becomes the CRC over the same bytes.
						if( obj.m_FatRev == 0 )
						{
							obj.m_FatRev = 1;
							int checksum;
							checksum = crc32.ComputeInt32Hash( memBytes, 0, nbr_bytes );
						   obj.m_fat_checksum = checksum;
						}
					}
					else
					{
						obj = null;
					}
				}
				break;
			}
			return obj;
		}

		public WFSFatRecord 
			  m_NextFatRec, 
			  m_PrevFatRec, 
			  m_NextFileFatRec, 
			  m_PrevFileFatRec;

		/// <summary>
		/// Shared by all records and used only for revision 1 checksums.
		/// </summary>
		private static CRC32 crc32 = new CRC32();
		/// <summary>
		/// New records are revision 1, so GetBytes seals them with the CRC.
		/// </summary>
		public WFSFatRecord()
		{
			this.m_FatRev = 1;
			this.m_fat_checksum = 0;
			this.m_file_checksum = 0;
		}

		/// <summary>
		/// For revisions above 1 this returns the previous count unchanged.
		/// </summary>
		public int ComputeSizeInBytes()
		{
			if( m_FatRev <= 1 )
			{
				m_FatByteCnt = 1;
				// Each string counts its UTF-8 bytes plus the 7-bit encoded length prefix that
				// BinaryWriter writes before it.
				m_FatByteCnt += WrittenStringSize( this.m_hStrFileName );
				// 50 = double 8 + three ints 12 + two bytes 2 + four link ints 16 +
				// file checksum 8 + FAT checksum 4. With name "a.txt" and directory "d" that is 1
				// + 6 + 2 + 50 = 59 bytes.
				m_FatByteCnt += WrittenStringSize( this.m_hStrDirectory ) + 50;
			}
			return m_FatByteCnt;
		}

		/// <summary>
		/// A 127-byte string takes 128 bytes and a 128-byte string takes 130, because each 7 bits
		/// of length needs one prefix byte; even an empty string needs one.
		/// </summary>
		private static int WrittenStringSize( string s )
		{
			int n = System.Text.Encoding.UTF8.GetByteCount( s );
			int len = n;
			do
			{
				++n;
				len >>= 7;
			} while( len != 0 );
			return n;
		}

		/// <summary>
		/// Writes the fields in the order CreateFromMemory reads them, then stores the checksum of
		/// every byte before the last four in m_fat_checksum and appends it. The capacity is preset
		/// to the computed size, so GetBuffer returns exactly the record as long as that size
		/// matches what was written.
		/// </summary>
		public byte[] GetBytes()
        {
            System.IO.MemoryStream memStream;
            System.IO.BinaryWriter writer;
			int checksum;

			int size_var = ComputeSizeInBytes();
            memStream = new System.IO.MemoryStream( size_var );
            writer = new System.IO.BinaryWriter( memStream );

			writer.Write( this.m_FatRev );
			writer.Write( this.m_hStrFileName );
			writer.Write( this.m_hStrDirectory );

			writer.Write( this.m_UTC_JD_Mod );

			writer.Write( this.m_FileLength );
			writer.Write( this.m_FileSegmentAddr );
			writer.Write( this.m_FileSegmentLen );

			writer.Write( this.m_FileSegmentIndx );
			writer.Write( this.m_FileSegmentCount );

			writer.Write( this.m_NextFatRecAddr );
			writer.Write( this.m_PrevFatRecAddr );
			writer.Write( this.m_NextFileFatRecAddr );
			writer.Write( this.m_PrevFileFatRecAddr );

			writer.Write( this.m_file_checksum );
			// GetBuffer is read partway through writing; at this point every byte except the
			// trailing checksum is already in it.
			checksum = ComputeChecksum( memStream.GetBuffer(), 0, size_var - 4, this.m_FatRev );
			this.m_fat_checksum = checksum;
			writer.Write( checksum );
            return memStream.GetBuffer();
        }
	}

	#endregion WFSFatRecord
	#region WFSMemoryMap
	/// <summary>
	/// Pairs a record with an address and a byte count; it holds no logic.
	/// </summary>
	class WFSMemoryMap
	{
		public WFSFatRecord m_hFatRec;

		public int mMemAddrLoc;
		public int mMemConsumed;
	}
	#endregion WFSMemoryMap
}
