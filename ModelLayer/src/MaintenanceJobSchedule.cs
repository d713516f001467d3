/*
 * Holds one maintenance job schedule: its id and name, whether it is enabled, the frequency
 * settings, the active date and time window, its next run and how many jobs use it. Only
 * ScheduleId and Enabled give an SQL type in Bind, and the rest rely on column names alone.
 */
using System;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public class MaintenanceJobSchedule : Model
    {
        [DataMember]
        [Bind("schedule_id", System.Data.SqlDbType.Int, isPrimaryKey: true)]
        [Type(true)]
        public int ScheduleId { get; set; }

        [DataMember]
        [Bind("schedule_name")]
        [Type(true)]
        public string ScheduleName { get; set; }

        /// <summary>
        /// Enabled is an Int column and int property here, while MaintenanceJobInfo binds its
        /// enabled column as TinyInt and byte, so the two values need a cast to be compared as the
        /// same type.
        /// </summary>
        [DataMember]
        [Bind("enabled", System.Data.SqlDbType.Int)]
        [Type(true)]
        public int Enabled { get; set; }

        /// <summary>
        /// The frequency fields are raw int codes, and this class neither checks nor interprets
        /// them.
        /// </summary>
        [DataMember]
        [Bind("freq_type")]
        [Type(true)]
        public int FreqType { get; set; }

        [DataMember]
        [Bind("freq_interval")]
        [Type(true)]
        public int FreqInterval { get; set; }

        [DataMember]
        [Bind("freq_subday_type")]
        [Type(true)]
        public int FreqSubdayType { get; set; }

        [DataMember]
        [Bind("freq_subday_interval")]
        [Type(true)]
        public int FreqSubdayInterval { get; set; }

        [DataMember]
        [Bind("freq_relative_interval")]
        [Type(true)]
        public int FreqRelativeInterval { get; set; }

        [DataMember]
        [Bind("freq_recurrence_factor")]
        [Type(true)]
        public int FreqRecurrenceFactor { get; set; }

        /// <summary>
        /// ActiveStartDate is the only nullable int in the class, so it alone can hold a missing
        /// value. ActiveEndDate and the start and end times cannot.
        /// </summary>
        [DataMember]
        [Bind("active_start_date")]
        [Type(true)]
        public int? ActiveStartDate { get; set; }

        [DataMember]
        [Bind("active_end_date")]
        [Type(true)]
        public int ActiveEndDate { get; set; }

        [DataMember]
        [Bind("active_start_time")]
        [Type(true)]
        public int ActiveStartTime { get; set; }

        [DataMember]
        [Bind("active_end_time")]
        [Type(true)]
        public int ActiveEndTime { get; set; }

        [DataMember]
        [Bind("date_created")]
        [Type(true)]
        public DateTime DateCreated { get; set; }

        [DataMember]
        [Bind("schedule_description")]
        [Type(true)]
        public string ScheduleDescription { get; set; }

        [DataMember]
        [Bind("next_run_date")]
        [Type(true)]
        public int NextRunDate { get; set; }

        [DataMember]
        [Bind("next_run_time")]
        [Type(true)]
        public int NextRunTime { get; set; }

        /// <summary>
        /// ScheduleGuid is a second identifier alongside the int ScheduleId primary key.
        /// </summary>
        [DataMember]
        [Bind("schedule_uid")]
        [Type(true)]
        public Guid ScheduleGuid { get; set; }

        [DataMember]
        [Bind("job_count")]
        [Type(true)]
        public int JobCount { get; set; }
    }
}
