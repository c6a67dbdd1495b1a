namespace ObdeNix.ALPR.Repository.Base
{
    /// <summary>
    /// Tables of the two kinds of database file. Column names are the model property names;
    /// DateTimes are text in SqliteRepository's fixed format, bools are 0/1.
    /// </summary>
    internal static class DatabaseSchema
    {
        /// <summary>record-data-{year}.db</summary>
        internal static readonly string[] RecordData =
        {
            @"CREATE TABLE IF NOT EXISTS TimeRecord (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                CameraId INTEGER NOT NULL,
                RecordPath TEXT,
                TimeStart TEXT NOT NULL,
                TimeEnd TEXT NOT NULL)",
            "CREATE INDEX IF NOT EXISTS IX_TimeRecord_Camera_TimeStart ON TimeRecord (CameraId, TimeStart)",
            "CREATE INDEX IF NOT EXISTS IX_TimeRecord_RecordPath ON TimeRecord (RecordPath)",
            @"CREATE TABLE IF NOT EXISTS EventRecord (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                CameraId INTEGER NOT NULL,
                RecordType INTEGER NOT NULL,
                TimeStart TEXT NOT NULL,
                TimeEnd TEXT NOT NULL)",
            "CREATE INDEX IF NOT EXISTS IX_EventRecord_Camera_TimeStart ON EventRecord (CameraId, TimeStart)",
        };

        /// <summary>history-data.db</summary>
        internal static readonly string[] HistoryData =
        {
            @"CREATE TABLE IF NOT EXISTS ImageProcessingHistory (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                TrackId TEXT,
                AreaName TEXT,
                CameraName TEXT,
                CustomerCode TEXT,
                CustomerName TEXT,
                CustomerNameSearch TEXT,
                CustomerPhone TEXT,
                Confidence REAL NOT NULL DEFAULT 0,
                RecognitionTime TEXT NOT NULL,
                BehaviorType INTEGER NOT NULL DEFAULT 0,
                UpdatedTime TEXT NOT NULL,
                FaceImg TEXT,
                FullImg TEXT,
                FaceImages TEXT,
                RecordVideoPath TEXT)",
            "CREATE INDEX IF NOT EXISTS IX_ImageProcessingHistory_TrackId ON ImageProcessingHistory (TrackId)",
            "CREATE INDEX IF NOT EXISTS IX_ImageProcessingHistory_RecognitionTime ON ImageProcessingHistory (RecognitionTime)",
            "CREATE INDEX IF NOT EXISTS IX_ImageProcessingHistory_UpdatedTime ON ImageProcessingHistory (UpdatedTime)",
            @"CREATE TABLE IF NOT EXISTS VisitCustomer (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                TransactionId TEXT NOT NULL,
                LicensePlate TEXT,
                LicensePlateSearch TEXT,
                CustomerName TEXT,
                CustomerNameSearch TEXT,
                CustomerType INTEGER NOT NULL DEFAULT 0,
                NotFoundPlate INTEGER NOT NULL DEFAULT 0,
                HasIn INTEGER NOT NULL DEFAULT 0,
                InTime TEXT,
                InCameraName TEXT,
                InConfidence REAL NOT NULL DEFAULT 0,
                InFullImgPath TEXT,
                InPlateNumberImgPath TEXT,
                InRecordFileName TEXT,
                HasOut INTEGER NOT NULL DEFAULT 0,
                OutTime TEXT,
                OutCameraName TEXT,
                OutConfidence REAL NOT NULL DEFAULT 0,
                OutFullImgPath TEXT,
                OutPlateNumberImgPath TEXT,
                OutRecordFileName TEXT)",
            "CREATE UNIQUE INDEX IF NOT EXISTS IX_VisitCustomer_TransactionId ON VisitCustomer (TransactionId)",
            "CREATE INDEX IF NOT EXISTS IX_VisitCustomer_InTime ON VisitCustomer (InTime)",
            "CREATE INDEX IF NOT EXISTS IX_VisitCustomer_OutTime ON VisitCustomer (OutTime)",
        };
    }
}
