/*
 * Supplies the base class, typed to the JalveRio connection view model, with ten parameter key
 * names in a fixed order.
 */
using JalveRio.Infrastructure.Wpf;
using CloudStairsDomainSystemsCommon.Domain;

namespace JalveRio.Domain
{
	/// <summary>
	/// Parameters passed to application's start window within endpoint
	/// </summary>
	class JalveRioConnectionDataProperties : ConnectionDataProperties<JalveRioConnectionViewModel>
	{
		/// <summary>
		/// The arguments are key names, not values.
		/// </summary>
		public JalveRioConnectionDataProperties()
			: base(
			"ErpCompanyName",
			"ErpUserName",
			"ErpUserPassword",
			"ErpKeyServer",
			"SqlConnectionString",
			"SqlDbName",
			"SqlUserName",
			"SqlUserPassword",
			"IsWindowsAuth",
			"CdnDllPath")
		{

		}
	}
}
