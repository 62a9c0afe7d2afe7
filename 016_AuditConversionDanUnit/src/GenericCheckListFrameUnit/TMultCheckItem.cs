/*
 * Holds one option for a multiple checklist: a caption, an xcl name and whether it starts
 * selected. The constructor sets all three values, and each property reads and writes its field
 * directly. The other members copy the Delphi TObject surface. Each one forwards to TObjectHelper,
 * and the static ones take a class reference Self instead of an instance.
 */
using System;
using System.Runtime.InteropServices;
using ReTypes;
using MvModelUnit;
using MvClientConfigurationUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using MvIO;
using StorageHandlerUnit;
using Mcu;
using MvViewBaseUnit;
using System.ComponentModel;
using System.Windows.Forms;
using FormCtrlUnit;
using MvControls1_0_R_Unit;
using MvMaskDataPairUnit;
using ClientMenu_1_0_Unit;
using MvNavigationTreeUnit;
using MvContextHelpUnit;
using MvUtilsUnit;
using MvGuiUnit;
using GenericCheckListDocumentUnit;
using AuditStorageUnit;
using TopPanelFrameUnit;
using AuditFormMdUnit;
using AuditReportGeneratorUnit;
using PrintOwnReportUnit;
using AuditConstsUnit;
using BaseAppStorageUnit;

namespace GenericCheckListFrameUnit {
	[TUnitName("GenericCheckListFrameUnit")]
	public partial class TMultCheckItem {

		/// <summary>
		/// Backing fields are internal, so code in the same assembly can change them without going
		/// through the properties.
		/// </summary>
		internal string FCaption;
		internal string FXclName;
		internal bool FDefaultSelected;

		/// <summary>
		/// The values are stored as given, with no trimming or null check.
		/// </summary>
		public TMultCheckItem([In] string Caption, [In] string XclName, bool DefaultSelected){
			FCaption = Caption;
			FXclName = XclName;
			FDefaultSelected = DefaultSelected;
		}
		/// <summary>
		/// Browsable(false) keeps this property out of the designer's property grid.
		/// </summary>
		[Browsable(false)]
		public string Caption {
			get { return FCaption; }
			set { FCaption = value; }
		}

		[Browsable(false)]
		public string XclName {
			get { return FXclName; }
			set { FXclName = value; }
		}

		[Browsable(false)]
		public bool DefaultSelected {
			get { return FDefaultSelected; }
			set { FDefaultSelected = value; }
		}

		/// <summary>
		/// Releases the object through TObjectHelper, Delphi style, not by a dispose pattern.
		/// </summary>
		public void Free() {
			Elrevia.Delphi.TObjectHelper.Free (this);
		}

		public Elrevia.Delphi.ObjectClassRef ClassType() {
			return Elrevia.Delphi.TObjectHelper.ClassType (this);
		}

		/// <summary>
		/// Static class-level members take Self as the class reference to inspect, in place of an
		/// instance.
		/// </summary>
		public static string ClassName(TMultCheckItem.CheckItemClassRef Self) {
			return Elrevia.Delphi.TObjectHelper.ClassName (Self);
		}

		public static bool ClassNameIs(TMultCheckItem.CheckItemClassRef Self, [In] string Name) {
			return Elrevia.Delphi.TObjectHelper.ClassNameIs (Self, Name);
		}

		public static Elrevia.Delphi.ObjectClassRef ClassParent(TMultCheckItem.CheckItemClassRef Self) {
			return Elrevia.Delphi.TObjectHelper.ClassParent (Self);
		}

		public static Type ClassInfo(TMultCheckItem.CheckItemClassRef Self) {
			return Elrevia.Delphi.TObjectHelper.ClassInfo (Self);
		}

		public static bool InheritsFrom(TMultCheckItem.CheckItemClassRef Self, Elrevia.Delphi.ObjectClassRef AClass) {
			return Elrevia.Delphi.TObjectHelper.InheritsFrom (Self, AClass);
		}

		/// <summary>
		/// Looks up a member by name through TObjectHelper. MethodName below maps a member back to
		/// its name.
		/// </summary>
		public static System.Reflection.MemberInfo MethodAddress(TMultCheckItem.CheckItemClassRef Self, [In] string AName) {
			return Elrevia.Delphi.TObjectHelper.MethodAddress (Self, AName);
		}

		public static string MethodName(TMultCheckItem.CheckItemClassRef Self, System.Reflection.MemberInfo ACode) {
			return Elrevia.Delphi.TObjectHelper.MethodName (Self, ACode);
		}

		public object FieldAddress([In] string AName) {
			return Elrevia.Delphi.TObjectHelper.FieldAddress (this, AName);
		}

		/// <summary>
		/// Message is passed by reference, so a handler in TObjectHelper's dispatch can replace it.
		/// </summary>
		public void Dispatch(ref object Message) {
			Elrevia.Delphi.TObjectHelper.Dispatch (this, ref Message);
		}
	}
}
