using System;
using System.Runtime.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Типы ключевых носителей
    /// </summary>
    [DataContract]
    public class ChipType : Model
    {
        #region fields
        /// <summary>
        /// Nullable key, null until the row has been saved.
        /// </summary>
        private int? _chipeTypeId;
        [Bind("ChipeTypeId")] [Type(true)][DataMember]
        /// <summary>
        /// Ключ строки
        /// </summary>
        public int? ChipeTypeId
        {
            get{return _chipeTypeId;}
            set{_chipeTypeId=value;}
        }
        /// <summary>
        /// Maximum length of the serial number. Nothing in this
        /// class enforces it.
        /// </summary>
        private int _serialLength;
        [Bind("SerialLength")] [Type(true)][DataMember]
        /// <summary>
        /// максимальная длина серийного номера
        /// </summary>
        public int SerialLength
        {
            get{return _serialLength;}
            set{_serialLength=value;}
        }
        private string _description;
        [Bind("Description")] [Type(true)][DataMember]
        /// <summary>
        /// Описание 
        /// </summary>
        public string Description
        {
            get{return _description;}
            set{_description=value;}
        }
        /// <summary>
        /// Key of the interface type the chip uses. Only the key is held, not the interface itself.
        /// </summary>
        private int _interfaceId;
        [Bind("InterfaceId")] [Type(true)][DataMember]
        /// <summary>
        /// Ключ используемого типа интерфейса
        /// </summary>
        public int InterfaceId
        {
            get{return _interfaceId;}
            set{_interfaceId=value;}
        }
        /// <summary>
        /// When true, the key device is used as an accelerator.
        /// </summary>
        private bool _pKIAccelerator;
        [Bind("PKIAccelerator")] [Type(true)][DataMember]
        /// <summary>
        /// признак использования ключа как акселератора
        /// </summary>
        public bool PKIAccelerator
        {
            get{return _pKIAccelerator;}
            set{_pKIAccelerator=value;}
        }

        #endregion
    }
}
