// A piece of CYVEVIADateUnit.TCyveviaDate that the conversion and the old word processor attribute call: Assign (takes
// the date of Source) and Read (the date as a stream holds it: the 8-byte TDateTime).
namespace CYVEVIADateUnit
{
	public partial class TCyveviaDate
	{
		public void Assign(TCyveviaDate Source) { DelphiDateFactor = Source.DelphiDateFactor; }

		public void Read(Elrevia.Vcl.TStream Stream)
		{
			byte[] B = new byte[8];
			Stream.ReadBuffer(B, 8);
			DelphiDateFactor = System.BitConverter.ToDouble(B, 0);
		}
	}
}
