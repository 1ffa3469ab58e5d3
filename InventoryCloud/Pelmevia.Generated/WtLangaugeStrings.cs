using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.DataAccess.SqlCe.Misc;
using Pelmevia.Utility;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Table object for the language_strings table.
	/// </summary>
	public class WtLangaugeStrings : WtTableObject
	{
		#region WtLangaugeStrings Fields
			public const string dbTableName       = "language_strings";
			
			/// <summary>
			/// These constants are the column names in language_strings and also the keys of the
			/// field dictionary, so changing one changes both the SQL column and the property it
			/// backs.
			/// </summary>
			public const string cnMsgLabel          = "msg_label";
			public const string cnMsgText           = "msg_text";
		#endregion
		
		/// <summary>
		/// A default constructor that calls the base classes constructor.
		/// </summary>
		public WtLangaugeStrings()
		{
			// Setup the table name for helper functions that need it.
			SetTableName(dbTableName);
			
			SetIdentity(false); // We don't have an identity column to sync with database.
			
			// Populate the field lists.
			AddField(cnMsgLabel, 0, false);
			AddField(cnMsgText, 0, false); // The column name from the table
		}

		public string MsgLabel
		{
			get { return GetFieldValueAsString(cnMsgLabel); }
			set { SetFieldValue(cnMsgLabel, value); }
		}
		// Note that classes implementing the WtTableObject class are different than normal classes. Their fields must be stored in the dictionary not as members of the class. This function is responsible for abstraction of accessing those fields.
		public string MsgText 
		{
			get { return GetFieldValueAsString(cnMsgText); }
			set { SetFieldValue(cnMsgText, value); }
		}
		
		/// <summary>
		/// This method retrieves the records that correspond to the retrieve query for this object.
		/// </summary>
		/// <returns>An array of the retrieved objects.</returns>
		public WtLangaugeStrings[] RetrieveArray()
		{
			// Execute the SQL statement and populate the results.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(GetRetrieveSql());
			return PopulateArray(sqlResults);
		}
		
		/// <summary>
		/// This static helper function populates a single row of query results into a new object of this type.
		/// </summary>
		/// <param name="sqlResults">The results from an SQL query.</param>
		/// <param name="nRow">The row to populate from.</param>
		/// <returns>A populated object.</returns>
		public static WtLangaugeStrings PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtLangaugeStrings newObj = new WtLangaugeStrings();
			newObj.Populate(sqlResults,nRow);
			return newObj;
		}
		
		/// <summary>
		/// This static helper function populates query results into an array of this type of object.
		/// </summary>
		/// <param name="sqlResults">The results of an SQL query.</param>
		/// <returns>An array of populated objects.</returns>
		public static WtLangaugeStrings[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array is sized from RowCount, so a query with no rows gives an empty array
			// rather than null.
			WtLangaugeStrings[] wtObjects = new WtLangaugeStrings[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				// Each element is built through the constructor so its field list is registered
				// before Populate fills it from row i.
				wtObjects[i] = new WtLangaugeStrings();
				wtObjects[i].Populate(sqlResults, i);
			}
			return wtObjects;
		}
		
		/// <summary>
		/// This method simply calls the CopyFields(newObj) to copy one object to the other. Useful for copying this object without retrieving it from the database.
		/// </summary>
		/// <returns>A copy of this object.</returns>
		public WtLangaugeStrings Clone()
		{
			// The constructor registers the fields first, so CopyFields has a field list to copy
			// into, and no database query is made.
			WtLangaugeStrings newObj = new WtLangaugeStrings();
			CopyFields(newObj);
			return newObj;
		}
	}
}
