// Replacement of the Indy units IdTrivialFTPBase and IdTrivialFTPServer (the parts 020 does not hold): the
// transfer mode, the peer record and the TFTP server the transfer threads belong to.
namespace IdTrivialFTPBase
{
	public enum TIdTFTPMode { tfNetAscii, tfOctet }
}

namespace IdTrivialFTPServer
{
	public partial struct TPeerInfo
	{
	}

	[Elrevia.Delphi.TUnitName("IdTrivialFTPServer")]
	public partial class TIdTrivialFTPServer : IdUDPServer.TIdUDPServer
	{
	}
}

namespace IdSocketHandle
{
	[Elrevia.Delphi.TUnitName("IdSocketHandle")]
	public partial class TIdSocketHandle
	{
	}
}
