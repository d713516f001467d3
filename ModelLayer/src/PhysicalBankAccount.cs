/*
 * Holds a personal bank account as a model. Besides the account, person and bank keys, it carries
 * the bank's name and MFO code as its own values. These copies are not read from a Bank, so they
 * can differ from it. No property validates its value.
 */
using System.Runtime.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Модель банковского счета для физических лиц
    /// </summary>
    public class PhysicalBankAccount : Model
    {
        /// <summary>
        /// Nullable account key, bound under the name PhisicalPersonalBankAccountId.
        /// </summary>
        private int? _physicalBnakAccountID;
        [Bind("PhisicalPersonalBankAccountId")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Ключ банковского счета
        /// </summary>
        public int? PhysicalBnakAccountID
        {
            get
            {
                return _physicalBnakAccountID;
            }
            set
            {
                _physicalBnakAccountID = value;
            }
        }
        /// <summary>
        /// The backing field _physicalID serves PhysicalPersonID, and null means no person is set.
        /// </summary>
        private int? _physicalID;
        [Bind("PhisicalPersonalId")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Ключ клиента физлица
        /// </summary>
        public int? PhysicalPersonID
        {
            get
            {
                return _physicalID;
            }
            set
            {
                _physicalID = value;
            }
        }
        /// <summary>
        /// Has the same int? type as Bank.BankId, and nothing checks that such a bank exists.
        /// </summary>
        private int? _bankID;
        [Bind("BankId")]
        [Type(true)]
        [DataMember]
        /// <summary>
        ///Ключ банка в котором открыт расчетный счет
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
        /// Kept as text, so leading zeros survive, and the number is not validated.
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
        /// <summary>
        /// A copied bank name, not updated when the matching Bank's BankName changes.
        /// </summary>
        private string _bankName;
        [Bind("BankName")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Наименование банка расчетного счета
        /// </summary>
        public string BankName
        {
            get
            {
                return _bankName;
            }
            set
            {
                _bankName = value;
            }
        }
        /// <summary>
        /// Nullable here, while Bank.MFOCode is a plain int, so null can mean the code was never
        /// filled. As an int, it cannot keep leading zeros.
        /// </summary>
        private int? _bankMFOCode;
        [Bind("MFOCode")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// МФО код банка
        /// </summary>
        public int? BankMFOCode
        {
            get
            {
                return _bankMFOCode;
            }
            set
            {
                _bankMFOCode = value;
            }
        }
    }
}
