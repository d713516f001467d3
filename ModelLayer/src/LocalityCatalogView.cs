/*
 * Declares a serializable row type for a locality catalog. It holds display and locality names, a
 * TinyInt locality type id, a HasChildren flag and a position number within the parent, each bound
 * to a named column.
 */
namespace ModelLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Unlike the other views here, it takes Int32 as the ModelView type argument and has no
    /// EntityType attribute.
    /// </summary>
    [DataContract]
    public class LocalityCatalogView : ModelView<Int32>
    {
        [Bind("DisplayName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string DisplayName { get; set; }

        [Bind("UkrLocalityTypeId", SqlDbType.TinyInt)]
        [Type(converter: true)]
        [DataMember]
        public byte UkrLocalityTypeId { get; set; }

        [Bind("LocalityName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string LocalityName { get; set; }

        [Bind("HasChildren", SqlDbType.Bit)]
        [Type(converter: true)]
        [DataMember]
        public bool HasChildren { get; set; }

        [Bind("InsideParentNum", SqlDbType.Int)]
        [Type(converter: true)]
        [DataMember]
        public Int32 InsideParentNum { get; set; }
    }
}
