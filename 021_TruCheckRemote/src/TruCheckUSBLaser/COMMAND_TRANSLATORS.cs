/*
 * Keeps an in-memory image of a small remote file system's allocation table. The image has two
 * parts: a list of WFSFatRecord entries in table order, and an address-ordered map of where each
 * record's table entry and file data sit. Opening and deleting look up a record by its bare file
 * name, after making sure the links that mPrepFatLinks derives from list order are current. Those
 * links join neighbouring records and the first records of consecutive files. Deleting cuts a
 * file's chain out of the list, relinks what is left and rebuilds the storage map. Logical table
 * addresses convert to and from a device number and byte offset across up to four devices.
 */
namespace TruCheckRemote.TruCheckUSBLaser
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.IO;

    internal class LzrRmtFS : IDisposable
    {
        /// <summary>
        /// True once mPrepFatLinks has run. Only the constructor and mFatImageReset clear it, and
        /// mOpenFileRd relinks only while it is false.
        /// </summary>
        private bool m_bFatLinksCurrent;
        private long m_RdBkCheckSum;
        /// <summary>
        /// Remote table address where the next transfer for the pending record begins. mOpenFileRd
        /// sets it to the record's data segment start, or to the 0x7fffffff sentinel when nothing
        /// matched; m_PendingDiskFilePos is the matching local offset and restarts at 0.
        /// </summary>
        private int m_PendingRmtFileSysAddr;
        /// <summary>
        /// Device geometry used by mGetPhyLoc: bytes per device, first device id, device count, and
        /// the offset of the first table entry on the first device. mFatImageReset leaves these at
        /// their initializer values.
        /// </summary>
        private int m_DevCapacityBytes = 0x8000;
        private int m_PendingDiskFilePos;
        private byte m_FirstDevFirstEntry = 1;
        private byte m_MaxDevCount = 4;
        private short m_FirstFatEntryAddr = 0x1000;
        public bool m_bInit;
        /// <summary>
        /// Table records in table order. List position, not a stored field, decides the neighbour
        /// and file links that mPrepFatLinks writes into each record.
        /// </summary>
        private System.Collections.ArrayList m_hRmtFileSysFat;
        /// <summary>
        /// WFSMemoryMap entries kept ordered by start address by mSeqMemMapFat. It is null until
        /// first use and is discarded and rebuilt whenever a file is purged.
        /// </summary>
        private System.Collections.ArrayList m_hStorageMediumMap;
        /// <summary>
        /// Record opened by mOpenFileRd; m_hPendingFat is the record the next transfer concerns,
        /// and mPurgeFile moves it to the table head.
        /// </summary>
        private WFSFatRecord m_hOpenFatRec;
        private WFSFatRecord m_hPendingFat;

        public LzrRmtFS()
        {
            this.m_hStorageMediumMap = null;
            this.m_hRmtFileSysFat = null;
            this.m_hOpenFatRec = null;
            this.m_hPendingFat = null;
            this.m_PendingRmtFileSysAddr = 0;
            this.m_PendingDiskFilePos = 0;
            this.m_RdBkCheckSum = 0L;
            this.m_bInit = false;
            this.m_bFatLinksCurrent = false;
        }

        /// <summary>
        /// Empties and drops both lists and returns every state field except the geometry to its
        /// constructed value, so a new table image can be loaded from scratch.
        /// </summary>
        public void mFatImageReset()
        {
            System.Collections.ArrayList list = this.m_hRmtFileSysFat;
            if (list != null)
            {
                list.Clear();
            }
            list = this.m_hStorageMediumMap;
            if (list != null)
            {
                list.Clear();
            }
            this.m_hRmtFileSysFat = null;
            this.m_hStorageMediumMap = null;
            this.m_bInit = false;
            this.m_hOpenFatRec = null;
            this.m_hPendingFat = null;
            this.m_PendingRmtFileSysAddr = 0;
            this.m_PendingDiskFilePos = 0;
            this.m_RdBkCheckSum = 0L;
            this.m_bFatLinksCurrent = false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool mOpenFileRd(string hStrFilePath)
        {
            System.IO.FileInfo hOther;
            WFSFatRecord record = null;
            bool flag = false;
            hOther = new System.IO.FileInfo(hStrFilePath);
            this.m_RdBkCheckSum = 0L;
            if (this.m_hRmtFileSysFat != null)
            {
                if (!this.m_bFatLinksCurrent)
                {
                    this.mPrepFatLinks(false);
                }
                this.m_hOpenFatRec = null;
                for (int num = 0; num < this.m_hRmtFileSysFat.Count; num++)
                {
                    WFSFatRecord candidate = (WFSFatRecord)this.m_hRmtFileSysFat[num];
                    // Only FileInfo.Name is compared, so the directory part of the path is
                    // ignored; dir1\log.txt and dir2\log.txt both match a record named log.txt.
                    if (candidate.m_hStrFileName == hOther.Name)
                    {
                        record = candidate;
                        break;
                    }
                }
            }
            if (record != null)
            {
                this.m_hOpenFatRec = record;
                this.m_hPendingFat = record;
                this.m_PendingRmtFileSysAddr = record.m_FileSegmentAddr;
                this.m_PendingDiskFilePos = 0;
                record.m_hFileDetail = hOther;
                this.m_hOpenFatRec.m_FileBytesProcessed = 0;
                flag = true;
            }
            else
            {
                this.m_hOpenFatRec = null;
                this.m_hPendingFat = null;
                // 0x7fffffff is the sentinel this class uses for every unset address and link
                // target.
                this.m_PendingRmtFileSysAddr = 0x7fffffff;
                this.m_PendingDiskFilePos = 0;
            }
            return flag;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool mDeleteFile(string hStrFilePath)
        {
            System.IO.FileInfo hOther = new System.IO.FileInfo(hStrFilePath);
            bool flag = false;
            if (this.m_hRmtFileSysFat != null)
            {
                this.mPrepFatLinks(true);
                for (int num = 0; num < this.m_hRmtFileSysFat.Count; num++)
                {
                    WFSFatRecord record = (WFSFatRecord)this.m_hRmtFileSysFat[num];
                    if (record.m_hStrFileName == hOther.Name)
                    {
                        flag = this.mPurgeFile(record);
                        break;
                    }
                }
            }
            return flag;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool mGetPhyLoc(int logicalAddr, byte* DevId, int* DevByteAddr, int* DevBytesAvail)
        {
            byte num = 0;
            while (num < this.m_MaxDevCount)
            {
                *DevId = (byte)(this.m_FirstDevFirstEntry + num);
                int num4 = this.m_DevCapacityBytes;
                // For later devices this is the first logical address the device holds; for num 2
                // it is 2*32768 - 4096 = 61440, and the range ends at 94207.
                int num2 = (num * num4) - this.m_FirstFatEntryAddr;
                int num3 = (num2 + num4) - 1;
                *DevByteAddr = logicalAddr - num2;
                // The first device is special-cased: its logical range starts at 0 and the offset
                // is shifted up by m_FirstFatEntryAddr instead of down.
                if (num == 0)
                {
                    *DevId = this.m_FirstDevFirstEntry;
                    num2 = 0;
                    num3 = -1 - this.m_FirstFatEntryAddr + this.m_DevCapacityBytes;
                    *DevByteAddr = logicalAddr + this.m_FirstFatEntryAddr;
                }
                if ((logicalAddr >= num2) && (logicalAddr <= num3))
                {
                    *DevBytesAvail = (num3 - logicalAddr) + 1;
                    return true;
                }
                num = (byte)(num + 1);
            }
            *DevId = 0xff;
            *DevByteAddr = 0x7fffffff;
            *DevBytesAvail = 0;
            // Reached for negative addresses or ones past the last device, after the outputs have
            // been set to 0xff, the sentinel and zero bytes.
            return false;
        }

        /// <summary>
        /// Inverse of mGetPhyLoc with the default geometry: device 1 byte 4096 gives 0, and device
        /// 2 byte 0 gives 28672. Only device ids 1 to 4 are accepted; any other id returns -1, and
        /// the offset is used as given.
        /// </summary>
        private int mCalcRmtFileSysAddr(byte DevId, int DevByteAddr)
        {
            if ((DevId >= 1) && (DevId <= 4))
            {
                return (((this.m_DevCapacityBytes * (DevId - 1)) - this.m_FirstFatEntryAddr) + DevByteAddr);
            }
            return -1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool mSeqMemMapFat(WFSFatRecord hFatRec, [MarshalAs(UnmanagedType.U1)] bool bMapFat)
        {
            bool flag = false;
            if (hFatRec != null)
            {
                if (this.m_hStorageMediumMap == null)
                {
                    this.m_hStorageMediumMap = new System.Collections.ArrayList();
                }
                if (hFatRec.m_FatByteCnt == 0)
                {
                    hFatRec.ComputeSizeInBytes();
                }
                WFSMemoryMap obj2 = new WFSMemoryMap {
                    m_hFatRec = hFatRec
                };
                if (bMapFat)
                {
                    obj2.mMemAddrLoc = hFatRec.m_FatAddr;
                    obj2.mMemConsumed = hFatRec.m_FatByteCnt;
                }
                else
                {
                    obj2.mMemAddrLoc = hFatRec.m_FileSegmentAddr;
                    int m_FileSegmentLen = hFatRec.m_FileSegmentLen;
                    obj2.mMemConsumed = m_FileSegmentLen;
                    // A record with no data segment adds nothing to the map, yet still counts as
                    // success.
                    if (m_FileSegmentLen == 0)
                    {
                        return true;
                    }
                }
                if (this.m_hStorageMediumMap.Count == 0)
                {
                    this.m_hStorageMediumMap.Add(obj2);
                    flag = true;
                    return flag;
                }
                if (this.m_hStorageMediumMap.Count == 1)
                {
                    if (((WFSMemoryMap)this.m_hStorageMediumMap[0]).mMemAddrLoc <= obj2.mMemAddrLoc)
                    {
                        this.m_hStorageMediumMap.Add(obj2);
                        flag = true;
                        return flag;
                    }
                    this.m_hStorageMediumMap.Insert(0, obj2);
                    flag = true;
                    return flag;
                }
                // With two or more entries, the new one goes into the first gap strictly between
                // two neighbouring addresses, otherwise at the end.
                int num = 1;
                while (num < this.m_hStorageMediumMap.Count)
                {
                    if (((obj2.mMemAddrLoc > ((WFSMemoryMap)this.m_hStorageMediumMap[num - 1]).mMemAddrLoc) && (obj2.mMemAddrLoc < ((WFSMemoryMap)this.m_hStorageMediumMap[num]).mMemAddrLoc)))
                    {
                        this.m_hStorageMediumMap.Insert(num, obj2);
                        flag = true;
                        return flag;
                    }
                    num++;
                }
                this.m_hStorageMediumMap.Add(obj2);
                flag = true;
            }
            return flag;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool mPurgeFile(WFSFatRecord hFatRecRoot)
        {
            WFSFatRecord record;
            WFSFatRecord record4;
            WFSFatRecord record5;
            WFSFatRecord record9;
            int num;
            int num2 = 0x7d000;
            bool flag = false;
            if (hFatRecRoot != null)
            {
                System.Collections.ArrayList list = this.m_hRmtFileSysFat;
                if ((list != null) && (list.Count != 0))
                {
                    // The pending record is reset to the head of the table as it stands before any
                    // removal.
                    this.m_hPendingFat = (WFSFatRecord)this.m_hRmtFileSysFat[0];
                    record4 = hFatRecRoot.m_NextFileFatRec;
                    record5 = hFatRecRoot.m_PrevFileFatRec;
                    record = hFatRecRoot;
                    while (!object.ReferenceEquals(record, record4))
                    {
                        int num3 = num2;
                        num2--;
                        if (num3 == 0)
                        {
                            break;
                        }
                        // The next link is read before Remove because the walk follows record
                        // links, not list indexes.
                        record9 = record.m_NextFatRec;
                        this.m_hRmtFileSysFat.Remove(record);
                        record = record9;
                        if (record9 == null)
                        {
                            break;
                        }
                    }
                    // The purged file had no file before or after it. A blank record with empty
                    // names and every link at the sentinel is put at index 0 and made the pending
                    // record.
                    if ((record5 == null) && (record4 == null))
                    {
                        record = new WFSFatRecord();
                        this.m_hRmtFileSysFat.Insert(0, record);
                        record.m_bDirty = true;
                        record.m_hStrFileName = "";
                        record.m_hStrDirectory = "";
                        record.m_NextFileFatRec = null;
                        record.m_NextFatRec = null;
                        record.m_NextFileFatRecAddr = 0x7fffffff;
                        record.m_NextFatRecAddr = 0x7fffffff;
                        record.m_PrevFileFatRec = null;
                        record.m_PrevFatRec = null;
                        record.m_PrevFileFatRecAddr = 0x7fffffff;
                        record.m_PrevFatRecAddr = 0x7fffffff;
                        this.m_hPendingFat = record;
                    }
                    else if ((record4 != null) && (hFatRecRoot.m_FatAddr == 0))
                    {
                        record = new WFSFatRecord();
                        this.m_hRmtFileSysFat.Insert(0, record);
                        record.m_bDirty = true;
                        record.m_hStrFileName = "";
                        record.m_hStrDirectory = "";
                        record.m_NextFileFatRec = record4;
                        record.m_NextFatRec = record4;
                        int m_FatAddr = record4.m_FatAddr;
                        record.m_NextFileFatRecAddr = m_FatAddr;
                        record.m_NextFatRecAddr = m_FatAddr;
                        record4.m_PrevFileFatRec = record;
                        record4.m_PrevFatRec = record;
                        int num5 = record.m_FatAddr;
                        record4.m_PrevFileFatRecAddr = num5;
                        record4.m_PrevFatRecAddr = num5;
                        record.ComputeSizeInBytes();
                    }
                    // Relinking runs after all removals and insertions, so every remaining
                    // neighbour address is recomputed from list order and changed records are
                    // flagged dirty.
                    this.mPrepFatLinks(true);
                    flag = true;
                    // The map is rebuilt from scratch: each record adds its table entry, then its
                    // data segment unless that is empty.
                    this.m_hStorageMediumMap = null;
                    list = this.m_hRmtFileSysFat;
                    if ((list != null) && (list.Count != 0))
                    {
                        num = 0;
                        if (0 < this.m_hRmtFileSysFat.Count)
                        {
                            do
                            {
                                record = (WFSFatRecord)this.m_hRmtFileSysFat[num];
                                this.mSeqMemMapFat(record, true);
                                this.mSeqMemMapFat(record, false);
                                num++;
                            }
                            while (num < this.m_hRmtFileSysFat.Count);
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Builds a new dirty record for a local file but does not add it to the table. The record
        /// holds the bare name, directory, creation time as a modified Julian date, length and a
        /// byte-sum checksum. All addresses and links are at the sentinel, and the segment fields
        /// are zero. Returns null for a null or empty path or a missing file. It also returns null,
        /// after showing a warning box, when the record's computed size exceeds 0x100 bytes.
        /// </summary>
        private WFSFatRecord mEstFatEntry(string hStrFilePath)
        {
            string name;
            if ((hStrFilePath != null) && (hStrFilePath.Length != 0))
            {
                WFSFatRecord record = null;
                System.IO.FileInfo path = new System.IO.FileInfo(hStrFilePath);
                if (!path.Exists)
                {
                    return record;
                }
                record = new WFSFatRecord {
                    m_FatRev = 1,
                    m_hFileDetail = path,
                    m_hStrFileName = path.Name
                };
                if (path.DirectoryName != null)
                {
                    name = path.DirectoryName;
                }
                else
                {
                    name = "";
                }
                record.m_hStrDirectory = name;
                System.DateTime creationTimeUtc = path.CreationTimeUtc;
                JulianDate local1 = new JulianDate();
                record.m_UTC_JD_Mod = local1.mGetModJulianDate(creationTimeUtc);
                record.m_FileLength = (int) path.Length;
                record.m_FileSegmentAddr = 0;
                record.m_FileSegmentLen = 0;
                record.m_FileSegmentCount = 0;
                record.m_FileSegmentIndx = 0;
                record.m_NextFatRecAddr = 0x7fffffff;
                record.m_PrevFatRecAddr = 0x7fffffff;
                record.m_NextFileFatRecAddr = 0x7fffffff;
                record.m_PrevFileFatRecAddr = 0x7fffffff;
                record.m_file_checksum = 0L;
                record.m_fat_checksum = 0;
                record.m_bDirty = true;
                record.m_FatAddr = 0x7fffffff;
                record.m_FatByteCnt = 0;
                record.m_NextFatRec = null;
                record.m_PrevFatRec = null;
                record.m_NextFileFatRec = null;
                record.m_PrevFileFatRec = null;
                record.m_FileBytesProcessed = 0;
                // The size check runs before the file is opened, so an overlong name or directory
                // costs no read.
                if (record.ComputeSizeInBytes() > 0x100)
                {
                    System.Windows.Forms.MessageBox.Show("Directory location or file name lengths exceed the remote file system tracking capacity - Write Aborted", "Remote Write Overflow", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    record = null;
                    return record;
                }
                System.IO.FileStream stream = record.m_hFileDetail.OpenRead();
                int num;
                // The checksum is the plain sum of every byte, read 512 bytes at a time. The loop
                // stops on the first read shorter than 512; a 1300-byte file is read as 512, 512
                // and 276, and a 1024-byte file ends with a read of 0.
                do
                {
                    byte[] buffer = new byte[0x200];
                    num = stream.Read(buffer, 0, 0x200);
                    int num2 = 0;
                    if (0 < num)
                    {
                        do
                        {
                            record.m_file_checksum = buffer[num2] + record.m_file_checksum;
                            num2++;
                        }
                        while (num2 < num);
                    }
                }
                while (num == 0x200);
                stream.Close();
                record.ComputeSizeInBytes();
                return record;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds every record's object links and stored table addresses from list order, in two
        /// passes. When bMarkDirty is true, changing a stored address sets a dirty flag; with
        /// false, addresses are updated without flagging. m_bFatLinksCurrent is set even when the
        /// table is null or empty.
        /// </summary>
        private void mPrepFatLinks([MarshalAs(UnmanagedType.U1)] bool bMarkDirty)
        {
            WFSFatRecord record;
            WFSFatRecord record2;
            WFSFatRecord record4;
            WFSFatRecord record5;
            WFSFatRecord record6;
            WFSFatRecord record7;
            WFSFatRecord record8;
            int num;
            int num2;
            int num3;
            int num4;
            int num5;
            int num6;
            int num8;
            int num9;
            int num12;
            System.Collections.ArrayList list = this.m_hRmtFileSysFat;
            if ((list != null) && (list.Count != 0))
            {
                num = 0;
                if (0 < this.m_hRmtFileSysFat.Count)
                {
                    // Pass one points each record's previous and next links at its list neighbours
                    // and stores their m_FatAddr. The first record's previous side and the last
                    // record's next side get null and the sentinel.
                    do
                    {
                        record6 = null;
                        if (num > 0)
                        {
                            record6 = (WFSFatRecord)this.m_hRmtFileSysFat[num - 1];
                        }
                        record = (WFSFatRecord)this.m_hRmtFileSysFat[num];
                        record8 = null;
                        if (this.m_hRmtFileSysFat.Count > (num + 1))
                        {
                            record8 = (WFSFatRecord)this.m_hRmtFileSysFat[num + 1];
                        }
                        if (record6 != null)
                        {
                            record6.m_NextFatRec = record;
                            num6 = record.m_FatAddr;
                            if (record6.m_NextFatRecAddr != num6)
                            {
                                record6.m_NextFatRecAddr = num6;
                                if (bMarkDirty)
                                {
                                    record6.m_bDirty = true;
                                }
                            }
                            record.m_PrevFatRec = record6;
                            num5 = record6.m_FatAddr;
                            if (record.m_PrevFatRecAddr != num5)
                            {
                                record.m_PrevFatRecAddr = num5;
                                if (bMarkDirty)
                                {
                                    record6.m_bDirty = true;
                                }
                            }
                        }
                        else
                        {
                            record.m_PrevFatRec = null;
                            if (record.m_PrevFatRecAddr != 0x7fffffff)
                            {
                                record.m_PrevFatRecAddr = 0x7fffffff;
                                if (bMarkDirty)
                                {
                                    record.m_bDirty = true;
                                }
                            }
                        }
                        if (record8 != null)
                        {
                            record.m_NextFatRec = record8;
                            num4 = record8.m_FatAddr;
                            if (record.m_NextFatRecAddr != num4)
                            {
                                record.m_NextFatRecAddr = num4;
                                if (bMarkDirty)
                                {
                                    record.m_bDirty = true;
                                }
                            }
                            record8.m_PrevFatRec = record;
                            num3 = record.m_FatAddr;
                            if (record8.m_PrevFatRecAddr != num3)
                            {
                                record8.m_PrevFatRecAddr = num3;
                                if (bMarkDirty)
                                {
                                    record8.m_bDirty = true;
                                }
                            }
                        }
                        else
                        {
                            record.m_NextFatRec = null;
                            if (record.m_NextFatRecAddr != 0x7fffffff)
                            {
                                record.m_NextFatRecAddr = 0x7fffffff;
                                if (bMarkDirty)
                                {
                                    record.m_bDirty = true;
                                }
                            }
                        }
                        num++;
                    }
                    while (num < this.m_hRmtFileSysFat.Count);
                }
                record5 = null;
                record4 = null;
                record7 = null;
                num2 = 0;
                if (0 < this.m_hRmtFileSysFat.Count)
                {
                    do
                    {
                        record2 = (WFSFatRecord)this.m_hRmtFileSysFat[num2];
                        // Pass two starts a file at index 0 or at any record with segment index 1
                        // and a non-empty name. At each start, the previous start becomes the
                        // prior-file link and the next start is searched for below. Every record
                        // up to the next start copies the same two links. For [A1 'a' seg 1, A2
                        // seg 2, B1 'b' seg 1], A1 and A2 get prior null and next B1, while B1
                        // gets prior A1 and next null.
                        if ((num2 == 0) || ((record2.m_FileSegmentIndx == 1) && (record2.m_hStrFileName.Length != 0)))
                        {
                            record5 = (ReferenceEquals(record2, record4)) ? null : record4;
                            record4 = record2;
                            record7 = null;
                            record = null;
                            num9 = this.m_hRmtFileSysFat.IndexOf(record2);
                            if (((num9 > -1) && (this.m_hRmtFileSysFat.Count > (num9 + 1))))
                            {
                                record = (WFSFatRecord)this.m_hRmtFileSysFat[num9 + 1];
                            }
                            // The search for the next start begins at the following list entry and
                            // then follows the m_NextFatRec links set in pass one.
                            while (record != null)
                            {
                                if (((record.m_FileSegmentIndx == 1) && (record.m_hStrFileName.Length != 0)))
                                {
                                    record7 = record;
                                    break;
                                }
                                record = record.m_NextFatRec;
                            }
                        }
                        record2.m_PrevFileFatRec = record5;
                        if (record5 != null)
                        {
                            num8 = record5.m_FatAddr;
                        }
                        else
                        {
                            num8 = 0x7fffffff;
                        }
                        if (record2.m_PrevFileFatRecAddr != num8)
                        {
                            record2.m_PrevFileFatRecAddr = num8;
                            if (bMarkDirty)
                            {
                                record2.m_bDirty = true;
                            }
                        }
                        record2.m_NextFileFatRec = record7;
                        if (record7 != null)
                        {
                            num12 = record7.m_FatAddr;
                        }
                        else
                        {
                            num12 = 0x7fffffff;
                        }
                        if (record2.m_NextFileFatRecAddr != num12)
                        {
                            record2.m_NextFileFatRecAddr = num12;
                            if (bMarkDirty)
                            {
                                record2.m_bDirty = true;
                            }
                        }
                        num2++;
                    }
                    while (num2 < this.m_hRmtFileSysFat.Count);
                }
            }
            this.m_bFatLinksCurrent = true;
        }
        /// <summary>
        /// Releases nothing; Dispose() only calls this and suppresses finalization.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
