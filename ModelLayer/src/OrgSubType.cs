/*
 * Maps an organisation subtype row with an Int primary key, a Unicode name and an OrgNum number.
 */
using System;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public class OrgSubType : Model
    {
        [DataMember]
        [Bind("OrgSubTypeId", System.Data.SqlDbType.Int, isPrimaryKey: true)]
        [Type(true)]
        public int OrgSubTypeId { get; set; }

        [DataMember]
        [Bind("OrgSubTypeName", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        public string OrgSubTypeName { get; set; }

        /// <summary>
        /// OrgNum binds to TinyInt, so it holds 0 to 255.
        /// </summary>
        [DataMember]
        [Bind("OrgNum", System.Data.SqlDbType.TinyInt)]
        [Type(true)]
        public byte OrgNum { get; set; }
    }
}
