/*
 * Talks to a USB HID device over a 65-byte packet protocol, sending commands for trigger status,
 * lights, laser, authentication and file transfer to and from the device's storage. InitIO finds
 * the device and opens an overlapped handle wrapped in a FileStream, and every later exchange goes
 * through Write and Read on that stream. All packet work uses the one shared packetBuffer under
 * the static threadSyncObject lock, so a poll, a light change and a file transfer never interleave
 * their packets. File transfers run on worker threads while the caller blocks on a progress dialog
 * or a Join, and WndProc re-acquires or closes the handle as the device arrives or leaves.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32.SafeHandles;

namespace TruCheckRemote.TruCheckUSBCamera
{
	public partial class PicIO : UsbIO
	{
		/// <summary>
		/// Static, so it serialises packet traffic across all PicIO instances, not just this one.
		/// </summary>
		private static object threadSyncObject = new object();
		/// <summary>
		/// Static and shared: its Maximum and StepSize are reset before each transfer, and the
		/// worker threads step it and close it.
		/// </summary>
		private static FrmStatus frmStatus = new FrmStatus("");

		private bool inAsyncRead;
		private bool isMACVerified;
		//PIC IO specific stuff...
		private bool deviceAttached;
		private bool handleAcquired;
		/// <summary>
		/// Set for the whole of a file batch so that TriggerButtonState stops polling the device
		/// until the batch ends.
		/// </summary>
		private bool processingFileIO;
		private long fileLength;
		private unsafe void* rwHandle;
		private string fileName;
		private string workingDir;
		private string deviceDesc;
		private byte[] packetBuffer;
		private byte[] asyncPacketBuffer;
		private uint errorStatus;
		private FileStream deviceRWStream;
		private ManualResetEvent asyncReadCompleteEvent;

		private delegate void DataReceivedHandler(byte[] dataPacket);
		private event DataReceivedHandler DataReceived;

		public override bool InitIO()
		{
			deviceDesc = "VID_04D8&PID_FED8";
			deviceAttached = FindDevice();
			// The handle is only attempted after FindDevice has set deviceAttached; the return
			// value reports the handle, not the device search.
			bool tmp = AcquireRWHandle();
			InitClass();
			return tmp;
		}

		public override bool TriggerButtonState(short port)
		{
			bool returnVal = false;
			if (deviceAttached && isMACVerified && !processingFileIO)
			{
				// TryEnter rather than Enter, so a poll during a transfer or light change returns
				// false at once instead of blocking the timer tick.
				if (Monitor.TryEnter(threadSyncObject))
				{
					packetBuffer[0] = 0;
					packetBuffer[1] = (byte)HIDCommands.hwStat;
					Write(packetBuffer);
					Read(packetBuffer);
					// A zero in byte 2 of the reply is read as the button being pressed.
					returnVal = (packetBuffer[2] == 0);
					Monitor.Exit(threadSyncObject);
				}
			}
			return returnVal;
		}

		public unsafe bool LoadAuthenticationCode(byte* code)
		{
			Monitor.Enter(threadSyncObject);
			
			packetBuffer[0] = 0;
			packetBuffer[1] = (byte)HIDCommands.ms;
			int i = 2;
			// Offsetting the pointer back by 2 lets the same index address both arrays: i = 2..9
			// copies code[0..7] into packetBuffer[2..9].
			code -= 2;
			for (uint l = 8; l > 0; l--)
			{
				packetBuffer[i] = *(code + i);
				i++;
			}

			Write(packetBuffer);
			Read(packetBuffer);

			Monitor.Exit(threadSyncObject);

			// Success is bit 7 of byte 4 in the reply; for example a reply byte of 0x81 gives
			// true.
			return ((packetBuffer[4] & 0x80) == 0x80);
		}

		public override void WriteFilesToMemory(string wDir, string[] files)
		{
			//initialize our status bar form.
			frmStatus.StepSize = 62;
			frmStatus.Message = "Updating settings on the Remote";
			workingDir = wDir;
			processingFileIO = true;
			Thread thread;
			for (int i = 0; i < files.Length; i++)
			{
				string curFile = files[i];
				// Files missing under workingDir are skipped without a message.
				FileInfo tmpFileInfo = new FileInfo(workingDir + curFile);
				if (tmpFileInfo.Exists)
				{
					fileName = curFile;
					tmpFileInfo = new FileInfo(workingDir + curFile);
					fileLength = tmpFileInfo.Length;
					frmStatus.Maximum = (int)fileLength;
					thread = new Thread(WriteFileToSDCardThreadStart);
					thread.Name = "PicIO::WriteFilesToMemory";
					thread.Priority = ThreadPriority.Highest;
					thread.Start();
					if (showProgress && !frmStatus.IsDisposed)
					{
						// When the dialog is shown, the worker's CloseDialog call is what releases
						// this thread; otherwise Join waits, so files are always sent one after
						// another.
						frmStatus.ShowAsDialog(); //this blocks the current thread right here.
					}
					else
					{
						thread.Join();
					}
				}
			}
			processingFileIO = false;
		}

		public override void ReadFilesFromMemory(string wDir, string[] files)
		{
			//initialize our status bar form.
			frmStatus.StepSize = 62;
			frmStatus.Message = "Updating settings from the Remote";
			workingDir = wDir;
			processingFileIO = true;
			Thread thread;
			for (int i = 0; i < files.Length; i++)
			{
				string curFile = files[i];
				// The existence check uses curFile as given, while the received data is written to
				// workingDir plus the name.
				FileInfo tmpFileInfo = new FileInfo(curFile);
				if (tmpFileInfo.Exists)
				{
					tmpFileInfo = new FileInfo(curFile);
					fileLength = tmpFileInfo.Length;
				}
				else
				{
					// fileLength feeds only the progress maximum on this path, so this figure just
					// sizes the bar when no local copy exists.
					fileLength = 460000;
				}
				fileName = curFile;
				frmStatus.Maximum = (int)fileLength;
				thread = new Thread(ReadFileFromSDCardThreadStart);
				thread.Name = "PicIO::ReadFilesFromMemory";
				thread.Priority = ThreadPriority.Highest;
				thread.Start();
				if (showProgress && !frmStatus.IsDisposed)
				{
					frmStatus.ShowAsDialog(); //this blocks the current thread right here.
				}
				else
				{
					thread.Join();
				}
			}
			processingFileIO = false;
		}

		public override void SetLaserState(bool onOrOff)
		{
			Monitor.Enter(threadSyncObject);
			packetBuffer[0] = 0;
			packetBuffer[1] = (byte)HIDCommands.laser;
			int tmpInt = (onOrOff ? 1 : 0);
			packetBuffer[2] = (byte)tmpInt;
			Write(packetBuffer);
			Monitor.Exit(threadSyncObject);
		}

		// This overload is called once only when the application is closing
		// The channel numbers that are passed in this time are the resolved channel numbers
		// UsbIO class resolves the channel numbers that are passed in during the constructor
		// to value that make sense when accessing the Device (-1 reports to physical port last configured)
		protected override void SetLights(short port, byte value)
		{
			Monitor.Enter(threadSyncObject);
			packetBuffer[0] = 0;
			packetBuffer[1] = (byte)HIDCommands.set;
			packetBuffer[2] = value;
			Write(packetBuffer);
			Monitor.Exit(threadSyncObject);
		}

		protected override void CleanUp()
		{
			SetLights(0, 175);
		}

		protected override unsafe void WndProc(ref Message m)
		{
			// Only application-defined messages are inspected; every message still reaches
			// base.WndProc.
			if (m.Msg == (int)Globals.MessageTypes.Application)
			{
				int tmp = (int)m.WParam;
				switch (tmp)
				{
					case (int)Globals.DeviceChange.ConfigChanged:
						// don't need to do anything when a config changed event comes through
						// other that to notify the application so that they can update their views
						raise_DeviceEvent(DeviceMessage.ConfigChanged);
						break;
					//Arrival/remove of  device
					case (int)Globals.DeviceChange.DeviceArrival:
						// Acts only on a change of state, so a repeated arrival message while
						// attached does nothing; Attached is raised only if a handle is also
						// obtained.
						if (deviceDesc != null && !deviceAttached && FindDevice())
						{
							deviceAttached = true;
							if (AcquireRWHandle())
							{
								raise_DeviceEvent(DeviceMessage.Attached);
							}
						}

						break;
					case (int)Globals.DeviceChange.DeviceRemoveComplete:
						if (deviceDesc != null && deviceAttached && !FindDevice())
						{
							deviceAttached = false;
							handleAcquired = false;
							// The stream wraps this handle without owning it, so the handle must
							// be closed here on removal.
							Module1.CloseHandle(rwHandle);
							raise_DeviceEvent(DeviceMessage.Removed);
						}
						break;
				}
			}
			base.WndProc(ref m);
		}

		#region threads

		private unsafe void ReadFileAsyncFromSDCardThreadStart()
		{
			Monitor.Enter(threadSyncObject);

			packetBuffer[0] = 0;
			packetBuffer[1] = (byte)HIDCommands.file;
			packetBuffer[2] = (byte)'o';
			packetBuffer[3] = (byte)'r';
			// The name field is 13 bytes at offsets 4..16: longer names are cut and shorter ones
			// are padded with zeros.
			for (int i = 0; i < 13; i++)
			{
				if (i < fileName.Length)
				{
					packetBuffer[i + 4] = (byte)fileName[i];
				}
				else
				{
					packetBuffer[i + 4] = 0;
				}
			}
			Write(packetBuffer);

			packetBuffer[0] = 0;
			packetBuffer[1] = (byte)HIDCommands.fileRd;
			Write(packetBuffer);

			Read(packetBuffer);
			
			// The device must echo the read command with a good status before any data packets are
			// taken.
			if ((packetBuffer[1] == (byte)HIDCommands.fileRd)
				&& (packetBuffer[2] == (byte)HIDCommands.good))
			{
				FileStream deviceFS = new FileStream(workingDir + fileName, FileMode.Create);
				do
				{
					BeginAsyncRead();
					// Each packet waits at most 5 seconds; a timeout ends the transfer and leaves
					// whatever was received in the file.
					if (asyncReadCompleteEvent.WaitOne(5000))
					{
						byte[] dataPacket = asyncPacketBuffer;
						// Byte 2 holds the payload length and the payload starts at byte 3.
						deviceFS.Write(dataPacket, 3, dataPacket[2]);
						frmStatus.PerformStep();
					}
					else
					{
						break;	//fail the file read process
					}
				} while (asyncPacketBuffer[2] == 62);
				deviceFS.Close();
			}
			if (showProgress)
			{
				frmStatus.CloseDialog();
			}

			Monitor.Exit(threadSyncObject);
		}

		private unsafe void ReadFileFromSDCardThreadStart()
		{
			Monitor.Enter(threadSyncObject);

			packetBuffer[0] = 0;
			packetBuffer[1] = (byte)HIDCommands.file;
			packetBuffer[2] = (byte)'o';
			packetBuffer[3] = (byte)'r';
			for (int i = 0; i < 13; i++)
			{
				if (i < fileName.Length)
				{
					packetBuffer[i + 4] = (byte)fileName[i];
				}
				else
				{
					packetBuffer[i + 4] = 0;
				}
			}
			Write(packetBuffer);

			packetBuffer[0] = 0;
			packetBuffer[1] = (byte)HIDCommands.fileRd;
			Write(packetBuffer);

			Read(packetBuffer);
			byte[] dataPacket = packetBuffer;
			
			if ((dataPacket[1] == (byte)HIDCommands.fileRd)
				&& (dataPacket[2] == (byte)HIDCommands.good))
			{
				FileStream deviceFS = new FileStream(workingDir + fileName, FileMode.Create);
				dataPacket = packetBuffer;
				do
				{
					// Clearing the length first means that a read which fails and leaves the
					// buffer untouched writes nothing and ends the loop.
					dataPacket[2] = 0;
					Read(dataPacket);
					dataPacket = packetBuffer;
					deviceFS.Write(dataPacket, 3, dataPacket[2]);
					frmStatus.PerformStep();
					dataPacket = packetBuffer;
				} while (dataPacket[2] == 62);
				deviceFS.Close();
			}
			if (showProgress)
			{
				frmStatus.CloseDialog();
			}
			
			Monitor.Exit(threadSyncObject);
		}

		private void WriteFileToSDCardThreadStart()
		{
			Monitor.Enter(threadSyncObject);

			byte[] fileData = File.ReadAllBytes(workingDir + fileName);
			packetBuffer[0] = 0;
			packetBuffer[1] = (byte)HIDCommands.file;
			packetBuffer[2] = (byte)'o';
			packetBuffer[3] = (byte)'w';
			for (int i = 0; i < 13; i++)
			{
				if (i < fileName.Length)
				{
					packetBuffer[i + 4] = (byte)fileName[i];
				}
				else
				{
					packetBuffer[i + 4] = 0;
				}
			}
			Write(packetBuffer);
			int j = 0;
			// For a 130-byte file, 130 / 62 = 2 full packets carry bytes 0..123, and the closing
			// packet below carries the remaining 6 from offset 124.
			if (0 < (fileLength / 62))
			{
				int k = 0;
				do
				{
					packetBuffer[0] = 0;
					packetBuffer[1] = (byte)HIDCommands.fileWr;
					packetBuffer[2] = 62;
					Buffer.BlockCopy(fileData, k, packetBuffer, 3, 62);
					Write(packetBuffer);
					frmStatus.PerformStep();
					j++;
					k = k + 62;
				} while (j < fileLength / 62);
			}

			packetBuffer[0] = 0;
			packetBuffer[1] = (byte)HIDCommands.fileWr;
			// When the length is an exact multiple of 62 this closing packet has a length of 0,
			// which still marks the end.
			packetBuffer[2] = (byte)(fileLength % 62);
			Buffer.BlockCopy(fileData, j*62, packetBuffer, 3, (int)(fileLength % 62));
			Write(packetBuffer);


			packetBuffer[0] = 0;
			packetBuffer[1] = (byte)HIDCommands.file;
			// The 'c' subcommand follows the last data packet to end the file on the device.
			packetBuffer[2] = (byte)'c';
			Write(packetBuffer);

			if (showProgress)
			{
				frmStatus.CloseDialog();
			}
			
			Monitor.Exit(threadSyncObject);
		}

		private unsafe void WriteScratch(ushort address, byte* data)
		{
			Monitor.Enter(threadSyncObject);

			packetBuffer[0] = 0;
			packetBuffer[1] = (byte)HIDCommands.flashWrite;
			packetBuffer[2] = (byte)address;

			int i = 3;
			// As in LoadAuthenticationCode, the shift maps data[0..7] onto packetBuffer[3..10].
			data -= 3;
			for (uint l = 8; l > 0; l--)
			{
				packetBuffer[i] = *(data + i);
				i++;
			}

			Write(packetBuffer);
			Monitor.Exit(threadSyncObject);
		}

		#endregion threads

		#region usbio

		#region general file I/O

		// BeginAsyncRead - initiates an asynchronous data read, ReadCompleted 
		// is called when the async read call completes and a signal is given
		private void BeginAsyncRead()
		{
			byte[] dataPacket;
			if (handleAcquired)
			{
				// A fresh buffer per read is passed as the async state, so ReadCompleted gets the
				// exact array this read filled.
				dataPacket = new byte[65];
				deviceRWStream.BeginRead(dataPacket, 0, 65, ReadCompleted, dataPacket);
				asyncReadCompleteEvent.Reset();
			}
		}

		private bool AsyncRead(byte[] dataPacket)
		{
			BeginAsyncRead();
			// Returns false after 5 seconds if no read completes, including when no handle is held
			// and no read was started.
			bool tmpBool = asyncReadCompleteEvent.WaitOne(5000); //these are synchronous calls, 5 seconds is plenty.
			if (tmpBool)
			{
				asyncPacketBuffer.CopyTo(dataPacket, 0);
			}
			return tmpBool;
		}

		// this is synchronous read call that occurs in the thread of execution of the client app
		private void Read(byte[] dataPacket)
		{
			if (handleAcquired)
			{
				try
				{
					// Every transfer is a full 65-byte report; IO errors are swallowed and leave
					// the buffer as it was.
					deviceRWStream.Read(dataPacket, 0, 65);
				}
				catch (IOException)
				{}
			}
		}

		private void Write(byte[] dataPacket)
		{
			if (handleAcquired)
			{
				try
				{
					deviceRWStream.Write(dataPacket, 0, 65);
				}
				catch (Exception)
				{}
			}
		}

		private void ReadCompleted(IAsyncResult iResult)
		{
			asyncPacketBuffer = (byte[])iResult.AsyncState;
			try
			{
				deviceRWStream.EndRead(iResult);
				// The event is only set after EndRead succeeds, so a failed read is seen by the
				// waiter as a timeout.
				asyncReadCompleteEvent.Set();
			}
			catch (Exception)
			{} 
				
		}

		// This is the function that acquires the handle on the usb device and creates the 
		// read/write file stream class that can be disposed of when the device is removed
		private unsafe bool AcquireRWHandle()
		{
			if (deviceDesc == null)
			{
				return false;
			}

			handleAcquired = false;

			if (deviceAttached)
			{
				// The access mask is GENERIC_READ | GENERIC_WRITE, 3 is OPEN_EXISTING and
				// 0x40000000 is FILE_FLAG_OVERLAPPED, which the async FileStream below needs.
				rwHandle = Module1.CreateFileA(Module1.DevicePath + 4, unchecked((uint)-1073741824), 0, (void*)0, 3, 0x40000000, (void*)0);
				uint tmp = Module1.GetLastError();
				errorStatus = tmp;
				// A last error of zero is the only test of success.
				if (tmp == 0)
				{
					handleAcquired = true;
					IntPtr tmpPtr = (IntPtr)rwHandle;
					// ownsHandle is false, so disposing the stream leaves rwHandle open; WndProc
					// closes it on removal.
					deviceRWStream = new FileStream(new SafeFileHandle(tmpPtr, false), FileAccess.ReadWrite, 65, true);
				}
				else
				{
					handleAcquired = false;
				}
			}
			return handleAcquired;
		}


		#endregion general file I/O

		#endregion usbio

		protected override void Dispose(bool disposing)
		{
			// Both branches pass the flag to the base class unchanged.
			if (disposing)
			{
				base.Dispose(disposing);
			}
			else
			{
				base.Dispose(disposing);
			}
		}
	}
}
