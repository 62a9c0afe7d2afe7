/*
 * Two class-reference objects, one per memo type. The reference for TFormMemoList builds an empty
 * list with no arguments, and the reference for TFormMemo builds a memo from a caption and memo
 * text. Neither constructor here sets a parent link, and each static constructor stores its
 * instance and then runs the class constructor of the type it produces.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Samples.Spin;//implicit uses
using System;
using DelphiHelper;
namespace PostConnectionUnit
{
	public partial class TFormMemoList : IFormMemoList, System.IDisposable
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class FormMemoListFactory : ObjectClassRef
		{
			public FormMemoListFactory()
			{
				FInstanceTypeHandle = typeof(TFormMemoList).TypeHandle;
			}
		    static FormMemoListFactory()
			{
				FormMemoListFactoryInstance = new FormMemoListFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFormMemoList).TypeHandle);
			}
			public virtual System.Object Create()
			{
				return new TFormMemoList();
			}
		}
	}
	public partial class TFormMemo
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class FormMemoFactory : ObjectClassRef
		{
			public FormMemoFactory()
			{
				FInstanceTypeHandle = typeof(TFormMemo).TypeHandle;
			}
		    static FormMemoFactory()
			{
				FormMemoFactoryInstance = new FormMemoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFormMemo).TypeHandle);
			}
			public virtual System.Object Create([System.Runtime.InteropServices.In]
			System.String FormCaption, [System.Runtime.InteropServices.In] System.String Memo)
			{
				// Both strings go to the constructor as given; null or empty text is not checked
				// here.
				return new TFormMemo(FormCaption, Memo);
			}
		}
	}
}
