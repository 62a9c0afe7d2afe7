/*
 * Draws small vector-style glyphs into new TBitmap objects: checkboxes, circles carrying an
 * exclamation mark or a tick, and expander boxes with double chevrons. Each routine creates a
 * bitmap of the requested size, draws an outline, then adds a sign as a polyline or line. Pen
 * widths and coordinates are derived from Size by integer division. The internal Draw overload
 * instead measures in typographic points through PtInDpi, so its strokes follow the screen's
 * PixelsPerInch rather than the bitmap size. Every method hands back a newly created bitmap that
 * the caller must free.
 */
namespace DrawVectorImageUnit
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Функции рисования картинок
    /// </summary>
    [TUnitNameAttribute("DrawVectorImageUnit")]
    public partial class TVectorImage
    {
        
        /// <summary>
        /// Перевод размера из пунктов в пиксели экрана
        /// </summary>
        [TMethodAttribute(0x00000004)]
        internal static int PtInDpi(VectorImageClassRef Self, double PT) => (int)System.Math.Round(Forms.Screen.PixelsPerInch / 72d * PT);
        
        /// <summary>
        /// Width and Height set only the bitmap size. The tick's coordinates come from PtInDpi in
        /// absolute points, so they do not scale with the bitmap. At 96 pixels per inch,
        /// PtInDpi(2.5) is round(3.33) = 3 and PtInDpi(8.0) is round(10.67) = 11. An ImageType not
        /// matched by the switch returns a blank bitmap.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        internal static TBitmap Draw(VectorImageClassRef Self, TImageType ImageType, int Width, int Height)
        {
            TBitmap Result;
            TPoint[] aPts = new TPoint[3];
            Result = new TBitmap();
            Result.Width = Width;
            Result.Height = Height;
            switch (ImageType)
            {
                case TImageType.UnCheckedCheckBox:
                    {
                        Result.Canvas.Pen.Width = PtInDpi(Self, 1.0);
                        Result.Canvas.Rectangle(1, 1, Width, Height);
                        break;
                    }
                case TImageType.CheckedCheckBox:
                    {
                        Result.Canvas.Pen.Width = PtInDpi(Self, 1.0);
                        Result.Canvas.Rectangle(1, 1, Width, Height);
                        // The tick uses a 1.5 pt pen, thicker than the 1 pt box outline; at 96
                        // pixels per inch that is 2 pixels against 1.
                        Result.Canvas.Pen.Width = PtInDpi(Self, 1.5);
                        aPts[0] = Elrevia.Vcl.Units.Types.Point(PtInDpi(Self, 2.5), PtInDpi(Self, 5.0));
                        aPts[1] = Elrevia.Vcl.Units.Types.Point(PtInDpi(Self, 4.5), PtInDpi(Self, 8.0));
                        aPts[2] = Elrevia.Vcl.Units.Types.Point(PtInDpi(Self, 7.5), PtInDpi(Self, 3.0));
                        Result.Canvas.Polyline(aPts);
                        break;
                    }
            }
            return Result;
        }
        
        /// <summary>
        /// Рисует картинки фиксированных размеров
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TBitmap Draw(VectorImageClassRef Self, TImageType ImageType, int Size)
        {
            // Square shortcut that passes Size as both width and height.
            return Draw(Self, ImageType, Size, Size);
        }

        /// <summary>
        /// Рисует флажок по заданным параметрам
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TBitmap DrawCheckBox(VectorImageClassRef Self, int Size, bool IsChecked, TColor BoxColor, TColor CheckColor)
        {
            // For Size 40, the box pen is max(2, 2) = 2 and the rectangle runs from (1,1) to
            // (39,39). The tick points are (10,20), (20,28) and (30,10), drawn with a pen of
            // max(2, 4) = 4. Below Size 40 both pens stay at their minimum of 2.
            TBitmap Result;
            int bi;
            TPoint[] aPts = new TPoint[3];
            Result = new TBitmap();
            Result.Width = Size;
            Result.Height = Size;
            Result.Canvas.Pen.Color = BoxColor;
            Result.Canvas.Pen.Width = Elrevia.Vcl.Units.Math.Max(2, Size / 20);
            // bi, half the pen width, insets the rectangle by that amount on every side.
            bi = Result.Canvas.Pen.Width / 2;
            Result.Canvas.Rectangle(bi, bi, Size - bi, Size - bi);
            
            // When IsChecked is false, the bitmap holds only the outline.
            if (IsChecked)
            {
                aPts[0] = Elrevia.Vcl.Units.Types.Point(Size / 4, (5 * Size) / 10);
                aPts[1] = Elrevia.Vcl.Units.Types.Point(Size / 2, (5 * Size) / 7);
                aPts[2] = Elrevia.Vcl.Units.Types.Point((6 * Size) / 8, Size / 4);
                Result.Canvas.Pen.Color = CheckColor;
                Result.Canvas.Pen.Width = Elrevia.Vcl.Units.Math.Max(2, Size / 10);
                Result.Canvas.Polyline(aPts);
            }
            return Result;
        }
        
        /// <summary>
        /// Рисует кружочек по заданным параметрам
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TBitmap DrawCircle(VectorImageClassRef Self, int Size, TSignType Sign, TColor CircleColor, TColor SignColor)
        {
            // A Sign value other than the two handled cases leaves just the circle.
            TBitmap Result;
            int w;
            TPoint[] aPts = new TPoint[3];
            Result = new TBitmap();
            Result.Width = Size;
            Result.Height = Size;
            Result.Canvas.Pen.Color = CircleColor;
            Result.Canvas.Pen.Width = Elrevia.Vcl.Units.Math.Max(2, Size / 20);
            Result.Canvas.Ellipse(Result.Canvas.Pen.Width / 2, Result.Canvas.Pen.Width / 2, Size - Result.Canvas.Pen.Width / 2, Size - Result.Canvas.Pen.Width / 2);
            Result.Canvas.Pen.Color = SignColor;

            switch (Sign)
            {
                case TSignType.stExclamation:
                    {
                        // The stroke width is forced odd: w = max(2, Size/10), plus one when w is
                        // even. For Size 40, w = 4 becomes 5 and the bar runs at x 20 from y 8 to
                        // y 24.
                        w = Elrevia.Vcl.Units.Math.Max(2, Size / 10);
                        Result.Canvas.Pen.Width = Elrevia.Vcl.Units.Math.Max(2, Elrevia.Vcl.Units.Math.IfThen(w % 2 == 1, w, w + 1));
                        Result.Canvas.MoveTo(Size / 2, (2 * Size) / 10);
                        Result.Canvas.LineTo(Size / 2, Size - (4 * Size) / 10);
                        // The dot's bottom rounds 8.75 * Size before the integer division by 10.
                        // For Size 40 the dot spans x 19 to 21 and y 32 to 35.
                        Result.Canvas.Ellipse(Size / 2 - Size / 25, (8 * Size) / 10, Size / 2 + Size / 25, (int)((long)System.Math.Round(8.75 * Size) / 10));
                        break;
                    }
                case TSignType.stCheck:
                    {
                        // Tick points sit at 3/16, 7/16 and 11/16 of the width, further left than
                        // DrawCheckBox's 1/4, 1/2 and 3/4. For Size 32 they are (6,16), (14,22)
                        // and (22,8).
                        aPts[0] = Elrevia.Vcl.Units.Types.Point((3 * Size) / 16, (5 * Size) / 10);
                        aPts[1] = Elrevia.Vcl.Units.Types.Point((7 * Size) / 16, (5 * Size) / 7);
                        aPts[2] = Elrevia.Vcl.Units.Types.Point((11 * Size) / 16, Size / 4);
                        Result.Canvas.Pen.Width = Elrevia.Vcl.Units.Math.Max(2, Size / 10);
                        Result.Canvas.Polyline(aPts);
                        break;
                    }
            }
            return Result;
        }
        
        /// <summary>
        /// Рисует кнопку-расширитель со стрелками по заданным параметрам
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TBitmap DrawExpander(VectorImageClassRef Self, int Size, TDirectionType Direction, TColor BoxColor, TColor ArrowColor)
        {
            // Draws two stacked chevrons inside the box. aPts0 peaks at ArrowBox.Top and aPts1 at
            // the box's vertical middle, and each spans the full ArrowBox width. For Size 40: the
            // pen is 2 and ArrowBox is (6,8) to (33,31), so aPts0 is (6,19), (19,8), (33,19) and
            // aPts1 is (6,31), (19,19), (33,31).
            int i;
            TBitmap Result;
            int bi;
            TRect ArrowBox;
            TPoint[] aPts0 = new TPoint[3];
            TPoint[] aPts1 = new TPoint[3];
            Result = new TBitmap();
            Result.Width = Size;
            Result.Height = Size;
            Result.Canvas.Pen.Color = BoxColor;
            // The box pen minimum here is 1, not 2. ArrowBox margins are 3 and 4 times this width,
            // so a thicker outline shrinks the arrows.
            Result.Canvas.Pen.Width = Elrevia.Vcl.Units.Math.Max(1, Size / 20);
            bi = Result.Canvas.Pen.Width / 2;
            Result.Canvas.Rectangle(bi, bi, Size - bi, Size - bi);
            
            ArrowBox = Elrevia.Vcl.Units.Types.Rect(3 * Result.Canvas.Pen.Width, 4 * Result.Canvas.Pen.Width, Size - 3 * Result.Canvas.Pen.Width - 1, Size - 4 * Result.Canvas.Pen.Width - 1);
            aPts0[0] = Elrevia.Vcl.Units.Types.Point(ArrowBox.Left, (ArrowBox.Top + ArrowBox.Bottom) / 2);
            aPts0[1] = Elrevia.Vcl.Units.Types.Point((ArrowBox.Left + ArrowBox.Right) / 2, ArrowBox.Top);
            aPts0[2] = Elrevia.Vcl.Units.Types.Point(ArrowBox.Right, (ArrowBox.Top + ArrowBox.Bottom) / 2);
            aPts1[0] = Elrevia.Vcl.Units.Types.Point(ArrowBox.Left, ArrowBox.Bottom);
            aPts1[1] = Elrevia.Vcl.Units.Types.Point((ArrowBox.Left + ArrowBox.Right) / 2, (ArrowBox.Top + ArrowBox.Bottom) / 2);
            aPts1[2] = Elrevia.Vcl.Units.Types.Point(ArrowBox.Right, ArrowBox.Bottom);
            // For dtDown each Y is mirrored as Size - Y so the chevrons point down, and X is
            // unchanged. For Size 40, Y 8 becomes 32 and Y 31 becomes 9. Any other direction keeps
            // them pointing up.
            if (Direction == TDirectionType.dtDown)
            {
                i = 0;
                do
                {
                    aPts0[i].Y = Size - aPts0[i].Y;
                    ++i;
                }
                while (i != 3);
                i = 0;
                do
                {
                    aPts1[i].Y = Size - aPts1[i].Y;
                    ++i;
                }
                while (i != 3);
            }
            // The chevrons are drawn only after the optional mirroring, so the flip must stay
            // before these Polyline calls.
            Result.Canvas.Pen.Color = ArrowColor;
            Result.Canvas.Pen.Width = Elrevia.Vcl.Units.Math.Max(2, Size / 10);
            Result.Canvas.Polyline(aPts0);
            Result.Canvas.Polyline(aPts1);
            return Result;
        }
        /// <summary>
        /// Instance helpers pass this to TObjectHelper, and the static helpers below pass the class
        /// reference Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasTypeAttribute(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethodAttribute(0x00000004)]
        public static string ClassName(VectorImageClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(0x00000004)]
        public static bool ClassNameIs(VectorImageClassRef Self, [In()]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [return: TAliasTypeAttribute(typeof(ObjectClassRef))]
        [TMethodAttribute(0x00000004)]
        public static ObjectClassRef ClassParent(VectorImageClassRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(0x00000004)]
        public static System.Type ClassInfo(VectorImageClassRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(0x00000004)]
        public static bool InheritsFrom(VectorImageClassRef Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(0x00000004)]
        public static System.Reflection.MemberInfo MethodAddress(VectorImageClassRef Self, [In()]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(0x00000004)]
        public static string MethodName(VectorImageClassRef Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In()]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Makes sure the DrawVectorImageUnit.Units.DrawVectorImageUnit type initializer has run
        /// before any drawing method is used.
        /// </summary>
        static TVectorImage()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DrawVectorImageUnit.Units.DrawVectorImageUnit).TypeHandle);
        }
    }
}
