/*
 * Stores and queries image-processing history rows in the single history-data file. Every public
 * method opens its own connection and closes it before returning. The private helpers share that
 * connection: Update serves both Save and UpdateMany, AddValues binds the fifteen data columns for
 * insert and update, BuildWhere turns the search filters into a WHERE clause with bound
 * parameters, and ReadAll maps result rows to models. Search and SearchIndexByFaceUrl use the same
 * newest-first order.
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
    /// Image-processing history in history-data.db. Searches list the newest recognition first.
    /// </summary>
    public class ImageProcessingHistoryRepository : SqliteRepository
    {
        /// <summary>
        /// Both SELECT statements use this list, and ReadAll reads every name in it by column name.
        /// A new column must appear in the list, in ReadAll and in the table schema.
        /// </summary>
        private const string Columns = "Id, TrackId, AreaName, CameraName, CustomerCode, CustomerName, CustomerNameSearch, CustomerPhone, Confidence, RecognitionTime, BehaviorType, UpdatedTime, FaceImg, FullImg, FaceImages, RecordVideoPath";
        /// <summary>
        /// Id DESC breaks ties between equal recognition times, so paging stays stable.
        /// SearchIndexByFaceUrl repeats this ordering in its subquery, so the two must change
        /// together.
        /// </summary>
        private const string SearchOrder = " ORDER BY RecognitionTime DESC, Id DESC";

        /// <summary>
        /// One page (offset, limit) of the rows matching the filters, with the count of all of them.
        /// </summary>
        public PaginationData<ImageProcessingHistoryModel> Search(SearchImageProcessingHistoryParams searchParams, int offset, int limit)
        {
            // The count and the page run as two commands on one connection.
            using (var connection = OpenHistoryData())
            {
                int totalItems;
                using (var command = new SqliteCommand(connection))
                {
                    // BuildWhere adds its parameters to the command it is given. It is therefore
                    // called again for the second command rather than reusing this clause.
                    command.CommandText = "SELECT COUNT(*) FROM ImageProcessingHistory" + BuildWhere(command, searchParams);
                    // COUNT(*) comes back as a 64-bit integer and is narrowed to int here.
                    totalItems = Convert.ToInt32(command.ExecuteScalar(), CultureInfo.InvariantCulture);
                }

                using (var command = new SqliteCommand(connection))
                {
                    // Example: offset 20 and limit 10 return the 21st to 30th matching rows,
                    // newest first, while totalItems still counts every match. An offset past the
                    // end gives an empty page with the full count.
                    command.CommandText = "SELECT " + Columns + " FROM ImageProcessingHistory" + BuildWhere(command, searchParams) + SearchOrder + " LIMIT @limit OFFSET @offset";
                    AddParameter(command, "@limit", limit);
                    AddParameter(command, "@offset", offset);
                    return new PaginationData<ImageProcessingHistoryModel>(ReadAll(command), totalItems);
                }
            }
        }

        /// <summary>
        /// Zero-based position, in the order of an unfiltered Search, of the record last updated
        /// at updatedTime; -1 when there is no such record.
        /// </summary>
        public int SearchIndexByFaceUrl(DateTime updatedTime)
        {
            // For the chosen row r, the subquery counts rows that sort ahead of it: a later
            // RecognitionTime, or the same time with a larger Id. That count is r's zero-based
            // index. If r is the third newest row, two rows are ahead and the result is 2. When
            // several rows share the UpdatedTime, the one with the largest Id is used.
            using (var connection = OpenHistoryData())
            using (var command = CreateCommand(connection,
                @"SELECT (SELECT COUNT(*) FROM ImageProcessingHistory o
                          WHERE o.RecognitionTime > r.RecognitionTime OR (o.RecognitionTime = r.RecognitionTime AND o.Id > r.Id))
                  FROM ImageProcessingHistory r WHERE r.UpdatedTime = @updatedTime
                  ORDER BY r.Id DESC LIMIT 1"))
            {
                AddParameter(command, "@updatedTime", updatedTime);
                object index = command.ExecuteScalar();
                // With no matching row the outer query returns no row, so ExecuteScalar gives
                // null, which maps to -1.
                return index == null || index is DBNull ? -1 : Convert.ToInt32(index, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Id 0 inserts the record and sets its Id; any other Id updates that row.
        /// </summary>
        public bool Save(ImageProcessingHistoryModel model)
        {
            using (var connection = OpenHistoryData())
            {
                // A non-zero Id is never inserted. If no row has that Id, Update affects nothing
                // and Save returns false.
                if (model.Id != 0)
                    return Update(connection, model);

                using (var command = CreateCommand(connection,
                    @"INSERT INTO ImageProcessingHistory (TrackId, AreaName, CameraName, CustomerCode, CustomerName, CustomerNameSearch, CustomerPhone, Confidence, RecognitionTime, BehaviorType, UpdatedTime, FaceImg, FullImg, FaceImages, RecordVideoPath)
                      VALUES (@trackId, @areaName, @cameraName, @customerCode, @customerName, @customerNameSearch, @customerPhone, @confidence, @recognitionTime, @behaviorType, @updatedTime, @faceImg, @fullImg, @faceImages, @recordVideoPath)"))
                {
                    AddValues(command, model);
                    if (command.ExecuteNonQuery() == 0)
                        return false;
                }
                // Read on the same connection, because SQLite's last insert row id is tracked per
                // connection. The 64-bit id is cast to int.
                model.Id = (int)LastInsertId(connection);
                return true;
            }
        }

        /// <summary>
        /// The track's record, or null.
        /// </summary>
        public ImageProcessingHistoryModel SearchByTrackId(string trackId)
        {
            // TrackId is not unique in the table. When several rows share it, the one updated most
            // recently, then the one with the largest Id, is returned.
            using (var connection = OpenHistoryData())
            using (var command = CreateCommand(connection, "SELECT " + Columns + " FROM ImageProcessingHistory WHERE TrackId = @trackId ORDER BY UpdatedTime DESC, Id DESC LIMIT 1"))
            {
                AddParameter(command, "@trackId", trackId);
                var models = ReadAll(command);
                return models.Count > 0 ? models[0] : null;
            }
        }

        /// <summary>
        /// Updates each row by Id in one transaction. True when every row was found.
        /// </summary>
        public bool UpdateMany(List<ImageProcessingHistoryModel> models)
        {
            using (var connection = OpenHistoryData())
            using (var transaction = connection.BeginTransaction())
            {
                bool allUpdated = true;
                foreach (var model in models)
                {
                    // The non-short-circuit &= keeps updating the rest after a row is missing, so
                    // one missing Id does not stop the others. An empty list returns true.
                    allUpdated &= Update(connection, model);
                }
                // Commits even when some rows were missing. The updates that matched are kept, and
                // the false result only reports the misses.
                transaction.Commit();
                return allUpdated;
            }
        }

        /// <summary>
        /// Sets the video path on every row with this TrackId. True when at least one row changed.
        /// </summary>
        public bool UpdateRecordFileByTrackId(string trackId, string recordFile)
        {
            using (var connection = OpenHistoryData())
            using (var command = CreateCommand(connection, "UPDATE ImageProcessingHistory SET RecordVideoPath = @recordFile WHERE TrackId = @trackId"))
            {
                AddParameter(command, "@recordFile", recordFile);
                AddParameter(command, "@trackId", trackId);
                return command.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// Deletes the history recognised before minDateTime; returns how many.
        /// </summary>
        public int DeleteBefore(DateTime minDateTime)
        {
            // Strictly earlier: rows recognised exactly at minDateTime are kept.
            using (var connection = OpenHistoryData())
            using (var command = CreateCommand(connection, "DELETE FROM ImageProcessingHistory WHERE RecognitionTime < @minDateTime"))
            {
                AddParameter(command, "@minDateTime", minDateTime);
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Whether the customer was recognised at or after minDateTime.
        /// </summary>
        public bool IsArrivedToDay(string customerCode, DateTime minDateTime)
        {
            using (var connection = OpenHistoryData())
            using (var command = CreateCommand(connection, "SELECT EXISTS (SELECT 1 FROM ImageProcessingHistory WHERE CustomerCode = @customerCode AND RecognitionTime >= @minDateTime)"))
            {
                AddParameter(command, "@customerCode", customerCode);
                AddParameter(command, "@minDateTime", minDateTime);
                // EXISTS yields 0 or 1 as a 64-bit integer, so any non-zero value means found.
                return Convert.ToInt64(command.ExecuteScalar(), CultureInfo.InvariantCulture) != 0;
            }
        }

        /// <summary>
        /// Overwrites all fifteen data columns from the model, so a null property clears the stored
        /// value. Only the Id picks the row.
        /// </summary>
        private static bool Update(SqliteConnection connection, ImageProcessingHistoryModel model)
        {
            using (var command = CreateCommand(connection,
                @"UPDATE ImageProcessingHistory SET TrackId = @trackId, AreaName = @areaName, CameraName = @cameraName, CustomerCode = @customerCode,
                    CustomerName = @customerName, CustomerNameSearch = @customerNameSearch, CustomerPhone = @customerPhone, Confidence = @confidence,
                    RecognitionTime = @recognitionTime, BehaviorType = @behaviorType, UpdatedTime = @updatedTime, FaceImg = @faceImg, FullImg = @fullImg,
                    FaceImages = @faceImages, RecordVideoPath = @recordVideoPath
                  WHERE Id = @id"))
            {
                AddValues(command, model);
                AddParameter(command, "@id", model.Id);
                return command.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// The parameter names here must match those in both the INSERT in Save and the UPDATE in
        /// Update.
        /// </summary>
        private static void AddValues(SqliteCommand command, ImageProcessingHistoryModel model)
        {
            AddParameter(command, "@trackId", model.TrackId);
            AddParameter(command, "@areaName", model.AreaName);
            AddParameter(command, "@cameraName", model.CameraName);
            AddParameter(command, "@customerCode", model.CustomerCode);
            AddParameter(command, "@customerName", model.CustomerName);
            AddParameter(command, "@customerNameSearch", model.CustomerNameSearch);
            AddParameter(command, "@customerPhone", model.CustomerPhone);
            AddParameter(command, "@confidence", model.Confidence);
            AddParameter(command, "@recognitionTime", model.RecognitionTime);
            AddParameter(command, "@behaviorType", model.BehaviorType);
            AddParameter(command, "@updatedTime", model.UpdatedTime);
            AddParameter(command, "@faceImg", model.FaceImg);
            AddParameter(command, "@fullImg", model.FullImg);
            AddParameter(command, "@faceImages", model.FaceImages);
            AddParameter(command, "@recordVideoPath", model.RecordVideoPath);
        }

        /// <summary>
        /// Each filter that is set adds one condition and binds its values to this command. The
        /// conditions are joined with AND. Null or empty filters add nothing.
        /// </summary>
        private static string BuildWhere(SqliteCommand command, SearchImageProcessingHistoryParams p)
        {
            var conditions = new List<string>();
            if (p.FromTime.HasValue)
            {
                conditions.Add("RecognitionTime >= @fromTime");
                AddParameter(command, "@fromTime", p.FromTime.Value);
            }
            if (p.ToTime.HasValue)
            {
                conditions.Add("RecognitionTime <= @toTime");
                AddParameter(command, "@toTime", p.ToTime.Value);
            }
            if (!string.IsNullOrEmpty(p.CustomerCode))
            {
                // ESCAPE '\\' makes a backslash in the bound pattern the LIKE escape character.
                conditions.Add("CustomerCode LIKE @customerCode ESCAPE '\\'");
                AddParameter(command, "@customerCode", ToContainsPattern(p.CustomerCode));
            }
            if (!string.IsNullOrEmpty(p.CustomerName))
            {
                // The stored CustomerNameSearch went through the same conversion.
                conditions.Add("CustomerNameSearch LIKE @customerName ESCAPE '\\'");
                AddParameter(command, "@customerName", ToContainsPattern(StringHelper.ToSearchText(p.CustomerName, true)));
            }
            if (!string.IsNullOrEmpty(p.TrackId))
            {
                conditions.Add("TrackId = @trackId");
                AddParameter(command, "@trackId", p.TrackId);
            }
            // Only these two DetectedResult values filter by confidence. Any other value adds no
            // condition.
            if (p.DetectedResult == DETECTED_RESULT_ENUM.HAVE_FACE)
                conditions.Add("Confidence > 0");
            else if (p.DetectedResult == DETECTED_RESULT_ENUM.HAVE_NPO_FACE)
                conditions.Add("Confidence = 0");
            if (p.Cameras != null)
                conditions.Add(AddInCondition(command, "CameraName", p.Cameras, "camera"));
            if (p.Behaviors != null)
                conditions.Add(AddInCondition(command, "BehaviorType", p.Behaviors, "behavior"));
            if (p.Areas != null)
            {
                // Parked-vehicle rows keep the area after an "[ENTER] " or "[LEAVE] " prefix.
                var areaNames = new List<string>();
                // Example: area "Gate" matches AreaName "Gate", "[ENTER] Gate" or "[LEAVE] Gate".
                foreach (string area in p.Areas)
                {
                    areaNames.Add(area);
                    areaNames.Add("[ENTER] " + area);
                    areaNames.Add("[LEAVE] " + area);
                }
                conditions.Add(AddInCondition(command, "AreaName", areaNames, "area"));
            }
            // A comparison against a null FaceImg yields NULL, which WHERE treats as false. The IS
            // NULL branch keeps rows with no face image, and the ignore list removes only rows
            // whose FaceImg is on it.
            if (p.IgnoreFaceUrl != null && p.IgnoreFaceUrl.Count > 0)
                conditions.Add("(FaceImg IS NULL OR NOT " + AddInCondition(command, "FaceImg", p.IgnoreFaceUrl, "ignore") + ")");

            // With no conditions the clause is empty, so the query covers the whole table.
            return conditions.Count == 0 ? "" : " WHERE " + string.Join(" AND ", conditions);
        }

        /// <summary>
        /// Reads columns by name, so it works for any SELECT that returns the names in Columns,
        /// whatever their order.
        /// </summary>
        private static List<ImageProcessingHistoryModel> ReadAll(SqliteCommand command)
        {
            var models = new List<ImageProcessingHistoryModel>();
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    models.Add(new ImageProcessingHistoryModel
                    {
                        Id = ReadInt(reader, "Id"),
                        TrackId = ReadString(reader, "TrackId"),
                        AreaName = ReadString(reader, "AreaName"),
                        CameraName = ReadString(reader, "CameraName"),
                        CustomerCode = ReadString(reader, "CustomerCode"),
                        CustomerName = ReadString(reader, "CustomerName"),
                        CustomerNameSearch = ReadString(reader, "CustomerNameSearch"),
                        CustomerPhone = ReadString(reader, "CustomerPhone"),
                        Confidence = ReadFloat(reader, "Confidence"),
                        RecognitionTime = ReadDateTime(reader, "RecognitionTime"),
                        BehaviorType = ReadInt(reader, "BehaviorType"),
                        UpdatedTime = ReadDateTime(reader, "UpdatedTime"),
                        FaceImg = ReadString(reader, "FaceImg"),
                        FullImg = ReadString(reader, "FullImg"),
                        FaceImages = ReadString(reader, "FaceImages"),
                        RecordVideoPath = ReadString(reader, "RecordVideoPath"),
                    });
                }
            }
            return models;
        }
    }
}
