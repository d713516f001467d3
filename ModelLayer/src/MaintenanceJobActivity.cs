/*
 * Holds one row of maintenance job activity. It covers the session and job identifiers, the times
 * a run was requested, queued, started, stepped and stopped, the next scheduled run, and the
 * latest message, status and notified operators. Bind here gives only lower-case column names with
 * underscores and leaves the SQL type unstated.
 */
using System;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public class MaintenanceJobActivity : Model
    {
        [DataMember]
        [Bind("session_id")]
        [Type(true)]
        public int SessionId { get; set; }

        /// <summary>
        /// JobGuid binds job_id as a Guid, the same column name and type as
        /// MaintenanceJobInfo.JobGuid, so rows of the two classes can be matched on it.
        /// </summary>
        [DataMember]
        [Bind("job_id")]
        [Type(true)]
        public Guid JobGuid { get; set; }

        [DataMember]
        [Bind("job_name")]
        [Type(true)]
        public string JobName { get; set; }

        /// <summary>
        /// Every date here is a non-nullable DateTime, so this object cannot hold null for any of
        /// these columns.
        /// </summary>
        [DataMember]
        [Bind("run_requested_date")]
        [Type(true)]
        public DateTime RunRequestedDate { get; set; }

        [DataMember]
        [Bind("run_requested_source")]
        [Type(true)]
        public string RunRequestedSource { get; set; }

        [DataMember]
        [Bind("queued_date")]
        [Type(true)]
        public DateTime QueuedDate { get; set; }

        [DataMember]
        [Bind("start_execution_date")]
        [Type(true)]
        public DateTime StartExecutionDate { get; set; }

        [DataMember]
        [Bind("last_executed_step_id")]
        [Type(true)]
        public int LastExecutedStepId { get; set; }

        [DataMember]
        [Bind("last_executed_step_date")]
        [Type(true)]
        public DateTime LastExecutedStepDate { get; set; }

        [DataMember]
        [Bind("stop_execution_date")]
        [Type(true)]
        public DateTime StopExecutionDate { get; set; }

        [DataMember]
        [Bind("next_scheduled_run_date")]
        [Type(true)]
        public DateTime NextScheduledRunDate { get; set; }

        [DataMember]
        [Bind("job_history_id")]
        [Type(true)]
        public int JobHistoryId { get; set; }

        [DataMember]
        [Bind("message")]
        [Type(true)]
        public string Message { get; set; }

        /// <summary>
        /// RunStatus stays a raw int, and this class produces no text form of it.
        /// </summary>
        [DataMember]
        [Bind("run_status")]
        [Type(true)]
        public int RunStatus { get; set; }

        [DataMember]
        [Bind("operator_id_emailed")]
        [Type(true)]
        public int OperatorIdEmailed { get; set; }

        [DataMember]
        [Bind("operator_id_netsent")]
        [Type(true)]
        public int OperatorIdNetSent { get; set; }

        [DataMember]
        [Bind("operator_id_paged")]
        [Type(true)]
        public int OperatorIdPaged { get; set; }
    }
}
