// The static class-reference instances the class references of MaverickNETRuntimeComplete.cs store themselves in
// (the file assigns and reads them; their declarations are not in the tree).
namespace MvDataProviderItemUnit
{
	partial class TMvDataProviderItem { partial class TypeInfoForTMvDataProviderItem { public static TypeInfoForTMvDataProviderItem Instance; } }
}
namespace Elrevia.Vcl
{
	partial class TSpinButton { partial class TypeInfoForTSpinButton { public static TypeInfoForTSpinButton Instance; } }
	partial class TTimerSpeedButton { partial class TypeInfoForTTimerSpeedButton { public static TypeInfoForTTimerSpeedButton Instance; } }
	partial class TSpinEdit { partial class TypeInfoForTSpinEdit { public static TypeInfoForTSpinEdit Instance; } }
}
namespace MvEndlessControlUnit
{
	partial class TRegisteredEndlessColumnHandlers { partial class TypeInfoForTRegisteredEndlessColumnHandlers { public static TypeInfoForTRegisteredEndlessColumnHandlers Instance; } }
	partial class TMvEndless { partial class TypeInfoForTMvEndless { public static TypeInfoForTMvEndless Instance; } }
	partial class TMvInplaceEdit { partial class TypeInfoForTMvInplaceEdit { public static TypeInfoForTMvInplaceEdit Instance; } }
}
namespace MvModelViewControlsUnit
{
	partial class TBaseEndlessColumn { partial class TypeInfoForTBaseEndlessColumn { public static TypeInfoForTBaseEndlessColumn Instance; } }
	partial class TMvLabel { partial class TypeInfoForTMvLabel { public static TypeInfoForTMvLabel Instance; } }
	partial class TBaseMvLabel { partial class TypeInfoForTBaseMvLabel { public static TypeInfoForTBaseMvLabel Instance; } }
	partial class TStrMvEdit { partial class TypeInfoForTStrMvEdit { public static TypeInfoForTStrMvEdit Instance; } }
	partial class TIntMvEdit { partial class TypeInfoForTIntMvEdit { public static TypeInfoForTIntMvEdit Instance; } }
	partial class TNumMvEdit { partial class TypeInfoForTNumMvEdit { public static TypeInfoForTNumMvEdit Instance; } }
	partial class TFormatHandler { partial class TypeInfoForTFormatHandler { public static TypeInfoForTFormatHandler Instance; } }
	partial class TSpinMvEdit { partial class TypeInfoForTSpinMvEdit { public static TypeInfoForTSpinMvEdit Instance; } }
	partial class TFloatMvEdit { partial class TypeInfoForTFloatMvEdit { public static TypeInfoForTFloatMvEdit Instance; } }
	partial class TDateMvEdit { partial class TypeInfoForTDateMvEdit { public static TypeInfoForTDateMvEdit Instance; } }
	partial class TDateFormatHandler { partial class TypeInfoForTDateFormatHandler { public static TypeInfoForTDateFormatHandler Instance; } }
	partial class TStrMvComboBox { partial class TypeInfoForTStrMvComboBox { public static TypeInfoForTStrMvComboBox Instance; } }
	partial class TBaseMvComboBox { partial class TypeInfoForTBaseMvComboBox { public static TypeInfoForTBaseMvComboBox Instance; } }
	partial class TBooleanMvComboBox { partial class TypeInfoForTBooleanMvComboBox { public static TypeInfoForTBooleanMvComboBox Instance; } }
	partial class TMvCheckBox { partial class TypeInfoForTMvCheckBox { public static TypeInfoForTMvCheckBox Instance; } }
	partial class TMvDateTimePicker { partial class TypeInfoForTMvDateTimePicker { public static TypeInfoForTMvDateTimePicker Instance; } }
	partial class TMvMemo { partial class TypeInfoForTMvMemo { public static TypeInfoForTMvMemo Instance; } }
	partial class TMvButton { partial class TypeInfoForTMvButton { public static TypeInfoForTMvButton Instance; } }
	partial class TMvStrPicker { partial class TypeInfoForTMvStrPicker { public static TypeInfoForTMvStrPicker Instance; } }
	partial class TBaseMvEdit { partial class TypeInfoForTBaseMvEdit { public static TypeInfoForTBaseMvEdit Instance; } }
	partial class TMvLinkLabel { partial class TypeInfoForTMvLinkLabel { public static TypeInfoForTMvLinkLabel Instance; } }
	partial class TNumericMvLabel { partial class TypeInfoForTNumericMvLabel { public static TypeInfoForTNumericMvLabel Instance; } }
}
namespace MvMemoEditFormUnit
{
	partial class TMvMemoEditForm { partial class TypeInfoForTMvMemoEditForm { public static TypeInfoForTMvMemoEditForm Instance; } }
}
