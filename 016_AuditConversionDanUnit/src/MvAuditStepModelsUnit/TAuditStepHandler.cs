/*
 * Static helpers that find, query and rewrite the audit-step template tree kept in an application
 * storage under /root/years[n]/audit-template. A YearIndex picks the year and defaults to 1, and
 * many routines fix it at 1. Most lookups chain a path-based GetModel that finds a list (posts,
 * post types, processes, when entries) with FindModel, which picks a child by id, and they return
 * null or an empty string when any link is missing. Bulk routines walk the year-1 post list and
 * each post's step list to mark, unmark or clear steps, or to move selection-query links between
 * the posts and the storage's connection handler. Loading replaces the whole template from a
 * stream and carries risk settings across from the old posts; saving writes it to a new memory
 * stream; year conversion copies the template into the next year slot and prunes it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using AnsiString = System.String;
namespace MvAuditStepModelsUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("MvAuditStepModelsUnit")]
	public partial class TAuditStepHandler : global::System.Object
	{
		/// <summary>
		/// GetAuditStepVersion and SetAuditStepVersion compare and write the same "1.0.0" and
		/// "1.0.1" text as these two constants, but as literals.
		/// </summary>
		public const string StepTemplateVersion100 = "1.0.0";
		public const string StepTemplateVersion101 = "1.0.1";
		public void  Free() { Elrevia.Delphi.TObjectHelper.Free(this); }
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ObjectClassRef))]
		public Elrevia.Delphi.ObjectClassRef  ClassType() { return Elrevia.Delphi.TObjectHelper.ClassType(this); }
		/// <summary>
		/// Each static class-info helper below takes the factory instance as Self and only forwards
		/// to TObjectHelper.
		/// </summary>
		[TMethodAttribute(4)]
		public static string  ClassName(AuditStepHandlerFactory Self) { return Elrevia.Delphi.TObjectHelper.ClassName(Self); }
		[TMethodAttribute(4)]
		public static bool  ClassNameIs(AuditStepHandlerFactory Self, [In] string Name) { return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name); }
		[TMethodAttribute(4)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ObjectClassRef))]
		public static Elrevia.Delphi.ObjectClassRef  ClassParent(AuditStepHandlerFactory Self) { return Elrevia.Delphi.TObjectHelper.ClassParent(Self); }
		[TMethodAttribute(4)]
		public static global::System.Type  ClassInfo(AuditStepHandlerFactory Self) { return Elrevia.Delphi.TObjectHelper.ClassInfo(Self); }
		[TMethodAttribute(4)]
		public static bool  InheritsFrom(AuditStepHandlerFactory Self, Elrevia.Delphi.ObjectClassRef AClass) { return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass); }
		[TMethodAttribute(4)]
		public static global::System.Reflection.MemberInfo  MethodAddress(AuditStepHandlerFactory Self, [In] string AName) { return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName); }
		[TMethodAttribute(4)]
		public static string  MethodName(AuditStepHandlerFactory Self, System.Reflection.MemberInfo ACode) { return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode); }
		public object  FieldAddress([In] string AName) { return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName); }
		public void  Dispatch(ref  object Message) { Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message); }
		/// <summary>
		/// Fills a temporary string list from CommaList and reports whether Ref is one of its
		/// items. For example, Ref "b" with CommaList "a,b" gives true. The finally block frees the
		/// list on both the return path and the exception path.
		/// </summary>
		[TMethodAttribute(4)]
		public static bool  ExistInList(AuditStepHandlerFactory Self, string Ref, string CommaList) { Elrevia.Vcl.TStringList List = new Elrevia.Vcl.TStringList(); try { List.CommaText = CommaList; return List.IndexOf(Ref) >= 0; } finally { List.Free(); } }
/// <summary>
/// Builds the parent path from the year, so YearIndex 3 gives "/root/years[3]", and asks for the
/// child named "audit-template" beneath it.
/// </summary>
public static MvModelUnit.ModelNode FindAuditStepTemplate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int YearIndex) { return MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, ("/root/years[" + Elrevia.Vcl.Units.SysUtils.IntToStr(YearIndex)) + "]", "audit-template"); }
/// <summary>
/// Year 1 is the year that the load, save, metadata and version routines all work on.
/// </summary>
public static MvModelUnit.ModelNode FindAuditStepTemplate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { return FindAuditStepTemplate(AppStorageUnit, 1); }
/// <summary>
/// Requires the storage to be a TAuditStorageUnit, because deletion goes through its ModelManager
/// by the node's address. The call does nothing when that year has no template.
/// </summary>
public static void DeleteAuditStepTemplate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int YearIndex) { MvModelUnit.ModelNode Md = default(MvModelUnit.ModelNode); Md = FindAuditStepTemplate(AppStorageUnit, YearIndex); if (Md != null) ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.DeleteModel(Md.GetAddress()); }
/// <summary>
/// Md is reused as the out argument of FindModel, so it is overwritten only when a "metadata" child
/// exists. The result stays null when the template or that child is missing.
/// </summary>
public static MvModelUnit.ModelNode FindAuditStepTemplateMetadata(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { MvModelUnit.ModelNode  Result = default(MvModelUnit.ModelNode); MvModelUnit.ModelNode Md = default(MvModelUnit.ModelNode); Result = null; Md = FindAuditStepTemplate(AppStorageUnit); if (Md != null) if (Md.FindModel("metadata", ref Md, false)) Result = Md; return Result; }
/// <summary>
/// The "law-type" node counts only when it is a TStrMd; a node of any other type gives null just as
/// a missing one does.
/// </summary>
public static MvModelUnit.TStrMd FindAuditStepTemplateLawMd(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { MvModelUnit.TStrMd  Result = default(MvModelUnit.TStrMd); MvModelUnit.ModelNode Md = default(MvModelUnit.ModelNode); Result = null; Md = FindAuditStepTemplateMetadata(AppStorageUnit); if (Md != null) if (Md.FindModel("law-type", ref Md, false)) if (Md is MvModelUnit.TStrMd) Result = (MvModelUnit.TStrMd)Md; return Result; }
/// <summary>
/// Returns "" when there is no law node, so callers cannot tell a missing node from an empty value.
/// </summary>
[TMethodAttribute(4)]
public static string FindAuditStepTemplateLaw(AuditStepHandlerFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { string  Result = default(string); MvModelUnit.TStrMd Md = default(MvModelUnit.TStrMd); Result = ""; Md = FindAuditStepTemplateLawMd(AppStorageUnit); if (Md != null) Result = Md.Value; return Result; }
/// <summary>
/// The child with id Post is cast straight to TPostMd, so a node of another class under the post
/// list raises an invalid cast instead of giving null.
/// </summary>
public static TPostMd FindAuditPostModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, [DefaultParameterValueAttribute(1)] int YearIndex) { TPostMd  Result = default(TPostMd); MvModelUnit.ModelNode Md = default(MvModelUnit.ModelNode); Result = null; Md = FindAuditPostList(AppStorageUnit, YearIndex); if (Md != null) if (Md.FindModel(Post, ref Md, false)) Result = (TPostMd)Md; return Result; }
/// <summary>
/// Gives "" when the post is not found in the chosen year.
/// </summary>
public static string FindPostTypeRef(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, [DefaultParameterValueAttribute(1)] int YearIndex) { string  Result = default(string); TPostMd PostMd = default(TPostMd); PostMd = FindAuditPostModel(AppStorageUnit, Post, YearIndex); if (PostMd != null) Result = PostMd.PostTypeRef; else Result = ""; return Result; }
/// <summary>
/// The post list is the "audit-programme-list" child of the chosen year's audit-template.
/// </summary>
public static MvModelUnit.ModelNode FindAuditPostList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [DefaultParameterValueAttribute(1)] int YearIndex) { return MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, ("/root/years[" + Elrevia.Vcl.Units.SysUtils.IntToStr(YearIndex)) + "]/audit-template", "audit-programme-list"); }
/// <summary>
/// Chains FindPostTypeRef into FindPostTypeModelFromRef: the post's stored PostTypeRef names an
/// entry in the post-type list.
/// </summary>
public static TPostTypeMd FindPostTypeModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, [DefaultParameterValueAttribute(1)] int YearIndex) { TPostTypeMd  Result = default(TPostTypeMd); string PostTypeRef = default(string); PostTypeRef = FindPostTypeRef(AppStorageUnit, Post, 1); Result = FindPostTypeModelFromRef(AppStorageUnit, PostTypeRef, YearIndex); return Result; }
/// <summary>
/// PostMd must not be null, because its PostTypeRef is read before any check. The item is looked up
/// by PostTypeItemRef among the children of the post's type and cast to TShortStrMd.
/// </summary>
public static TShortStrMd FindPostTypeItemModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TPostMd PostMd, string PostTypeItemRef, [DefaultParameterValueAttribute(1)] int YearIndex) { TShortStrMd  Result = default(TShortStrMd); TPostTypeMd PostTypeMd = default(TPostTypeMd); MvModelUnit.ModelNode Md = default(MvModelUnit.ModelNode); Result = null; PostTypeMd = FindPostTypeModelFromRef(AppStorageUnit, PostMd.PostTypeRef, YearIndex); if (PostTypeMd != null) if (PostTypeMd.FindModel(PostTypeItemRef, ref Md, false)) Result = (TShortStrMd)Md; return Result; }
/// <summary>
/// The post-type list sits beside the post list, as the "post-type-list" child of the same
/// audit-template.
/// </summary>
public static MvModelUnit.ModelNode FindPostTypeList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [DefaultParameterValueAttribute(1)] int YearIndex) { return MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, ("/root/years[" + Elrevia.Vcl.Units.SysUtils.IntToStr(YearIndex)) + "]/audit-template", "post-type-list"); }
/// <summary>
/// Gives null when the post-type list or the entry named Ref is missing.
/// </summary>
public static TPostTypeMd FindPostTypeModelFromRef(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Ref, [DefaultParameterValueAttribute(1)] int YearIndex) { TPostTypeMd  Result = default(TPostTypeMd); MvModelUnit.ModelNode Md = default(MvModelUnit.ModelNode); Result = null; Md = FindPostTypeList(AppStorageUnit, YearIndex); if (Md != null) if (Md.FindModel(Ref, ref Md, false)) Result = (TPostTypeMd)Md; return Result; }
/// <summary>
/// Result has OwnsObjects set to false, so the caller can free the returned list without freeing
/// the models, which stay in the tree. The caller owns the list itself.
/// </summary>
public static Elrevia.Vcl.TObjectList FindPostTypeRefsModelList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, string Refs, [DefaultParameterValueAttribute(1)] int YearIndex) { Elrevia.Vcl.TObjectList  Result = default(Elrevia.Vcl.TObjectList); int Index = default(int); TPostTypeMd TotalPostTypeMd = default(TPostTypeMd); Elrevia.Vcl.TStringList RefsList = default(Elrevia.Vcl.TStringList); Result = new Elrevia.Vcl.TObjectList(); Result.OwnsObjects = false; RefsList = new Elrevia.Vcl.TStringList(); try { RefsList.CommaText = Refs; TotalPostTypeMd = FindPostTypeModel(AppStorageUnit, Post, YearIndex);
		// Order follows the children of the post type, not the order in Refs. Children x, y, z
		// with Refs "z,x" give [x, z].
		for (Index = 0; Index <= TotalPostTypeMd.ModelCount() - 1; Index++) {
			// A child whose Id does not appear in Refs is skipped; duplicate names in Refs still
			// add the child only once, because each child is visited once.
			if (RefsList.IndexOf(TotalPostTypeMd.GetModel(Index).Id) != -1) Result.Add(TotalPostTypeMd.GetModel(Index));
		}
	}
 finally { RefsList.Free(); } return Result; }
/// <summary>
/// Gives null when the post is missing; otherwise returns whatever the post's own FindStepListMd
/// returns.
/// </summary>
public static MvModelUnit.ModelNode FindAuditStepListModelUnderPost(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, [DefaultParameterValueAttribute(1)] int YearIndex) { MvModelUnit.ModelNode  Result = default(MvModelUnit.ModelNode); TPostMd PostMd = default(TPostMd); Result = null; PostMd = FindAuditPostModel(AppStorageUnit, Post, YearIndex); if (PostMd != null) Result = PostMd.FindStepListMd(); return Result; }
/// <summary>
/// Builds a bracketed, comma-separated label from the children of post type PostTypeRef in year 1
/// whose Id is listed in PostTypeRefs.
/// </summary>
public static string GetPostTypeListText(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string PostTypeRef, [In] string PostTypeRefs) { string  Result = default(string); int Index = default(int); MvModelUnit.ModelNode PostTypeMd = default(MvModelUnit.ModelNode); string PostTypeText = default(string); Result = ""; PostTypeMd = FindPostTypeModelFromRef(AppStorageUnit, PostTypeRef, 1);
		for (Index = 0; Index <= PostTypeMd.ModelCount() - 1; Index++) {
			// ExistInList splits PostTypeRefs again for every child, so the cost grows with
			// children times refs.
			if (ExistInList(AuditStepHandlerFactory.Instance, PostTypeMd.GetModel(Index).Id, PostTypeRefs)) {
				PostTypeText = ((TShortStrMd)PostTypeMd.GetModel(Index)).ShortValue;
				// A comma goes in only before the second and later entries, so no trailing or
				// leading comma appears.
				if (Elrevia.Delphi.Units.System.WStrCmp(Result, "") != 0) Result =  Result + (",");
				// The short value is preferred and the full Value is the fallback. Children a, b,
				// c with refs "a,c", where a has ShortValue "X" and c has an empty ShortValue and
				// Value "Cee", give "[X,Cee]".
				if (Elrevia.Delphi.Units.System.WStrCmp(PostTypeText, "") != 0) Result =  Result + (PostTypeText);
				  else         Result = Result + (((TShortStrMd)PostTypeMd.GetModel(Index)).Value);
			}
		}
		// The brackets are always added, so no matching children gives "[]".
		Result = '[' + Result + ']';
		return Result; }
/// <summary>
/// Returns "" rather than "[]" when the post or the step is missing, because the inner overload is
/// then not called.
/// </summary>
public static string GetPostTypeListText(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, TStepMd StepModel) { string  Result = default(string); TPostMd PostModel = default(TPostMd); Result = ""; PostModel = FindAuditPostModel(AppStorageUnit, Post, 1); if ((PostModel != null) && (StepModel != null)) Result = GetPostTypeListText(AppStorageUnit, PostModel.PostTypeRef, StepModel.PostTypeRefs); return Result; }
/// <summary>
/// Unlike the other list finders, passes the whole path including "/when-list" as a single
/// argument.
/// </summary>
public static MvModelUnit.ModelNode FindWhenList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [DefaultParameterValueAttribute(1)] int YearIndex) { return MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, (("/root/years[" + Elrevia.Vcl.Units.SysUtils.IntToStr(YearIndex)) + "]/audit-template") + "/when-list"); }
/// <summary>
/// Resolves a when entry by id in the chosen year and casts it to TShortStrMd; null when the list
/// or entry is missing.
/// </summary>
public static TShortStrMd FindWhenRef(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string WhenRef, [DefaultParameterValueAttribute(1)] int YearIndex) { TShortStrMd  Result = default(TShortStrMd); MvModelUnit.ModelNode Md = default(MvModelUnit.ModelNode); Result = null; Md = FindWhenList(AppStorageUnit, YearIndex); if (Md != null) if (Md.FindModel(WhenRef, ref Md, false)) Result = (TShortStrMd)Md; return Result; }
/// <summary>
/// True as soon as one step under the post lists PostTypeItemRef in its post-type refs and is also
/// shown on the workpaper for that post. Both the post and its step list must exist, or the answer
/// is false.
/// </summary>
public static bool HasPostTypeItemMarkedAuditSteps(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string Post, [In] string PostTypeItemRef) { bool  Result = default(bool); int Index = default(int); MvModelUnit.ModelNode StepListMd = default(MvModelUnit.ModelNode); TStepMd StepMd = default(TStepMd); TPostMd PostMd = default(TPostMd); Result = false; StepListMd = FindAuditStepListModelUnderPost(AppStorageUnit, Post, 1); PostMd = FindAuditPostModel(AppStorageUnit, Post, 1); if ((PostMd != null) && (StepListMd != null)) {
			for (Index = 0; Index <= StepListMd.ModelCount() - 1; Index++) {
				StepMd = StepListMd.GetModel(Index) as TStepMd;
				// Reads the raw FPostTypeRefs field of the step, and tests the list before the
				// workpaper check, so ShowOnWorkpaper runs only for steps that match.
				if (ExistInList(AuditStepHandlerFactory.Instance, PostTypeItemRef, StepMd.FPostTypeRefs) && StepMd.ShowOnWorkpaper(PostMd)) {
					Result = true;
					break;
				}
			}
		 }
     return Result; }
/// <summary>
/// Scans the steps of the post in year 1 and stops at the first step that has a note or a status. A
/// missing or empty step list gives false.
/// </summary>
public static bool HasPostStatusAndNotes(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string Post) { bool  Result = default(bool); int Index = default(int); MvModelUnit.ModelNode StepListMd = default(MvModelUnit.ModelNode); TStepMd StepMd = default(TStepMd); Result = false; StepListMd = FindAuditStepListModelUnderPost(AppStorageUnit, Post, 1); if (StepListMd != null) {
			for (Index = 0; Index <= StepListMd.ModelCount() - 1; Index++) {
				StepMd = StepListMd.GetModel(Index) as TStepMd;
				// Result is overwritten on every pass, so after the loop it holds the last step's
				// answer, which is true only when the break was taken.
				Result = StepMd.NoteOrStatusExist();
				if (Result) {
					break;
				}
			}
		 }
     return Result; }
/// <summary>
/// The process list is the "audit-process-list" child of the chosen year's template.
/// </summary>
public static MvModelUnit.ModelNode FindAuditProcessList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [DefaultParameterValueAttribute(1)] int YearIndex) { return MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, ("/root/years[" + Elrevia.Vcl.Units.SysUtils.IntToStr(YearIndex)) + "]/audit-template", "audit-process-list"); }
/// <summary>
/// Looks up a process by id and casts it to TProcessMd; null when the list or id is missing.
/// </summary>
public static TProcessMd FindAuditProcessModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string ProcessId, [DefaultParameterValueAttribute(1)] int YearIndex) { TProcessMd  Result = default(TProcessMd); MvModelUnit.ModelNode Md = default(MvModelUnit.ModelNode); Result = null; Md = FindAuditProcessList(AppStorageUnit, YearIndex); if (Md != null) if (Md.FindModel(ProcessId, ref Md, false)) Result = (TProcessMd)Md; return Result; }
public static MvModelUnit.ModelNode FindAuditTypeList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [DefaultParameterValueAttribute(1)] int YearIndex) { return MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, (("/root/years[" + Elrevia.Vcl.Units.SysUtils.IntToStr(YearIndex)) + "]/audit-template") + "/audit-type-list", ""); }
/// <summary>
/// Returns a new TSortedStepsList built for the post and year; the caller owns it and must free it.
/// </summary>
public static TSortedStepsList SortStepsUnderPostType(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, [DefaultParameterValueAttribute(1)] int YearIndex) { TSortedStepsList  Result = default(TSortedStepsList); Result = new TSortedStepsList(AppStorageUnit, Post, YearIndex); return Result; }
/// <summary>
/// Serializes the year-1 template into a new memory stream that the caller owns, and throws with a
/// resource message when there is no template to save.
/// </summary>
public static Elrevia.Vcl.TStream GetAuditStepStream(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { Elrevia.Vcl.TStream  Result = default(Elrevia.Vcl.TStream); MvModelUnit.ModelNode Md = default(MvModelUnit.ModelNode); MvModelUnit.TModelManager ModelManager = default(MvModelUnit.TModelManager); TReWriteXmlParam WriteXmlParam = default(TReWriteXmlParam); Md = FindAuditStepTemplate(AppStorageUnit); if (Md != null) {
			Result = new Elrevia.Vcl.TMemoryStream();
			// A temporary manager with no owner is used only to drive SaveToStream on the existing
			// template node.
			ModelManager = new MvModelUnit.TModelManager(null);
			try {
				ModelManager.Model = Md;
				WriteXmlParam = new TReWriteXmlParam(true);
				try {
					// Starts the save with an empty default GUID read/write list, the same reset
					// that LoadTemplateStream does around its read.
					TStepMd.ClearGuidReadWriteList(TStepMd.GuidListKind.Default);
					// Writes the running application's internal version string into the stream
					// together with the template.
					ModelManager.SaveToStream(AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Internal.ToString(), Result, WriteXmlParam);
				}
				 finally {
					WriteXmlParam.Free();
				}
			}
			 finally {
				// Takes the template back out of the temporary manager before the manager is
				// freed, so the node stays in storage instead of going with the manager.
				ModelManager.GetAndRemoveModel();
				ModelManager.Free();
			}
		}
		 else {
			// Raised only when year 1 has no audit-template node; no stream is created in that
			// case.
			throw new global::System.Exception(AuditAppRes.Properties.Resources.MvAuditStepModels_NothingToSaveInAuditStepTemplate);
		}
		return Result; }
/// <summary>
/// Clears every when entry of every step under the post in year 1 through the step's indexer; the
/// steps themselves stay in place.
/// </summary>
public static void ClearStatusAndNotesInPost(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post) { int Index = default(int); MvModelUnit.ModelNode StepListMd = default(MvModelUnit.ModelNode); int Index2 = default(int); TStepMd StepMd = default(TStepMd); StepListMd = FindAuditStepListModelUnderPost(AppStorageUnit, Post, 1); if (StepListMd != null) {
			for (Index = 0; Index <= StepListMd.ModelCount() - 1; Index++) {
				StepMd = (TStepMd)StepListMd.GetModel(Index);
				for (Index2 = 0; Index2 <= StepMd.WhenListCount() - 1; Index2++) {
					// StepMd[Index2] indexes the step's when entries, bounded by WhenListCount.
					StepMd[Index2].Clear();
				}
			}
		 } }
/// <summary>
/// Sets every step under the post in year 1 to asTemplate, whatever its earlier state. A missing
/// post or step list leaves the call with nothing to do.
/// </summary>
public static void MarkAllStepsInPost(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post) { int Index = default(int); MvModelUnit.ModelNode StepListMd = default(MvModelUnit.ModelNode); StepListMd = FindAuditStepListModelUnderPost(AppStorageUnit, Post, 1); if (StepListMd != null) {
		for (Index = 0; Index <= StepListMd.ModelCount() - 1; Index++) {
			((TStepMd)StepListMd.GetModel(Index)).Active = TActiveStages.asTemplate;
		}
	 } }
/// <summary>
/// The counterpart of MarkAllStepsInPost: every step under the post is set to asOff.
/// </summary>
public static void UnmarkAllStepsInPost(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post) { int Index = default(int); MvModelUnit.ModelNode StepListMd = default(MvModelUnit.ModelNode); StepListMd = FindAuditStepListModelUnderPost(AppStorageUnit, Post, 1); if (StepListMd != null) {
		for (Index = 0; Index <= StepListMd.ModelCount() - 1; Index++) {
			((TStepMd)StepListMd.GetModel(Index)).Active = TActiveStages.asOff;
		}
	 } }
/// <summary>
/// Runs ClearStatusAndNotesInPost for each post in the year-1 post list, by post Id.
/// </summary>
public static void ClearStatusAndNotesInAllAuditStepsInAllPosts(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { int Index = default(int); MvModelUnit.ModelNode PostListMd = default(MvModelUnit.ModelNode); PostListMd = FindAuditPostList(AppStorageUnit, 1); if (PostListMd != null) {
		for (Index = 0; Index <= PostListMd.ModelCount() - 1; Index++) {
			ClearStatusAndNotesInPost(AppStorageUnit, PostListMd.GetModel(Index).Id);
		}
	 } }
/// <summary>
/// For each year-1 post, the optional clear runs before the marking, so the marked steps end up
/// with empty when entries.
/// </summary>
public static void MarkAllStepsInAllPosts(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool ClearAllStatusAndNotes) { int Index = default(int); MvModelUnit.ModelNode PostListMd = default(MvModelUnit.ModelNode); PostListMd = FindAuditPostList(AppStorageUnit, 1); if (PostListMd != null) {
		for (Index = 0; Index <= PostListMd.ModelCount() - 1; Index++) {
			if (ClearAllStatusAndNotes) ClearStatusAndNotesInPost(AppStorageUnit, PostListMd.GetModel(Index).Id);
			MarkAllStepsInPost(AppStorageUnit, PostListMd.GetModel(Index).Id);
		}
	 } }
/// <summary>
/// Same walk as MarkAllStepsInAllPosts, but every step ends as asOff.
/// </summary>
public static void UnMarkAllStepsInAllPosts(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool ClearAllStatusAndNotes) { int Index = default(int); MvModelUnit.ModelNode PostListMd = default(MvModelUnit.ModelNode); PostListMd = FindAuditPostList(AppStorageUnit, 1); if (PostListMd != null) {
		for (Index = 0; Index <= PostListMd.ModelCount() - 1; Index++) {
			if (ClearAllStatusAndNotes) ClearStatusAndNotesInPost(AppStorageUnit, PostListMd.GetModel(Index).Id);
			UnmarkAllStepsInPost(AppStorageUnit, PostListMd.GetModel(Index).Id);
		}
	 } }
/// <summary>
/// Replaces the year-1 template with one read from Stream. It first empties the step list of every
/// current post, then detaches the old template and loads the new one. The risk settings of the old
/// posts are copied onto posts with the same Id, and only then is the old template freed.
/// </summary>
public static void LoadTemplateStream(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TStream Stream) { int Index = default(int); MvModelUnit.ModelNode PostListMd = default(MvModelUnit.ModelNode); int Index2 = default(int); TPostMd PostMd = default(TPostMd); TPostMd OldPostMd = default(TPostMd); TAccountClaim AccountClaimMd = default(TAccountClaim); TAccountClaim OldAccountClaimMd = default(TAccountClaim); MvModelUnit.TModelManager ModelManager = default(MvModelUnit.TModelManager); MvModelUnit.ModelNode OldTemplateMd = default(MvModelUnit.ModelNode); PostListMd = FindAuditPostList(AppStorageUnit, 1); if (PostListMd != null) {
		for (Index = 0; Index <= PostListMd.ModelCount() - 1; Index++) {
			((TPostMd)PostListMd.GetModel(Index)).FindStepListMd().RemoveModels(true);
		}
	 }
	// PostListMd was found before this detach and lives inside OldTemplateMd, so from here on it
	// points at the old posts, which the copy loop further down relies on.
	OldTemplateMd = FindAuditStepTemplate(AppStorageUnit);
	if (OldTemplateMd != null) {
		// The old template is pulled out of its owner but not freed yet. If loading fails it can
		// be put back, and after a successful load its posts are still readable.
		OldTemplateMd.Owner.ExtractModel(OldTemplateMd);
	}
	ModelManager = new MvModelUnit.TModelManager(null);
	try {
		// The GUID list is reset before the read and again after it, so no entries from the load
		// stay behind.
		TStepMd.ClearGuidReadWriteList(TStepMd.GuidListKind.Default);
		try {
			ModelManager.LoadFromStream("", Stream);
		}
		catch {
			// On any load failure the old template goes back under year 1 and the exception is
			// rethrown, leaving storage with its previous template.
			if (OldTemplateMd != null) MvUtilsUnit.TMvUtil.AddModel(AppStorageUnit, "/root/years[1]/", OldTemplateMd);
			throw;
		}
		// The loaded tree is taken out of the manager before the manager is freed and is added
		// under year 1, where the Find routines now locate it.
		MvUtilsUnit.TMvUtil.AddModel(AppStorageUnit, "/root/years[1]/", ModelManager.GetAndRemoveModel());
		TStepMd.ClearGuidReadWriteList(TStepMd.GuidListKind.Default);
		// Rebuilds the post and account-claim risk structures in year 1 only when
		// ExistsPostAndAccountClaimRisks reports that they are absent from the new template.
		if (!TPostMd.ExistsPostAndAccountClaimRisks(TPostMd.PostMdClassInfo.Instance, AppStorageUnit, 1)) TPostMd.RecreatePostAndAccountClaimRisks(TPostMd.PostMdClassInfo.Instance, AppStorageUnit, 1);
	}
	 finally {
		ModelManager.Free();
	}
	// Matches old and new posts by Id. Old posts with no counterpart are skipped, and new posts
	// with no old match keep what the stream gave them.
	if (PostListMd != null) {
		for (Index = 0; Index <= PostListMd.ModelCount() - 1; Index++) {
			OldPostMd = (TPostMd)PostListMd.GetModel(Index);
			PostMd = FindAuditPostModel(AppStorageUnit, OldPostMd.Id, 1);
			if (PostMd != null) {
				for (Index2 = 0; Index2 <= PostMd.AccountClaimList.Count - 1; Index2++) {
					AccountClaimMd = PostMd.AccountClaimList[Index2];
					// Account claims are paired by PostTypeItemRef, so only claims whose item
					// exists in both templates receive the old inherent risk, control risk and
					// evaluation text.
					OldAccountClaimMd = OldPostMd.AccountClaimList.FindAccountClaimFromRef(AccountClaimMd.PostTypeItemRef);
					if (OldAccountClaimMd != null) {
						AccountClaimMd.InherentRisk = OldAccountClaimMd.InherentRisk;
						AccountClaimMd.ControlRisk = OldAccountClaimMd.ControlRisk;
						AccountClaimMd.EvaluationText = OldAccountClaimMd.EvaluationText;
					}
				}
				// These post-level copies need both the old post and its new counterpart to exist,
				// which the PostMd null check above ensures.
				PostMd.InternalControl = OldPostMd.InternalControl;
				PostMd.SubstantiveTesting = OldPostMd.SubstantiveTesting;
				PostMd.Materiality = OldPostMd.Materiality;
				// Inherent and control risk are set together with their lock flags through
				// SetRiskIrAndCr rather than through separate assignments.
				PostMd.SetRiskIrAndCr(OldPostMd.InherentRisk, OldPostMd.LockInherentRisk, OldPostMd.ControlRisk, OldPostMd.LockControlRisk);
				PostMd.EvaluationText = OldPostMd.EvaluationText;
			}
		}
	 }
	// Freed only here, after the copy loop has read every old post through PostListMd.
	if (OldTemplateMd != null) OldTemplateMd.Free();
	// Once the new template is in place, the process structure and then the audit-step structure
	// are added to it through their handlers.
	CnvToIncludeProcessUnit.TAuditStepWithProcessHandler.AddProcessStructure(CnvToIncludeProcessUnit.TAuditStepWithProcessHandler.ProcessHandlerRef.Instance, AppStorageUnit);
	AuditStepStructureBaseUnit.TAuditStepStructureHandler.AddAuditStepStructure(AuditStepStructureBaseUnit.TAuditStepStructureHandler.StructureHandlerRef.Instance, AppStorageUnit);
	// Runs the conversion check only when the loaded template's file version reads as astvVer100,
	// which includes a missing or unrecognised version.
	if (GetAuditStepVersion(AppStorageUnit) == ReTypes.TAuditStepTempVersion.astvVer100) AuditConversionUnit.TAuditConversion.ValidateAfterInsertOfAuditStepTemplate(AuditConversionUnit.TAuditConversion.ConversionHost.Instance, AppStorageUnit);
}
/// <summary>
/// The file stream is freed in finally, so it is released whether LoadTemplateStream succeeds or
/// throws.
/// </summary>
public static void LoadXmlTemplateFile(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string XmlFileName) { Elrevia.Vcl.TFileStream FileStream = default(Elrevia.Vcl.TFileStream); FileStream = new Elrevia.Vcl.TFileStream(XmlFileName, 0); try {
		LoadTemplateStream(AppStorageUnit, FileStream);
	}
	finally {
		FileStream.Free();
	} }
/// <summary>
/// Does nothing when the file's metadata cannot be read. Otherwise it loads the data stream and
/// then sets the law node from the metadata.
/// </summary>
public static void LoadTemplateFile(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string ZipFileName) { Elrevia.Vcl.TStream TemplateStream = default(Elrevia.Vcl.TStream); MvModelUnit.TStrMd TemplateLawMd = default(MvModelUnit.TStrMd); TemplatesUnit.TTemplateMetaDataRec MetaData = default(TemplatesUnit.TTemplateMetaDataRec); if (TemplatesUnit.TTemplateHandler.GetMetaDataFromFile(ZipFileName, ref MetaData)) {
		TemplateStream = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(ZipFileName);
		try {
			LoadTemplateStream(AppStorageUnit, TemplateStream);
			TemplateLawMd = FindAuditStepTemplateLawMd(AppStorageUnit);
			// The law from the file's metadata overrides whatever law value the loaded template
			// carried. A template with no law node only produces a warning message that names the
			// file.
			if (TemplateLawMd != null) TemplateLawMd.Value = MetaData.LawOfTemplate;
			  else             CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emkWarning, 4954, "Expected law model in \"" + ZipFileName + "\"", "", "");
		}
		finally {
			TemplateStream.Free();
		}
	} }
/// <summary>
/// Copies the year-1 template into the years model returned by MakeYearsStr(2) by writing it to an
/// in-memory XML document and building a new model from that XML. Nothing happens when either node
/// is missing.
/// </summary>
public static void CopyAuditStructureToLastYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { MvModelUnit.ModelNode AuditTemplateMd = default(MvModelUnit.ModelNode); MvModelUnit.ModelNode YearsMd = default(MvModelUnit.ModelNode); Elrevia.Vcl.IXMLDocument XmlDoc = default(Elrevia.Vcl.IXMLDocument); Elrevia.Vcl.IXMLNode xmlRoot = default(Elrevia.Vcl.IXMLNode); Elrevia.Vcl.IXMLNode xmlModel = default(Elrevia.Vcl.IXMLNode); string ModelType = default(string); MvModelUnit.ModelNode LastYearTemplateMd = default(MvModelUnit.ModelNode); AuditTemplateMd = FindAuditStepTemplate(AppStorageUnit); YearsMd = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, CompDataUnit.TCompData.MakeYearsStr(2)); if ((AuditTemplateMd != null) && (YearsMd != null)) {
		XmlDoc = new Elrevia.Vcl.TXMLDocument(null);
		XmlDoc.SetOptions(new Elrevia.Vcl.TXMLDocOptions());
		XmlDoc.SetActive(true);
		// Whitespace is kept both in the parse options and on the DOM itself, so text values
		// survive the round trip unchanged.
		XmlDoc.SetParseOptions(XmlDoc.GetParseOptions() | Elrevia.Vcl.TParseOptions.poPreserveWhiteSpace);
		((Elrevia.Vcl.IDOMParseOptions)XmlDoc.GetDOMDocument()).preserveWhiteSpace = true;
		XmlDoc.SetEncoding("ISO-8859-1");
		XmlDoc.SetDocumentElement(XmlDoc.CreateElement("copy", ""));
		// The template writes itself as a child of the "copy" root element, which is then searched
		// for its "md" node.
		AuditTemplateMd.ToXmlElement(XmlDoc.GetDocumentElement(), null);
		xmlRoot = XmlDoc.GetDocumentElement();
		// Only the first "md" child is used; when there is none, no copy is made.
		xmlModel = xmlRoot.GetChildNodes().GetNode(Elrevia.Vcl.OleVariantHelper.op_Implicit("md"));
		if (xmlModel != null) {
			// The "cs" child holds the model type name that picks the registered model class used
			// to rebuild the node.
			ModelType = xmlModel.GetChildNodes().GetNode(Elrevia.Vcl.OleVariantHelper.op_Implicit("cs")).GetText();
			// The node is rebuilt with the format string "1.01"; the registry lookup is expected
			// to find ModelType, since its result is used without a check.
			LastYearTemplateMd = MvModelUnit.TRegisteredModels.GetInstance(MvModelUnit.TRegisteredModels.MetaTRegisteredModels.Instance).FindRegisterdModel(ModelType).CreateFromXml(xmlModel, "1.01", default(MvModelUnit.ModelNode.OptionalModelFlag)) as MvModelUnit.ModelNode;
			MvUtilsUnit.TMvUtil.AddModel(AppStorageUnit, YearsMd, LastYearTemplateMd);
		}
	} }
/// <summary>
/// Prepares the file for a new financial year in a fixed order. The template is copied to the next
/// year slot first, then year 1 is wiped of account-claim data and step when entries. Year 2 is
/// pruned to the steps that carry notes or status, and templates beyond year 4 are deleted.
/// </summary>
public static void ConvertFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { int Index = default(int); int Index2 = default(int); MvModelUnit.ModelNode PostListMd = default(MvModelUnit.ModelNode); TPostMd PostMd = default(TPostMd); int Index3 = default(int); MvModelUnit.ModelNode StepListMd = default(MvModelUnit.ModelNode); int Index4 = default(int); TStepMd StepMd = default(TStepMd); int FinancialYearCount = default(int); CopyAuditStructureToLastYear(AppStorageUnit); PostListMd = FindAuditPostList(AppStorageUnit, 1);
	// Year 1 keeps all of its posts and steps; only their account-claim entries and when entries
	// are cleared.
	if (PostListMd != null)
	for (Index = PostListMd.ModelCount() - 1; Index >= 0; Index--) {
		PostMd = (TPostMd)PostListMd.GetModel(Index);
		for (Index2 = 0; Index2 <= PostMd.AccountClaimList.Count - 1; Index2++) {
			// Every account claim of the post is cleared with the false flag.
			PostMd.AccountClaimList[Index2].Clear(false);
		}
		StepListMd = PostMd.FindStepListMd();
		for (Index3 = 0; Index3 <= StepListMd.ModelCount() - 1; Index3++) {
			StepMd = (TStepMd)StepListMd.GetModel(Index3);
			for (Index4 = 0; Index4 <= StepMd.WhenListCount() - 1; Index4++) {
				StepMd[Index4].Clear();
			}
		}
	}
	PostListMd = FindAuditPostList(AppStorageUnit, 2);
	// Year 2 now holds the copy made by CopyAuditStructureToLastYear, so the steps with notes or
	// status are kept there.
	if (PostListMd != null)
	for (Index = PostListMd.ModelCount() - 1; Index >= 0; Index--) {
		PostMd = (TPostMd)PostListMd.GetModel(Index);
		StepListMd = PostMd.FindStepListMd();
		// Walks backwards because DeleteModel removes entries by index; going forwards would skip
		// the entry that slides into a deleted slot.
		for (Index3 = StepListMd.ModelCount() - 1; Index3 >= 0; Index3--) {
			StepMd = (TStepMd)StepListMd.GetModel(Index3);
			// A step with no note or status is deleted from year 2; a step that has either is
			// kept.
			if (StepMd.NoteOrStatusExist()) {
				// A kept step that was active is forced onto the workpaper, while one that was
				// asOff stays off.
				if (StepMd.Active != TActiveStages.asOff) StepMd.Active = TActiveStages.asForcedToWorkpaper;
			}
			 else StepListMd.DeleteModel(Index3, true);
		}
	}
	// Keeps at most four years of templates. A count of 6 deletes the templates of years 6 and 5
	// and keeps years 1 to 4; a count of 4 or less deletes nothing.
	FinancialYearCount = CompDataUnit.TCompData.GetFinancialYearCount(AppStorageUnit);
	if (FinancialYearCount > 4) {
		for (Index = FinancialYearCount; Index >= 5; Index--) {
			DeleteAuditStepTemplate(AppStorageUnit, Index);
		}
	 } }
public static void WriteModelToFileManyTimes(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [DefaultParameterValueAttribute(100)] int Times) { }
/// <summary>
/// Switches the selection queries of every year-1 post into template mode, one post at a time.
/// </summary>
public static void ActivateTemplateModeOnSelectionQueries(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { int Index = default(int); MvModelUnit.ModelNode PostListMd = default(MvModelUnit.ModelNode); PostListMd = FindAuditPostList(AppStorageUnit, 1); if (PostListMd != null) {
		for (Index = 0; Index <= PostListMd.ModelCount() - 1; Index++) {
			((TPostMd)PostListMd.GetModel(Index)).ActivateTemplateModeOnSelectionQueries();
		}
	 } }
/// <summary>
/// Switches the selection queries of every year-1 post back into normal mode.
/// </summary>
public static void ActivateNormalModeOnSelectionQueries(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { int Index = default(int); MvModelUnit.ModelNode PostListMd = default(MvModelUnit.ModelNode); PostListMd = FindAuditPostList(AppStorageUnit, 1); if (PostListMd != null) {
		for (Index = 0; Index <= PostListMd.ModelCount() - 1; Index++) {
			((TPostMd)PostListMd.GetModel(Index)).ActivateNormalModeOnSelectionQueries();
		}
	 } }
/// <summary>
/// Resolves the stored query ids of the post's connection record into live query objects and
/// attaches them to the post and its steps. Steps are matched by GUID. Nothing happens when the
/// post or its connection record is missing.
/// </summary>
public static void InsertTemplateConnections(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, bool InTemplateMode) { int Index = default(int); int Index2 = default(int); AptaSelectionTypesUnit.TAptaSelectionQuery SelectionQuery = default(AptaSelectionTypesUnit.TAptaSelectionQuery); TPostMd PostMd = default(TPostMd); ReAptaSelectionTypeUnit.TPostConnection PostConnection = default(ReAptaSelectionTypeUnit.TPostConnection); TStepMd StepMd = default(TStepMd); ReAptaSelectionTypeUnit.TStepConnection StepConnection = default(ReAptaSelectionTypeUnit.TStepConnection); string ErrStr = default(string); PostMd = FindAuditPostModel(AppStorageUnit, Post, 1); if (PostMd != null) {
		PostConnection = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).AptaSelectionQueriesHandler.FindPostConnection(Post);
		if (PostConnection != null) {
			for (Index = 0; Index <= PostConnection.Queries.Count - 1; Index++) {
				SelectionQuery = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).AptaSelectionQueriesHandler.Queries.FindQuery(PostConnection.Queries.get_Strings(Index));
				// In template mode the shared query object itself is attached; otherwise a
				// duplicate is made, so later edits to the post do not touch the stored query.
				if (SelectionQuery != null) if (InTemplateMode) PostMd.SelectionQueries.Add(SelectionQuery); else  PostMd.SelectionQueries.Add(SelectionQuery.Duplicate(false)); else  {
					ErrStr = ("Can not find selection query (connected to post " + Post) + ") : " + PostConnection.Queries.get_Strings(Index);
					// An id with no matching query is only written to the debug output and
					// skipped; the remaining ids are still processed.
					Elrevia.Vcl.Units.Windows.OutputDebugString(ErrStr);
				}
			}
			// Steps whose GUID is not found under the post are skipped without a message.
			for (Index2 = 0; Index2 <= PostConnection.StepConnections.Count - 1; Index2++) {
				StepConnection = (ReAptaSelectionTypeUnit.TStepConnection)PostConnection.StepConnections.get_Items(Index2);
				StepMd = PostMd.FindStepFromGuid(StepConnection.StepGuid);
				if (StepMd != null) {
					// Index is reused for this inner loop; this is harmless, because the loop over
					// the post's own queries has already finished.
					for (Index = 0; Index <= StepConnection.Queries.Count - 1; Index++) {
						SelectionQuery = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).AptaSelectionQueriesHandler.Queries.FindQuery(StepConnection.Queries.get_Strings(Index));
						if (SelectionQuery != null) if (InTemplateMode) StepMd.SelectionQueries.Add(SelectionQuery); else  StepMd.SelectionQueries.Add(SelectionQuery.Duplicate(false)); else  {
							ErrStr = (((("Can not find selection query (Connected to post " + Post) + " and step ") + StepConnection.StepGuid) + ") : ") + StepConnection.Queries.get_Strings(Index);
							Elrevia.Vcl.Units.Windows.OutputDebugString(ErrStr);
						}
					}
				}
			}
		}
	} }
/// <summary>
/// Applies InsertTemplateConnections to every year-1 post by its Id with the same mode.
/// </summary>
public static void InsertTemplateConnectionsForAllPosts(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool InTemplateMode) { int Index = default(int); MvModelUnit.ModelNode PostListMd = default(MvModelUnit.ModelNode); TPostMd PostMd = default(TPostMd); PostListMd = FindAuditPostList(AppStorageUnit, 1); if (PostListMd != null) {
		for (Index = 0; Index <= PostListMd.ModelCount() - 1; Index++) {
			PostMd = (TPostMd)PostListMd.GetModel(Index);
			InsertTemplateConnections(AppStorageUnit, PostMd.Id, InTemplateMode);
		}
	 } }
/// <summary>
/// The reverse of InsertTemplateConnections: the post's connection record is rebuilt from the query
/// ids currently on the post and its steps.
/// </summary>
public static void UpdateTemplateConnections(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post) { int Index = default(int); ReAptaSelectionTypeUnit.TPostConnection PostConnection = default(ReAptaSelectionTypeUnit.TPostConnection); TPostMd PostMd = default(TPostMd); int Index2 = default(int); TStepMd StepMd = default(TStepMd); ReAptaSelectionTypeUnit.TStepConnection StepConnection = default(ReAptaSelectionTypeUnit.TStepConnection); int Index3 = default(int); PostMd = FindAuditPostModel(AppStorageUnit, Post, 1); if (PostMd != null) {
		PostConnection = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).AptaSelectionQueriesHandler.FindPostConnection(Post);
		// An existing record is emptied so that it reflects only the current queries; if none
		// exists, a new one keyed by the post Id is added to the handler.
		if (PostConnection != null) PostConnection.Clear();
		  else     {
			PostConnection = new ReAptaSelectionTypeUnit.TPostConnection(PostMd.Id);
			((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).AptaSelectionQueriesHandler.PostConnections.Add(PostConnection);
		}
		// Only query Ids are stored, which InsertTemplateConnections later resolves back through
		// FindQuery.
		for (Index = 0; Index <= PostMd.SelectionQueries.Count - 1; Index++) {
			PostConnection.Queries.Add(PostMd.SelectionQueries.get_Items(Index).Id);
		}
		for (Index2 = 0; Index2 <= PostMd.FindStepListMd().ModelCount() - 1; Index2++) {
			StepMd = (TStepMd)PostMd.FindStepListMd().GetModel(Index2);
			// Steps with no selection queries get no step connection, so a later insert has
			// nothing to attach for them.
			if (StepMd.SelectionQueries.Count > 0) {
				StepConnection = new ReAptaSelectionTypeUnit.TStepConnection(StepMd.Guid);
				PostConnection.StepConnections.Add(StepConnection);
				for (Index3 = 0; Index3 <= StepMd.SelectionQueries.Count - 1; Index3++) {
					StepConnection.Queries.Add(StepMd.SelectionQueries.get_Items(Index3).Id);
				}
			}
		}
	} }
/// <summary>
/// Rebuilds the connection records of every year-1 post through UpdateTemplateConnections.
/// </summary>
public static void UpdateTemplateConnectionsForAllPosts(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { int Index = default(int); MvModelUnit.ModelNode PostListMd = default(MvModelUnit.ModelNode); TPostMd PostMd = default(TPostMd); PostListMd = FindAuditPostList(AppStorageUnit, 1); if (PostListMd != null) {
		for (Index = 0; Index <= PostListMd.ModelCount() - 1; Index++) {
			PostMd = (TPostMd)PostListMd.GetModel(Index);
			UpdateTemplateConnections(AppStorageUnit, PostMd.Id);
		}
	 } }
/// <summary>
/// True as soon as any year-1 post reports selection queries. Because Result is overwritten each
/// pass, the loop relies on the break to keep a true.
/// </summary>
public static bool SelectionQueriesExists(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { bool  Result = default(bool); int Index = default(int); MvModelUnit.ModelNode PostListMd = default(MvModelUnit.ModelNode); TPostMd PostMd = default(TPostMd); Result = false; PostListMd = FindAuditPostList(AppStorageUnit, 1); if (PostListMd != null) {
		for (Index = 0; Index <= PostListMd.ModelCount() - 1; Index++) {
			PostMd = (TPostMd)PostListMd.GetModel(Index);
			Result = PostMd.SelectionQueriesExists();
			if (Result) {
				break;
			}
		}
	 }
     return Result; }
/// <summary>
/// Clears the selection queries of every year-1 post; the storage's connection records are not
/// touched here.
/// </summary>
public static void RemoveAllSelectionQueries(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { int Index = default(int); MvModelUnit.ModelNode PostListMd = default(MvModelUnit.ModelNode); TPostMd PostMd = default(TPostMd); PostListMd = FindAuditPostList(AppStorageUnit, 1); if (PostListMd != null) {
		for (Index = 0; Index <= PostListMd.ModelCount() - 1; Index++) {
			PostMd = (TPostMd)PostListMd.GetModel(Index);
			PostMd.ClearSelectionQueries();
		}
	 } }
/// <summary>
/// Hands the same query to each year-1 post so that each post can drop it.
/// </summary>
public static void RemoveSelectionQuery(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AptaSelectionTypesUnit.TAptaSelectionQuery SelectionQuery) { int Index = default(int); MvModelUnit.ModelNode PostListMd = default(MvModelUnit.ModelNode); PostListMd = FindAuditPostList(AppStorageUnit, 1); if (PostListMd != null) {
		for (Index = 0; Index <= PostListMd.ModelCount() - 1; Index++) {
			((TPostMd)PostListMd.GetModel(Index)).RemoveSelectionQuery(SelectionQuery);
		}
	 } }
/// <summary>
/// Looks for the "file-version" node under the template metadata; a node that is not a TStrMd gives
/// null, just like a missing one.
/// </summary>
public static MvModelUnit.TStrMd FindAuditStepTemplateFileVersionMd(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { MvModelUnit.TStrMd  Result = default(MvModelUnit.TStrMd); MvModelUnit.ModelNode Md = default(MvModelUnit.ModelNode); Result = null; Md = FindAuditStepTemplateMetadata(AppStorageUnit); if (Md != null) if (Md.FindModel("file-version", ref Md, false)) if (Md is MvModelUnit.TStrMd) Result = (MvModelUnit.TStrMd)Md; return Result; }
public static string FindAuditStepTemplateFileVersion(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { string  Result = default(string); MvModelUnit.TStrMd Md = default(MvModelUnit.TStrMd); Result = ""; Md = FindAuditStepTemplateFileVersionMd(AppStorageUnit); if (Md != null) Result = Md.Value; return Result; }
/// <summary>
/// Maps the stored version text to the enum. "1.0.1" gives astvVer101, while "1.0.0", a missing
/// node or any other text gives astvVer100.
/// </summary>
public static ReTypes.TAuditStepTempVersion GetAuditStepVersion(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { ReTypes.TAuditStepTempVersion  Result = default(ReTypes.TAuditStepTempVersion); string FileVersion = default(string); FileVersion = FindAuditStepTemplateFileVersion(AppStorageUnit); if (Elrevia.Delphi.Units.System.WStrCmp(FileVersion, "1.0.0") == 0) Result = ReTypes.TAuditStepTempVersion.astvVer100; else if (Elrevia.Delphi.Units.System.WStrCmp(FileVersion, "1.0.1") == 0) Result = ReTypes.TAuditStepTempVersion.astvVer101; else Result = ReTypes.TAuditStepTempVersion.astvVer100; return Result; }
/// <summary>
/// Writes the version text only when the file-version node exists; a template without it is left
/// unchanged.
/// </summary>
public static void SetAuditStepVersion(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ReTypes.TAuditStepTempVersion AuditStepTempVersion) { MvModelUnit.TStrMd FileVersionMd = default(MvModelUnit.TStrMd); FileVersionMd = FindAuditStepTemplateFileVersionMd(AppStorageUnit); if (FileVersionMd != null) {
		switch(AuditStepTempVersion) { 
			case ReTypes.TAuditStepTempVersion.astvVer100 : 
				FileVersionMd.Value = "1.0.0";
				break;
			case ReTypes.TAuditStepTempVersion.astvVer101 : 
				FileVersionMd.Value = "1.0.1";
				break;
			// Any enum value other than the two listed is written as "1.0.0", the same version
			// that GetAuditStepVersion falls back to.
			default: 
				FileVersionMd.Value = "1.0.0";
				break;
		}
	} }
  }
}
