using System;
using System.Runtime.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Модель филиала РА
    /// </summary>
    [DataContract]
    public class Bank : ModelPostAddress
    {
       
        /// <summary>
        /// Идентификатор РА
        /// </summary>
        [Bind("RAOfficeId", System.Data.SqlDbType.Int, sysField: true)]
        [Type(true)]
        [DataMember]
        public int? BankId { get; set; }

        /// <summary>
        /// Головное отделение
        /// </summary>
        [Bind("ParentBankId", System.Data.SqlDbType.Int, sysField: true)]
        [Type(true)]
        [DataMember]
        public int? ParentBankId { get; set; }

        /// <summary>
        /// The third Bind argument is passed by position here, so it sets isPrimaryKey; the
        /// properties above pass sysField by name.
        /// </summary>
        [Bind("MFOCode", System.Data.SqlDbType.Int, true)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// код МФО банка
        /// </summary>
        public int MFOCode
        {
            get;
            set;
        }
        /// <summary>
        /// Name, web address and phone are plain strings with no format checking. A null value is
        /// carried through as it is.
        /// </summary>
        [Bind("BankName", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Наименование 
        /// </summary>
        public string BankName
        {
            get;
            set;
        }
        [Bind("Web", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string Web
        {
            get;
            set;
        }

        /// <summary>
        /// Mapped as VarChar, not NVarChar, so characters outside the database code page may not
        /// survive the round trip.
        /// </summary>
        [Bind("Phone", System.Data.SqlDbType.VarChar)]
        [Type(true)]
        [DataMember]
        public string Phone
        {
            get;
            set;
        }

    }
}
