/*
 * Declares the models for officials, operators and operator role assignments. Each stored property
 * pairs a SqlConvertor Bind attribute, which gives a name and usually a SqlDbType, with a
 * DataMember mark, so one object can be both bound and sent through WCF data-contract
 * serialization. OfficialPerson and Operator derive from ModelEntity and carry an EntityType tag.
 * OperatorRole derives from Model and has no tag. OperatorRoleDetail has neither Bind nor
 * DataMember and uses only the [Serializable] marking.
 */
using System;
using System.Data;
using SqlConvertor;

namespace ModelLayer
{
	/// <summary>
	/// Офицер
	/// </summary>
	[EntityType(EnityType.OfficialPerson)]
	[System.Runtime.Serialization.DataContract]
    public class OfficialPerson : ModelEntity
	{
        /// <summary>
        /// In this file only OfficialPersonId, OperatorId and the two OperatorRole keys pass true
        /// as the third Bind argument. It is long? while PhysicalPersonId is a plain long, so an
        /// instance can leave its own id null but always holds a person id, which is 0 when unset.
        /// </summary>
        [Bind("OfficialPersonId", SqlDbType.BigInt, true), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? OfficialPersonId { get; set; }

        /// <summary>
        /// ФЛ офицера
        /// </summary>
        [Bind("PhysicalPersonId", SqlDbType.BigInt)]
        [System.Runtime.Serialization.DataMember]
        public long PhysicalPersonId { get; set; }

        /// <summary>
        /// Подразделение, в котором имеет роль
        /// </summary>
        [Bind("OrgUnitId", SqlDbType.BigInt), Nullable]
        [System.Runtime.Serialization.DataMember]
        public long? OrgUnitId { get; set; }

        /// <summary>
        /// Должность офицера
        /// </summary>
        [Bind("OrgPositionId", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long OrgPositionId { get; set; }

        /// <summary>
        /// Роль офицера
        /// </summary>
        [Bind("OfficialRoleId", SqlDbType.Int)]
        [System.Runtime.Serialization.DataMember]
        public int OfficialRoleId { get; set; }

        /// <summary>
        /// Email офицера
        /// </summary>
        [Bind("Email", SqlDbType.VarChar), Nullable]
        [System.Runtime.Serialization.DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Телефон работы
        /// </summary>
        [Bind("WorkPhone", SqlDbType.VarChar), Nullable]
        [System.Runtime.Serialization.DataMember]
        public string WorkPhone { get; set; }

        /// <summary>
        /// This is bound as NVarChar, a Unicode SQL type, while Email and WorkPhone above use
        /// VarChar.
        /// </summary>
        [Bind("OfficialIDCardNumber", SqlDbType.NVarChar), Nullable]
        [System.Runtime.Serialization.DataMember]
        public string OfficialIDCardNumber { get; set; }

        /// <summary>
        /// Raw bytes bound as VarBinary; the array is null when nothing has been assigned.
        /// </summary>
        [Bind("OfficialIDCardScan", System.Data.SqlDbType.VarBinary), Nullable]
        [System.Runtime.Serialization.DataMember]
        public byte[] OfficialIDCardScan { get; set; }

        /// <summary>
        /// A Bit column with no Nullable mark, mapped to a plain bool, so every instance carries
        /// true or false and defaults to false.
        /// </summary>
        [Bind("IsRoleBoosted", System.Data.SqlDbType.Bit)]
        [System.Runtime.Serialization.DataMember]
        public bool IsRoleBoosted { get; set; }
    }

    /// <summary>
    /// Оператор
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    [EntityType(EnityType.Operator)]
	public class Operator : ModelEntity
	{
        /// <summary>
        /// This follows the same shape as OfficialPersonId: a long? id with the true flag in Bind.
        /// </summary>
        [Bind("OperatorId", SqlDbType.BigInt, true), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? OperatorId { get; set;}

        /// <summary>
        /// Логин оператора
        /// </summary>
        [Bind("Login", SqlDbType.VarChar)]
        [System.Runtime.Serialization.DataMember]
        public string Login { get; set; }

        /// <summary>
        /// ФЛ оператора
        /// </summary>
        [Bind("PhysicalPersonId", SqlDbType.BigInt)]
        [System.Runtime.Serialization.DataMember]
        public long PhysicalPersonId { get; set; }

        /// <summary>
        /// Email оператора
        /// </summary>
        [Bind("Email", SqlDbType.VarChar), Nullable]
        [System.Runtime.Serialization.DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Прямой телефон
        /// </summary>
        [Bind("DirectPhone", SqlDbType.VarChar), Nullable]
        [System.Runtime.Serialization.DataMember]
        public string DirectPhone { get; set; }

        /// <summary>
        /// Оператор супервизор
        /// </summary>
        [Bind("Supervisor", SqlDbType.Bit)]
        [System.Runtime.Serialization.DataMember]
        public bool Supervisor { get; set; }

        /// <summary>
        /// Включена ли учетка
        /// </summary>
        [Bind("IsLogonEnabled", SqlDbType.Bit)]
        [System.Runtime.Serialization.DataMember]
        public bool IsLogonEnabled { get; set; }

        /// <summary>
        /// Регистрационный офис оператора
        /// </summary>
        [Bind("RAOfficeId", SqlDbType.Int)]
        [System.Runtime.Serialization.DataMember]
        public int RAOfficeId { get; set; }

        /// <summary>
        /// Сертификат новой связи
        /// </summary>
        [Bind("CertLinkId", SqlDbType.BigInt), Nullable]
        [System.Runtime.Serialization.DataMember]
        public long? CertLinkId { get; set; }

        /// <summary>
        /// The column is marked Nullable, but the property is a plain long, so the object cannot
        /// hold null here. An unset instance reads 0.
        /// </summary>
        [Bind("GrantedRoles", System.Data.SqlDbType.BigInt), Nullable]
        [System.Runtime.Serialization.DataMember]
        public long GrantedRoles { get; set; }

        /// <summary>
        /// This has the same shape as GrantedRoles: a Nullable-marked BigInt held in a non-nullable
        /// long.
        /// </summary>
        [Bind("LocalOnlyRoles", System.Data.SqlDbType.BigInt), Nullable]
        [System.Runtime.Serialization.DataMember]
        public long LocalOnlyRoles { get; set; }

        /// <summary>
        /// This is long?, the same type as CertLinkId above, so either link can be absent on its
        /// own.
        /// </summary>
        [Bind("NextCertLinkId", System.Data.SqlDbType.BigInt), Nullable]
        [System.Runtime.Serialization.DataMember]
        public long? NextCertLinkId { get; set; }

        /// <summary>
        /// A Bit without Nullable, so it defaults to false.
        /// </summary>
        [Bind("Robot", System.Data.SqlDbType.Bit)]
        [System.Runtime.Serialization.DataMember]
        public bool Robot { get; set; }
    }

    /// <summary>
    /// This carries no DataContract, Bind or EntityType attribute, so only [Serializable] applies
    /// to it. It repeats the role id and LocalOnly pair of OperatorRole without the OperatorId.
    /// </summary>
    [Serializable]
    public class OperatorRoleDetail
    {
        /// <summary>
        /// This is a short, the same width as OperatorRole.RoleId, so values copy across without a
        /// cast.
        /// </summary>
        public short OperRoleId { get; set; }

        public bool LocalOnly { get; set; }
    }

    /// <summary>
    /// It derives from Model rather than ModelEntity and has no EntityType tag. Both OperatorId and
    /// RoleId carry the true Bind flag, which makes it the only class in this file with two flagged
    /// properties.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class OperatorRole : Model
    {
        [Bind("OperatorId", SqlDbType.BigInt, true)]
        [System.Runtime.Serialization.DataMember]
        public long OperatorId { get; set; }

        [Bind("RoleId", SqlDbType.SmallInt, true)]
        [System.Runtime.Serialization.DataMember]
        public short RoleId { get; set; }

        /// <summary>
        /// A plain bool with no Nullable mark, so an unset row object reads false.
        /// </summary>
        [Bind("LocalOnly", SqlDbType.Bit)]
        [System.Runtime.Serialization.DataMember]
        public bool LocalOnly { get; set; }
    }
}
