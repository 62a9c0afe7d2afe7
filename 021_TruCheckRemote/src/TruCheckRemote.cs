/*
 * Declares the shared enums and delegate signatures for remote devices: the device models, report
 * detail levels, lighting and calibration choices, military standard specs, device and action
 * messages, and start-button sources. It also declares callback shapes for device changes,
 * start/stop position updates, scan completion, standby changes, received scan data and
 * message-box requests. Members have no explicit values, so each enum numbers its members from
 * zero in the order written.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using SensorTechnology.StCam;
using TruCheckRemote.TruCheckUSBCamera;
using System.Security.Permissions;
using TruCheckUSB;
using System.Runtime.CompilerServices;
using System.IO.Ports;


#endregion

namespace TruCheckRemote
{
    #region Remote Enums
    #region The Device has all the component attached that it needs
    /// <summary>
    /// Q45AndQ30DPMCamera is its own member rather than a flag combination, so a device with both
    /// cameras is matched by this single value.
    /// </summary>
    public enum RemoteType
    {
        Q45Camera,
        Q30DPMCamera,
        Q45AndQ30DPMCamera,
        Laser,
        Q45WideAngleCamera,
        Q45PresentationCamera,
        Q45OmniCamera,
        Q45Omni2Camera,
        VFQ45DPMCamera,
        Q45OmniDenseCamera,
        Q45Optima

    }

    public enum ReportDetailLevel
    {
        Minimal,
        Partial,
        Complete,
        Custom
    }
    #endregion

    #region Lighting
    public enum SelectedLighting { Q45, Q30, EastWest, NorthSouth, North, South, East, West, TopSpecular, None }
    /// <summary>
    /// Unlike the lighting enum, this one lists the DPM variants separately and puts None last, so
    /// the zero or default value is Q45, not None.
    /// </summary>
    public enum SelectedCalibration { Q45, Q45_DPM, Q30, EastWest, NorthSouth, North, South, East, West, Q30_DPM, EastWestDPM, NorthSouthDPM, NorthDPM, SouthDPM, EastDPM, WestDPM, TopSpecular, None };


    public enum MilStandardSpec { None, MilSpecL, MilSpecLChange1, MilSpecM, MilSpecMChange1, MilSpecN };

    public enum DeviceMessage
    {
        Attached, Removed, ConfigChanged,
    }
    public enum ActionType
    {
        SaveConfig, LoadConfig
    }
    #endregion
    #endregion Enums and helper classes

    #region Remote Delegates

    /// <summary>
    /// Event handler for the device message. When the device is unplugged or something else happened.
    /// </summary>
    public delegate void DeviceEventHandler(DeviceMessage m);

    public delegate void InternalDeviceActionHandler(ActionType type);

    /// <summary>
    /// MarshalAs U1 makes the bool cross to native code as one byte instead of the default
    /// four-byte Win32 BOOL.
    /// </summary>
    public delegate void StartStopChangedHandler(double startPos, double scanLength, [MarshalAs(UnmanagedType.U1)] bool startOrStopChanged);

    #endregion Delegates
    #region Events Raised by the Device

    #region New Device Events
    public enum StartButtonEvent
    {
        Trigger, InternalRemoteSwitch
    }
    public delegate void StartButtonHandler(object source, StartButtonEvent sEvent);
    #endregion

    /// <summary>
    /// Tells you that the scan is completed.
    /// </summary>
    public delegate void ScanCompletedHandler();
    /// <summary>
    /// The bool is marshalled as one byte, as in StartStopChangedHandler.
    /// </summary>
    public delegate void StandbyStateHandler([MarshalAs(UnmanagedType.U1)] bool inStandbyMode);

    #region Scan Events

    public delegate void ScanReceivedHandler(Int16[] hByte, int ScanBytesAvail, int scanNum);
    #endregion

    #endregion Events Raised by the Device

}

namespace TruCheckUSB
{
    /// <summary>
    /// The parameters match the MessageBox.Show(text, caption, buttons, icon) overload, so a
    /// handler can pass them straight through.
    /// </summary>
    public delegate void MessageBoxEventHandler(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
}
