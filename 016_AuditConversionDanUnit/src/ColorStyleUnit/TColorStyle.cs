/*
 * Central table of colors for forms, panels, TMvEndless grids, memos, links and working-paper
 * panels, plus Init helpers that push some of those colors onto controls. Most getters ask
 * UseNjColor and return a fixed constant when it is true, otherwise a fallback that is either
 * another constant or a value read from the TVifStyleManager instance's ColorMap. UseNjColor
 * returns true, so callers receive the first value in each pair. InitForm, InitEndless and
 * InitSplitter call the getters at the moment they run, so a control keeps the values it was given
 * until it is initialized again.
 */
namespace ColorStyleUnit
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System;
    using System.Runtime.InteropServices;
    
    [TUnitNameAttribute("ColorStyleUnit")]
    public partial class TColorStyle
    {
        
        /// <summary>
        /// Switch consulted by every branching getter and by InitSplitter. It does not read Self
        /// and returns true, so changing its body moves all of them to their fallback values at
        /// once.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        internal static bool UseNjColor(ColorStyleClassRef Self)
        {
            bool Result = default(bool);
            Result = true;
            return Result;
        }
        
        /// <summary>
        /// The fallback path calls TVifStyleManager.GetInstance and reads
        /// VisualStyle.ColorMap.PanelColor2, so it depends on that manager. The first branch uses
        /// nothing outside this class.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetTopPanelColor(ColorStyleClassRef Self)
        {
            if (UseNjColor(Self))
                return (TColor)0xF4EDEA;
            else
                return VifStyleManagerUnit.TVifStyleManager.GetInstance(VifStyleManagerUnit.TVifStyleManager.VifStyleManagerClassRef.Instance).VisualStyle.ColorMap.PanelColor2;
        }
        
        /// <summary>
        /// ENDLESS . Стиль активної комірки
        /// TMvEndless.ColorActiveCell
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetEndlessActiveCellColor(ColorStyleClassRef Self)
        {
            // Unlike its neighbours, this fallback is a fixed negative value rather than a
            // style-manager lookup.
            if (UseNjColor(Self))
                return (TColor)0xEDE2DD;
            else
                return unchecked((TColor)(-16777203));
        }
        
        /// <summary>
        /// ENDLESS . Стиль активного (вибраного) рядка
        /// TMvEndless.ColorActiveRow
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetEndlessActiveRowColor(ColorStyleClassRef Self)
        {
            // This fallback reads ColorMap directly on the manager instance, not through
            // VisualStyle as GetTopPanelColor does.
            if (UseNjColor(Self))
                return (TColor)0xDDD2CD;
            else
                return VifStyleManagerUnit.TVifStyleManager.GetInstance(VifStyleManagerUnit.TVifStyleManager.VifStyleManagerClassRef.Instance).ColorMap.EndlessFocusedRow;
        }
        
        /// <summary>
        /// ENDLESS . Стиль парного рядка
        /// TMvEndless.ColorEvenRow
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetEndlessEvenRowColor(ColorStyleClassRef Self)
        {
            // Both branches give the same constant, so the even-row color does not depend on
            // UseNjColor.
            if (UseNjColor(Self))
                return (TColor)0xF6F6F6;
            else
                return (TColor)0xF6F6F6;
        }
        
        /// <summary>
        /// ENDLESS . Колір фіксованої частини
        /// TMvEndless.FixedColor
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetEndlessFixedColor(ColorStyleClassRef Self)
        {
            // The first branch shares its constant with GetTopPanelColor, GetPageControlColor and
            // GetStatePanelEndColor, so the fixed part of the grid matches those panels.
            if (UseNjColor(Self))
                return (TColor)0xF4EDEA;
            else
                return unchecked((TColor)(-16777211));
        }
        
        /// <summary>
        /// ENDLESS . Стиль непарного рядка
        /// TMvEndless.ColorOddRow
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetEndlessOddRowColor(ColorStyleClassRef Self)
        {
            // Odd rows fall back to the manager's EndlessRow color, while even rows use one
            // constant in both branches.
            if (UseNjColor(Self))
                return (TColor)0xFEFCFC;
            else
                return VifStyleManagerUnit.TVifStyleManager.GetInstance(VifStyleManagerUnit.TVifStyleManager.VifStyleManagerClassRef.Instance).ColorMap.EndlessRow;
        }
        
        /// <summary>
        /// ENDLESS
        /// Бекграунд таблиці
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetMainEndlessColor(ColorStyleClassRef Self)
        {
            // InitEndless assigns this value to the grid's Color. It returns the same pair of
            // values as GetMemoColor.
            if (UseNjColor(Self))
                return (TColor)0xFFFFFF;
            else
                return unchecked((TColor)(-16777211));
        }
        
        /// <summary>
        /// Форма (Колір на заднику форми)
        /// TForm.Color
        /// TPanel.Color - деякі панелі нижче
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetMainPanelColor(ColorStyleClassRef Self)
        {
            // InitForm assigns this value to the form's Color.
            if (UseNjColor(Self))
                return (TColor)0xFCFAF9;
            else
                return unchecked((TColor)(-16777201));
        }
        
        /// <summary>
        /// MEMO
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetMemoColor(ColorStyleClassRef Self)
        {
            if (UseNjColor(Self))
                return (TColor)0xFFFFFF;
            else
                return unchecked((TColor)(-16777211));
        }
        
        /// <summary>
        /// Колір панелей (по середині розташування controlів)
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetMiddleLinePanelColor(ColorStyleClassRef Self)
        {
            // Returns the same constant in either branch, and it equals the value InitSplitter
            // assigns.
            if (UseNjColor(Self))
                return (TColor)0x956A55;
            else
                return (TColor)0x956A55;
        }
        
        /// <summary>
        /// TPageControl
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetPageControlColor(ColorStyleClassRef Self)
        {
            // Returns the same pair of values as GetStatePanelEndColor.
            if (UseNjColor(Self))
                return (TColor)0xF4EDEA;
            else
                return unchecked((TColor)(-16777201));
        }
        
        /// <summary>
        /// Колір панельки-звіту (кінець градієнта)
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetStatePanelEndColor(ColorStyleClassRef Self)
        {
            if (UseNjColor(Self))
                return (TColor)0xF4EDEA;
            else
                return unchecked((TColor)(-16777201));
        }
        
        /// <summary>
        /// Колір панельки-звіту (початок градієнта)
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetStatePanelStartColor(ColorStyleClassRef Self)
        {
            // The first-branch constant differs from GetStatePanelEndColor's, so the two ends of
            // the gradient differ. Both fallbacks are non-style-manager values.
            if (UseNjColor(Self))
                return (TColor)0xDAC7BE;
            else
                return (TColor)0xC0C0C0;
        }
        
        /// <summary>
        /// The fallback is the same negative value that GetMainPanelColor uses.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetDisabledColor(ColorStyleClassRef Self)
        {
            if (UseNjColor(Self))
                return (TColor)0xE6E6E6;
            else
                return unchecked((TColor)(-16777201));
        }
        
        /// <summary>
        /// Колір обрахункової частини для користувача (змінювати дані тут)
        /// Обрахункові конторли TEdit/TMemo
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetCalculationColor(ColorStyleClassRef Self, TColor BackgroundColor)
        {
            // BackgroundColor is never read and UseNjColor is not consulted, so every call returns
            // this one constant whatever is passed.
            return (TColor)0x0000FF;
        }
        
        /// <summary>
        /// Колір заблокованої обрахункової частини
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetCalculationLockedColor(ColorStyleClassRef Self)
        {
            // Unconditional constant with no UseNjColor check.
            return (TColor)0x9BE5AC;
        }
        
        /// <summary>
        /// Колір URL
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetLinkColor(ColorStyleClassRef Self)
        {
            // Both branches are equal, as in the link-with-data, working-paper panel and highlight
            // getters below.
            if (UseNjColor(Self))
                return (TColor)0xFF0000;
            else
                return (TColor)0xFF0000;
        }
        
        /// <summary>
        /// Колір URL який ВЖЕ МАЄ ДАНІ
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetLink_HasData_Color(ColorStyleClassRef Self)
        {
            if (UseNjColor(Self))
                return (TColor)0x008000;
            else
                return (TColor)0x008000;
        }
        
        /// <summary>
        /// Колір панелек з кнопочками до робочих паперів
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetWK_Panel_Color(ColorStyleClassRef Self)
        {
            if (UseNjColor(Self))
                return (TColor)0xA96807;
            else
                return (TColor)0xA96807;
        }
        
        /// <summary>
        /// Подсвечивание активного рабочего листа
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static TColor GetWK_Higlight_Color(ColorStyleClassRef Self)
        {
            if (UseNjColor(Self))
                return (TColor)0xE2CCAB;
            else
                return (TColor)0xE2CCAB;
        }
        
        /// <summary>
        /// Sets the form's Color and nothing else. Child controls need their own getter calls or
        /// Init helpers.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static void InitForm(ColorStyleClassRef Self, Elrevia.Vcl.TForm aForm)
        {
            aForm.Color = GetMainPanelColor(Self);
        }
        
        /// <summary>
        /// Copies the six grid getters into the matching TMvEndless properties. Each getter is
        /// evaluated during this call, so fallback branches that read the style manager would read
        /// it here.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static void InitEndless(ColorStyleClassRef Self, MvEndlessControlUnit.TMvEndless aEndless)
        {
            aEndless.Color = GetMainEndlessColor(Self);
            aEndless.ColorActiveCell = GetEndlessActiveCellColor(Self);
            aEndless.ColorActiveRow = GetEndlessActiveRowColor(Self);
            aEndless.ColorEvenRow = GetEndlessEvenRowColor(Self);
            aEndless.ColorOddRow = GetEndlessOddRowColor(Self);
            aEndless.FixedColor = GetEndlessFixedColor(Self);
        }
        
        /// <summary>
        /// Assigns a color only when UseNjColor is true. Otherwise the splitter's Color is left
        /// unchanged, with no fallback assigned.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static void InitSplitter(ColorStyleClassRef Self, Elrevia.Vcl.TSplitter Splitter)
        {
            if (UseNjColor(Self))
                Splitter.Color = (TColor)0x956A55;
        }
        /// <summary>
        /// Instance helpers here pass this to TObjectHelper, while the static ones below pass the
        /// class reference Self instead.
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
        public static string ClassName(ColorStyleClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(0x00000004)]
        public static bool ClassNameIs(ColorStyleClassRef Self, [In()]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [return: TAliasTypeAttribute(typeof(ObjectClassRef))]
        [TMethodAttribute(0x00000004)]
        public static ObjectClassRef ClassParent(ColorStyleClassRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(0x00000004)]
        public static System.Type ClassInfo(ColorStyleClassRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(0x00000004)]
        public static bool InheritsFrom(ColorStyleClassRef Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(0x00000004)]
        public static System.Reflection.MemberInfo MethodAddress(ColorStyleClassRef Self, [In()]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(0x00000004)]
        public static string MethodName(ColorStyleClassRef Self, System.Reflection.MemberInfo ACode)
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
        /// RunClassConstructor makes sure the ColorStyleUnit.Units.ColorStyleUnit type initializer
        /// has run before any member of this class is used.
        /// </summary>
        static TColorStyle()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ColorStyleUnit.Units.ColorStyleUnit).TypeHandle);
        }
    }
}
