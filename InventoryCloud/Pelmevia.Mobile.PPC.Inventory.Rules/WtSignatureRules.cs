/*
 * Moves signature images between the device and storage. InsertSignature sends raw image bytes to
 * the remote batch service through the shared mobile API client. GetSignature reads image bytes
 * back from the local SQL CE database by signature id. Both methods catch every exception, log it
 * as an error and signal failure through their return value.
 */
using System;
using System.Data.SqlServerCe;
using System.Drawing.Imaging;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Utility;
using Pelmevia.Generated;
using Pelmevia.Language;

using IO.Swagger.Api;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    /// <summary>
    /// WtSignatureRules
    /// </summary>
    public class WtSignatureRules
    {
        #region PRIVATE MEMBERS

		private int m_nCompanyId;

        #endregion

        #region PUBLIC METHODS

		/// <summary>
		/// Full Constructor
		/// </summary>
		public WtSignatureRules(int nCompanyId)
		{
			m_nCompanyId = nCompanyId;
		}

		/// <summary>
		/// Calls the signature upload service; nSignatureId is always 0
		/// </summary>
        public bool InsertSignature(byte[] imgBytes, SqlCeTransaction sqlTran, out int nSignatureId)
        {
            try
            {
                nSignatureId = 0;
                BatchApi api = new BatchApi(MobileApi.ApiClient);
                // Any exception from the upload lands in the catch, so true only means the call
                // returned without throwing.
                api.BatchUploadSignature(imgBytes);

                return true;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.ERROR, "InsertSignature(): " + ex.ToString());
                nSignatureId = 0;
                return false;
            }
        }

		public byte[] GetSignature(int nSignatureId)
		{
			// Starts as an empty array, so a missing row or an exception returns zero bytes rather
			// than null.
			byte[] imgBytes = new byte[0];
			try
			{
				WtSignature realSignature = new WtSignature();
				// Both key fields make Retrieve match the id and a record_status equal to 1.
				realSignature.AddKeyField("signature_id");
				realSignature.AddKeyField("record_status");
				realSignature.SignatureId = nSignatureId;
				realSignature.RecordStatus = 1;
				if(realSignature.Retrieve(WtPpcUtility.cn, null))
				{
					imgBytes = realSignature.Signature;
				}
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.ERROR, ex.ToString());
			}
			return imgBytes;
		}

		#endregion
    }
}
