/*
 * Declares a serializable record for a juridical person. It holds the type and short name, the
 * EGRPOU code, the postal code, the locality type and name, and a web address, each bound to a
 * named column and exposed through the data contract.
 */
namespace ModelLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [DataContract]
    [EntityType(EnityType.JuridicalPerson)]
    public class JuridicalPersonView : ModelView<long>
    {
        [Bind("JuridicalPersonTypeShortName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string JuridicalPersonTypeShortName { get; set; }

        [Bind("ShortName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string ShortName { get; set; }

        /// <summary>
        /// EGRPOU and ZipCode are bound as VarChar and kept as strings rather than numbers, so
        /// leading zeros stay exactly as stored.
        /// </summary>
        [Bind("EGRPOU", SqlDbType.VarChar)]
        [Type(converter: true)]
        [DataMember]
        public string EGRPOU { get; set; }

        [Bind("ZipCode", SqlDbType.VarChar)]
        [Type(converter: true)]
        [DataMember]
        public string ZipCode { get; set; }


        [Bind("LocalityTypeShortName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string LocalityTypeShortName { get; set; }

        [Bind("Locality", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string Locality { get; set; }

        [Bind("Web", SqlDbType.VarChar)]
        [Type(converter: true)]
        [DataMember]
        public string Web { get; set; }
    }
}
