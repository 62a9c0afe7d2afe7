using System.ComponentModel; 
using System.Windows.Forms;

using MccDaq; //using Measurement Computing Driver

namespace TruCheckRemote.TruCheckUSBCamera
{
	//******************************************************************************
	//*** Class Name: MccIO
	//*** Interface Wrapper for Marshalling Function Calls to the Measurement Computing Driver
	//*** Description: This class is mostly used to wrap ncessary calls to 
	//*** the Measurement Computing Driver
	//*** The rest of the support code is involved to give proper function names and/or
	//*** behaviours as set by the client application.
	//******************************************************************************/
	
	public class MccIO : UsbIO
	{
		//class instance variables
		private MccBoard usbIO;

		public MccIO()
		{
		}

		/// <summary>
		/// Port A drives the outputs (lights) and port B reads the trigger on board 0.
		/// </summary>
		public override bool InitIO()
		{
			bool tmpbool = true;
			ErrorInfo tmpError;
			usbIO = new MccBoard(0);
			if (usbIO.DConfigPort(DigitalPortType.FirstPortA, DigitalPortDirection.DigitalOut).Value != ErrorInfo.ErrorCode.NoErrors)
			{
				tmpbool = false;
			}
			tmpError = usbIO.DConfigPort(DigitalPortType.FirstPortB, DigitalPortDirection.DigitalIn);
			if (tmpError.Value != ErrorInfo.ErrorCode.NoErrors)
			{
				tmpbool = false;
			}
			else if (tmpbool)
			{
				// Hardware counts as present only when both ports configured without error.
				noHardware = false;
			}
			// Holds the message from the port B configuration only.
			errorString = tmpError.Message;
			InitClass();
			return tmpbool;
		}

		// This overload is called every tmrPoll::tick event for a specific digital line 
		// in port.  This is a function of the base class, so we have to overload it here.
		public override bool TriggerButtonState(short port)
		{
			if (noHardware)
			{
				return false;
			}
			ushort tmpValue;
			usbIO.DIn(DigitalPortType.FirstPortB, out tmpValue);
			// The input is active-low: bit 0 of port B reads 0 while the trigger is pressed.
			return (((~tmpValue) & 0x01) > 0);
		}

		//do nothing for now
		public override void SetLaserState(bool onOrOff)
		{}

		protected override void CleanUp()
		{
			if (!noHardware)
			{
				// Drives bits 4 and 6 of port A low on shutdown.
				usbIO.DBitOut(DigitalPortType.FirstPortA, 4, DigitalLogicState.Low);
				usbIO.DBitOut(DigitalPortType.FirstPortA, 6, DigitalLogicState.Low);
			}
		}

		// This overload is called once only when the application is closing
		// The channel numbers that are passed in this time are the resolved channel numbers
		// UsbIO class resolves the channel numbers that are passed in during the constructor
		// to value that make sense when accessing the Device (-1 reports to physical port last configured)
		protected override void SetLights(short port, byte value)
		{
			if (!noHardware)
			{
				// Locks on the board object so light writes from different threads don't
				// interleave.
				System.Threading.Monitor.Enter(usbIO);
				usbIO.DOut(DigitalPortType.FirstPortA, value);
				System.Threading.Monitor.Exit(usbIO);
			}
			
		}
		
		protected override void Dispose(bool disposing)
		{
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
