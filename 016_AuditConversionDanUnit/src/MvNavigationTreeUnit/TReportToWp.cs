/*
 * A navigation-tree item that stands for one report, named by FReportId. ToXmlElement writes the
 * id as a name string. ReadOk reads a numeric "report-id": numbers 0–2 become report ids, and 3–7
 * set only OldReportText. Execute runs report generation only when the user has access to the item
 * and has not locked the file, and it always regenerates the parent form models afterwards.
 * Generation asks GenerateRTFDocument for a temporary RTF file and only builds a word-processor
 * model when that call returns true. RemoveNodesWithIds removes report items from a tree by a bit
 * set of ids.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Classes.Generics;
using Elrevia.Delphi.Generics;
using Elrevia.Delphi.Exceptions;
using MvNavigationTreeUnit;
using ReportTypesUnit;
using MepgrafDelphiAssembly;
using LogNetUnit;
using AuditDelphiAssembly.AppRes;
using AppRes.Properties;
using CyveviaSystemUtils;
using MvControls1_0_R_Assembly.NewMaskEditUnit;
using AuditStorageUnit;
using AuditWpRoutinesUnit;
using CYVEVIAMessagesUnit;
using MvModelUnit;
using MvUtilsUnit;

namespace MvNavigationTreeUnit
{
	[TUnitNameAttribute("MvNavigationTreeUnit")]
	public partial class TReportToWp : TItemMd
	{

		/// <summary>
		/// Text written for any report id that TReportIdToString does not name, and which
		/// StringToTReportId maps back to riNone.
		/// </summary>
		internal const string NoneString = "None";
		internal TReportId FReportId;
		
		/// <summary>
		/// Set only by ReadOk, for stored numbers 3 to 7; it is otherwise left as it was.
		/// </summary>
		internal string FOldReportText;
		
		/// <summary>
		/// Write out the class to an existing xml element. Will not write out children.
		/// </summary>
		public override IXMLNode ToXmlElement(IXMLNode ParentElement, TWriteXmlParam Param = null)
		{
			IXMLNode Result = base.ToXmlElement(ParentElement, Param);
			// Stores the id under "report-id" as the text from TReportIdToString, so every id
			// other than the three named ones is written as "None".
			TMd.AppendTextNode(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as ReportToWpMarker, Result, "report-id", TReportIdToString(FReportId));
			
			return Result;
		}		// end ToXmlElement
		
		public override void Execute()
		{
			TLog.Msg(TLog.LogFactory.Audit, "{76ABAF00-BA31-4D84-A8EA-695CD5B08B80}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltNone, "=> TReportToWp.Execute");
			PostData();
			
			ReportExecuteState State = new ReportExecuteState();
			State.AuditStorageUnit = TMvUtil.GetAppStorageUnitFromModel(this) as TAuditStorageUnit;
			
			// The cast assumes the storage unit is a TAuditStorageUnit. Generation is skipped
			// without notice when access is denied or the file is locked.
			if (State.AuditStorageUnit.AccessManager.HasAccess(Id) && !State.AuditStorageUnit.UserHasLockedFile)
				GenerateReport(this, ref State);
			
			// Runs whether or not a report was generated.
			GenerateParentFormModelsInStage();
			TLog.Msg(TLog.LogFactory.Audit, "{8AE3ABBD-3FBB-410D-AF3E-C996D75E33AB}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltNone, "TReportToWp.Execute =>");
		}
		
		/// <summary>
		/// Always returns false.
		/// </summary>
		public override bool OkToAttach()
		{
			bool Result = false;
			return Result;
		}
		
		[Browsable(false)]
		public string OldReportText { get { return this.FOldReportText; } }
		/// <summary>
		/// Walks the tree depth first. A matching report item is removed from its owner, and its
		/// children are not visited. Children are walked from last to first, so a removal does not
		/// shift the indexes still to be visited. Example: an id with ordinal 2 gives mask 1
		/// &lt;&lt; 2 = 4, and an Ids value of 5 (binary 101) contains it. Ids are limited to
		/// ordinals below 8, and items without a TItemMd owner are kept.
		/// </summary>
		public static void RemoveNodesWithIds(TItemMd StartItemMd, TReportIds Ids)
		{
			int I;
			
			if (StartItemMd is TReportToWp)
			{
				TReportId ReportId = ((TReportToWp)StartItemMd).FReportId;
				
				if ((int)ReportId < 8 && ((int)(Ids) & (1 << (int)(ReportId))) != 0 && StartItemMd.Owner is TItemMd)
				{
					TItemMd ParentItemMd = (TItemMd)StartItemMd.Owner;
					ParentItemMd.RemoveModel(StartItemMd);
					return;
				}
			}
			
			for (I = StartItemMd.ModelCount() - 1; I >= 0; --I)
				RemoveNodesWithIds((TItemMd)StartItemMd.GetModel(I), Ids);
		}
		
		/// <summary>
		/// Only three ids have names; every other value falls through to NoneString.
		/// </summary>
		public static string TReportIdToString(TReportId ReportId)
		{
			switch (ReportId)
			{
				case TReportId.riOverallAuditStrategy:
					return "OverallAuditStrategy";
					
				case TReportId.riOverallAuditPlan:
					return "OverallAuditPlan";
					
				case TReportId.riTotalAuditPlan:
					return "TotalAuditPlan";
					
			}
			return NoneString;
		}
		
		/// <summary>
		/// Matches case-insensitively; any unknown text, "None" included, gives riNone.
		/// </summary>
		public static TReportId StringToTReportId(string ReportIdStr)
		{
			if (SysUtils.SameText(ReportIdStr, "OverallAuditStrategy"))
				return TReportId.riOverallAuditStrategy;
			else if (SysUtils.SameText(ReportIdStr, "OverallAuditPlan"))
				return TReportId.riOverallAuditPlan;
			else if (SysUtils.SameText(ReportIdStr, "TotalAuditPlan"))
				return TReportId.riTotalAuditPlan;
			else
				return TReportId.riNone;	// Default
		}
		/// <summary>
		/// Resets FReportId to riNone before reading, so a missing node, an unknown number or a
		/// parse failure all leave riNone. Returns true only when the node exists and its text
		/// converts to an integer. Any exception is caught and turns into false.
		/// </summary>
		private static bool ReadOk(ref ReportLoadState State, TReportToWp Self)
		{
			bool Result = false;
			
			try
			{
				Self.FReportId = TReportId.riNone;
				IXMLNode RefElement = State.ModelElement.GetChildNodes().FindNode("report-id");
				if(RefElement != null)
				{
					string ReportId = TMd.ChildTextValue(Elrevia.Delphi.Units.System.GetMetaFromObject(Self) as ReportToWpMarker, State.ModelElement, "report-id");
					switch(SysUtils.StrToInt(ReportId))
					{
						case 0:
							Self.FReportId = TReportId.riOverallAuditStrategy;
							break;
							
						case 1:
							Self.FReportId = TReportId.riOverallAuditPlan;
							break;
							
						case 2:
							Self.FReportId = TReportId.riTotalAuditPlan;
							break;
							
						case 3:
							Self.FOldReportText = "Template1";
							break;
							
						case 4:
							Self.FOldReportText = "Template2";
							break;
							
						case 5:
							Self.FOldReportText = "Template3";
							break;
							
						case 6:
							Self.FOldReportText = "Template4";
							break;
							
						case 7:
							Self.FOldReportText = "Template5";
							break;
							
					}
					Result = true;
				}
			}
			catch(Exception)
			{
			}
			return Result;
		}		// end ReadOk
		/// <summary>
		/// Throws for every id except riOverallAuditStrategy, and returns the default value for
		/// that one.
		/// </summary>
		private static IRendableReportData GenerateReport(TReportToWp Self)
		{
			IRendableReportData Result = default(IRendableReportData);
			TReportId ReportId = Self.FReportId;
			if (ReportId != TReportId.riOverallAuditStrategy)
				throw new Exception("Internal Error: ReportId not supported in GenerateReport");
			return Result;
		}
		/// <summary>
		/// Shows an error message and returns false without writing to FileName.
		/// </summary>
		private static bool GenerateRTFDocument(TAuditStorageUnit AuditStorageUnit, string FileName)
		{
			TMEPMessages.ErrMsg(TErrMsgKind.emkError, 1000, "Revisjonsberetningen er ikke mulig å opprette i denne versjonen.", "", "");
			bool Result = false;
			return Result;
		}
		/// <summary>
		/// Takes a temporary file name for the RTF. The word-processor model is created only when
		/// GenerateRTFDocument succeeds, and it is captioned after the owning item; the temporary
		/// file is deleted only in that branch.
		/// </summary>
		private static void GenerateReport(TReportToWp Self, ref ReportExecuteState State)
		{
			TItemMd ParentItemMd;
			TItemMd Itm;
			string RtfFileName = TFileUtils.GetTempFileName(true, "");
			if(TReportToWp.GenerateRTFDocument(State.AuditStorageUnit, RtfFileName))
			{
				Itm = State.AuditStorageUnit.GetTreeModel(false);
				ParentItemMd = Self.Owner as TItemMd;
				WordProcessorModelUnit.TWordProcessorModel WpModel = TWpRoutines.CreateWpFromRtfFile(State.AuditStorageUnit, true, ParentItemMd.Caption, true, RtfFileName, "");
				SysUtils.DeleteFile(RtfFileName);
			}
		}
		/// <summary>
		/// Forces the unit's class constructor to run before this type is first used.
		/// </summary>
		static TReportToWp()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvNavigationTreeUnit).TypeHandle);
		}
	}
}
