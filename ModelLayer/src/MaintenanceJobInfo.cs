/*
 * Holds the description of one maintenance job as a single serializable row. It covers the job's
 * identity and originating server, owner and category, notification levels and operators, creation
 * and change dates, last and next run, current execution state, and counters telling whether
 * steps, schedules and targets exist. No member here has behaviour, so any meaning of the integer
 * codes is left to the code that reads them.
 */
using System;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public class MaintenanceJobInfo : Model
    {
        /// <summary>
        /// Property names differ from column names, for example JobGuid for job_id and JobName for
        /// name. A column rename therefore changes only the Bind string, not the property.
        /// </summary>
        [DataMember]
        [Bind("job_id")]
        [Type(true)]
        public Guid JobGuid { get; set; }

        [DataMember]
        [Bind("originating_server")]
        [Type(true)]
        public string OriginatingServer { get; set; }

        [DataMember]
        [Bind("name")]
        [Type(true)]
        public string JobName { get; set; }

        /// <summary>
        /// The only column of this class that names a SqlDbType. Here it is
        /// TinyInt, so the property is a byte and not a bool.
        /// </summary>
        [DataMember]
        [Bind("enabled", System.Data.SqlDbType.TinyInt)]
        [Type(true)]
        public byte Enabled { get; set; }

        [DataMember]
        [Bind("description")]
        [Type(true)]
        public string Description { get; set; }

        [DataMember]
        [Bind("start_step_id")]
        [Type(true)]
        public int StartStepId { get; set; }

        [DataMember]
        [Bind("category")]
        [Type(true)]
        public string Category { get; set; }

        [DataMember]
        [Bind("owner")]
        [Type(true)]
        public string Owner { get; set; }

        /// <summary>
        /// The four notify levels are plain ints, one per channel. The email, net send and page
        /// levels each pair with an operator name below, while the event log level has no operator
        /// field.
        /// </summary>
        [DataMember]
        [Bind("notify_level_eventlog")]
        [Type(true)]
        public int NotifyLevelEventLog { get; set; }

        [DataMember]
        [Bind("notify_level_email")]
        [Type(true)]
        public int NotifyLevelEmail { get; set; }

        [DataMember]
        [Bind("notify_level_netsend")]
        [Type(true)]
        public int NotifyLevelNetSend { get; set; }

        [DataMember]
        [Bind("notify_level_page")]
        [Type(true)]
        public int NotifyLevelPage { get; set; }

        [DataMember]
        [Bind("notify_email_operator")]
        [Type(true)]
        public string NotifyEmailOperator { get; set; }

        [DataMember]
        [Bind("notify_netsend_operator")]
        [Type(true)]
        public string NotifyNetSendOperator { get; set; }

        [DataMember]
        [Bind("notify_page_operator")]
        [Type(true)]
        public string NotifyPageOperator { get; set; }

        [DataMember]
        [Bind("delete_level")]
        [Type(true)]
        public int DeleteLevel { get; set; }

        /// <summary>
        /// DateCreated and DateModified are real DateTime values, whereas the last and next run
        /// values below are held as separate int date and int time columns.
        /// </summary>
        [DataMember]
        [Bind("date_created")]
        [Type(true)]
        public DateTime DateCreated { get; set; }

        [DataMember]
        [Bind("date_modified")]
        [Type(true)]
        public DateTime DateModified { get; set; }

        [DataMember]
        [Bind("version_number")]
        [Type(true)]
        public int VersionNumber { get; set; }

        /// <summary>
        /// Last and next run each arrive as two ints, one for the date and one for the time.
        /// Nothing in this class converts them, so any combining into a DateTime happens in the
        /// code that reads them.
        /// </summary>
        [DataMember]
        [Bind("last_run_date")]
        [Type(true)]
        public int LastRunDate { get; set; }

        [DataMember]
        [Bind("last_run_time")]
        [Type(true)]
        public int LastRunTime { get; set; }

        [DataMember]
        [Bind("last_run_outcome")]
        [Type(true)]
        public int LastRunOutcome { get; set; }

        [DataMember]
        [Bind("next_run_date")]
        [Type(true)]
        public int NextRunDate { get; set; }

        [DataMember]
        [Bind("next_run_time")]
        [Type(true)]
        public int NextRunTime { get; set; }

        [DataMember]
        [Bind("next_run_schedule_id")]
        [Type(true)]
        public int NextRunScheduleId { get; set; }

        [DataMember]
        [Bind("current_execution_status")]
        [Type(true)]
        public int CurrentExecutionStatus { get; set; }

        [DataMember]
        [Bind("current_execution_step")]
        [Type(true)]
        public string CurrentExecutionStep { get; set; }

        [DataMember]
        [Bind("current_retry_attempt")]
        [Type(true)]
        public int CurrentRetryAttempt { get; set; }

        /// <summary>
        /// HasStep, HasSchedule and HasTarget are ints rather than bools, and this class does not
        /// limit them to 0 and 1.
        /// </summary>
        [DataMember]
        [Bind("has_step")]
        [Type(true)]
        public int HasStep { get; set; }

        [DataMember]
        [Bind("has_schedule")]
        [Type(true)]
        public int HasSchedule { get; set; }

        [DataMember]
        [Bind("has_target")]
        [Type(true)]
        public int HasTarget { get; set; }

        /// <summary>
        /// Type is a plain int code bound to the type column and is kept as a number here.
        /// </summary>
        [DataMember]
        [Bind("type")]
        [Type(true)]
        public int Type { get; set; }
    }
}
