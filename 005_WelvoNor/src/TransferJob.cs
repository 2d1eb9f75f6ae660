/*
 * Defines the model of a transfer job and its run-time state: the connector on each side, per-file
 * details, the planned transfer items, progress and status, schedule settings, and the enums that
 * pick modes and actions. Newtonsoft.Json skips the properties marked JsonIgnore, which are filled
 * only while a job runs. JobExecute reads a TransferJob, builds JobTransferItem lists from
 * JobSourceFileItem entries and JobFileInfo lookups, and reports through JobStatus.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace WelvoNor
{
    /// <summary>
    /// One side of a job, either the local file system or a named connection; Type decides whether
    /// paths on this side get MountPath prefixed.
    /// </summary>
    public class JobConnector
    {
        public JobConnectorType Type { get; set; }
        public string ConnectionName { get; set; }
        public string ConnectionId { get; set; }
        /// <summary>
        /// Run-time only, set by the run when it verifies the connection.
        /// </summary>
        [JsonIgnore]
        public string MountPath { get; set; }
        /// <summary>
        /// True only when the run itself mounted this connection, which is what makes it dismount
        /// at the end.
        /// </summary>
        [JsonIgnore]
        public bool MountedForJob { get; set; }
    }

    /// <summary>
    /// Snapshot of one path on one side; when the path was not found, LastWriteTime keeps
    /// DateTime.MinValue, which the CopyIfNewer comparison relies on.
    /// </summary>
    public class JobFileInfo
    {
        public string FileSpec { get; set; }
        public string ServerFileId { get; set; }
        public string ServerParentFileId { get; set; }
        public bool IsFolder { get; set; }
        public DateTime LastWriteTime { get; set; }
        public DateTime CreationTime { get; set; }
        public long FileLength { get; set; }
        public bool Exists { get; set; }
    }

    /// <summary>
    /// One entry of a Copy job's source list; IncludeSubDirectories matters only when IsFolder is
    /// true.
    /// </summary>
    public class JobSourceFileItem
    {
        public string FileSpec { get; set; }
        public bool IsFolder { get; set; }
        public bool IncludeSubDirectories { get; set; }
    }

    public class JobProgress
    {
        public string Message { get; set; }
        public long TotalBytesToTransfer { get; set; }
        /// <summary>
        /// -1 marks progress not yet known; the run sets these to real counts once all items have
        /// been compared.
        /// </summary>
        public int FilesTransferred { get; set; } = -1;
        public int TotalFilesToTransfer { get; set; } = -1;
        public int PercentComplete { get; set; } = -1;
    }

    public class JobStatus
    {
        /// <summary>
        /// The two values JobState takes: running from Initialize, ready once Run ends.
        /// </summary>
        public const string JobStateReady = "ready";
        public const string JobStateRunning = "running";

        public string JobId { get; set; }
        public string JobName { get; set; }
        public bool JobSuccess { get; set; }
        public string JobState { get; set; } = string.Empty;
        /// <summary>
        /// Stays empty unless a connection fails to mount.
        /// </summary>
        public string JobError { get; set; } = string.Empty;
        public string Metadata { get; set; } = string.Empty;
        public JobProgress JobProgress { get; set; } = new JobProgress();
    }

    /// <summary>
    /// One planned operation. Source is the job source side and Destination the job destination
    /// side, even for items found by scanning the destination; Action defaults to Nothing, which
    /// the transfer pass skips.
    /// </summary>
    public class JobTransferItem
    {
        public JobFileInfo Source { get; set; }
        public JobFileInfo Destination { get; set; }
        public bool FromReverseScan { get; set; }
        public TransferAction Action { get; set; } = TransferAction.Nothing;
    }

    public class DayEntry
    {
        public string DayName { get; set; }
        public int DayIndex { get; set; }
    }

    public class MonthEntry
    {
        public string MonthName { get; set; }
        public int MonthIndex { get; set; }
    }

    public class JobSchedule
    {
        public bool Enable { get; set; }
        public DayEntry[] Days { get; set; }
        public MonthEntry[] Months { get; set; }
        public DayEntry[] WeeklyDays { get; set; }
        public string StartDate { get; set; }
        public string StartTime { get; set; }
        public WeekdayOn WeekDayModifier { get; set; }
        public DayEntry[] MonthlyDays { get; set; }
        public DayEntry MonthlyDayOfTheWeek { get; set; }
        public DayEntry MonthlyDayOfTheMonth { get; set; }
        public JobScheduleType Type { get; set; } = JobScheduleType.Schedule;
        public JobScheduleRun Run { get; set; } = JobScheduleRun.Once;
        public int EveryDays { get; set; } = 1;
        public int EveryWeeks { get; set; } = 1;
        public JobScheduleMonthlyType MonthlyType { get; set; } = JobScheduleMonthlyType.Days;
    }

    public class TransferJob
    {
        public JobType JobType { get; set; }
        public string JobName { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// Not part of the stored JSON.
        /// </summary>
        [JsonIgnore]
        public string FileSpec { get; set; }
        public DateTime LastRunTime { get; set; }
        public DateTime NextRunTime { get; set; }
        public JobConnector Source { get; set; }
        public JobConnector Destination { get; set; }
        /// <summary>
        /// DestinationPath is the target root for both job types; SourcePath is read only by Sync
        /// jobs, while Copy jobs use SourceFiles.
        /// </summary>
        public string DestinationPath { get; set; }
        public string SourcePath { get; set; }
        public int ResultCode { get; set; }
        public string ResultMessage { get; set; }
        public bool PreserveSourcePathStructure { get; set; }
        public bool DeleteSourceFileAfterCopy { get; set; }
        public JobSchedule Schedule { get; set; }
        public List<JobSourceFileItem> SourceFiles { get; set; } = new List<JobSourceFileItem>();
        /// <summary>
        /// Defaults: copy only newer files, and in Sync mode copy newer over older, source-only
        /// files to the destination and destination-only files back to the source.
        /// </summary>
        public JobTransferMode TransferMode { get; set; } = JobTransferMode.CopyIfNewer;
        public SyncOptionsIfExistsBoth SyncIfExistsBoth { get; set; } = SyncOptionsIfExistsBoth.CopyNewerOverOlder;
        public SyncOptionsIfExistsSourceOnly SyncIfExistsSourceOnly { get; set; } = SyncOptionsIfExistsSourceOnly.CopyFromSourceToDest;
        public SyncOptionsIfExistsDestOnly SyncIfExistsDestOnly { get; set; } = SyncOptionsIfExistsDestOnly.CopyFromDestToSource;
    }

    public enum JobConnectorType
    {
        Local = 0,
        Connection = 1,
    }

    public enum JobScheduleMonthlyType
    {
        Days = 0,
        OnFirstSecond = 1,
    }

    public enum JobScheduleRun
    {
        Once = 0,
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
    }

    public enum JobScheduleType
    {
        Schedule = 0,
        Onstartup = 1,
        OnLogon = 2,
    }

    /// <summary>
    /// Always uploads every file, CopyIfNewer only when the source is later, CopyIfDoesntExist only
    /// when the destination is missing; Sync jobs ignore this setting.
    /// </summary>
    public enum JobTransferMode
    {
        Always = 0,
        CopyIfNewer = 1,
        CopyIfDoesntExist = 2,
    }

    public enum JobType
    {
        Copy = 0,
        Sync = 1,
    }

    public enum QuotaDefaultUnit
    {
        QuotaMB = 0,
        QuotaGB = 1,
        QuotaTB = 2,
    }

    /// <summary>
    /// DoNothing in any of the three sync options leaves the item's action as Nothing.
    /// </summary>
    public enum SyncOptionsIfExistsBoth
    {
        DoNothing = 0,
        CopyNewerOverOlder = 1,
        CopyFromSourceToDest = 2,
        CopyFromDestToSource = 3,
    }

    public enum SyncOptionsIfExistsDestOnly
    {
        DoNothing = 0,
        CopyFromDestToSource = 1,
        DeleteFromDest = 2,
    }

    public enum SyncOptionsIfExistsSourceOnly
    {
        DoNothing = 0,
        CopyFromSourceToDest = 1,
        DeleteFromSource = 2,
    }

    /// <summary>
    /// CreateFolder items are handled in a pass before Upload, Download and the deletes, which then
    /// run in scan order.
    /// </summary>
    public enum TransferAction
    {
        Nothing = 0,
        Upload = 1,
        Download = 2,
        CreateFolder = 3,
        DeleteFromSource = 4,
        DeleteFromDestination = 5,
    }

    public enum WeekdayOn
    {
        First = 0,
        Second = 1,
        Third = 2,
        Fourth = 3,
        Last = 5,
    }
}
