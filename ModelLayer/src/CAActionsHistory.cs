using System;
using System.Data;
using System.Runtime.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Модель - история действий удостоверяющего центра
    /// </summary>
    [DataContract]
    [EntityType(EnityType.CAActionsHistory, IsSignSkipped = true)]
    public  class CAActionsHistory : ModelEntity
    {
        /// <summary>
        /// Marked as a system field. It is null until the history row has been stored.
        /// </summary>
        [Bind("CAActionsHistoryId", SqlDbType.BigInt, sysField: true)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Ключ строки истории действий
        /// </summary>
        public long? CAActionsHistoryId
        {
            get;
            set;
        }

        /// <summary>
        /// Action type and reason are byte codes whose meaning lives in lookup tables. The model
        /// does not check them.
        /// </summary>
        [Bind("CertActionTypeId", SqlDbType.TinyInt)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Тип действий с сертификатами
        /// </summary>
        public byte CertActionTypeId
        {
            get;
            set;
        }

        [Bind("PkiEndEntityId", System.Data.SqlDbType.BigInt)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Обладатель ключа
        /// </summary>
        public long PkiEndEntityId
        {
            get;
            set;
        }

       

        /// <summary>
        /// Ключ из таблицы CertificateLinks
        /// </summary>
        [Bind("CertLinkId", SqlDbType.BigInt)]
        [Type(true)]
        [DataMember]
        public long? CertLinkId
        {
            // Optional link to a CertLink row. It is null when the action is not tied to a
            // certificate link.
            get;
            set;
        }

        /// <summary>
        /// Ключ пользовательского устройства
        /// </summary>
        [Bind("KeysDeviceId", System.Data.SqlDbType.BigInt)]
        [Type(true)]
        [DataMember]
        public long? KeysDeviceId
        {
            // Optional device key. It is null when the action involves no key device.
            get;
            set;
        }

        /// <summary>
        /// Дата локального запроса
        /// </summary>
        [Bind("Requested", SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        public DateTime Requested
        {
            get;
            set;

        }

        [Bind("CertActionReasonId", System.Data.SqlDbType.TinyInt)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Причина совершения операции
        /// </summary>
        public byte CertActionReasonId
        {
            get;
            set;
        }

        [Bind("ReasonDetails", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Дополнительная информация к причине действия над сертификатами
        /// </summary>
        public string ReasonDetails
        {
            get;
            set;
        }

        [Bind("UserRequest", System.Data.SqlDbType.VarBinary)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Тело запроса
        /// </summary>
        public byte[] UserRequest
        {
            // Raw request body, carried as given. It may be null.
            get;
            set;
        } 

         [Bind("Executed", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Дата исполнения запроса
        /// </summary>
        public DateTime? Executed
        {
            get;
            set;

        }

        [Bind("ActionResult", System.Data.SqlDbType.Int)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Результат выполнения операции
        /// </summary>
        public int? ActionResult
        {
            get;
            set;
        }
   }
}
