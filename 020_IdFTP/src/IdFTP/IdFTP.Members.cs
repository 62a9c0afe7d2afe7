// Replacement of the missing rest of the Indy unit IdFTP: the constructors and class-reference instances the class references above call.
namespace IdFTP
{
	partial class EIdFTPAUTHException
	{
		public EIdFTPAUTHException(string AMsg) : base(AMsg) { }
		public EIdFTPAUTHException() { }
		public EIdFTPAUTHException(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPAUTHException
		{
			public static MetaEIdFTPAUTHException Instance;
		}
	}

	partial class EIdFTPCanNotSetAUTHCon
	{
		public EIdFTPCanNotSetAUTHCon(string AMsg) : base(AMsg) { }
		public EIdFTPCanNotSetAUTHCon() { }
		public EIdFTPCanNotSetAUTHCon(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPCanNotSetAUTHCon
		{
			public static MetaEIdFTPCanNotSetAUTHCon Instance;
		}
	}

	partial class EIdFTPConnAssuranceFailure
	{
		public EIdFTPConnAssuranceFailure(string AMsg) : base(AMsg) { }
		public EIdFTPConnAssuranceFailure() { }
		public EIdFTPConnAssuranceFailure(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPConnAssuranceFailure
		{
			public static MetaEIdFTPConnAssuranceFailure Instance;
		}
	}

	partial class EIdFTPDataPortProtection
	{
		public EIdFTPDataPortProtection(string AMsg) : base(AMsg) { }
		public EIdFTPDataPortProtection() { }
		public EIdFTPDataPortProtection(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPDataPortProtection
		{
			public static MetaEIdFTPDataPortProtection Instance;
		}
	}

	partial class EIdFTPException
	{
		public EIdFTPException(string AMsg) : base(AMsg) { }
		public EIdFTPException() { }
		public EIdFTPException(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPException
		{
			public static MetaEIdFTPException Instance;
		}
	}

	partial class EIdFTPFileAlreadyExists
	{
		public EIdFTPFileAlreadyExists(string AMsg) : base(AMsg) { }
		public EIdFTPFileAlreadyExists() { }
		public EIdFTPFileAlreadyExists(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPFileAlreadyExists
		{
			public static MetaEIdFTPFileAlreadyExists Instance;
		}
	}

	partial class EIdFTPMustUseExtWithIPv6
	{
		public EIdFTPMustUseExtWithIPv6(string AMsg) : base(AMsg) { }
		public EIdFTPMustUseExtWithIPv6() { }
		public EIdFTPMustUseExtWithIPv6(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPMustUseExtWithIPv6
		{
			public static MetaEIdFTPMustUseExtWithIPv6 Instance;
		}
	}

	partial class EIdFTPMustUseExtWithNATFastTrack
	{
		public EIdFTPMustUseExtWithNATFastTrack(string AMsg) : base(AMsg) { }
		public EIdFTPMustUseExtWithNATFastTrack() { }
		public EIdFTPMustUseExtWithNATFastTrack(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPMustUseExtWithNATFastTrack
		{
			public static MetaEIdFTPMustUseExtWithNATFastTrack Instance;
		}
	}

	partial class EIdFTPNoAUTHWOSSL
	{
		public EIdFTPNoAUTHWOSSL(string AMsg) : base(AMsg) { }
		public EIdFTPNoAUTHWOSSL() { }
		public EIdFTPNoAUTHWOSSL(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPNoAUTHWOSSL
		{
			public static MetaEIdFTPNoAUTHWOSSL Instance;
		}
	}

	partial class EIdFTPNoCCCWOEncryption
	{
		public EIdFTPNoCCCWOEncryption(string AMsg) : base(AMsg) { }
		public EIdFTPNoCCCWOEncryption() { }
		public EIdFTPNoCCCWOEncryption(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPNoCCCWOEncryption
		{
			public static MetaEIdFTPNoCCCWOEncryption Instance;
		}
	}

	partial class EIdFTPNoDataPortProtectionAfterCCC
	{
		public EIdFTPNoDataPortProtectionAfterCCC(string AMsg) : base(AMsg) { }
		public EIdFTPNoDataPortProtectionAfterCCC() { }
		public EIdFTPNoDataPortProtectionAfterCCC(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPNoDataPortProtectionAfterCCC
		{
			public static MetaEIdFTPNoDataPortProtectionAfterCCC Instance;
		}
	}

	partial class EIdFTPNoDataPortProtectionWOEncryption
	{
		public EIdFTPNoDataPortProtectionWOEncryption(string AMsg) : base(AMsg) { }
		public EIdFTPNoDataPortProtectionWOEncryption() { }
		public EIdFTPNoDataPortProtectionWOEncryption(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPNoDataPortProtectionWOEncryption
		{
			public static MetaEIdFTPNoDataPortProtectionWOEncryption Instance;
		}
	}

	partial class EIdFTPOnCustomFTPProxyRequired
	{
		public EIdFTPOnCustomFTPProxyRequired(string AMsg) : base(AMsg) { }
		public EIdFTPOnCustomFTPProxyRequired() { }
		public EIdFTPOnCustomFTPProxyRequired(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPOnCustomFTPProxyRequired
		{
			public static MetaEIdFTPOnCustomFTPProxyRequired Instance;
		}
	}

	partial class EIdFTPPassiveMustBeTrueWithNATFT
	{
		public EIdFTPPassiveMustBeTrueWithNATFT(string AMsg) : base(AMsg) { }
		public EIdFTPPassiveMustBeTrueWithNATFT() { }
		public EIdFTPPassiveMustBeTrueWithNATFT(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPPassiveMustBeTrueWithNATFT
		{
			public static MetaEIdFTPPassiveMustBeTrueWithNATFT Instance;
		}
	}

	partial class EIdFTPSToSBothMostSupportSSCN
	{
		public EIdFTPSToSBothMostSupportSSCN(string AMsg) : base(AMsg) { }
		public EIdFTPSToSBothMostSupportSSCN() { }
		public EIdFTPSToSBothMostSupportSSCN(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPSToSBothMostSupportSSCN
		{
			public static MetaEIdFTPSToSBothMostSupportSSCN Instance;
		}
	}

	partial class EIdFTPSToSIPProtoMustBeSame
	{
		public EIdFTPSToSIPProtoMustBeSame(string AMsg) : base(AMsg) { }
		public EIdFTPSToSIPProtoMustBeSame() { }
		public EIdFTPSToSIPProtoMustBeSame(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPSToSIPProtoMustBeSame
		{
			public static MetaEIdFTPSToSIPProtoMustBeSame Instance;
		}
	}

	partial class EIdFTPSToSNATFastTrack
	{
		public EIdFTPSToSNATFastTrack(string AMsg) : base(AMsg) { }
		public EIdFTPSToSNATFastTrack() { }
		public EIdFTPSToSNATFastTrack(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPSToSNATFastTrack
		{
			public static MetaEIdFTPSToSNATFastTrack Instance;
		}
	}

	partial class EIdFTPSToSNoDataProtection
	{
		public EIdFTPSToSNoDataProtection(string AMsg) : base(AMsg) { }
		public EIdFTPSToSNoDataProtection() { }
		public EIdFTPSToSNoDataProtection(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPSToSNoDataProtection
		{
			public static MetaEIdFTPSToSNoDataProtection Instance;
		}
	}

	partial class EIdFTPSToSTransModesMustBeSame
	{
		public EIdFTPSToSTransModesMustBeSame(string AMsg) : base(AMsg) { }
		public EIdFTPSToSTransModesMustBeSame() { }
		public EIdFTPSToSTransModesMustBeSame(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPSToSTransModesMustBeSame
		{
			public static MetaEIdFTPSToSTransModesMustBeSame Instance;
		}
	}

	partial class EIdFTPServerSentInvalidPort
	{
		public EIdFTPServerSentInvalidPort(string AMsg) : base(AMsg) { }
		public EIdFTPServerSentInvalidPort() { }
		public EIdFTPServerSentInvalidPort(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPServerSentInvalidPort
		{
			public static MetaEIdFTPServerSentInvalidPort Instance;
		}
	}

	partial class EIdFTPSiteToSiteTransfer
	{
		public EIdFTPSiteToSiteTransfer(string AMsg) : base(AMsg) { }
		public EIdFTPSiteToSiteTransfer() { }
		public EIdFTPSiteToSiteTransfer(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPSiteToSiteTransfer
		{
			public static MetaEIdFTPSiteToSiteTransfer Instance;
		}
	}

	partial class EIdFTPUnknownOTPMethodException
	{
		public EIdFTPUnknownOTPMethodException(string AMsg) : base(AMsg) { }
		public EIdFTPUnknownOTPMethodException() { }
		public EIdFTPUnknownOTPMethodException(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPUnknownOTPMethodException
		{
			public static MetaEIdFTPUnknownOTPMethodException Instance;
		}
	}

	partial class EIdFTPUploadFileNameCanNotBeEmpty
	{
		public EIdFTPUploadFileNameCanNotBeEmpty(string AMsg) : base(AMsg) { }
		public EIdFTPUploadFileNameCanNotBeEmpty() { }
		public EIdFTPUploadFileNameCanNotBeEmpty(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPUploadFileNameCanNotBeEmpty
		{
			public static MetaEIdFTPUploadFileNameCanNotBeEmpty Instance;
		}
	}

	partial class EIdFTPWrongIOHandler
	{
		public EIdFTPWrongIOHandler(string AMsg) : base(AMsg) { }
		public EIdFTPWrongIOHandler() { }
		public EIdFTPWrongIOHandler(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdFTPWrongIOHandler
		{
			public static MetaEIdFTPWrongIOHandler Instance;
		}
	}

	partial class TIdFTP
	{
		public TIdFTP() { }
		public TIdFTP(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdFTP
		{
			public static MetaTIdFTP Instance;
		}
	}
}
