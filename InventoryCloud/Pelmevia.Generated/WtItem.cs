/*
 * Maps a row of the item table to an object whose column values live in the WtTableObject base
 * field store, with each column registered by the constructor through AddField. Most properties
 * are thin wrappers that read or write one column by its name constant through a typed getter.
 * Inventoried is derived from ItemTypeId and is not stored. RetrieveArray runs the base class's
 * retrieve SQL through WtDbConnectionMgr and turns the WtSqlResults rows into an array via
 * PopulateArray, and Clone copies field values into a new instance. RequiredTrackby is a plain
 * property outside the field store.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Generated
{
     public class WtItem : WtTableObject
     {
          //    Default constructor & table info
          public WtItem()
         {
              //    Table-level info and defaults
              SetTableName(dbTableName);
              SetIdentity(false);

              //    Add fields
              AddField(cnItemId, 1,  false);
              AddField(cnItemTypeId, 1,  false);
              AddField(cnItemNumber, 0,  false);
              AddField(cnItemAlterNumber, 0,  false);
              AddField(cnItemDescription, 0,  false);
              AddField(cnCategoryId, 1,  false);
              AddField(cnManufacturerId, 1,  false);
              AddField(cnItemCheckoutLength, 1,  false);
              AddField(cnItemCost, 2,  false);
              AddField(cnContainerType, 1,  false);
              AddField(cnHasPicture, 4,  false);
              AddField(cnAutoSerialNumber, 4,  false);
              AddField(cnSerialNumberFormat, 0,  false);
              AddField(cnGUID, 0,  false);
              AddField(cnSyncStatus, 1,  false);
              // BaseUomId follows the same pattern as the other columns, so adding a column needs
              // all three parts: a name constant, an AddField call here and a typed accessor.
              AddField(cnBaseUomId, 1, false);
         }
          //    SqlCe database info
          public const string dbTableName          = "item";
          /// <summary>
          /// Each constant is used both in AddField and in its property, so the registration and
          /// the getter and setter address the same column name.
          /// </summary>
          public const string cnItemId             = "item_id";
          public const string cnItemTypeId         = "item_type_id";
          public const string cnItemNumber         = "item_number";
          public const string cnItemAlterNumber    = "item_alter_number";
          public const string cnItemDescription    = "item_description";
          public const string cnCategoryId         = "category_id";
          public const string cnManufacturerId     = "manufacturer_id";
          public const string cnItemCheckoutLength = "item_checkout_length";
          public const string cnItemCost           = "item_cost";
          public const string cnContainerType      = "container_type";
          public const string cnHasPicture         = "has_picture";
          public const string cnAutoSerialNumber   = "auto_serial_number";
          public const string cnSerialNumberFormat = "serial_number_format";
          public const string cnBaseUomId          = "base_uom_id";
          public const string cnGUID               = "guid";
          public const string cnSyncStatus         = "sync_status";
          public int ItemId
          {
               get               { return GetFieldValueAsInt( cnItemId );                   }
               set               { SetFieldValue( cnItemId, value );                        }
          }    
          public int ItemTypeId
          {
               get               { return GetFieldValueAsInt( cnItemTypeId );               }
               set               { SetFieldValue( cnItemTypeId, value );                    }
          }
		  /// <summary>
		  /// This property is computed only, with no setter and no column. It is true when
		  /// ItemTypeId equals the Assembly, Inventory or Container value of WtItemType, and false
		  /// for any other id. For example, an item whose ItemTypeId was set to
		  /// (int)WtItemType.Container reports true, while one whose id matches none of the three
		  /// reports false.
		  /// </summary>
		  public bool Inventoried
		  {
			   get               { return ((ItemTypeId == (int)WtItemType.Assembly) || (ItemTypeId == (int)WtItemType.Inventory)|| (ItemTypeId == (int)WtItemType.Container));  }
		  }
          public string ItemNumber
          {
               get               { return GetFieldValueAsString( cnItemNumber );            }
               set               { SetFieldValue( cnItemNumber, value );                    }
          }
          public string ItemAlterNumber
          {
               get               { return GetFieldValueAsString( cnItemAlterNumber );       }
               set               { SetFieldValue( cnItemAlterNumber, value );               }
          }
          public string ItemDescription
          {
               get               { return GetFieldValueAsString( cnItemDescription );       }
               set               { SetFieldValue( cnItemDescription, value );               }
          }
          public int CategoryId
          {
               get               { return GetFieldValueAsInt( cnCategoryId );               }
               set               { SetFieldValue( cnCategoryId, value );                    }
          }
          public int ManufacturerId
          {
               get               { return GetFieldValueAsInt( cnManufacturerId );           }
               set               { SetFieldValue( cnManufacturerId, value );                }
          }
          public int ItemCheckoutLength
          {
               get               { return GetFieldValueAsInt( cnItemCheckoutLength );       }
               set               { SetFieldValue( cnItemCheckoutLength, value );            }
          }
          public decimal ItemCost
          {
               get               { return GetFieldValueAsDecimal( cnItemCost );             }
               set               { SetFieldValue( cnItemCost, value );                      }
          }
          public int ContainerType
          {
               get               { return GetFieldValueAsInt( cnContainerType );            }
               set               { SetFieldValue( cnContainerType, value );                 }
          }
          public bool HasPicture
          {
               get               { return GetFieldValueAsBool( cnHasPicture );              }
               set               { SetFieldValue( cnHasPicture, value );                    }
          }
          public bool AutoSerialNumber
          {
               get               { return GetFieldValueAsBool( cnAutoSerialNumber );           }
               set               { SetFieldValue( cnAutoSerialNumber, value );              }
          }
          public string SerialNumberFormat
          {
               get               { return GetFieldValueAsString( cnSerialNumberFormat );       }
               set               { SetFieldValue( cnSerialNumberFormat, value );               }
          }
          /// <summary>
          /// The GUID is held as text in the field store, and no parsing or format check happens
          /// here, so any string is accepted.
          /// </summary>
          public string GUID
          {
               get               { return GetFieldValueAsString( cnGUID );                  }
               set               { SetFieldValue( cnGUID, value );                          }
          }
          public int SyncStatus
          {
               get               { return GetFieldValueAsInt( cnSyncStatus );               }
               set               { SetFieldValue( cnSyncStatus, value );                    }
          }
          public int BaseUomId
          {
              get { return GetFieldValueAsInt(cnBaseUomId); }
              set { SetFieldValue(cnBaseUomId, value); }
          }

          //    Retrieve functions
          public WtItem[] RetrieveArray()
          {
               // GetRetrieveSql comes from the base class, and its SQL is executed through the
               // shared WtDbConnectionMgr. Each returned row becomes one WtItem, in result order.
               return PopulateArray( WtDbConnectionMgr.ExecuteSql( GetRetrieveSql() ));
          }
          /// <summary>
          /// Builds a single object from row nRow, and the row index is forwarded to Populate
          /// without being checked here.
          /// </summary>
          public static WtItem PopulateObject( WtSqlResults sqlResults, Int32 nRow )
          {
               WtItem      oWtItem     = new WtItem();

               oWtItem.Populate( sqlResults, nRow );

               return oWtItem;
          }
          public static WtItem[] PopulateArray( WtSqlResults sqlResults )
          {
               // The array is sized from RowCount, so zero rows give an empty array, not null.
               // Each slot gets its own new instance, so no field state is shared between rows.
               WtItem[]      oaWtItems   = new WtItem[ sqlResults.RowCount ];

               for ( Int32 x = 0; x < sqlResults.RowCount; x++ )
               {
                    oaWtItems[x] = new WtItem();
                    oaWtItems[x].Populate( sqlResults, x );
               }

               return oaWtItems; 
          }
          public WtItem Clone()
          {
               // Constructing first registers the table and all sixteen fields on the copy, and
               // CopyFields then runs with the copy as its target. RequiredTrackby is not assigned
               // here.
               WtItem return_value = new WtItem();
               CopyFields( return_value );
               return return_value;
          }
          /// <summary>
          /// This auto-property sits outside the field store: it is not registered by AddField or
          /// set by the constructor, so it is null until a caller assigns a list.
          /// </summary>
          public List<Int32> RequiredTrackby { get; set; }

     }
}
