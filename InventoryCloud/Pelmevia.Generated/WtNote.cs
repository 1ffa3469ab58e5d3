/*
 * Maps one row of the notes table to an object whose properties read and write named field values
 * held by the WtTableObject base. The constructor registers the table name and each column with
 * its database type, and every property then looks its field up by the same column-name constant.
 * RetrieveArray runs the retrieve SQL built by the base class and turns each result row into a new
 * WtNote through PopulateArray. Clone builds a fresh instance and has the base copy this object's
 * field values into it.
 */
using System;
using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    public class WtNote : WtTableObject
    {
        public const string dbTableName = "notes";
        public const string cnNoteId = "note_id";
        public const string cnNoteDate = "note_date";
        public const string cnNoteText = "note_text";
        public const string cnNoteUserId = "note_user_id";
        public const string cnFormId = "form_id";
        public const string cnGUID = "guid";
        public const string cnSyncStatus = "sync_status";

        public WtNote()
        {
            SetTableName(dbTableName);
            SetIdentity(false);
            AddField(cnNoteId, DbIntType, false);
            AddField(cnNoteDate, DbDateType, false);
            AddField(cnNoteText, DbStringType, false);
            AddField(cnNoteUserId, DbIntType, false);
            AddField(cnGUID, DbStringType, false);
            AddField(cnSyncStatus, DbIntType, false);
        }

        #region "Prop Get Set"

        public int NoteId
        {
            get { return GetFieldValueAsInt(cnNoteId); }
            set { SetFieldValue(cnNoteId, value); }
        }

        public DateTime NoteDate
        {
            get { return GetFieldValueAsDateTime(cnNoteDate); }
            set { SetFieldValue(cnNoteDate, value); }
        }

        /// <summary>
        /// NoteString reads and writes the note_text column, so the property name and the column
        /// constant differ.
        /// </summary>
        public string NoteString
        {
            get { return GetFieldValueAsString(cnNoteText); }
            set { SetFieldValue(cnNoteText, value); }
        }

        public int NoteUserId
        {
            get { return GetFieldValueAsInt(cnNoteUserId); }
            set { SetFieldValue(cnNoteUserId, value); }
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
        #endregion

        #region "Utility Functions"

        public WtNote[] RetrieveArray()
        {
            // Runs the base class's retrieve SQL and returns one WtNote per result row; a result
            // with no rows gives an empty array rather than null.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
        }

        public static WtNote PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtNote obj = new WtNote();
            obj.Populate(sqlResults, nRow);
            return obj;
        }

        public static WtNote[] PopulateArray(WtSqlResults sqlResults)
        {
            // The array is sized to RowCount first and filled by row index, so element i holds row
            // i of the results.
            WtNote[] objs = new WtNote[sqlResults.RowCount];
            for (int i = 0; i < sqlResults.RowCount; i++)
            {
                objs[i] = new WtNote();
                objs[i].Populate(sqlResults, i);
            }
            return objs;
        }

        public WtNote Clone()
        {
            WtNote newObj = new WtNote();
            // CopyFields is called on this instance with the new object as its target, so values
            // flow from the original into the copy.
            CopyFields(newObj);
            return newObj;
        }
        #endregion "Functions"
    }
}
