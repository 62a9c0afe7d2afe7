// Replacement of the VCL unit Printers: the page orientation a report page is printed in.
namespace Elrevia.Vcl
{
	public enum TPrinterOrientation { poPortrait, poLandscape }
}
