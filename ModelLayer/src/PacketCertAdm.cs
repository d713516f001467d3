/*
 * Declares three payment models: PayEssentialElements, PersonalBankAccount and PaymentDevice. Each
 * derives from Model and has no EntityType tag. Every property wraps a private backing field with
 * a plain get and set. Every one carries Bind with only a name and no SqlDbType, together with
 * Nullable(NullValue.DataBaseValue) and DataMember.
 */
using System;
using SqlConvertor;

namespace ModelLayer
{
    [System.Runtime.Serialization.DataContract]
    public class PayEssentialElements : Model
    {
        /// <summary>
        /// This is a plain int, so an unset instance reads 0.
        /// </summary>
        private int _agreementId;

        [Bind("AgreementId")]
        [Nullable(NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        public int AgreementId
        {
            get
            {
                return _agreementId;
            }
            set
            {
                _agreementId = value;
            }
        }

        private long _registryNumber;

        /// <summary>
        /// The Bind name RegistryNum differs from the property name RegistryNumber. Here it is a
        /// long, while PkiEndEntityView binds RegistryNum as a byte[] of SqlDbType.Binary.
        /// </summary>
        [Bind("RegistryNum")]
        [Nullable(NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        public long RegistryNumber
        {
            get
            {
                return _registryNumber;
            }
            set
            {
                _registryNumber = value;
            }
        }
    }

    [System.Runtime.Serialization.DataContract]
    public class PersonalBankAccount : Model
    {
        /// <summary>
        /// This is int? so an account object can exist without an id. PersonId and BankId below are
        /// plain ints that read 0 until set.
        /// </summary>
        private int? personalBankAccountId;

        [Bind("PersonalBankAccountId")]
        [Nullable(NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        public int? PersonalBankAccountId
        {
            set { personalBankAccountId = value; }
            get { return personalBankAccountId; }
        }

        private int personId;

        [Bind("PersonId")]
        [Nullable(NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        public int PersonId
        {
            set { personId = value; }
            get { return personId; }
        }

        private int bankId;

        [Bind("BankId")]
        [Nullable(NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        public int BankId
        {
            set { bankId = value; }
            get { return bankId; }
        }

        private string accountNumber;

        [Bind("AccountNumber")]
        [Nullable(NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        public string AccountNumber
        {
            set { accountNumber = value; }
            get { return accountNumber; }
        }

        /// <summary>
        /// A single int, not a collection, defaulting to 0.
        /// </summary>
        private int currencies;

        [Bind("Currencies")]
        [Nullable(NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        public int Currencies
        {
            set { currencies = value; }
            get { return currencies; }
        }

        /// <summary>
        /// A plain bool, so an unset instance reads false.
        /// </summary>
        private bool isOwnerJuridical;

        [Bind("IsOwnerJuridical")]
        [Nullable(NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        public bool IsOwnerJuridical
        {
            set { isOwnerJuridical = value; }
            get { return isOwnerJuridical; }
        }
    }

    [System.Runtime.Serialization.DataContract]
    public class PaymentDevice : Model
    {
        private int? _paymentDeviceId;

        [Bind("PaymentDeviceId")]
        [Nullable(NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        public int? PaymentDeviceId
        {
            set { _paymentDeviceId = value; }
            get { return _paymentDeviceId; }
        }

        /// <summary>
        /// The property is PersonBankAccountId but it binds the name PersonalBankAccountId, the
        /// same name PersonalBankAccount uses for its own id. It is a plain int here against int?
        /// there, so copying from there to here must handle null.
        /// </summary>
        private int personBankAccountId;

        [Bind("PersonalBankAccountId")]
        [Nullable(NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        public int PersonBankAccountId
        {
            set { personBankAccountId = value; }
            get { return personBankAccountId; }
        }

        /// <summary>
        /// A string, while PersonalBankAccount keeps its bank as the int BankId.
        /// </summary>
        private string _bankNumber;

        [Bind("BankNumber")]
        [Nullable(NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        public string BankNumber
        {
            set { _bankNumber = value; }
            get { return _bankNumber; }
        }

        /// <summary>
        /// A plain int that reads 0 until assigned.
        /// </summary>
        private int _keysDeviceId;

        [Bind("KeysDeviceId")]
        [Nullable(NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        public int KeysDeviceId
        {
            set { _keysDeviceId = value; }
            get { return _keysDeviceId; }
        }
    }
}
