/*
 * Holds one agreement print job as a data-contract model. Each value sits in a private field
 * behind a plain get/set property, tagged with a Bind name and [DataMember] so that
 * DataContractSerializer includes it. No property checks or converts its value.
 */
using System;
using System.Runtime.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Задание формирования печатной формы соглашения
    /// Сразу одна на весь пакет
    /// </summary>
    [DataContract]
    public class AgreementPrintJob : Model
    {
        #region fields
        /// <summary>
        /// Nullable key. Model.EntityId finds this property by the name AgreementPrintJobId and
        /// returns null while it is unset.
        /// </summary>
        private int?	_agreementPrintJobId;
		#region Properties
		[Bind("AgreementPrintJobId")] [Type(true)][DataMember]
		public int?	AgreementPrintJobId{get{return _agreementPrintJobId;}set{_agreementPrintJobId=value;}}
		#endregion
		private int	_agreementId;
		#region Properties
		[Bind("AgreementId")] [Type(true)][DataMember]
		public int	AgreementId{get{return _agreementId;}set{_agreementId=value;}}
		#endregion
		/// <summary>
		/// BeginDate and EndDate are not compared anywhere here, so EndDate may be set earlier than
		/// BeginDate.
		/// </summary>
		private DateTime	_beginDate;
		#region Properties
		[Bind("BeginDate")] [DatTime(true)][DataMember]
		public DateTime	BeginDate{get{return _beginDate;}set{_beginDate=value;}}
		#endregion
		private DateTime	_endDate;
		#region Properties
		[Bind("EndDate")] [DatTime(true)][DataMember]
		public DateTime	EndDate{get{return _endDate;}set{_endDate=value;}}
		#endregion
		/// <summary>
		/// The client description is stored as free text, alongside the AgreementId.
		/// </summary>
		private string	_pkiEndEntityDescription;
		#region Properties
		[Bind("PkiEndEntityDescription")] [Type(true)][DataMember]
		public string	PkiEndEntityDescription{get{return _pkiEndEntityDescription;}set{_pkiEndEntityDescription=value;}}
		#endregion
		private string	_title;
		#region Properties
		[Bind("Title")] [Type(true)][DataMember]
		public string	Title{get{return _title;}set{_title=value;}}
		#endregion
		private string	_author;
		#region Properties
		[Bind("Author")] [Type(true)][DataMember]
		public string	Author{get{return _author;}set{_author=value;}}
		#endregion
        #endregion
    }
}
