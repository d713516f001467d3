// Part of the CRM service stand-in: the admin extensions of the client — official roles and their
// credentials, the service's ConfigOptions, and the maintenance of the service's own SQLite database.
using System.Globalization;
using MelnoLix;
using Microsoft.Data.Sqlite;
using ModelLayer;

namespace MelnoLixServer;

public partial class MelnoLixService
{
    public ValueTask<OfficialRole[]> GetOfficialRoleList()
    {
        sessions.Current();
        return new ValueTask<OfficialRole[]>(database.Query<OfficialRole>(
            "SELECT OfficialRoleId, Code, RoleName, Description FROM OfficialRole ORDER BY OfficialRoleId"));
    }

    public ValueTask<Credential[]> GetCredentials()
    {
        sessions.Current();
        return new ValueTask<Credential[]>(database.Query<Credential>(
            "SELECT CredentialId, Code, CredentialName, Description FROM Credential ORDER BY CredentialId"));
    }

    /// <summary>
    /// The ids of the credentials the role is granted.
    /// </summary>
    public ValueTask<int[]> GetOfficialRoleCredentials(EntityId OfficialRoleId)
    {
        sessions.Current();
        return new ValueTask<int[]>(database.Query<Credential>(
                "SELECT c.CredentialId, c.Code, c.CredentialName, c.Description FROM Credential c " +
                "JOIN OfficialRoleCredential rc ON rc.CredentialId = c.CredentialId WHERE rc.OfficialRoleId = @role ORDER BY c.CredentialId",
                ("@role", OfficialRoleId.Value))
            .Select(c => c.CredentialId.Value).ToArray());
    }

    public ValueTask EnableCredential(IMelnoLix.CredentialRequest request)
    {
        sessions.Current();
        database.Execute("INSERT OR IGNORE INTO OfficialRoleCredential (OfficialRoleId, CredentialId) VALUES (@role, @credential)",
            ("@role", request.OfficialRoleId), ("@credential", request.CredentialId));
        return default;
    }

    public ValueTask DisableCredential(IMelnoLix.CredentialRequest request)
    {
        sessions.Current();
        database.Execute("DELETE FROM OfficialRoleCredential WHERE OfficialRoleId = @role AND CredentialId = @credential",
            ("@role", request.OfficialRoleId), ("@credential", request.CredentialId));
        return default;
    }

    public ValueTask<ConfigOptions> GetConfigOptions()
    {
        sessions.Current();
        return new ValueTask<ConfigOptions>(database.ReadConfigOptions());
    }

    /// <summary>
    /// Saves the options; the answer is the options as now stored.
    /// </summary>
    public ValueTask<ConfigOptions> SetConfigOptions(ConfigOptions configOptions)
    {
        sessions.Current();
        database.WriteConfigOptions(configOptions);
        return new ValueTask<ConfigOptions>(database.ReadConfigOptions());
    }

    /// <summary>
    /// Each database of the connection with its size (pages times page size).
    /// </summary>
    public ValueTask<DbServerSizes[]> srvGetDbServerSizes()
    {
        sessions.Current();
        return new ValueTask<DbServerSizes[]>(database.Query<DbServerSizes>(
            "SELECT d.name AS name, printf('%.2f MB', (SELECT page_count FROM pragma_page_count(d.name)) * " +
            "(SELECT page_size FROM pragma_page_size(d.name)) / 1048576.0) AS db_size, @status AS status FROM pragma_database_list d",
            ("@status", "доступна")));
    }

    /// <summary>
    /// The space of the database: its size and the free pages of the file (unallocated), and of
    /// the used pages what tables (data) and indexes take, the rest unused.
    /// </summary>
    public ValueTask<DbSpaceUsed[]> srvGetDbSpaceUsed()
    {
        sessions.Current();
        var pages = PageCounts();
        var stored = StoredObjects(pages.PageSize);
        long data = stored.Where(o => o.Index == null).Sum(o => o.Bytes), indexes = stored.Where(o => o.Index != null).Sum(o => o.Bytes);
        return new ValueTask<DbSpaceUsed[]>(new[]
        {
            new DbSpaceUsed
            {
                DbName = "main",
                DbSize = Megabytes(pages.PageCount * pages.PageSize),
                UnallocatedSpace = Megabytes(pages.FreelistCount * pages.PageSize),
                ReservedSpace = Kilobytes(data + indexes),
                DataSize = Kilobytes(data),
                IndexSize = Kilobytes(indexes),
                Unused = Kilobytes(Math.Max(0, (pages.PageCount - pages.FreelistCount) * pages.PageSize - data - indexes)),
            },
        });
    }

    /// <summary>
    /// The indexes of the tables with their pages. SQLite keeps no fragmentation of an index: the
    /// share of free pages in the file (which VACUUM takes back) stands for it.
    /// </summary>
    public ValueTask<IndexesFragmentation[]> srvGetIndexesFragmentation()
    {
        sessions.Current();
        var pages = PageCounts();
        var now = DateTime.Now;
        return new ValueTask<IndexesFragmentation[]>(StoredObjects(pages.PageSize).Where(o => o.Index != null).Select((o, i) => new IndexesFragmentation
        {
            Id = i + 1, ActualOn = now, DatabaseName = "main", SchemaName = "main", ObjectName = o.Table, IndexName = o.Index,
            ObjectType = "таблиця",
            IndexType = o.Origin switch { "pk" => "первинний ключ", "u" => "унікальний", _ => "звичайний" },
            PartitionNumber = 1, PageCount = o.Bytes / pages.PageSize,
            AvgFragmPercent = pages.PageCount == 0 ? 0 : 100.0 * pages.FreelistCount / pages.PageCount,
        }).ToArray());
    }

    /// <summary>
    /// The tree of maintenance jobs (a code with low byte 0 is a group).
    /// </summary>
    public ValueTask<MaintenanceJobRegistry[]> srvGetVisibleMaintenanceJobs()
    {
        sessions.Current();
        return new ValueTask<MaintenanceJobRegistry[]>(database.Query<MaintenanceJobRegistry>(
            "SELECT JobCode, DisplayNameInGroup, FullDisplayName, JobName FROM MaintenanceJobRegistry ORDER BY JobCode"));
    }

    public ValueTask<MaintenanceJobInfo[]> srvGetMaintenanceJobInfo(IMelnoLix.JobId job)
    {
        sessions.Current();
        return new ValueTask<MaintenanceJobInfo[]>(database.Query<MaintenanceJobInfo>(
            "SELECT j.* FROM MaintenanceJob j JOIN MaintenanceJobRegistry r ON r.JobName = j.name WHERE r.JobCode = @code",
            ("@code", job.JobCode)));
    }

    /// <summary>
    /// Switches the job on or off; false when there is no such job.
    /// </summary>
    public ValueTask<Ref<bool>> srvEnableMaintenanceJob(IMelnoLix.srvEnableMaintenanceJobRequest request)
    {
        sessions.Current();
        var changed = database.Execute(
            "UPDATE MaintenanceJob SET enabled = @enabled, date_modified = datetime('now'), version_number = version_number + 1 " +
            "WHERE name = (SELECT JobName FROM MaintenanceJobRegistry WHERE JobCode = @code)",
            ("@enabled", request.Enabled), ("@code", request.job.JobCode));
        return new ValueTask<Ref<bool>>(new Ref<bool>(changed > 0));
    }

    /// <summary>
    /// Runs the job's command on the database now and logs the run (the job's log, the common
    /// maintenance log and the job's last run); false when there is no such job or it is switched
    /// off.
    /// </summary>
    public ValueTask<Ref<bool>> srvStartMaintenanceJob(IMelnoLix.JobId job)
    {
        sessions.Current();
        var command = database.Query<JobCommand>(
            "SELECT j.job_id AS JobGuid, j.name AS JobName, j.command AS Command, j.originating_server AS Server, r.DisplayNameInGroup AS StepName " +
            "FROM MaintenanceJob j " +
            "JOIN MaintenanceJobRegistry r ON r.JobName = j.name WHERE r.JobCode = @code AND j.enabled = 1", ("@code", job.JobCode)).SingleOrDefault();
        if (command == null)
            return new ValueTask<Ref<bool>>(new Ref<bool>(false));

        var started = DateTime.UtcNow;
        SqliteException error = null;
        try
        {
            database.Execute(command.Command);
        }
        catch (SqliteException ex)
        {
            error = ex;
        }
        var duration = DateTime.UtcNow - started;
        (string, object)[] run =
        [
            ("@job", command.JobGuid), ("@name", command.JobName), ("@step", command.StepName), ("@command", command.Command.Split(' ')[0]),
            ("@number", error?.SqliteErrorCode), ("@severity", error == null ? 0 : 16), ("@status", error == null ? 1 : 0),
            ("@message", error == null ? "Завдання виконано." : "Помилка: " + error.Message),
            ("@date", int.Parse(Text(started, "yyyyMMdd"))), ("@time", int.Parse(Text(started, "HHmmss"))),
            ("@duration", (int)duration.TotalHours * 10000 + duration.Minutes * 100 + duration.Seconds),
            ("@start", Text(started, "yyyy-MM-dd HH:mm:ss")), ("@end", Text(started + duration, "yyyy-MM-dd HH:mm:ss")),
            ("@server", command.Server),
        ];
        database.Execute(
            "INSERT INTO MaintenanceJobLog (job_id, job_name, step_name, sql_message_id, sql_severity, message, run_status, run_date, " +
            "run_time, run_duration, server) VALUES (@job, @name, @step, coalesce(@number, 0), @severity, @message, @status, @date, @time, " +
            "@duration, @server);" +
            "INSERT INTO CommonMaintenanceLog (CommandType, StartTime, EndTime, ErrorNumber, ErrorMessage) " +
            "VALUES (@command, @start, @end, @number, CASE WHEN @status = 0 THEN @message END);" +
            "UPDATE MaintenanceJob SET last_run_date = @date, last_run_time = @time, last_run_outcome = @status WHERE job_id = @job", run);
        return new ValueTask<Ref<bool>>(new Ref<bool>(true));
    }

    public ValueTask<MaintenanceJobLog[]> srvGetMaintenanceJobLog(IMelnoLix.JobId job)
    {
        sessions.Current();
        return new ValueTask<MaintenanceJobLog[]>(database.Query<MaintenanceJobLog>(
            "SELECT l.* FROM MaintenanceJobLog l JOIN MaintenanceJobRegistry r ON r.JobName = l.job_name WHERE r.JobCode = @code " +
            "ORDER BY l.instance_id DESC", ("@code", job.JobCode)));
    }

    public ValueTask<MaintenanceJobSchedule[]> srvGetMaintenanceJobSchedule(IMelnoLix.JobId job)
    {
        sessions.Current();
        return new ValueTask<MaintenanceJobSchedule[]>(database.Query<MaintenanceJobSchedule>(
            "SELECT s.* FROM MaintenanceJobSchedule s JOIN MaintenanceJob j ON j.job_id = s.job_id " +
            "JOIN MaintenanceJobRegistry r ON r.JobName = j.name WHERE r.JobCode = @code ORDER BY s.schedule_id", ("@code", job.JobCode)));
    }

    public ValueTask<CommonMaintenanceLog[]> srvGetCommonMaintenanceLog()
    {
        sessions.Current();
        return new ValueTask<CommonMaintenanceLog[]>(database.Query<CommonMaintenanceLog>(
            "SELECT ID, CommandType, StartTime, EndTime, ErrorNumber, ErrorMessage FROM CommonMaintenanceLog ORDER BY ID DESC"));
    }

    private static string Text(DateTime time, string format) => time.ToString(format, CultureInfo.InvariantCulture);

    private static string Megabytes(long bytes) => string.Format(CultureInfo.InvariantCulture, "{0:0.00} MB", bytes / 1048576.0);

    private static string Kilobytes(long bytes) => string.Format(CultureInfo.InvariantCulture, "{0} KB", bytes / 1024);

    private PageStats PageCounts()
    {
        return database.Query<PageStats>("SELECT * FROM pragma_page_count, pragma_page_size, pragma_freelist_count").Single();
    }

    /// <summary>
    /// Each table, then each of its indexes (with its origin: pk, u or c), and the bytes of the
    /// pages it takes. Without page statistics in this SQLite, the size is estimated: the lengths
    /// of the values it holds (an index entry also holds the row id, 8 bytes), in whole pages, at
    /// least one.
    /// </summary>
    private List<StoredObject> StoredObjects(long pageSize)
    {
        var stored = new List<StoredObject>();
        foreach (var table in database.Query<SchemaRow>("SELECT name AS Value FROM sqlite_schema WHERE type = 'table' AND name NOT LIKE 'sqlite_%' ORDER BY name"))
        {
            var columns = database.Query<SchemaRow>("SELECT name AS Value FROM pragma_table_info(@table)", ("@table", table.Value));
            stored.Add(new StoredObject(table.Value, null, null, Pages(table.Value, columns, 0) * pageSize));
            foreach (var index in database.Query<SchemaRow>("SELECT name AS Value, origin AS Origin FROM pragma_index_list(@table) ORDER BY name", ("@table", table.Value)))
            {
                var keys = database.Query<SchemaRow>("SELECT name AS Value FROM pragma_index_info(@index) WHERE name IS NOT NULL", ("@index", index.Value));
                stored.Add(new StoredObject(table.Value, index.Value, index.Origin, Pages(table.Value, keys, 8) * pageSize));
            }
        }
        return stored;

        long Pages(string table, SchemaRow[] columns, int entryBytes)
        {
            var lengths = string.Concat(columns.Select(c => $" + coalesce(length(\"{c.Value.Replace("\"", "\"\"")}\"), 0)"));
            var bytes = database.Query<SchemaRow>($"SELECT TOTAL({entryBytes}{lengths}) AS Bytes FROM \"{table.Replace("\"", "\"\"")}\"").Single().Bytes;
            return Math.Max(1, (long)Math.Ceiling(bytes / pageSize));
        }
    }

    private sealed record StoredObject(string Table, string Index, string Origin, long Bytes);

    private sealed class SchemaRow : Model
    {
        [Bind("Value", IsOptional = true)]
        public string Value { get; set; }

        [Bind("Origin", IsOptional = true)]
        public string Origin { get; set; }

        [Bind("Bytes", IsOptional = true)]
        public double Bytes { get; set; }
    }

    private sealed class PageStats : Model
    {
        [Bind("page_count")]
        public long PageCount { get; set; }

        [Bind("page_size")]
        public long PageSize { get; set; }

        [Bind("freelist_count")]
        public long FreelistCount { get; set; }
    }

    private sealed class JobCommand : Model
    {
        [Bind("JobGuid")]
        public string JobGuid { get; set; }

        [Bind("JobName")]
        public string JobName { get; set; }

        [Bind("Command")]
        public string Command { get; set; }

        [Bind("Server")]
        public string Server { get; set; }

        [Bind("StepName")]
        public string StepName { get; set; }
    }
}
