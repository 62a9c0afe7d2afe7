/*
 * Names two elements of the top panel, a caption label and a help text memo, and makes the listed
 * units initialize before this one. The constants can be read without running anything. The static
 * constructor runs on the first use of RunTopPanelInitialization, or when another unit asks for
 * this type's initializer, as both fundamental data and documentation guide units do, and it calls
 * the hook last.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using MvModelViewControlsUnit.Units;
using MvModelUnit.Units;
using SignatureFrameUnit.Units;
using BaseAppStorageUnit.Units;
using RePaths.Units;
using ColorStyleUnit.Units;
using AuditStorageUnit.Units;
using ScaleUtilsUnit.Units;
using DrawVectorImageUnit.Units;

namespace TopPanelFrameUnit.Units
{
	public sealed class TopPanelFrameUnit
	{
		/// <summary>
		/// These are element names only; neither has a root path constant in this unit.
		/// </summary>
		public const string CCaption_label = "caption-label";

		public const string CHelptext_memo = "helptext-memo";

		/// <summary>
		/// Follows the same pattern as the data units: it runs each listed unit's initializer in
		/// order. The first call targets this type, whose initializer is already running on this
		/// thread, so that call returns at once.
		/// </summary>
		static TopPanelFrameUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(TopPanelFrameUnit).TypeHandle);
			// If the listed units refer to each other in a cycle, a nested call returns at once
			// and can leave a unit partly initialized, so keep the order when adding entries.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvModelViewControlsUnit.Units.MvModelViewControlsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SignatureFrameUnit.Units.SignatureFrameUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ImgList).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RePaths.Units.RePaths).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ColorStyleUnit.Units.ColorStyleUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ScaleUtilsUnit.Units.ScaleUtilsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DrawVectorImageUnit.Units.DrawVectorImageUnit).TypeHandle);

			// Called only after every unit above has been initialized.
			RunTopPanelInitialization();
		}

		public static void RunTopPanelInitialization()
		{
		}


		/// <summary>
		/// Declares static fields for the panel's resize event type and frame type. Declaring them
		/// creates no objects, so each keeps its default value.
		/// </summary>
		private static class TopPanelTypeReferences
		{
			private static TTopPanelResizeEvent TTopPanelResizeEvent;
			private static TTopPanel_Frame TTopPanel_Frame;
		}
	}
}
