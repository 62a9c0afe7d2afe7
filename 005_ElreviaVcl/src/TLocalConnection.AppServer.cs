using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The record request of IAppServer on the local connection: the named provider answers it
    /// directly, in this process.
    /// </summary>
    public partial class TLocalConnection
    {
        [return: OleVariant]
        protected internal virtual Object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {
            return GetProvider(ProviderName).GetRecords(Count, out RecsOut, Options, CommandText, ref Params, ref OwnerData);
        }
        object IAppServer.AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {
            return this.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Params, ref OwnerData);
        }
    }

    public partial class EBrokerException
    {
        /// <summary>
        /// The class reference of EBrokerException.
        /// </summary>
        public partial class MetaEBrokerException : ObjectClassRef
        {
            public MetaEBrokerException()
            {
                FInstanceTypeHandle = typeof(EBrokerException).TypeHandle;
            }
        }
    }
}
