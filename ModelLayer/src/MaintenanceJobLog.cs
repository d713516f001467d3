/*
 * Holds one log entry of a maintenance job run. It records the job and step, the SQL message id,
 * severity and text, the run status, when and how long the run took, and on which server.
 */
using System;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public class MaintenanceJobLog : Model
    {
        /// <summary>
        /// The instance_id column is exposed as EventId, so the property name alone does not show
        /// which column it reads.
        /// </summary>
        [DataMember]
        [Bind("instance_id")]
        [Type(true)]
        public int  EventId { get; set; }

        [DataMember]
        [Bind("job_name")]
        [Type(true)]
        public string JobName { get; set; }

        [DataMember]
        [Bind("step_name")]
        [Type(true)]
        public string StepName { get; set; }

        [DataMember]
        [Bind("sql_message_id")]
        [Type(true)]
        public int MessageId { get; set; }

        [DataMember]
        [Bind("sql_severity")]
        [Type(true)]
        public int Severity { get; set; }

        [DataMember]
        [Bind("message")]
        [Type(true)]
        public string Message { get; set; }

        [DataMember]
        [Bind("run_status")]
        [Type(true)]
        public int RunStatus { get; set; }

        /// <summary>
        /// Run date, time and duration are ints, not DateTime or TimeSpan, and nothing here
        /// converts them.
        /// </summary>
        [DataMember]
        [Bind("run_date")]
        [Type(true)]
        public int RunDate { get; set; }

        [DataMember]
        [Bind("run_time")]
        [Type(true)]
        public int RunTime { get; set; }

        [DataMember]
        [Bind("run_duration")]
        [Type(true)]
        public int RunDuration { get; set; }

        [DataMember]
        [Bind("server")]
        [Type(true)]
        public string Server { get; set; }
    }
}
