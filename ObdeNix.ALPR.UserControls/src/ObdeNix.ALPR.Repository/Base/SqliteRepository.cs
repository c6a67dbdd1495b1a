using Mono.Data.Sqlite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace ObdeNix.ALPR.Repository.Base
{
    /// <summary>
    /// Shared SQLite access. Time and event records live in one file per year,
    /// record-data-{year}.db; visits and image-processing history live in history-data.db. Both lie
    /// in DataFolder, beside the executable. The column names are the model property names.
    /// </summary>
    public abstract class SqliteRepository
    {
        /// <summary>
        /// DateTimes are stored as text in this fixed form, so text order is time order and a value
        /// written and read back compares equal to the millisecond.
        /// </summary>
        private const string DbDateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private const string HistoryDataFileName = "history-data.db";

        private static readonly object _schemaLock = new object();
        private static readonly HashSet<string> _schemaReadyFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Folder of the database files, the executable's folder unless set otherwise.
        /// </summary>
        public static string DataFolder { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        internal static string GetRecordDataPath(int year)
        {
            return Path.Combine(DataFolder, string.Format("record-data-{0}.db", year));
        }

        internal static string GetHistoryDataPath()
        {
            return Path.Combine(DataFolder, HistoryDataFileName);
        }

        /// <summary>
        /// Opens the year's record file, creating it with its tables when it does not exist yet.
        /// </summary>
        internal static SqliteConnection OpenRecordData(int year)
        {
            return Open(GetRecordDataPath(year), DatabaseSchema.RecordData);
        }

        /// <summary>
        /// Opens the year's record file only when it exists. A year without a file is a year
        /// without records, so reads get null and no file is created.
        /// </summary>
        internal static SqliteConnection OpenExistingRecordData(int year)
        {
            string path = GetRecordDataPath(year);
            if (!File.Exists(path))
                return null;
            return Open(path, DatabaseSchema.RecordData);
        }

        internal static SqliteConnection OpenHistoryData()
        {
            return Open(GetHistoryDataPath(), DatabaseSchema.HistoryData);
        }

        /// <summary>
        /// The schema is applied once per file and process, and again to a file created anew;
        /// CREATE ... IF NOT EXISTS keeps it harmless on a file that already has it.
        /// </summary>
        private static SqliteConnection Open(string path, string[] schema)
        {
            bool isNewFile = !File.Exists(path);
            var connection = new SqliteConnection("Data Source=" + path + ";Version=3;Default Timeout=30");
            try
            {
                connection.Open();
                lock (_schemaLock)
                {
                    if (isNewFile || !_schemaReadyFiles.Contains(path))
                    {
                        foreach (string sql in schema)
                        {
                            using (var command = new SqliteCommand(sql, connection))
                            {
                                command.ExecuteNonQuery();
                            }
                        }
                        _schemaReadyFiles.Add(path);
                    }
                }
                return connection;
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        internal static SqliteCommand CreateCommand(SqliteConnection connection, string sql)
        {
            return new SqliteCommand(sql, connection);
        }

        internal static void AddParameter(SqliteCommand command, string name, object value)
        {
            if (value is DateTime)
                value = ToDb((DateTime)value);
            else if (value is bool)
                value = (bool)value ? 1 : 0;
            command.Parameters.Add(new SqliteParameter(name, value ?? DBNull.Value));
        }

        /// <summary>
        /// Builds "column IN (@p0, @p1, ...)" with one parameter per value. An empty list gives a
        /// condition that matches nothing.
        /// </summary>
        internal static string AddInCondition(SqliteCommand command, string column, IEnumerable values, string prefix)
        {
            var names = new List<string>();
            foreach (object value in values)
            {
                string name = "@" + prefix + names.Count;
                AddParameter(command, name, value);
                names.Add(name);
            }
            if (names.Count == 0)
                return "0";
            return column + " IN (" + string.Join(", ", names) + ")";
        }

        internal static string ToDb(DateTime value)
        {
            return value.ToString(DbDateTimeFormat, CultureInfo.InvariantCulture);
        }

        internal static DateTime ReadDateTime(SqliteDataReader reader, string column)
        {
            object value = reader[column];
            if (value == null || value is DBNull)
                return DateTime.MinValue;
            return DateTime.ParseExact(Convert.ToString(value, CultureInfo.InvariantCulture), DbDateTimeFormat, CultureInfo.InvariantCulture);
        }

        internal static string ReadString(SqliteDataReader reader, string column)
        {
            object value = reader[column];
            return value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal static int ReadInt(SqliteDataReader reader, string column)
        {
            object value = reader[column];
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        internal static float ReadFloat(SqliteDataReader reader, string column)
        {
            object value = reader[column];
            return value == null || value is DBNull ? 0f : Convert.ToSingle(value, CultureInfo.InvariantCulture);
        }

        internal static bool ReadBool(SqliteDataReader reader, string column)
        {
            return ReadInt(reader, column) != 0;
        }

        /// <summary>
        /// Escapes the LIKE wildcards so a search text matches literally, as a part of the column.
        /// </summary>
        internal static string ToContainsPattern(string text)
        {
            return "%" + text.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%";
        }

        internal static long LastInsertId(SqliteConnection connection)
        {
            using (var command = CreateCommand(connection, "SELECT last_insert_rowid()"))
            {
                return Convert.ToInt64(command.ExecuteScalar(), CultureInfo.InvariantCulture);
            }
        }
    }
}
