/*
 * Maps one named system parameter row: an Int ParamId primary key, a VarChar name and value, and
 * the time it was last updated.
 */
using System;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public class SysInfo : Model
    {
        [DataMember]
        [Bind("ParamId", System.Data.SqlDbType.Int, isPrimaryKey: true)]
        [Type(true)]
        public int ParamId { get; set; }

        [DataMember]
        [Bind("Name", System.Data.SqlDbType.VarChar)]
        [Type(true)]
        public string Name { get; set; }

        /// <summary>
        /// Value is held as a string whatever it stands for, so any other type must be parsed by
        /// the code that reads it.
        /// </summary>
        [DataMember]
        [Bind("Value", System.Data.SqlDbType.VarChar)]
        [Type(true)]
        public string Value { get; set; }

        [DataMember]
        [Bind("Updated", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        public DateTime Updated { get; set; }
    }
}
