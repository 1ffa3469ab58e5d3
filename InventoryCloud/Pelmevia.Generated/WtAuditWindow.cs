/*
 * Maps rows of the audit_window table to objects. The constructor registers the table name and
 * five columns. The properties read and write those columns through the base class's field store,
 * keyed by the same name constants. The static helpers build one object per row of a query result.
 * RetrieveArray links these steps by running the base class's retrieve SQL and passing the result
 * to PopulateArray.
 */
using System;
using System.Windows.Forms;

using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
     public class WtAuditWindow : WtTableObject
     {
          //    Default constructor & table info
          public WtAuditWindow()
         {
              //    Table-level info and defaults
              SetTableName(dbTableName);
              SetIdentity(false);

              //    Add fields
              AddField(cnAuditWindowId, 1,  false);
              AddField(cnAuditWindowName, 0,  false);
              AddField(cnAuditWindowDesc, 0,  false);
              AddField(cnAuditWindowStartDate, 3,  false);
              AddField(cnAuditWindowEndDate, 3,  false);
         }
          //    SqlCe database info
          public const string dbTableName                = "audit_window";
          /// <summary>
          /// These column names are shared by AddField in the constructor and by every accessor,
          /// which keeps registration and access in step.
          /// </summary>
          public const string cnAuditWindowId            = "audit_window_id";
          public const string cnAuditWindowName          = "audit_window_name";
          public const string cnAuditWindowDesc          = "audit_window_desc";
          public const string cnAuditWindowStartDate     = "audit_window_start_date";
          public const string cnAuditWindowEndDate       = "audit_window_end_date";
          //    Accessors & Mutators
          public int AuditWindowId
          {
               get               { return GetFieldValueAsInt( cnAuditWindowId );               }
               set               { SetFieldValue( cnAuditWindowId, value );                    }
          }    
          public string AuditWindowName 
          {
               get               { return GetFieldValueAsString( cnAuditWindowName );          }
               set               { SetFieldValue( cnAuditWindowName, value );                  }
          }
          public string AuditWindowDesc
          {
               get               { return GetFieldValueAsString( cnAuditWindowDesc );          }
               set               { SetFieldValue( cnAuditWindowDesc, value );                  }
          }
          public DateTime AuditWindowStartDate
          {
               get               { return GetFieldValueAsDateTime( cnAuditWindowStartDate );   }
               set               { SetFieldValue( cnAuditWindowStartDate, value );             }
          }
          public DateTime AuditWindowEndDate 
          {
               get               { return GetFieldValueAsDateTime( cnAuditWindowEndDate );     }
               set               { SetFieldValue( cnAuditWindowEndDate, value );               }
          }
          //    Retrieve functions
          public WtAuditWindow[] RetrieveArray()
          {
               // Runs the SQL built for this object and turns each returned row into a new
               // instance; a query with no rows gives an empty array, not null.
               return WtAuditWindow.PopulateArray( WtDbConnectionMgr.ExecuteSql( GetRetrieveSql() ));
          }
          public static WtAuditWindow PopulateObject( WtSqlResults sqlResults, Int32 nRow )
          {
               // A fresh instance is built first so that its columns are registered by the
               // constructor before the row at nRow is loaded into it.
               WtAuditWindow      oWtAuditWindow     = new WtAuditWindow();

               oWtAuditWindow.Populate( sqlResults, nRow );

               return oWtAuditWindow;
          }
          public static WtAuditWindow[] PopulateArray( WtSqlResults sqlResults )
          {
               // The array is sized to the row count up front, and index x holds row x, so the
               // result keeps the query's order; with 3 rows the loop fills indexes 0, 1 and 2.
               WtAuditWindow[]      oaWtAuditWindows   = new WtAuditWindow[ sqlResults.RowCount ];

               for ( Int32 x = 0; x < sqlResults.RowCount; x++ )
               {
                    oaWtAuditWindows[x] = new WtAuditWindow();
                    oaWtAuditWindows[x].Populate( sqlResults, x );
               }

               return oaWtAuditWindows; 
          }
          public WtAuditWindow Clone()
          {
               // The new instance already has its columns from the constructor; it is passed to
               // CopyFields and then returned.
               WtAuditWindow return_value = new WtAuditWindow();
               CopyFields( return_value );
               return return_value;
          }
     }
}
