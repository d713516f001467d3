/*
 * Holds one blood group entry as a model that both [Serializable] and DataContractSerializer can
 * handle. Each property wraps a private nullable field with no validation.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Обладатель ключа
    /// Модель - группа крови пользователя
    /// </summary>
    [Serializable]
    [DataContract]
    public class BloodGroup : Model
    {
        #region fields
        /// <summary>
        /// Because the key is a byte?, it is limited to 0–255 and may be null.
        /// </summary>
        private byte? _BloodGroupId;
        [Bind("BloodGroupId")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Ключ строки
        /// </summary>
        public byte? BloodGroupID
        {
            get { return _BloodGroupId; }
            set { _BloodGroupId = value; }
        }

        /// <summary>
        /// As a byte?, the number is limited to 0–255 or null, and nothing narrows it further.
        /// </summary>
        private byte? _groupNumber;
        [Bind("GroupNumber")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Номер группы
        /// </summary>
        public byte? GroupNumber
        {
            get { return _groupNumber; }
            set { _groupNumber = value; }
        }

        /// <summary>
        /// As a bool?, this holds true, false or null, and this class gives none of the three a
        /// meaning.
        /// </summary>
        private bool? _rhesusFactor;
        [Bind("RhesusFactor")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Резус-фактор
        /// </summary>
        public bool? RhesusFactor
        {
            get{return _rhesusFactor;}
            set { _rhesusFactor = value; }
        }

        /// <summary>
        /// Free text, which may be null.
        /// </summary>
        private string description;
        [Bind("Description")]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// описание
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        #endregion

    }
}
