/*
 * Stores and queries vehicle visits in the history database through the SqliteRepository helpers,
 * opening a new connection for every public call. Save and UpdateByTransactionId both bind every
 * column through AddValues, so a row written either way gets its search forms and its null times
 * in the same way. Search runs a count query and a page query, and each of them rebuilds the same
 * WHERE through BuildWhere, because the parameters belong to one command. Callers pass the plate
 * and the name in their plain form, and the repository converts them to the search forms both when
 * it writes and when it filters.
 */
using Mono.Data.Sqlite;
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ObdeNix.ALPR.Repository.Repositories
{
    /// <summary>
    /// Vehicle visits in history-data.db, one row per transaction. The plate and the customer name
    /// are also stored in their search forms (StringHelper), which the search compares against.
    /// </summary>
    public class VisitCustomerRepository : SqliteRepository
    {
        /// <summary>
        /// Selected columns, which ReadAll maps by name. The two Search columns are written and
        /// filtered on but never read back, so a loaded model never carries them.
        /// </summary>
        private const string Columns = "Id, TransactionId, LicensePlate, CustomerName, CustomerType, NotFoundPlate, HasIn, InTime, InCameraName, InConfidence, InFullImgPath, InPlateNumberImgPath, InRecordFileName, HasOut, OutTime, OutCameraName, OutConfidence, OutFullImgPath, OutPlateNumberImgPath, OutRecordFileName";
        private const string SetValues = "TransactionId = @transactionId, LicensePlate = @licensePlate, LicensePlateSearch = @licensePlateSearch, CustomerName = @customerName, CustomerNameSearch = @customerNameSearch, CustomerType = @customerType, NotFoundPlate = @notFoundPlate, HasIn = @hasIn, InTime = @inTime, InCameraName = @inCameraName, InConfidence = @inConfidence, InFullImgPath = @inFullImgPath, InPlateNumberImgPath = @inPlateNumberImgPath, InRecordFileName = @inRecordFileName, HasOut = @hasOut, OutTime = @outTime, OutCameraName = @outCameraName, OutConfidence = @outConfidence, OutFullImgPath = @outFullImgPath, OutPlateNumberImgPath = @outPlateNumberImgPath, OutRecordFileName = @outRecordFileName";

        /// <summary>
        /// Id 0 inserts the visit and sets its Id; any other Id updates that row.
        /// </summary>
        public bool Save(VisitCustomerModel model)
        {
            using (var connection = OpenHistoryData())
            {
                // An update that matches no row returns false and does not fall back to an insert,
                // so a model with a stale Id is not created again.
                if (model.Id != 0)
                {
                    using (var command = CreateCommand(connection, "UPDATE VisitCustomer SET " + SetValues + " WHERE Id = @id"))
                    {
                        AddValues(command, model);
                        AddParameter(command, "@id", model.Id);
                        return command.ExecuteNonQuery() > 0;
                    }
                }

                using (var command = CreateCommand(connection,
                    @"INSERT INTO VisitCustomer (TransactionId, LicensePlate, LicensePlateSearch, CustomerName, CustomerNameSearch, CustomerType, NotFoundPlate, HasIn, InTime, InCameraName, InConfidence, InFullImgPath, InPlateNumberImgPath, InRecordFileName, HasOut, OutTime, OutCameraName, OutConfidence, OutFullImgPath, OutPlateNumberImgPath, OutRecordFileName)
                      VALUES (@transactionId, @licensePlate, @licensePlateSearch, @customerName, @customerNameSearch, @customerType, @notFoundPlate, @hasIn, @inTime, @inCameraName, @inConfidence, @inFullImgPath, @inPlateNumberImgPath, @inRecordFileName, @hasOut, @outTime, @outCameraName, @outConfidence, @outFullImgPath, @outPlateNumberImgPath, @outRecordFileName)"))
                {
                    AddValues(command, model);
                    // When the insert affects nothing, model.Id is left at 0.
                    if (command.ExecuteNonQuery() == 0)
                        return false;
                }
                // Read on the same connection right after the insert, because the last inserted
                // rowid is kept per connection. This must stay inside the using block.
                model.Id = (int)LastInsertId(connection);
                return true;
            }
        }

        /// <summary>
        /// Deletes the visits whose last time (out, else in) is before minDateTime; returns how many.
        /// </summary>
        public int DeleteBefore(DateTime minDateTime)
        {
            // A visit that has gone out is aged by OutTime, and one that is still in is aged by
            // InTime. Example: with minDateTime at 10:00, a visit in at 9:00 and out at 11:00 is
            // kept. A row with both sides unpassed has both times NULL, so the comparison is never
            // true and that row is never deleted.
            using (var connection = OpenHistoryData())
            using (var command = CreateCommand(connection, "DELETE FROM VisitCustomer WHERE COALESCE(OutTime, InTime) < @minDateTime"))
            {
                AddParameter(command, "@minDateTime", minDateTime);
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes every field of the visit to the row of its TransactionId. False when there is no
        /// such row.
        /// </summary>
        public bool UpdateByTransactionId(VisitCustomerModel model)
        {
            using (var connection = OpenHistoryData())
            using (var command = CreateCommand(connection, "UPDATE VisitCustomer SET " + SetValues + " WHERE TransactionId = @transactionId"))
            {
                // AddValues already binds @transactionId, so the WHERE key needs no parameter of
                // its own.
                AddValues(command, model);
                return command.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// The visit of the transaction, or null.
        /// </summary>
        public VisitCustomerModel SearchByTransactionId(string transactionId)
        {
            using (var connection = OpenHistoryData())
            using (var command = CreateCommand(connection, "SELECT " + Columns + " FROM VisitCustomer WHERE TransactionId = @transactionId"))
            {
                AddParameter(command, "@transactionId", transactionId);
                // ReadAll loads every matching row, and only the first one is returned.
                var models = ReadAll(command);
                return models.Count > 0 ? models[0] : null;
            }
        }

        /// <summary>
        /// One page (offset, limit) of the visits matching the filters, newest first, with the
        /// count of all of them.
        /// </summary>
        public PaginationData<VisitCustomerModel> Search(SearchVisitCustHistoryParams searchParams, int offset, int limit)
        {
            using (var connection = OpenHistoryData())
            {
                int totalItems;
                // Each query gets its own command, and BuildWhere runs again for each one because
                // it binds its parameters on the command it is given.
                using (var command = new SqliteCommand(connection))
                {
                    command.CommandText = "SELECT COUNT(*) FROM VisitCustomer" + BuildWhere(command, searchParams);
                    // COUNT(*) ignores offset and limit, so totalItems is the number of all
                    // matches, for the pager.
                    totalItems = Convert.ToInt32(command.ExecuteScalar(), CultureInfo.InvariantCulture);
                }

                using (var command = new SqliteCommand(connection))
                {
                    // Ids grow with each insert, so Id DESC gives the newest visits first.
                    // Example: offset 20 with limit 10 returns the 21st to the 30th newest
                    // matches.
                    command.CommandText = "SELECT " + Columns + " FROM VisitCustomer" + BuildWhere(command, searchParams) + " ORDER BY Id DESC LIMIT @limit OFFSET @offset";
                    AddParameter(command, "@limit", limit);
                    AddParameter(command, "@offset", offset);
                    return new PaginationData<VisitCustomerModel>(ReadAll(command), totalItems);
                }
            }
        }

        /// <summary>
        /// Whether the plate checked in at or after minDateTime.
        /// </summary>
        public bool IsArrivedToDay(string licensePlate, DateTime minDateTime)
        {
            using (var connection = OpenHistoryData())
            using (var command = CreateCommand(connection, "SELECT EXISTS (SELECT 1 FROM VisitCustomer WHERE LicensePlateSearch = @licensePlateSearch AND HasIn = 1 AND InTime >= @minDateTime)"))
            {
                AddParameter(command, "@licensePlateSearch", StringHelper.GetSearchLicensePlate(licensePlate));
                AddParameter(command, "@minDateTime", minDateTime);
                // EXISTS yields 0 or 1, and Convert.ToInt64 accepts whichever integer type the
                // provider returns for it.
                return Convert.ToInt64(command.ExecuteScalar(), CultureInfo.InvariantCulture) != 0;
            }
        }

        private static void AddValues(SqliteCommand command, VisitCustomerModel model)
        {
            AddParameter(command, "@transactionId", model.TransactionId);
            AddParameter(command, "@licensePlate", model.LicensePlate);
            AddParameter(command, "@licensePlateSearch", StringHelper.GetSearchLicensePlate(model.LicensePlate));
            AddParameter(command, "@customerName", model.CustomerName);
            AddParameter(command, "@customerNameSearch", StringHelper.ToSearchText(model.CustomerName, true));
            AddParameter(command, "@customerType", model.CustomerType);
            AddParameter(command, "@notFoundPlate", model.NotFoundPlate);
            // A side not passed yet keeps no time, so the time filters skip it.
            AddParameter(command, "@hasIn", model.HasIn);
            // The (object) cast lets the conditional mix a DateTime with null.
            AddParameter(command, "@inTime", model.HasIn ? (object)model.InTime : null);
            AddParameter(command, "@inCameraName", model.InCameraName);
            AddParameter(command, "@inConfidence", model.InConfidence);
            AddParameter(command, "@inFullImgPath", model.InFullImgPath);
            AddParameter(command, "@inPlateNumberImgPath", model.InPlateNumberImgPath);
            AddParameter(command, "@inRecordFileName", model.InRecordFileName);
            AddParameter(command, "@hasOut", model.HasOut);
            AddParameter(command, "@outTime", model.HasOut ? (object)model.OutTime : null);
            AddParameter(command, "@outCameraName", model.OutCameraName);
            AddParameter(command, "@outConfidence", model.OutConfidence);
            AddParameter(command, "@outFullImgPath", model.OutFullImgPath);
            AddParameter(command, "@outPlateNumberImgPath", model.OutPlateNumberImgPath);
            AddParameter(command, "@outRecordFileName", model.OutRecordFileName);
        }

        private static string BuildWhere(SqliteCommand command, SearchVisitCustHistoryParams p)
        {
            var conditions = new List<string>();
            AddParameter(command, "@fromTime", p.FromTime);
            AddParameter(command, "@toTime", p.ToTime);
            // The direction picks the side whose time and camera are filtered; ALL takes a visit
            // when either side matches.
            if (p.Direction == DIRECTION_ENUM.IN)
                conditions.Add(BuildSideCondition(command, "In", p.Cameras));
            else if (p.Direction == DIRECTION_ENUM.OUT)
                conditions.Add(BuildSideCondition(command, "Out", p.Cameras));
            else
                conditions.Add("(" + BuildSideCondition(command, "In", p.Cameras) + " OR " + BuildSideCondition(command, "Out", p.Cameras) + ")");

            // The search form of the filter text is turned into a pattern by ToContainsPattern and
            // matched with LIKE, with backslash as the escape character.
            if (!string.IsNullOrEmpty(p.LicensePlate))
            {
                conditions.Add("LicensePlateSearch LIKE @licensePlate ESCAPE '\\'");
                AddParameter(command, "@licensePlate", ToContainsPattern(StringHelper.GetSearchLicensePlate(p.LicensePlate)));
            }
            if (!string.IsNullOrEmpty(p.CustomerName))
            {
                conditions.Add("CustomerNameSearch LIKE @customerName ESCAPE '\\'");
                AddParameter(command, "@customerName", ToContainsPattern(StringHelper.ToSearchText(p.CustomerName, true)));
            }
            // A visit whose plate was not found, or read below the percent, is a "not found" one.
            if (p.DetectedResult != DETECTED_RESULT_ENUM.ALL)
            {
                // Converts the percent to the 0 to 1 scale of the stored confidences. Example: a
                // setting of 60 binds 0.6, so a visit whose better side read 0.55 counts as not
                // found.
                AddParameter(command, "@notFoundConf", p.NotFoundPlateConfPercent / 100f);
                string notFound = "(NotFoundPlate = 1 OR max(InConfidence, OutConfidence) < @notFoundConf)";
                // HAVE_NPO_FACE selects the not-found visits, and any other value except ALL
                // selects the rest.
                conditions.Add(p.DetectedResult == DETECTED_RESULT_ENUM.HAVE_NPO_FACE ? notFound : "NOT " + notFound);
            }
            // A null list means no customer-type filter. An empty list still goes to
            // AddInCondition.
            if (p.CustomerTypes != null)
            {
                var customerTypes = new List<int>();
                foreach (var customerType in p.CustomerTypes)
                {
                    // The enum values are turned into their int codes, which is how CustomerType
                    // is stored.
                    customerTypes.Add((int)customerType);
                }
                conditions.Add(AddInCondition(command, "CustomerType", customerTypes, "customerType"));
            }

            return " WHERE " + string.Join(" AND ", conditions);
        }

        /// <summary>
        /// side is "In" or "Out": the visit passed that side within the time range, at one of the
        /// cameras when a camera list is given.
        /// </summary>
        private static string BuildSideCondition(SqliteCommand command, string side, List<string> cameras)
        {
            // Both ends of the range are inclusive. Example: side "In" with cameras gives "(HasIn
            // = 1 AND InTime >= @fromTime AND InTime <= @toTime AND …InCameraName list…)". The
            // distinct prefixes InCamera and OutCamera give AddInCondition different names when
            // ALL builds both sides on one command.
            string condition = "(Has" + side + " = 1 AND " + side + "Time >= @fromTime AND " + side + "Time <= @toTime";
            if (cameras != null)
                condition += " AND " + AddInCondition(command, side + "CameraName", cameras, side + "Camera");
            return condition + ")";
        }

        private static List<VisitCustomerModel> ReadAll(SqliteCommand command)
        {
            var models = new List<VisitCustomerModel>();
            // Reads by column name, so only columns listed in Columns may be read here.
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    models.Add(new VisitCustomerModel
                    {
                        Id = ReadInt(reader, "Id"),
                        TransactionId = ReadString(reader, "TransactionId"),
                        LicensePlate = ReadString(reader, "LicensePlate"),
                        CustomerName = ReadString(reader, "CustomerName"),
                        CustomerType = ReadInt(reader, "CustomerType"),
                        NotFoundPlate = ReadBool(reader, "NotFoundPlate"),
                        HasIn = ReadBool(reader, "HasIn"),
                        InTime = ReadDateTime(reader, "InTime"),
                        InCameraName = ReadString(reader, "InCameraName"),
                        InConfidence = ReadFloat(reader, "InConfidence"),
                        InFullImgPath = ReadString(reader, "InFullImgPath"),
                        InPlateNumberImgPath = ReadString(reader, "InPlateNumberImgPath"),
                        InRecordFileName = ReadString(reader, "InRecordFileName"),
                        HasOut = ReadBool(reader, "HasOut"),
                        OutTime = ReadDateTime(reader, "OutTime"),
                        OutCameraName = ReadString(reader, "OutCameraName"),
                        OutConfidence = ReadFloat(reader, "OutConfidence"),
                        OutFullImgPath = ReadString(reader, "OutFullImgPath"),
                        OutPlateNumberImgPath = ReadString(reader, "OutPlateNumberImgPath"),
                        OutRecordFileName = ReadString(reader, "OutRecordFileName"),
                    });
                }
            }
            // Empty, never null, when nothing matches.
            return models;
        }
    }
}
