/*
 * A menu item that also carries an import column and a column kind. Both are plain stored values,
 * exposed through properties that are hidden from the designer's property browser.
 */
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace NoTextImportFormUnit
{
    [TUnitNameAttribute("NoTextImportFormUnit")]
    public class TImportColumnMenuItem : TMenuItem
    {
	    internal TImportColumnKind FKind;
	    internal TImportColumn FColumn;
	    [System.ComponentModel.Browsable(false)]
	    public  TImportColumn Column
	    {
		    get { return FColumn; }
		    set { FColumn = value; }
	    }
	    [System.ComponentModel.Browsable(false)]
	    public  TImportColumnKind Kind
	    {
		    get { return FKind; }
		    set { FKind = value; }
	    }

        public TImportColumnMenuItem(Component AOwner) : base(AOwner)
        {
        }
    }
}
