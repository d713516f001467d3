using ModelLayer;
using System;
using System.Data;
using System.Runtime.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Шаблоны соглашений (клиентских и доверенных пользователей), их версий
    /// </summary>
    [DataContract]
    public class AgreementTemplate: ModelEntity
    {
        /// <summary>
        /// Marked as a system field. It stays null for a template that has not been saved.
        /// </summary>
        [Bind("AgreementTemplateId", SqlDbType.Int, sysField: true)]
        [Type(true)]
        [DataMember]
        public int? AgreementTemplateId
        {
            get;
            set;
        }

        /// <summary>
        /// Template kind: 1 is client, 2 is trusted users. The code
        /// does not check the value.
        /// </summary>
        [Bind("ServiceTypeId", SqlDbType.Int)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Тип шаблона (клиентский 1, доверенных пользователей 2)
        /// </summary>
        public int ServiceTypeId
        {
            get;
            set;
        }
        [Bind("Title", SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Краткое описание, для выбора в списке
        /// </summary>
        public string Title
        {
            get;
            set;
        }
        [Bind("Author", SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Автор шаблона
        /// </summary>
        public string Author
        {
            get;
            set;
        }
        /// <summary>
        /// Version and IssueDate are kept apart from the key, so several versions of one template
        /// can exist side by side as separate rows.
        /// </summary>
        [Bind("Version", SqlDbType.Int)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Версия шаблона
        /// </summary>
        public int Version
        {
            get;
            set;
        }
        [Bind("IssueDate", SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Дата разработки шаблона
        /// </summary>
        public DateTime IssueDate
        {
            get;
            set;
        }
        [Bind("IsPkiEEAgreement", SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Соглашения для владельцев сертификатов
        /// </summary>
        public bool IsPkiEEAgreement
        {
            get;
            set;
        }
        /// <summary>
        /// When false, the template body is used as it is when agreements are prepared.
        /// </summary>
        [Bind("IsCustomized", SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Признак может ли редактироваться тело шаблона при подготовке соглашений
        /// </summary>
        public bool IsCustomized
        {
            get;
            set;
        }
        /// <summary>
        /// The extension belongs with Body. Whoever reads the body needs it to know the file
        /// format.
        /// </summary>
        [Bind("FileNameExtension", SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Расширение имени файла шаблона
        /// </summary>
        public string FileNameExtension
        {
            get;
            set;
        }
        /// <summary>
        /// Raw template file. It can be large, and every DataContract transfer of the template
        /// carries it whole.
        /// </summary>
        [Bind("Body", SqlDbType.VarBinary)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Тело шаблона
        /// </summary>
        public byte[] Body
        {
            get;
            set;
        }
        /// <summary>
        /// Free text that only goes to and from its column.
        /// </summary>
        [Bind("Comment", SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string Comment
        {
            get;
            set;
        }

    }
}
