/*
 * Declares mobile sync calls: six database downloads that all take ClientDBRequestModel and return
 * a file-download result, and a data-change query that takes MobileDataChangeRequest.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicMobileSyncApi
    {
        PelmeviaResultOfFileDownloadResultModel PublicMobileSyncDownloadAcSdf(ClientDBRequestModel model);
        PelmeviaResultOfFileDownloadResultModel PublicMobileSyncDownloadAcSql(ClientDBRequestModel model);
        /// <summary>
        /// These download signatures are identical to one another, so the caller selects the
        /// variant only by which method it calls.
        /// </summary>
        PelmeviaResultOfFileDownloadResultModel PublicMobileSyncDownloadICSDFDatabase(ClientDBRequestModel model);
        PelmeviaResultOfFileDownloadResultModel PublicMobileSyncDownloadICSDFDatabaseWIFI(ClientDBRequestModel model);
        PelmeviaResultOfFileDownloadResultModel PublicMobileSyncDownloadICSQLiteDatabase(ClientDBRequestModel model);
        PelmeviaResultOfFileDownloadResultModel PublicMobileSyncDownloadICSQLiteDatabaseWIFI(ClientDBRequestModel model);
        PelmeviaResultOfMobileICDataChanges PublicMobileSyncGetICDataChange(MobileDataChangeRequest request);
    }
}
