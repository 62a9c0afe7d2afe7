// TErrorOnPostForm of unit MvErrorOnPostFormUnit (not in the tree): the error note dialog of a work paper's post. The
// tree's form of that dialog is TMvErrorNotationForm (MvErrorNotationFormUnit: the post's realized errors, the sums of
// the post and of all posts of the year against the acceptable errors); ShowDlg opens it on the post's notation.
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace MvErrorOnPostFormUnit
{
	[TUnitName("MvErrorOnPostFormUnit")]
	public partial class TErrorOnPostForm
	{
		/// <summary>The class reference (the Self of ShowDlg; the work paper passes bxm).</summary>
		[ComVisible(false)]
		public partial class MetaTErrorOnPostForm : ClassReference
		{
			public static readonly MetaTErrorOnPostForm Instance = new MetaTErrorOnPostForm();
			public MetaTErrorOnPostForm() { FInstanceTypeHandle = typeof(TErrorOnPostForm).TypeHandle; }
		}

		/// <summary>Shows the error notation ErrorModel of the work paper's post (of the current year).</summary>
		[TMethod(4)]
		public static void ShowDlg(MetaTErrorOnPostForm Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvWorkPaperUnit.TMvWorkPaperModel WorkPaper, MvModelUnit.ModelNode ErrorModel)
		{
			MvErrorNotationFormUnit.TMvErrorNotationForm.ShowDlg(MvErrorNotationFormUnit.TMvErrorNotationForm.TMvErrorNotationFormClass.Instance, AppStorageUnit, ErrorModel, "/root/years[1]/");
		}
	}
}
