// CyveviaSystemUtils.WebUtility (not in the tree): whether the machine has a network connection, asked before the
// shell opens a web page of the maker (SearchFAQCommand).
namespace CyveviaSystemUtils
{
  public static class WebUtility
  {
    public static bool CheckConnectionStatus()
    {
      return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
    }
  }
}
