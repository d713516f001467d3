/*
 * Maps an official role row with no behaviour of its own. It holds an Int primary key, a Code
 * stored as non-Unicode VarChar, and a role name and description stored as Unicode NVarChar, all
 * serialized as data members.
 */
using System;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public class OfficialRole : Model
    {
        [DataMember]
        [Bind("OfficialRoleId", System.Data.SqlDbType.Int, isPrimaryKey: true)]
        [Type(true)]
        public int OfficialRoleId { get; set; }

        [DataMember]
        [Bind("Code", System.Data.SqlDbType.VarChar)]
        [Type(true)]
        public string Code { get; set; }

        [DataMember]
        [Bind("RoleName", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        public string RoleName { get; set; }

        [DataMember]
        [Bind("Description", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        public string Description { get; set; }
    }
}
