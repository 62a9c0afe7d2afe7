/*
 * Keeps the audit step models in order. It reports step Guids that occur under more than one post,
 * attaches a step to its post with "when" entries, and adds posts to a post list. session.CurrPost
 * controls the mode: "all" stores steps under each post's audit-step-list. Any other value
 * collects steps in TestMd2 and gives new posts a template-audit-step-list instead. The duplicate
 * check only runs when the application is started from the IDE.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using AuditBasicUnit;
using MvAuditStepModelsUnit;
using MvModelUnit;

namespace MvAuditStep_NO_Unit.Units
{
    public sealed partial class MvAuditStep_NO_Unit
    {
        /// <summary>
        /// AttachAuditStep adds steps here when session.CurrPost is not "all", so it must be
        /// assigned before such a call.
        /// </summary>
        internal static ModelNode TestMd2;
        internal static ModelNode TestMd;

        /// <summary>
        /// The used units' class constructors are run first so that their static state exists
        /// before Convert is called.
        /// </summary>
        static MvAuditStep_NO_Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MvAuditStep_NO_Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ComObj).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AuditBasicUnit.Units.AuditBasicUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BasicFunctionsUnit.Units.BasicFunctionsUnit).TypeHandle);
            Convert();
        }

        /// <summary>
        /// Always returns the constant "4".
        /// </summary>
        public static string GetAuditVersionNr()
        {
            return ("4");
        }

        /// <summary>
        /// Both string lists are sorted, so Find is a binary search. qList holds each Guid seen at
        /// least once, and sList holds each Guid seen more than once, stored a single time. For
        /// example, Guids A, B, A, A give qList {A, B} and sList {A}. PostsAreInserted only chooses
        /// the wording of the message.
        /// </summary>
        internal static void CheckDuplicatedGuids(
            ref AuditSession session,
            bool PostsAreInserted)
        {
            int qsBuffer;
            int i;
            Elrevia.Vcl.TStringList qList;
            ModelNode SrcMd, PostListMd;
            string k;
            int ix = default;
            if (TIdeQuestions.AppIsExecutedFromIde(TIdeQuestions.MetaTIdeQuestions.Instance))
            {
                PostListMd = TAuditStepHandler.FindAuditPostList(session.AuditStorageUnit, 1);
                qList = new Elrevia.Vcl.TStringList();
                qList.Sorted = true;
                string s;
                Elrevia.Vcl.TStringList sList = new Elrevia.Vcl.TStringList();
                sList.Sorted = true;
                // Each post's Id from the level-1 post list is used to look up that post's step
                // list, and every step Guid in it is checked.
                for (i = 0, qsBuffer = PostListMd.ModelCount() - 1; i <= qsBuffer; i++)
                {
                    k = PostListMd.GetModel(i).Id;
                    SrcMd = TAuditStepHandler.FindAuditStepListModelUnderPost(session.AuditStorageUnit, k, 1);
                    for (int ffor = 0, qboundsBuffer = SrcMd.ModelCount() - 1; ffor <= qboundsBuffer; ffor++)
                    {
                        s = ((TStepMd)SrcMd.GetModel(ffor)).Guid;
                        if (qList.Find(s, out ix))
                        {
                            // The sList.Find check keeps a Guid that occurs three or more times
                            // from being listed twice; the ix value it returns is not used.
                            if (!sList.Find(s, out ix)) sList.Add(s);
                        }
                        else
                        {
                            qList.Add(s);
                        }
                    }
                }
                // The file is written next to the executable even when sList is empty, so a run
                // with no duplicates leaves an empty file.
                sList.SaveToFile(SysUtils.ExtractFilePath(Forms.Application.ExeName) + "DuplicatedGuids.txt");
                if( sList.Count > 0 ) Elrevia.Vcl.Units.Dialogs.ShowMessage("Duplicated guid in atgbank (DuplicatedGuids.txt, found in MvAuditStep_NO_Unit)" + StrUtils.IfThen(PostsAreInserted, ". Added norway posts", " Error in orginal template"));
                sList.Free();
                qList.Free();
            }
        }

        /// <summary>
        /// Hangs StepMd under its post in "all" mode or under TestMd2 otherwise, and adds "when"
        /// entries from WRef in both modes.
        /// </summary>
        internal static ModelNode AttachAuditStep(
            ref AuditSession session,
            string Post,
            TStepMd StepMd,
            string WRef)
        {
            ModelNode result;
            ModelNode PostListMd;
            ModelNode r = null;
            PostListMd = null;
            string w = WRef;
            if (Elrevia.Delphi.Units.System.WStrCmp(session.CurrPost, "all") == 0)
            {
                PostListMd = TAuditStepHandler.FindAuditStepListModelUnderPost(session.AuditStorageUnit, Post, 1);
                // If the post has no step list yet, one named "audit-step-list" is created under
                // the post model. If the post itself is not found, PostListMd stays null and the
                // step is not added to any step list.
                if(PostListMd is null) {
                    TPostMd r2 = TAuditStepHandler.FindAuditPostModel(session.AuditStorageUnit, Post, 1);
                    if( r2 != null) PostListMd = r2.AddModel((ModelNode)new TIndLstMd("audit-step-list"), true);
                }
                if (PostListMd != null) PostListMd.AddModel((ModelNode)StepMd, true);
            }
            // WRef "w1w2" means the step applies in either w1 or w2, so it becomes two entries.
            // Any other value, including an empty one, becomes a single entry with that value.
            if (Elrevia.Delphi.Units.System.WStrCmp(w, "w1w2") != 0) StepMd.AddWhen(new TWhen(StepMd, w, "", "", "", default(ReTypes.TWhenStatusSet), "", false));
            else // hvis w ikke spesifiserer, betyr det w1 eller w2. Legg derfor til denne opsjonen 
            {
                StepMd.AddWhen(new TWhen(StepMd, "w1", "", "", "", default(ReTypes.TWhenStatusSet), "", false));
                StepMd.AddWhen(new TWhen(StepMd, "w2", "", "", "", default(ReTypes.TWhenStatusSet), "", false));
            }
            // The result is TestMd2 in single-post mode and null in "all" mode, because r is not
            // assigned anywhere in this method.
            if (Elrevia.Delphi.Units.System.WStrCmp(session.CurrPost, "all") != 0) { TestMd2.AddModel((ModelNode)StepMd, true); result = TestMd2; } else result = r;
            return result;
        }

        /// <summary>
        /// Setter inn ny model (PostMd) i modellen PostListMd.
        /// Legger til audit-step-list eller template-audit-step-list dersom de ikke finnes.
        /// </summary>
        internal static void AddPostToList(
            ref AuditSession session,
            ModelNode PostListMd,
            TPostMd PostMd
            )
        {
            // Both branches add PostMd and refresh its account claim list. They differ only in the
            // sublist they make sure exists: template-audit-step-list outside "all" mode and
            // audit-step-list in it. An existing sublist is left alone, so calling this again does
            // not duplicate it.
            if (Elrevia.Delphi.Units.System.WStrCmp(session.CurrPost, "all") != 0)
            {
                PostListMd.AddModel((ModelNode)PostMd, true);
                PostMd.UpdateAccountClaimList(session.AuditStorageUnit, 1);
                if (PostMd.FindModel("template-audit-step-list", false) is null)
                    PostMd.AddModel((ModelNode)new TIndLstMd("template-audit-step-list"), true);
            }
            else
            {
                PostListMd.AddModel((ModelNode)PostMd, true);
                PostMd.UpdateAccountClaimList(session.AuditStorageUnit, 1);
                if (PostMd.FindModel("audit-step-list", false) is null)
                    PostMd.AddModel((ModelNode)new TIndLstMd("audit-step-list"), true);
            }
        }
    }
}
