/*
 * A column model type that adds no behaviour of its own: each constructor passes its arguments
 * unchanged to TColMd, and the static constructor makes the unit's class constructor run before
 * this type is used.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using MvAuditStepModelsUnit.Units;
using MvModelUnit;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MvAuditStepModelsUnit
{
    [TUnitName("MvAuditStepModelsUnit")]
    public class TGuidColMd : TColMd
    {
        /// <summary>
        /// Builds the column from a stored XML element; when the optional flag is omitted it takes
        /// the enum's default value.
        /// </summary>
        [TIdentifier("CreateXml")]
        public TGuidColMd(IXMLNode ModelElement, String FileVersion, [DefaultParameterValue(default(ModelNode.OptionalModelFlag)), In] ModelNode.OptionalModelFlag a)
            : base( ModelElement,  FileVersion,  a)
        {
        }
        public TGuidColMd(String Id, MvModelUnit.TFldMd DefaultValue)
            : base( Id,  DefaultValue)
        {
        }
        public TGuidColMd(String Id, [In] String Caption, MvModelUnit.TFldMd DefaultValue)
            : base( Id,  Caption,  DefaultValue)
        {
        }
        public TGuidColMd([In] String Id)
            : base( Id)
        {
        }
        public TGuidColMd([In] String Id, [In] String Caption)
            : base( Id,  Caption)
        {
        }
        public TGuidColMd()
            : base( )
        {
        }
        static TGuidColMd()
        {
            {
                // Runs the unit's static setup first, so anything that setup registers exists
                // before this type is used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit).TypeHandle);
            }
        }
    }
}
