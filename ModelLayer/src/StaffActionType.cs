/*
 * Maps a staff action type row: a TinyInt key and a Unicode name.
 */
using System;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public class StaffActionType : Model
    {
        /// <summary>
        /// The key is byte? rather than byte, so an instance can exist with no id set.
        /// </summary>
        [DataMember]
        [Bind("StaffActionTypeId", System.Data.SqlDbType.TinyInt, isPrimaryKey: true)]
        [Type(true)]
        public byte? StaffActionTypeId { get; set; }

        [DataMember]
        [Bind("StaffActiontName", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        public string StaffActiontName { get; set; }
    }
}
