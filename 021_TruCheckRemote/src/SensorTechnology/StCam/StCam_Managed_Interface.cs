using System;

namespace SensorTechnology.StCam
{
    #region native enums and callback functions

    // Callback function for bitmap preview image data.
    // The parameter pbyteBitmap points to a buffer containing the bitmap image data in top-down scan order where each line is 32-bit aligned.
    unsafe public delegate void fStCamPreviewBitmapCallbackFunc(
        byte* pbyteBitmap,
        UInt32 dwBufferSize,
        UInt32 dwWidth,
        UInt32 dwHeight,
        UInt32 dwFrameNo,
        UInt32 dwPreviewPixelFormat,
        IntPtr lpContext,
        IntPtr lpReserved
    );

    // Callback function for GDI graphics preview image data. The parameter hDC specifies the handle of the device context.
    public delegate void fStCamPreviewGDICallbackFunc(
        IntPtr hDC,
        UInt32 dwWidth,
        UInt32 dwHeight,
        UInt32 dwFrameNo,
        IntPtr lpContext,
        IntPtr lpReserved
    );

    // Callback function for raw image data.
    // For mono images, tranferred bits per pixel is normally 8, each pixel then represented by one byte.
    // For color images, tranferred bits per pixel is normally 10 or 12, raw data unpacked to 2 bytes per pixel.
    // The wColorArray parameter defines the sensor color array.
    unsafe public delegate void fStCamRawCallbackFunc(
        byte* pbyteBuffer,
        UInt32 dwBufferSize,
        UInt32 dwWidth,
        UInt32 dwHeight,
        UInt32 dwFrameNo,
        UInt16 wColorArray,
        UInt32 dwTransferBitsPerPixel,
        IntPtr lpContext,
        IntPtr lpReserved
    );


    #endregion
}
