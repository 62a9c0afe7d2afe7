/*
 * Serves in-process providers owned by the same owner, acting as its own IAppServer so that no
 * remote object is created. The provider list is filled in the constructor from the owner's
 * components and kept current by Notification. Lookups by name and the list of exported names are
 * both answered from that list. The connection always reports itself as connected.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName(@"Elrevia.Vcl.TConnect")]
    public partial class TLocalConnection : TCustomRemoteServer, IAppServer, ISupportErrorInfo
    {
        /// <summary>
        /// Set to this instance in the constructor and cleared in Destroy.
        /// </summary>
        internal IAppServer FAppServer;
        /// <summary>
        /// Holds every registered provider, exported or not; export status is checked only when a
        /// provider is looked up or listed.
        /// </summary>
        internal TList FProviders;
        internal int GetProviderCount()
        {
            int _Result;
            _Result = FProviders.Count;
            return _Result;
        }
        protected internal virtual TCustomProvider GetProvider([In]string ProviderName)
        {
            TCustomProvider _Result;
            int I, C;
            string S;
            _Result = null;
            // A linear scan that compares each name with WideCompareText, where C == 0 is a match;
            // the first match ends the search.
            for (I = 0; I <= FProviders.Count - 1; I++)
            {
                S = (FProviders.get_Items(I) as TCustomProvider).Name;
                C = Elrevia.Vcl.Units.SysUtils.WideCompareText(S, ProviderName);
                if (C == 0)
                {
                    _Result = FProviders.get_Items(I) as TCustomProvider;
                    // A matching provider that is not exported yields null instead of raising.
                    if (!_Result.Exported)
                        _Result = null;
                    return _Result;
                }
            }
            // Reached only when no name matched, so an unknown name raises SProviderNotExported
            // with that name.
            if (_Result == null)
                throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SProviderNotExported"), new object[] { ProviderName }));
            return _Result;
        }
        [return: OleVariant]
        protected internal virtual Object AS_GetProviderNames()
        {
            Object _Result;
            int I;
            TStringList NameList;
            NameList = new TStringList();
            try
            {
                // Only exported providers are listed, and the names are sorted before conversion
                // to a variant array. For example, exported Orders and Customers come out as
                // Customers, Orders.
                for (I = 0; I <= FProviders.Count - 1; I++)
                {
                    if ((FProviders.get_Items(I) as TCustomProvider).Exported)
                        NameList.Add((FProviders.get_Items(I) as TCustomProvider).Name);
                }
                NameList.Sort();
                _Result = OleVariantHelper.op_Implicit(Elrevia.Vcl.Units.Provider.VarArrayFromStrings(NameList));
            } finally
            {
                NameList.Free();
            }
            return _Result;
        }
        object IAppServer.AS_GetProviderNames()
        {
            return this.AS_GetProviderNames();
        }
        [return: HRESULT]
        protected internal int InterfaceSupportsErrorInfo(Guid iid)
        {
            int _Result;
            // Returns 0 (S_OK) only for this one interface id and 1 (S_FALSE) for any other, which
            // tells COM callers whether that interface supplies error info.
            if (Elrevia.Vcl.Units.ActiveX.IsEqualGUID(new Guid("1AEFCC20-7A24-11D2-98B0-C69BEB4B5B6D"), iid))
                _Result = 0;
            else
                _Result = 1;
            return _Result;
        }
        int ISupportErrorInfo.InterfaceSupportsErrorInfo(Guid iid)
        {
            return this.InterfaceSupportsErrorInfo(iid);
        }
        protected internal override Boolean GetConnected()
        {
            Boolean _Result;
            // A local connection has nothing to open, so it always reports connected.
            _Result = true;
            return _Result;
        }
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            // Provider insert notifications register the provider and remove notifications
            // unregister it; other components are ignored.
            if (AComponent is TCustomProvider)
                if (Operation == TOperation.opRemove)
                    UnRegisterProvider(AComponent as TCustomProvider);
                else
                    RegisterProvider(AComponent as TCustomProvider);
        }
        protected internal void RegisterProvider(TCustomProvider Prov)
        {
            FProviders.Add(Prov);
        }
        protected internal void UnRegisterProvider(TCustomProvider Prov)
        {
            FProviders.Remove(Prov);
        }
        public TLocalConnection(Component AOwner)
            : base(AOwner)
        {
            FProviders = new TList();
            FAppServer = this;
            // Providers the owner already holds are registered here; later ones arrive through
            // Notification.
            for (int I = 0; I <= TComponentHelper.get_ComponentCount(AOwner) - 1; I++)
                if (TComponentHelper.get_Components(AOwner, I) is TCustomProvider)
                    RegisterProvider(TComponentHelper.get_Components(AOwner, I) as TCustomProvider);
        }
        public override void Destroy()
        {
            if (! Disposed_)
            {
                // FreeAndNil takes an object reference, so the list passes through a local and the
                // nil result is copied back to the field.
                object Providers = FProviders;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Providers);
                FProviders = Providers as TList;
                // Clears the self-reference before the base destruction runs.
                FAppServer = null;
                base.Destroy();
                Disposed_ = true;
            }
        }
        [Browsable(false)]
        public IAppServer AppServer
        {
            get
            {
                IAppServer _Result;
                _Result = FAppServer;
                return _Result;
            }
        }
        public override IAppServer GetServer()
        {
            IAppServer _Result;
            _Result = FAppServer;
            return _Result;
        }
        public override void GetProviderNames(TGetStrProc Proc)
        {
            int I;
            Object Names;
            // Setting Connected has no effect here, since GetConnected always returns true.
            base.Connected = true;
            Names = null;
            try
            {
                // Any exception from the name query is swallowed, leaving Names null, so no names
                // are reported in that case.
                Names = OleVariantHelper.op_Implicit(AppServer.AS_GetProviderNames());
            } catch (Exception)
            {
            }
            // Only a one-dimensional array is walked, from its low bound to its high bound, with
            // each name passed to Proc.
            if (Elrevia.Vcl.Units.Variants.VarIsArray(Names) && Elrevia.Vcl.Units.Variants.VarArrayDimCount(Names) == 1)
                for (I = Elrevia.Vcl.Units.Variants.VarArrayLowBound(Names, 1); I <= Elrevia.Vcl.Units.Variants.VarArrayHighBound(Names, 1); I++)
                    Proc(VariantHelper.op_Implicit(VariantHelper.get_Items(Names, new int[] { I })));
        }
        /// <summary>
        /// The indexer follows GetProvider: it raises for an unknown name and returns null for a
        /// provider that is not exported.
        /// </summary>
        [IndexerName("Providers")]
        [Browsable(false)]
        public TCustomProvider this[[In]string ProviderName]
        {
            get
            {
                TCustomProvider _Result;
                _Result = GetProvider(ProviderName);
                return _Result;
            }
        }
        [Browsable(false)]
        public int ProviderCount
        {
            get
            {
                int _Result;
                _Result = GetProviderCount();
                return _Result;
            }
        }
        static TLocalConnection()
        {
            // Forces the TConnect unit's static initialization to run before this class is first
            // used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TConnect).TypeHandle);
        }
    }
}
