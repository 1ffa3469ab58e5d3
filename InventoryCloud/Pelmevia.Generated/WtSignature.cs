/*
 * Maps rows of the signature table to objects in the same way. The constructor registers six
 * columns, including a byte-array column for the signature data. Typed properties get and set each
 * column through the base class by its column-name constant. RetrieveArray runs the base class's
 * retrieve SQL via the connection manager and builds one new instance per result row, while
 * PopulateObject does the same for a single chosen row.
 */
namespace Pelmevia.Generated
{
    public class WtSignature : Pelmevia.DataAccess.SqlCe.WtTableObject
    {
	    public const string dbTableName = "signature";
	    /// <summary>
	    /// This column has the same name as the table, so pick cnSignature or dbTableName by what
	    /// is meant, since their values are identical.
	    /// </summary>
	    public const string cnSignature = "signature";
	    public const string cnSignedBy = "signed_by";
	    public const string cnRecordStatus = "record_status";
	    public const string cnSignatureId = "signature_id";
	    public const string cnGUID = "guid";
	    public const string cnSyncStatus = "sync_status";
	    public WtSignature()
	    {
		    SetTableName(dbTableName);
		    SetIdentity(false);
		    AddField(cnSignature,           DbByteArraryType,false);
		    AddField(cnSignedBy, DbStringType,false);
		    AddField(cnRecordStatus, DbIntType,false);
		    AddField(cnSignatureId, DbIntType,false);
		    AddField(cnGUID, DbStringType,false);
		    AddField(cnSyncStatus, DbIntType,false);
	    }
	    public byte[] Signature
	    {
		    get { return GetFieldValueAsByteArray(cnSignature); }
		    set { SetFieldValue(cnSignature, value); }
	    }
	    public string SignedBy
	    {
		    get { return GetFieldValueAsString(cnSignedBy); }
		    set { SetFieldValue(cnSignedBy, value); }
	    }
	    public int RecordStatus
	    {
		    get { return GetFieldValueAsInt(cnRecordStatus); }
		    set { SetFieldValue(cnRecordStatus, value); }
	    }
	    public int SignatureId
	    {
		    get { return GetFieldValueAsInt(cnSignatureId); }
		    set { SetFieldValue(cnSignatureId, value); }
	    }
	    public string GUID
	    {
		    get { return GetFieldValueAsString(cnGUID); }
		    set { SetFieldValue(cnGUID, value); }
	    }
	    public int SyncStatus
	    {
		    get { return GetFieldValueAsInt(cnSyncStatus); }
		    set { SetFieldValue(cnSyncStatus, value); }
	    }
	    public WtSignature[] RetrieveArray()
	    {
		    return PopulateArray(Pelmevia.DataAccess.SqlCe.WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
	    }
	
	    public static WtSignature PopulateObject(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults, int nRow)
	    {
		    var dbObject = new WtSignature();
		    dbObject.Populate(sqlResults, nRow);
		    return dbObject;
	    }
	    public static WtSignature[] PopulateArray(Pelmevia.DataAccess.SqlCe.WtSqlResults sqlResults)
	    {
		    var dbObject = new WtSignature[sqlResults.RowCount];
		    for (int nRow = 0; nRow < sqlResults.RowCount; nRow++)
		    {
			    dbObject[nRow] = new WtSignature();
			    dbObject[nRow].Populate(sqlResults, nRow);
		    }
		    return dbObject;
	    }
	    public WtSignature Clone()
	    {
		    // The fresh instance's constructor registers the same six fields before CopyFields
		    // fills them from this object.
		    WtSignature clone = new WtSignature();
		    CopyFields(clone);
		    return clone;
	    }
    }
}
