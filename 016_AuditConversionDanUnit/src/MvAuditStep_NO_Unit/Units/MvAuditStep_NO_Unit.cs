/*
 * Exposes a single static, parameterless Convert operation on a sealed class, callable without
 * creating an instance.
 */
using System;
using System.Windows.Forms;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Math;
using Elrevia.Delphi.Controls;
using Elrevia.Delphi.Types;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.DBTables;
using Elrevia.Delphi;

namespace MvAuditStep_NO_Unit.Units
{
    public sealed partial class MvAuditStep_NO_Unit
    {
        /// <summary>
        /// As shown, its body is empty, so a call returns immediately with no side effects.
        /// </summary>
        public static void Convert()
        {
        }
    }
}
