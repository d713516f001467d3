/*
 * Holds an organisation's bank account as a data-contract model. It links an organisation key to a
 * bank key and an account number. Each property wraps a private nullable field or a string, with
 * no validation and no check that the keys exist.
 */
using System.Runtime.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Модель банковского счета для организаций
    /// </summary>
    [DataContract]
    public class JuridicalBankAccount : Model
    {
        /// <summary>
        /// Nullable account key, bound under the name JuridicalPersonBankAccountId, while the
        /// property itself is named JuridicalBnakAccountID.
        /// </summary>
        private int? _juridicalBnakAccountID;
        [Bind("JuridicalPersonBankAccountId")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Ключ банковского счета
        /// </summary>
        public int? JuridicalBnakAccountID
        {
            get
            {
                return _juridicalBnakAccountID;
            }
            set
            {
                _juridicalBnakAccountID = value;
            }
        }
        /// <summary>
        /// The backing field _juridicalID serves the property JuridicalPersonID, and null means no
        /// organisation is set.
        /// </summary>
        private int? _juridicalID;
        [Bind("JuridicalPersonId")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Ключ клиента юрлицо
        /// </summary>
        public int? JuridicalPersonID
        {
            get
            {
                return _juridicalID;
            }
            set
            {
                _juridicalID = value;
            }
        }
        /// <summary>
        /// Has the same type as Bank.BankId (int?), so the two keys can be compared directly.
        /// </summary>
        private int? _bankID;
        [Bind("BankId")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Ключ банка в котором открыт расчетный счет
        /// </summary>
        public int? BankId
        {
            get
            {
                return _bankID;
            }
            set
            {
                _bankID = value;
            }
        }
        /// <summary>
        /// Kept as text, so leading zeros and length stay exactly as given.
        /// </summary>
        private string _accountNumber;
        [Bind("AccountNumber")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// номер расчетного счета
        /// </summary>
        public string AccountNumber
        {
            get
            {
                return _accountNumber;
            }
            set
            {
                _accountNumber = value;
            }
        }
    }
}
