/*
 * Holds one card print request as a data-contract model. Each property wraps a private field and
 * is tagged for DataContractSerializer. Dates, creator, completer and device ids sit beside
 * descriptive text such as device type, state and chip serials. No setter validates or links
 * values, so consistency between fields rests with whoever fills them.
 */
using System;
using System.Runtime.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Запросы на печать карт
    /// </summary>
    [DataContract]
    public class CardPrintRequest : Model
    {
        #region fields
        /// <summary>
        /// Model.EntityId finds this property by the name CardPrintRequestId. For example, a value
        /// of 12 gives EntityId 12L, and an unset key gives null.
        /// </summary>
        private int? _cardPrintRequestId;
        [Bind("CardPrintRequestId")] [Type(true)][DataMember]
        /// <summary>
        /// Ключик
        /// </summary>
        public int? CardPrintRequestId
        {
            get{return _cardPrintRequestId;}
            set{_cardPrintRequestId=value;}
        }

        /// <summary>
        /// A plain DateTime, so when it is never set it holds DateTime.MinValue rather than null.
        /// Like Created and Completed, it is tagged with BindDateTime instead of Bind.
        /// </summary>
        private DateTime _toDate;
        [BindDateTime("ToDate")]
        [DatTime(true)]
        [DataMember]
        /// <summary>
        /// Время, не позднее которого требуется изготовить и передать карту заказчику
        /// </summary>
        public DateTime ToDate
        {
            get
            {
                return _toDate;
            }
            set
            {
                _toDate = value;
            }
        }

        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        private bool _highPriority;
        [Bind("HighPriority")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Признак запроса повышенного приоритета
        /// </summary>
        public bool HighPriority
        {
            get
            {
                return _highPriority;
            }
            set
            {
                _highPriority = value;
            }
        }

        /// <summary>
        /// Also a plain DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        private DateTime _created;
        [BindDateTime("Created")]
        [DatTime(true)]
        [DataMember]
        /// <summary>
        /// Время создания заявки
        /// </summary>
        public DateTime Created
        {
            get
            {
                return _created;
            }
            set
            {
                _created = value;
            }
        }

        /// <summary>
        /// This is a non-nullable int, so an unset creator reads as 0.
        /// </summary>
        private int _createdBy;
        [Bind("CreatedBy")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Кем создана
        /// </summary>
        public int CreatedBy
        {
            get
            {
                return _createdBy;
            }
            set
            {
                _createdBy = value;
            }
        }

        /// <summary>
        /// Nullable, so null means the request is neither done nor cancelled. No setter sets
        /// CompletedBy along with this field.
        /// </summary>
        private DateTime? _completed;
        [BindDateTime("Completed")]
        [DatTime(true)]
        [DataMember]
        /// <summary>
        /// Время, когда заявка выполнена или отменена
        /// </summary>
        public DateTime? Completed
        {
            get
            {
                return _completed;
            }
            set
            {
                _completed = value;
            }
        }

        /// <summary>
        /// This is a non-nullable int, unlike Completed, so an open request still reports 0 here.
        /// </summary>
        private int _completedBy;
        [Bind("CompletedBy")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Кем выполнена
        /// </summary>
        public int CompletedBy
        {
            get
            {
                return _completedBy;
            }
            set
            {
                _completedBy = value;
            }
        }

        /// <summary>
        /// Device key as a non-nullable int, so an unset value reads as 0. The type and state names
        /// below are kept as separate strings and are not derived from this key.
        /// </summary>
        private int _keysDeviceId;
        [Bind("KeysDeviceId")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Носитель ключа
        /// </summary>
        public int KeysDeviceId
        {
            get
            {
                return _keysDeviceId;
            }
            set
            {
                _keysDeviceId = value;
            }
        }

        /// <summary>
        /// Free text describing the client, which may be null.
        /// </summary>
        private string _pkiEndEntityDescription;
        [Bind("PkiEndEntityDescription")] [Type(true)][DataMember]
        /// <summary>
        /// Описание клиента
        /// </summary>
        public string PkiEndEntityDescription
        {
            get{return _pkiEndEntityDescription;}
            set{_pkiEndEntityDescription=value;}
        }

        /// <summary>
        /// A name string, not a key; nothing ties it to KeysDeviceId.
        /// </summary>
        private string _keysDeviceTypeName;
        [Bind("KeysDeviceTypeName")] [Type(true)][DataMember]
        /// <summary>
        /// Тип ключа
        /// </summary>
        public string KeysDeviceTypeName
        {
            get{return _keysDeviceTypeName;}
            set{_keysDeviceTypeName=value;}
        }

        private string _keysDeviceStateName;
        [Bind("KeysDeviceStateName")] [Type(true)][DataMember]
        /// <summary>
        /// Состояние ключа
        /// </summary>
        public string KeysDeviceStateName
        {
            get{return _keysDeviceStateName;}
            set{_keysDeviceStateName=value;}
        }

        /// <summary>
        /// Serial numbers are kept as strings, so leading zeros and any characters are preserved as
        /// given, and no length check is done.
        /// </summary>
        private string _primaryChipeSN;
        [Bind("PrimaryChipeSN")] [Type(true)][DataMember]
        /// <summary>
        /// Серийный номер первичного чипа
        /// </summary>
        public string PrimaryChipeSN
        {
            get{return _primaryChipeSN;}
            set{_primaryChipeSN=value;}
        }

        private string _secondaryChipeSN;
        [Bind("SecondaryChipeSN")] [Type(true)][DataMember]
        /// <summary>
        /// серийный номер ключа
        /// </summary>
        public string SecondaryChipeSN
        {
            get{return _secondaryChipeSN;}
            set{_secondaryChipeSN=value;}
        }

        /// <summary>
        /// Nullable; null means no model file version is recorded.
        /// </summary>
        private int? _modelVersion;
        [Bind("ModelVersion")] [Type(true)][DataMember]
        /// <summary>
        /// Версия файла модели
        /// </summary>
        public int? ModelVersion
        {
            get{return _modelVersion;}
            set{_modelVersion=value;}
        }

        /// <summary>
        /// Nullable, unlike ToDate and Created. It is tagged with Bind rather than BindDateTime.
        /// </summary>
        private DateTime? _issueDate;
        [Bind("IssueDate")]
        [DatTime(true)]
        [DataMember]
        /// <summary>
        /// Дата выдачи
        /// </summary>
        public DateTime? IssueDate
        {
            get
            {
                return _issueDate;
            }
            set
            {
                _issueDate = value;
            }
        }

        /// <summary>
        /// Stored as a string with no format check.
        /// </summary>
        private string _serialNumber;
        [Bind("SerialNumber")] [Type(true)][DataMember]
        /// <summary>
        /// Серийный номер
        /// </summary>
        public string SerialNumber
        {
            get{return _serialNumber;}
            set{_serialNumber=value;}
        }

        #endregion
    }
}
