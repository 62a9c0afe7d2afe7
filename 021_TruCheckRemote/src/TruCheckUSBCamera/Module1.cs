// The global functions of the mixed-mode TruCheckUSBCamera module (C++/CLI "Module1"): the image helpers
// (vertical flip, shading correction) and the calls it made into the uEye, StCam and Win32 HID libraries,
// which go to the device stand-ins.
using System;
using System.Runtime.InteropServices;

namespace TruCheckRemote.TruCheckUSBCamera
{
	internal struct HWND__ { }

	internal static unsafe class Module1
	{
		/// <summary>Device path of the HID board that PicIO.FindDevice found (ANSI, NUL-terminated).</summary>
		internal static sbyte* DevicePath;

		/// <summary>Per-pixel gains in 4.12 fixed point, loaded by UsbCamera.LoadShadeArrayFromFile.</summary>
		internal static ushort[] shadeArray;

		internal static ushort check_sse2() { return 0; }

		internal static void flipImage(byte* p, uint height, uint width)
		{
			byte* line = stackalloc byte[(int)width];
			for (uint top = 0, bottom = height - 1; top < bottom; top++, bottom--)
			{
				Buffer.MemoryCopy(p + top * width, line, width, width);
				Buffer.MemoryCopy(p + bottom * width, p + top * width, width, width);
				Buffer.MemoryCopy(line, p + bottom * width, width, width);
			}
		}

		internal static void correct_sse2(byte* p, uint height, uint width, ushort blackLevel, ushort hasSSE2)
		{
			if (shadeArray == null || shadeArray.Length < height * width)
				return;
			for (uint i = 0; i < height * width; i++)
			{
				int v = ((Math.Max(0, p[i] - blackLevel)) * shadeArray[i]) >> 12;
				p[i] = (byte)Math.Min(255, v);
			}
		}

		internal static void* @new(uint size) { return Marshal.AllocHGlobal((int)size).ToPointer(); }
		internal static void delete(void* p) { Marshal.FreeHGlobal(new IntPtr(p)); }

		// IDS uEye
		internal static int is_InitCamera(uint* phCam, HWND__* hWnd) { return uEye.Api.is_InitCamera(phCam, hWnd); }
		internal static int is_ExitCamera(uint hCam) { return uEye.Api.is_ExitCamera(hCam); }
		internal static int is_EnableMessage(uint hCam, int which, HWND__* hWnd) { return uEye.Api.is_EnableMessage(hCam, which, hWnd); }
		internal static int is_SetExposureTime(uint hCam, double exposure, double* newExposure) { return uEye.Api.is_SetExposureTime(hCam, exposure, newExposure); }
		internal static int is_SetBrightness(uint hCam, int bright) { return uEye.Api.is_SetBrightness(hCam, bright); }
		internal static int is_SetContrast(uint hCam, int cont) { return uEye.Api.is_SetContrast(hCam, cont); }
		internal static int is_ReadEEPROM(uint hCam, int adr, sbyte* pcString, int count) { return uEye.Api.is_ReadEEPROM(hCam, adr, pcString, count); }

		// Sensor Technology StCam
		internal static int Open(uint instance) { return SensorTechnology.StCam.StCam.Open(instance); }
		internal static void Close(int hCamera) { SensorTechnology.StCam.StCam.Close(hCamera); }
		internal static bool SetTargetBrightness(int hCamera, byte target, byte tolerance, byte threshold) { return SensorTechnology.StCam.StCam.SetTargetBrightness(hCamera, target, tolerance, threshold); }
		internal static uint GetLastError(int hCamera) { return SensorTechnology.StCam.StCam.GetLastError(hCamera); }

		// Win32 HID
		internal static void* CreateFileA(sbyte* fileName, uint access, uint share, void* security, uint creation, uint flags, void* template)
		{
			return Hid.HidDevices.CreateFile(new string(fileName));
		}
		internal static int CloseHandle(void* handle) { return Hid.HidDevices.CloseHandle(handle) ? 1 : 0; }
		internal static uint GetLastError() { return Hid.HidDevices.GetLastError(); }
	}
}
