/*
 * Base of the model classes, which derives a row key by reflection: EntityId reads the public
 * property named after the runtime type plus "Id".
 */
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Иницилизатор модели
    /// </summary>
    [DataContract]
    public abstract class Model
    {
        private const string pkSuffix = "Id";

        /// <summary>
        ///  Номер строки в гриде
        /// </summary>
        [IgnoreDataMember]
        public int NavigatorIndex { get; set; }

        /// <summary>
        /// Возвращает id сущности по правилу [ModelName]Id / priamry key
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [IgnoreDataMember]
        public virtual long? EntityId
        {
            get
            {
                Type modelType = this.GetType();
                string idProperty = modelType.Name + pkSuffix;
                // GetProperty matches names case-sensitively, and either a missing property or a
                // null value gives null.
                object retVal = modelType.GetProperty(idProperty)?.GetValue(this, null);
                if (retVal == null)
                {
                    return null;
                }
                // For example, a Certificate with CertificateId 7 resolves "CertificateId", reads
                // the boxed int 7 and returns 7L.
                return Convert.ToInt64(retVal);
            }
        }
    }
}
