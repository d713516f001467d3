/*
 * Holds a certificate row as four plain properties with no serialization attributes. Because
 * CertificateId matches Model.EntityId's name rule, EntityId returns that key widened to long, or
 * null when it is unset.
 */
namespace ModelLayer
{
    /// <summary>
    /// Моделирует таблицу - сертификаты оправителя и назначения
    /// </summary>
    public class Certificate : Model
    {
        private int? _certificateId;
        public int? CertificateId
        {
            get { return _certificateId; }
            set { _certificateId = value; }
        }
        private int? _keyDeviceId;
        public int? KeyDeviceId
        {
            get { return _keyDeviceId; }
            set { _keyDeviceId = value; }
        }
        private string _cn;
        public string CN
        {
            get { return _cn; }
            set { _cn = value; }
        }
        /// <summary>
        /// The body is kept as a string, and no format is checked.
        /// </summary>
        private string _certificate;
        public string CertificateBody
        {
            get { return _certificate; }
            set { _certificate = value; }
        }
    }
}
