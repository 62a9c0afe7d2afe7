// Replacement of the Delphi VCL-for-.NET Types unit: TPoint, TRect, TSize and Point/Rect/Bounds; TShiftState of Classes.
using System;
using System.Drawing;

namespace Elrevia.Vcl
{
	[Serializable]
	public partial struct TPoint
	{
		public int X;
		public int Y;
		public TPoint(int AX, int AY) { X = AX; Y = AY; }
		public static implicit operator Point(TPoint P) { return new Point(P.X, P.Y); }
		public static implicit operator TPoint(Point P) { return new TPoint(P.X, P.Y); }
		public static bool operator ==(TPoint A, TPoint B) { return A.X == B.X && A.Y == B.Y; }
		public static bool operator !=(TPoint A, TPoint B) { return !(A == B); }
		public override bool Equals(object obj) { return obj is TPoint && this == (TPoint)obj; }
		public override int GetHashCode() { return X ^ (Y << 16); }
	}

	[Serializable]
	public partial struct TSize
	{
		public int cx;
		public int cy;
		public TSize(int Acx, int Acy) { cx = Acx; cy = Acy; }
	}

	/// <summary>Delphi TRect: Left, Top, Right, Bottom (Right/Bottom exclusive).</summary>
	[Serializable]
	public partial struct TRect
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
		public TRect(int ALeft, int ATop, int ARight, int ABottom) { Left = ALeft; Top = ATop; Right = ARight; Bottom = ABottom; }
		public TPoint TopLeft { get { return new TPoint(Left, Top); } set { Left = value.X; Top = value.Y; } }
		public TPoint BottomRight { get { return new TPoint(Right, Bottom); } set { Right = value.X; Bottom = value.Y; } }
		public int Width { get { return Right - Left; } }
		public int Height { get { return Bottom - Top; } }
		public static implicit operator Rectangle(TRect R) { return Rectangle.FromLTRB(R.Left, R.Top, R.Right, R.Bottom); }
		public static implicit operator TRect(Rectangle R) { return new TRect(R.Left, R.Top, R.Right, R.Bottom); }
		public static bool operator ==(TRect A, TRect B) { return A.Left == B.Left && A.Top == B.Top && A.Right == B.Right && A.Bottom == B.Bottom; }
		public static bool operator !=(TRect A, TRect B) { return !(A == B); }
		public override bool Equals(object obj) { return obj is TRect && this == (TRect)obj; }
		public override int GetHashCode() { return Left ^ (Top << 8) ^ (Right << 16) ^ (Bottom << 24); }
	}

	/// <summary>Shift keys and mouse buttons held (Delphi set of TShiftStateElement).</summary>
	[Flags]
	public enum TShiftState { Empty = 0, ssShift = 1, ssAlt = 2, ssCtrl = 4, ssLeft = 8, ssRight = 16, ssMiddle = 32, ssDouble = 64 }
}

namespace Elrevia.Vcl.Units
{
	public static partial class Types
	{
		public static TPoint Point(int X, int Y) { return new TPoint(X, Y); }
		public static TRect Rect(int Left, int Top, int Right, int Bottom) { return new TRect(Left, Top, Right, Bottom); }
		public static TRect Bounds(int ALeft, int ATop, int AWidth, int AHeight) { return new TRect(ALeft, ATop, ALeft + AWidth, ATop + AHeight); }
		public static TPoint SmallPoint(int X, int Y) { return new TPoint(X, Y); }
		public static bool PtInRect(TRect R, TPoint P) { return P.X >= R.Left && P.X < R.Right && P.Y >= R.Top && P.Y < R.Bottom; }
		public static bool IsRectEmpty(TRect R) { return R.Right <= R.Left || R.Bottom <= R.Top; }
		public static void __initializer() { }
	}
}
