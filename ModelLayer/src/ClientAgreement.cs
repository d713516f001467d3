using ModelLayer;
using System;
using System.Runtime.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Соглашения клиентов
    /// </summary>
    [DataContract]
    [EntityType(EnityType.ClientAgreement)]
    public class ClientAgreement : ModelEntity
    {
        /// <summary>
        /// Null until the agreement has been saved.
        /// </summary>
        [Bind("ClientAgreementId", System.Data.SqlDbType.BigInt, sysField: true)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Ключ соглашения
        /// </summary>
        public long? ClientAgreementId
        {
            get;
            set;
        }

        [Bind("ClientEntityId", System.Data.SqlDbType.BigInt)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Клиент
        /// </summary>
        public long ClientEntityId
        {
            get;
            set;
        }


        /// <summary>
        /// The client template is required. The template for trusted users below is optional and is
        /// null when there is none.
        /// </summary>
        [Bind("ClientAgrTemplateId", System.Data.SqlDbType.Int)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Шаблон клиентских соглашений (физические и юридические лица)
        /// </summary>
        public int ClientAgrTemplateId
        {
            get;
            set;
        }

        [Bind("PkiEEAgrTemplateId", System.Data.SqlDbType.Int)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Шаблон соглашений для доверенных пользователей (физические и юридические лица)
        /// </summary>
        public int? PkiEEAgrTemplateId
        {
            get;
            set;
        }

        /// <summary>
        /// The property is an int while the column is declared as DateTime. Whoever fills these
        /// values must keep them consistent with the column.
        /// </summary>
        [Bind("BeginDate", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Начало действия соглашения
        /// </summary>
        public int BeginDate
        {
            get;
            set;
        }

        [Bind("EndDate", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Окончание действия соглашения
        /// </summary>
        public int? EndDate
        {
            // Null when the agreement has no fixed end date.
            get;
            set;
        }

        [Bind("Terminated", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Дата расторжения соглашения
        /// </summary>
        public int? Terminated
        {
            get;
            set;
        }
    }
}
