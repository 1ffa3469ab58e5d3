/*
 * Binds the temp_customer table to a WtTableObject, registering no columns and so no properties.
 */
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	public class WtTempCustomer: WtTableObject
	{
		public const string dbTableName = "temp_customer";

		public WtTempCustomer()
		{
			SetTableName(dbTableName);
			SetIdentity(false);
		}
	}
}
