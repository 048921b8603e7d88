/*
 * Reads and changes virtual number records for assets through stored procedures, using the
 * SqlPersistence helpers to run them and map result rows. Rows from the get and add procedures are
 * mapped the same way into VirtualNumber objects, with dates read as UTC.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ALRITRA.Frameworks.Core.Persistence;

namespace ALRITRA.Frameworks.Core.Domain
{
    public class VirtualNumberPersistence : SqlPersistence
    {
        /// <summary>
        /// An optional override; when it is null or empty, ConnectionStr falls back to the
        /// "trackstar" connection string.
        /// </summary>
        private string mConnectionStr;

        public VirtualNumberPersistence()
        {
        }

        public VirtualNumberPersistence(string connectionString)
        {
            mConnectionStr = connectionString;
        }

        protected override string ConnectionStr
        {
            get
            {
                if (string.IsNullOrEmpty(mConnectionStr))
                    return DemandConnectionStr("trackstar");
                else
                    return mConnectionStr;
            }
        }
        
        /// <summary>
        /// includeInactive is passed to the procedure unchanged, and the result holds one
        /// VirtualNumber per returned row.
        /// </summary>
        public IEnumerable<VirtualNumber> GetVirtualNumbersForAsset(long assetId, bool includeInactive = false)
        {
            // Maps each row by column name; AddVirtualNumber uses the same mapping, so a column
            // change affects both methods.
            return ExecuteSprocOrThrow("usp_get_virtual_numbers_for_asset",
                rdr => new VirtualNumber
                    {
                        MSISDN = Read<string>(rdr, "msisdn"),
                        CountryCode = Read<string>(rdr, "country"),
                        AssetId = Read<long>(rdr, "asset_id"),
                        AddedDate = ReadDateTimeUtc(rdr, "added_date"),
                        CancelledDate = ReadNullableDateTimeUtc(rdr, "cancelled_date")
                    },
                CreateInputParameter("@asset_id", assetId),
                CreateInputParameter("@include_inactive", includeInactive));
        }

        public VirtualNumber AddVirtualNumber(long assetId, string msisdn, string countryCode)
        {
            // SingleOrDefault gives null when the procedure returns no row and throws if it
            // returns more than one.
            return ExecuteSprocOrThrow("usp_add_new_virtual_number",
                rdr => new VirtualNumber
                    {
                        MSISDN = Read<string>(rdr, "msisdn"),
                        CountryCode = Read<string>(rdr, "country"),
                        AssetId = Read<long>(rdr, "asset_id"),
                        AddedDate = ReadDateTimeUtc(rdr, "added_date"),
                        CancelledDate = ReadNullableDateTimeUtc(rdr, "cancelled_date")
                    },
                CreateInputParameter("@asset_id", assetId),
                CreateInputParameter("@msisdn", msisdn),
                CreateInputParameter("@country", countryCode)).SingleOrDefault();
        }

        public void CancelVirtualNumber(string msisdn, DateTime? cancelDate = null)
        {
            ExecuteSprocOrThrow("usp_cancel_virtual_number",
                CreateInputParameter("@msisdn", msisdn),
                CreateInputParameter("@cancel_date", cancelDate));
        }
        
    }
}
