// MvRoutineDescriptionUnit.TPostSum (not in the tree): one account item's period-end sum, as
// TMvRoutineDescriptionModel's post list holds them and the routine description frame and printout read them.
namespace MvRoutineDescriptionUnit
{
	public partial class TPostSum
	{
		public string Post;
		/// <summary>The item's id and name ("3010 Salg").</summary>
		public string Caption;
		public double Sum;

		public TPostSum(string Post, string Caption, double Sum)
		{
			this.Post = Post;
			this.Caption = Caption;
			this.Sum = Sum;
		}
	}
}
