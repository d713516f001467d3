/*
 * Defines the class-level EntityTypeAttribute and a set of flat row models for lookup tables,
 * signatures and database maintenance reports. Each property is mapped to a result-set column by
 * Bind, marked with TypeAttribute so Converter.ToXml can emit it, and exposed as a DataMember.
 * ModelViewFactory fills these models by column name, while ToXml names each XML attribute after
 * the property. So a property such as EventId is read from column "ID" but written as EventId.
 */
using System;
using System.Runtime.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Specifies the entity type that is being modeled.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EntityTypeAttribute : Attribute
    {
        /// <summary>
        /// Set only through the constructor; ModelEntity.GetEntityType returns this value.
        /// </summary>
        public EnityType Type { get; }
        /// <summary>
        /// An optional named argument that stays false unless a class sets IsSignSkipped = true
        /// where it applies the attribute.
        /// </summary>
        public bool IsSignSkipped { get; set; }

        /// <summary>
        /// AttributeUsage restricts the attribute to classes and leaves AllowMultiple false, so a
        /// class carries at most one.
        /// </summary>
        public EntityTypeAttribute(EnityType type)
        {
            this.Type = type;
        }
    }

    [DataContract]
    public class CertActionType : Model
    {
        /// <summary>
        /// The third positional argument is isPrimaryKey, which also switches the parameter
        /// direction to InputOutput.
        /// </summary>
        [Bind("CertActionTypeId", System.Data.SqlDbType.TinyInt, true)]
        [TypeAttribute(true)]
        [DataMember]
        public byte CertActionTypeId { get; set; }

        [Bind("ShortName", System.Data.SqlDbType.NVarChar)]
        [TypeAttribute(true)]
        [DataMember]
        public string ShortName { get; set; }
    }

    /// <summary>
    /// No binding in this class is marked as a key, and none gives a database type.
    /// </summary>
    [DataContract]
    public class CommonMaintenanceLog : Model
    {
        /// <summary>
        /// Name-only bindings leave DbType at the SqlDbType default and the direction at Input;
        /// FillModelData uses only the column name.
        /// </summary>
        [Bind("ID")]
        [TypeAttribute(true)]
        [DataMember]
        public int EventId { get; set; }

        [Bind("CommandType")]
        [TypeAttribute(true)]
        [DataMember]
        public string CommandType { get; set; }

        [Bind("StartTime")]
        [TypeAttribute(true)]
        [DataMember]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// A DBNull end time is skipped by FillModelData, so the property stays null.
        /// </summary>
        [Bind("EndTime")]
        [TypeAttribute(true)]
        [DataMember]
        public DateTime? EndTime { get; set; }

        [Bind("ErrorNumber")]
        [TypeAttribute(true)]
        [DataMember]
        public int? ErrorNumber { get; set; }

        [Bind("ErrorMessage")]
        [TypeAttribute(true)]
        [DataMember]
        public string ErrorMessage { get; set; }
    }

    [DataContract]
    public class DbIndexInfo : Model
    {
        /// <summary>
        /// Every binding in this class passes true for isPrimaryKey, so each property here is bound
        /// as a key with InputOutput direction.
        /// </summary>
        [Bind("DatabaseName", System.Data.SqlDbType.VarChar, true)]
        [TypeAttribute(true)]
        [DataMember]
        public string DatabaseName { get; set; }

        [Bind("SchemaName", System.Data.SqlDbType.VarChar, true)]
        [TypeAttribute(true)]
        [DataMember]
        public string SchemaName { get; set; }

        [Bind("ObjectName", System.Data.SqlDbType.VarChar, true)]
        [TypeAttribute(true)]
        [DataMember]
        public string ObjectName { get; set; }

        [Bind("ObjectType", System.Data.SqlDbType.Char, true)]
        [TypeAttribute(true)]
        [DataMember]
        public string ObjectType { get; set; }

        [Bind("IndexName", System.Data.SqlDbType.VarChar, true)]
        [TypeAttribute(true)]
        [DataMember]
        public string IndexName { get; set; }

        [Bind("IndexType", System.Data.SqlDbType.TinyInt, true)]
        [TypeAttribute(true)]
        [DataMember]
        public byte? IndexType { get; set; }

        [Bind("PartitionNumber", System.Data.SqlDbType.Int, true)]
        [TypeAttribute(true)]
        [DataMember]
        public int? PartitionNumber { get; set; }

        [Bind("PageCount", System.Data.SqlDbType.Int, true)]
        [TypeAttribute(true)]
        [DataMember]
        public int PageCount { get; set; }

        [Bind("AvgFragmentationInPercent", System.Data.SqlDbType.Float, true)]
        [TypeAttribute(true)]
        [DataMember]
        public float AvgFragmentationInPercent { get; set; }
    }

    [DataContract]
    public class DbServerSizes : Model
    {
        /// <summary>
        /// Column names follow the result set rather than the property names; for example, column
        /// "name" fills DbName.
        /// </summary>
        [Bind("name")]
        [TypeAttribute(true)]
        [DataMember]
        public string DbName { get; set; }

        [Bind("db_size")]
        [TypeAttribute(true)]
        [DataMember]
        public string DbSize { get; set; }

        [Bind("status")]
        [TypeAttribute(true)]
        [DataMember]
        public string Status { get; set; }
    }

    [DataContract]
    public class DbSpaceUsed : Model
    {
        [Bind("database_name")]
        [TypeAttribute(true)]
        [DataMember]
        public string DbName { get; set; }

        [Bind("database_size")]
        [TypeAttribute(true)]
        [DataMember]
        public string DbSize { get; set; }

        /// <summary>
        /// This column name contains a space; the row indexer matches the name exactly, so the text
        /// must be kept as written.
        /// </summary>
        [Bind("unallocated space")]
        [TypeAttribute(true)]
        [DataMember]
        public string UnallocatedSpace { get; set; }

        [Bind("reserved")]
        [TypeAttribute(true)]
        [DataMember]
        public string ReservedSpace { get; set; }

        [Bind("data")]
        [TypeAttribute(true)]
        [DataMember]
        public string DataSize { get; set; }

        [Bind("index_size")]
        [TypeAttribute(true)]
        [DataMember]
        public string IndexSize { get; set; }

        [Bind("unused")]
        [TypeAttribute(true)]
        [DataMember]
        public string Unused { get; set; }
    }

    [DataContract]
    public class EntitySign : Model
    {
        /// <summary>
        /// Bound as the key with InputOutput direction, so a value can flow back from the procedure
        /// into EntitySignId.
        /// </summary>
        [Bind("EntitySignId", System.Data.SqlDbType.BigInt, true)]
        [TypeAttribute(true)]
        [DataMember]
        public long EntitySignId { get; set; }

        [Bind("EntityTypeId", System.Data.SqlDbType.TinyInt)]
        [TypeAttribute(true)]
        [DataMember]
        public byte EntityTypeId { get; set; }

        [Bind("EntityId", System.Data.SqlDbType.BigInt)]
        [TypeAttribute(true)]
        [DataMember]
        public long EntityId { get; set; }

        [Bind("CertLinkId", System.Data.SqlDbType.BigInt)]
        [TypeAttribute(true)]
        [DataMember]
        public long? CertLinkId { get; set; }

        /// <summary>
        /// Receives the byte array stored in the row as is; a DBNull signature leaves the property
        /// null.
        /// </summary>
        [Bind("Signature", System.Data.SqlDbType.VarBinary)]
        [TypeAttribute(true)]
        [DataMember]
        public byte[] Signature { get; set; }

        /// <summary>
        /// Non-nullable, so a DBNull cell leaves the property at DateTime.MinValue, the default for
        /// a new instance.
        /// </summary>
        [Bind("LockTime", System.Data.SqlDbType.DateTime)]
        [TypeAttribute(true)]
        [DataMember]
        public DateTime LockTime { get; set; }

        [Bind("SelectedStateId", System.Data.SqlDbType.BigInt)]
        [TypeAttribute(true)]
        [DataMember]
        public long? SelectedStateId { get; set; }
    }

    /// <summary>
    /// Unlike DbIndexInfo, these bindings give only names, so none is a key and all use Input
    /// direction.
    /// </summary>
    [DataContract]
    public class IndexesFragmentation : Model
    {
        [Bind("Id")]
        [TypeAttribute(true)]
        [DataMember]
        public int Id { get; set; }

        [Bind("ActualOn")]
        [TypeAttribute(true)]
        [DataMember]
        public DateTime ActualOn { get; set; }

        [Bind("DatabaseName")]
        [TypeAttribute(true)]
        [DataMember]
        public string DatabaseName { get; set; }

        [Bind("SchemaName")]
        [TypeAttribute(true)]
        [DataMember]
        public string SchemaName { get; set; }

        [Bind("ObjectName")]
        [TypeAttribute(true)]
        [DataMember]
        public string ObjectName { get; set; }

        [Bind("IndexName")]
        [TypeAttribute(true)]
        [DataMember]
        public string IndexName { get; set; }

        [Bind("ObjectType")]
        [TypeAttribute(true)]
        [DataMember]
        public string ObjectType { get; set; }

        [Bind("IndexType")]
        [TypeAttribute(true)]
        [DataMember]
        public string IndexType { get; set; }

        [Bind("PartitionNumber")]
        [TypeAttribute(true)]
        [DataMember]
        public int PartitionNumber { get; set; }

        /// <summary>
        /// The cell's runtime type must be Int64, or SetValue will not accept it into this long
        /// property.
        /// </summary>
        [Bind("PageCount")]
        [TypeAttribute(true)]
        [DataMember]
        public long PageCount { get; set; }

        /// <summary>
        /// SqlDbType.Float is SQL Server's 8-byte float, which matches this double property.
        /// </summary>
        [Bind("AvgFragmentationInPercent", System.Data.SqlDbType.Float)]
        [TypeAttribute(true)]
        [DataMember]
        public double AvgFragmPercent { get; set; }
    }

    [DataContract]
    public class JuridicalPersonType : Model
    {
        [Bind("JuridicalPersonTypeId", System.Data.SqlDbType.TinyInt, true)]
        [TypeAttribute(true)]
        [DataMember]
        public byte JuridicalPersonTypeId { get; set; }

        [Bind("ShortName", System.Data.SqlDbType.NVarChar)]
        [TypeAttribute(true)]
        [DataMember]
        public string ShortName { get; set; }

        [Bind("FullName", System.Data.SqlDbType.NVarChar)]
        [TypeAttribute(true)]
        [DataMember]
        public string FullName { get; set; }
    }

    [DataContract]
    public class KeysDeviceState : Model
    {
        [Bind("KeysDeviceStateId", System.Data.SqlDbType.TinyInt, true)]
        [TypeAttribute(true)]
        [DataMember]
        public byte KeysDeviceStateId { get; set; }

        [Bind("Name", System.Data.SqlDbType.NVarChar)]
        [TypeAttribute(true)]
        [DataMember]
        public string Name { get; set; }
    }
}
