/*
 * The static constructor runs InitServiceProvider, an empty method, once before first access to
 * the class. The method is public, so callers can also invoke it.
 */
using Elrevia.Delphi;
using BaseAppStorageUnit;
using AptaTestTypesUnit;
using ISieImportControlServiceUnit;
using ISaftImportControlServiceUnit;

namespace ServiceProviderUnit
{
	namespace Units
	{
		public sealed class ServiceProviderUnit
		{
			static ServiceProviderUnit()
			{
				InitServiceProvider();
			}

			public static void InitServiceProvider()
			{
			}
		}
	}
}
