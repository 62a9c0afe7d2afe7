// Stand-in for IDS' uEye API (uEye_api.dll): no uEye camera is attached, so every call reports IS_NO_SUCCESS
// or IS_INVALID_CAMERA_HANDLE the way the library does.
namespace uEye
{
	public static unsafe class Api
	{
		public const int IS_SUCCESS = 0;
		public const int IS_NO_SUCCESS = -1;
		public const int IS_INVALID_CAMERA_HANDLE = 1;

		public static int is_InitCamera(uint* phCam, void* hWnd) { *phCam = 0; return IS_NO_SUCCESS; }
		public static int is_ExitCamera(uint hCam) { return IS_INVALID_CAMERA_HANDLE; }
		public static int is_EnableMessage(uint hCam, int which, void* hWnd) { return IS_INVALID_CAMERA_HANDLE; }
		public static int is_SetExposureTime(uint hCam, double exposure, double* newExposure) { return IS_INVALID_CAMERA_HANDLE; }
		public static int is_SetBrightness(uint hCam, int bright) { return IS_INVALID_CAMERA_HANDLE; }
		public static int is_SetContrast(uint hCam, int cont) { return IS_INVALID_CAMERA_HANDLE; }
		public static int is_ReadEEPROM(uint hCam, int adr, sbyte* pcString, int count) { return IS_INVALID_CAMERA_HANDLE; }
	}
}
