/*
 * Carries one row of certificate action history. Each bound property is read from the named column
 * with the given SQL type and serialized as a data member. Three read-only properties are kept out
 * of serialization and turn raw values into display text. They read only fields of the same object
 * and, for the action result, the static ActionStatus.Formatter, so their output follows whatever
 * formatter is set at the moment they are read.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;
using ModelLayer.Format;

namespace ModelLayer
{
    [DataContract]
    [EntityType(EnityType.CAActionsHistory)]
    public class CAActionsHistoryView : ModelView<long>
    {
        [DataMember]
        [Bind("CertActionTypeName", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        public string CertActionTypeName { get; set; }

        [DataMember]
        [Bind("CertActionReasonName", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        public string CertActionReasonName { get; set; }

        [DataMember]
        [Bind("PkiEndEntityName", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        public string PkiEndEntityName { get; set; }

        [DataMember]
        [Bind("RegistryNum", System.Data.SqlDbType.Binary)]
        [Type(true)]
        public byte[] RegistryNum { get; set; }

        [DataMember]
        [Bind("CertSerialNum", System.Data.SqlDbType.VarBinary)]
        [Type(true)]
        public byte[] CertSerialNum { get; set; }

        [DataMember]
        [Bind("ProductRegNumber", System.Data.SqlDbType.VarChar)]
        [Type(true)]
        public string ProductRegNumber { get; set; }

        [DataMember]
        [Bind("Requested", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        public DateTime Requested { get; set; }

        [DataMember]
        [Bind("Executed", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        public DateTime? Executed { get; set; }

        [DataMember]
        [Bind("ActionResult", System.Data.SqlDbType.Int)]
        [Type(true)]
        public int? ActionResult { get; set; }

        [DataMember]
        [Bind("PkiEndEntityId", System.Data.SqlDbType.BigInt)]
        [Type(true)]
        public long PkiEndEntityId { get; set; }

        [DataMember]
        [Bind("CertActionTypeId", System.Data.SqlDbType.TinyInt)]
        [Type(true)]
        public byte CertActionTypeId { get; set; }

        [DataMember]
        [Bind("CertActionReasonId", System.Data.SqlDbType.TinyInt)]
        [Type(true)]
        public byte CertActionReasonId { get; set; }

        /// <summary>
        /// IsSignCert is nullable here, so an absent value reaches IsSignCertString as a third case
        /// and is shown as empty text.
        /// </summary>
        [DataMember]
        [Bind("IsSignCert", System.Data.SqlDbType.Bit)]
        [Type(true)]
        public bool? IsSignCert { get; set; }

        [IgnoreDataMember]
        public string IsSignCertString
        {
            get
            {
                string text;
                // There are three outcomes: null gives an empty string, false gives "Ні" and true
                // gives "Так".
                if (this.IsSignCert != null)
                {
                    if (!this.IsSignCert.GetValueOrDefault())
                    {
                        text = "Ні";
                    }
                    else
                    {
                        text = "Так";
                    }
                }
                else
                {
                    text = "";
                }
                return text;
            }
        }

        [IgnoreDataMember]
        public string CertSerialNumFormatted
        {
            get
            {
                // The type is named in full because inside this class the bare name CertSerialNum
                // resolves to the byte[] property, not to the formatting class. The whole view is
                // passed, so the formatter can read any of its fields.
                return ModelLayer.Format.CertSerialNum.FormatCertSerialNumber(this);
            }
        }

        [IgnoreDataMember]
        public string ActionResultFormatted
        {
            get
            {
                // Traced: a null ActionResult gives "". ActionResult 3 with no formatter set gives
                // "3". With a formatter set, the text comes from FormatActionStatus(3).
                if (!this.ActionResult.HasValue)
                {
                    return "";
                }
                // The formatter is shared static state. When none is set, the number is shown as
                // it is, so reading this property does not depend on a formatter having been
                // assigned.
                if (ActionStatus.Formatter == null)
                {
                    return this.ActionResult.Value.ToString();
                }
                return ActionStatus.Formatter.FormatActionStatus(this.ActionResult.Value);
            }
        }
    }
}
