using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace TemplateComboBoxUnit
{
/// <summary>
/// Combo box of templates, registered on the component palette page CYVEVIA.
/// </summary>
[TUnitName("TemplateComboBoxUnit")]
public partial class TTemplateComboBox : Elrevia.Vcl.TComboBox
{
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class Meta : TClass
    {
        public static Meta Instance = new Meta();

        public Meta()
        {
            FInstanceTypeHandle = typeof(TTemplateComboBox).TypeHandle;
        }
    }

    public TTemplateComboBox(Component AOwner) : base(AOwner)
    {
        TComponentHelper.Create(this, AOwner);
    }
}
}

namespace TemplateGroupCheckListBoxUnit
{
/// <summary>
/// Check list box of template groups, registered on the component palette page CYVEVIA.
/// </summary>
[TUnitName("TemplateGroupCheckListBoxUnit")]
public partial class TTemplateGroupCheckListBox : System.Windows.Forms.CheckedListBox
{
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class Meta : TClass
    {
        public static Meta Instance = new Meta();

        public Meta()
        {
            FInstanceTypeHandle = typeof(TTemplateGroupCheckListBox).TypeHandle;
        }
    }

    public TTemplateGroupCheckListBox(Component AOwner)
    {
        TComponentHelper.Create(this, AOwner);
    }
}
}
