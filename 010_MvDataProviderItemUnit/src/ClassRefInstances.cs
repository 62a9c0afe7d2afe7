// The static class-reference instances the class references of MaverickNETRuntimeComplete.cs store themselves in
// (the file assigns and reads them; their declarations are not in the tree).
namespace MvDataProviderItemUnit
{
	partial class TMvDataProviderItem { partial class TypeInfoForTMvDataProviderItem { public static TypeInfoForTMvDataProviderItem fa; } }
}
namespace Elrevia.Vcl
{
	partial class TSpinButton { partial class TypeInfoForTSpinButton { public static TypeInfoForTSpinButton fb; } }
	partial class TTimerSpeedButton { partial class TypeInfoForTTimerSpeedButton { public static TypeInfoForTTimerSpeedButton fc; } }
	partial class TSpinEdit { partial class TypeInfoForTSpinEdit { public static TypeInfoForTSpinEdit fd; } }
}
namespace MvEndlessControlUnit
{
	partial class TRegisteredEndlessColumnHandlers { partial class TypeInfoForTRegisteredEndlessColumnHandlers { public static TypeInfoForTRegisteredEndlessColumnHandlers fe; } }
	partial class TMvEndless { partial class TypeInfoForTMvEndless { public static TypeInfoForTMvEndless ff; } }
	partial class TMvInplaceEdit { partial class TypeInfoForTMvInplaceEdit { public static TypeInfoForTMvInplaceEdit gd; } }
}
namespace MvModelViewControlsUnit
{
	partial class TBaseEndlessColumn { partial class TypeInfoForTBaseEndlessColumn { public static TypeInfoForTBaseEndlessColumn fi; } }
	partial class TMvLabel { partial class TypeInfoForTMvLabel { public static TypeInfoForTMvLabel fj; } }
	partial class TBaseMvLabel { partial class TypeInfoForTBaseMvLabel { public static TypeInfoForTBaseMvLabel fk; } }
	partial class TStrMvEdit { partial class TypeInfoForTStrMvEdit { public static TypeInfoForTStrMvEdit fl; } }
	partial class TIntMvEdit { partial class TypeInfoForTIntMvEdit { public static TypeInfoForTIntMvEdit fm; } }
	partial class TNumMvEdit { partial class TypeInfoForTNumMvEdit { public static TypeInfoForTNumMvEdit fn; } }
	partial class TFormatHandler { partial class TypeInfoForTFormatHandler { public static TypeInfoForTFormatHandler fo; } }
	partial class TSpinMvEdit { partial class TypeInfoForTSpinMvEdit { public static TypeInfoForTSpinMvEdit fp; } }
	partial class TFloatMvEdit { partial class TypeInfoForTFloatMvEdit { public static TypeInfoForTFloatMvEdit fq; } }
	partial class TDateMvEdit { partial class TypeInfoForTDateMvEdit { public static TypeInfoForTDateMvEdit fr; } }
	partial class TDateFormatHandler { partial class TypeInfoForTDateFormatHandler { public static TypeInfoForTDateFormatHandler fs; } }
	partial class TStrMvComboBox { partial class TypeInfoForTStrMvComboBox { public static TypeInfoForTStrMvComboBox ft; } }
	partial class TBaseMvComboBox { partial class TypeInfoForTBaseMvComboBox { public static TypeInfoForTBaseMvComboBox fu; } }
	partial class TBooleanMvComboBox { partial class TypeInfoForTBooleanMvComboBox { public static TypeInfoForTBooleanMvComboBox fv; } }
	partial class TMvCheckBox { partial class TypeInfoForTMvCheckBox { public static TypeInfoForTMvCheckBox fw; } }
	partial class TMvDateTimePicker { partial class TypeInfoForTMvDateTimePicker { public static TypeInfoForTMvDateTimePicker fx; } }
	partial class TMvMemo { partial class TypeInfoForTMvMemo { public static TypeInfoForTMvMemo fy; } }
	partial class TMvButton { partial class TypeInfoForTMvButton { public static TypeInfoForTMvButton ga; } }
	partial class TMvStrPicker { partial class TypeInfoForTMvStrPicker { public static TypeInfoForTMvStrPicker gb; } }
	partial class TBaseMvEdit { partial class TypeInfoForTBaseMvEdit { public static TypeInfoForTBaseMvEdit gc; } }
	partial class TMvLinkLabel { partial class TypeInfoForTMvLinkLabel { public static TypeInfoForTMvLinkLabel ge; } }
	partial class TNumericMvLabel { partial class TypeInfoForTNumericMvLabel { public static TypeInfoForTNumericMvLabel gf; } }
}
namespace MvMemoEditFormUnit
{
	partial class TMvMemoEditForm { partial class TypeInfoForTMvMemoEditForm { public static TypeInfoForTMvMemoEditForm fz; } }
}
