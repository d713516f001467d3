/*
 * Maps a key device type row to a serializable pair: a TinyInt primary key, held as a byte from 0
 * to 255, and a Unicode name.
 */
using System;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public class KeysDeviceType : Model
    {
        [DataMember]
        [Bind("KeysDeviceTypeId", System.Data.SqlDbType.TinyInt, isPrimaryKey: true)]
        [Type(true)]
        public byte KeysDeviceTypeId { get; set; }

        [DataMember]
        [Bind("Name", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        public string Name { get; set; }
    }
}
