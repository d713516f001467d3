/*
 * Maps an end entity state row with no behaviour of its own. It holds a TinyInt primary key stored
 * as a byte, a Unicode short name and a Unicode comment, all serialized as data members.
 */
using System;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public class PkiEndEntityState : Model
    {
        [DataMember]
        [Bind("PkiEndEntityStateId", System.Data.SqlDbType.TinyInt, isPrimaryKey: true)]
        [Type(true)]
        public byte PkiEndEntityStateId { get; set; }

        [DataMember]
        [Bind("ShortName", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        public string ShortName { get; set; }

        [DataMember]
        [Bind("Comment", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        public string Comment { get; set; }
    }
}
