/*
 * Declares the delegate signatures for camera events (a finished Bitmap frame, a zoom rectangle, a
 * double-click Y position and a raw image pointer) and an enum of camera connection types.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SensorTechnology.StCam;
using System.Drawing.Drawing2D;

namespace TruCheckRemote
{
    public delegate void ImagerFrameHandler(Bitmap bitmap);
    #region Delegate Event Messages
    public delegate void ZoomInEventHandler ( Rectangle zoomRect );
    /// <summary>
    /// 
    /// </summary>
    /// <param name="y">The Y Coordinate</param>
    public delegate void DoubleClickHandler ( int y );

    public unsafe delegate void ImageReceivedHandler ( Byte* imagePtr );

    #endregion
}

namespace TruCheckRemote.TruCheckUSBCamera
{
    /// <summary>
    /// None comes first, so it has the value zero and is the default for an unassigned field.
    /// </summary>
    public enum PTGCameraType
    {
        None,
        USB,
        Firewire
    }
}
