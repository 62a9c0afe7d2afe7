/*
 * Gives the FTP reply and reply-list classes their metaclasses. Besides the usual Create
 * overrides, MetaTIdReplyFTP overrides IsEndMarker, a class-level test on one line. It accepts a
 * short all-digit line, or a line whose first three characters are digits followed by a space.
 * MetaTIdRepliesFTP builds reply lists for an owner, optionally with a given reply metaclass.
 */
using System;

namespace IdReplyFTP
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using IdGlobal;
    using IdGlobalCoreTurbo;
    using IdReply;
    using IdReplyRFC;
    using IdResourceStringsCore;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("IdReplyFTP")]
    public partial class TIdReplyFTP : IdReplyRFC.TIdReplyRFC
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdReplyFTP : IdReplyRFC.TIdReplyRFC.MetaTIdReplyRFC
        {

            public MetaTIdReplyFTP()
            {
                FInstanceTypeHandle = typeof(TIdReplyFTP).TypeHandle;
                FClassParent = IdReplyRFC.TIdReplyRFC.MetaTIdReplyRFC.Instance;
            }

            static MetaTIdReplyFTP()
            {
                Instance = new TIdReplyFTP.MetaTIdReplyFTP();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdReplyFTP).TypeHandle);
            }

            /// <summary>
            /// Both arguments default to null, and both are passed straight to the TIdReplyFTP
            /// constructor.
            /// </summary>
            public override object Create([System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.TCollection ACollection, [System.Runtime.InteropServices.DefaultParameterValue(null)] IdReply.TIdReplies AReplyTexts)
            {
                object Result;
                Result = new TIdReplyFTP(ACollection, AReplyTexts);
                return Result;
            }

            /// <summary>
            /// Copy is 1-based: Copy(ALine, 1, 3) is the first three characters and Copy(ALine, 4,
            /// 1) is the fourth. "226 Done" gives true, since "226" is followed by a space.
            /// "226-Done" gives false, since the fourth character is "-". "1234" is four characters
            /// long, so the short branch is skipped, and its fourth character "4" is not a space,
            /// so it also gives false. "226" alone is under four characters and numeric, so it
            /// gives true. A null line is measured as length 0.
            /// </summary>
            public override bool IsEndMarker([System.Runtime.InteropServices.In] string ALine)
            {
                bool Result;
                Result = ((((ALine?.Length??0) < 4) && IdGlobal.Units.IdGlobal.IsNumeric(ALine)) || ((IdGlobal.Units.IdGlobal.IsNumeric(Elrevia.Delphi.Units.System.Copy(ALine, 1, 3)) && (Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Delphi.Units.System.Copy(ALine, 4, 1), " ") == 0))));
                return Result;
            }

            /// <summary>
            /// This single-argument override covers callers that pass only the collection; the
            /// reply-text argument is simply not given.
            /// </summary>
            public override object Create(Elrevia.Vcl.TCollection ACollection)
            {
                object Result;
                Result = new TIdReplyFTP(ACollection);
                return Result;
            }


        }

    }
    [Elrevia.Delphi.TUnitNameAttribute("IdReplyFTP")]
    public partial class TIdRepliesFTP : IdReplyRFC.TIdRepliesRFC
    {

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTIdRepliesFTP : IdReplyRFC.TIdRepliesRFC.MetaTIdRepliesRFC
        {

            public MetaTIdRepliesFTP()
            {
                FInstanceTypeHandle = typeof(TIdRepliesFTP).TypeHandle;
                FClassParent = IdReplyRFC.TIdRepliesRFC.MetaTIdRepliesRFC.Instance;
            }

            static MetaTIdRepliesFTP()
            {
                Instance = new TIdRepliesFTP.MetaTIdRepliesFTP();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdRepliesFTP).TypeHandle);
            }

            public override object Create(System.MarshalByRefObject AOwner)
            {
                object Result;
                Result = new TIdRepliesFTP(AOwner);
                return Result;
            }

            /// <summary>
            /// AReplyClass can be any metaclass assignable to MetaTIdReply. It is passed with
            /// AOwner to the TIdRepliesFTP constructor.
            /// </summary>
            public override object Create(System.MarshalByRefObject AOwner, [System.Runtime.InteropServices.In, TAliasType(typeof(IdReply.TIdReply.MetaTIdReply))] IdReply.TIdReply.MetaTIdReply AReplyClass)
            {
                object Result;
                Result = new TIdRepliesFTP(AOwner, AReplyClass);
                return Result;
            }


        }

    }


}
