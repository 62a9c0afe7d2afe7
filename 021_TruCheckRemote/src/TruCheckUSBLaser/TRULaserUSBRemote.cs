using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using SensorTechnology.StCam;
using TruCheckUSB;
using System.Runtime.CompilerServices;
using System.Security.Permissions;


namespace TruCheckRemote.TruCheckUSBLaser
{
    /// <summary>
    /// Notifications of errors and failures.
    /// </summary>
    /// <param name="source">source of notification</param>
    /// <param name="message">notification string</param>
    public delegate void NotificationEventHandler( Object source, string message );
}
