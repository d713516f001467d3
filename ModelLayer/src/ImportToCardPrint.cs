/*
 * Card printing row holding person details, card and device IDs, dates, and a message with an
 * error code. Each private field is exposed through a property that is bound by column name and
 * marked as a data member. Text properties such as SexText, BloodGroup and Nationlity sit beside
 * their numeric IDs, and each is bound to its own column. Date properties carry DatTime(true)
 * instead of Type(true). Value-typed fields read as 0, false or DateTime.MinValue when the row
 * does not supply them.
 */
using System;
using System.Runtime.Serialization;
using SqlConvertor;

namespace ModelLayer;


/// <summary>
/// Row imported for card printing.
/// </summary>
[DataContract()]
public class ImportToCardPrint : Model
{
    /// <summary>
    /// Backs CardPrintJobId, so the field name differs from both the property name and the column
    /// name.
    /// </summary>
    private int _cardPrintJob;
    private int _modelVersion;
    private string _serialNumber;
    private string _firstName;
    private string _lastName;
    private string _middleName;
    private long _registryNumber;
    private int _sex;
    private string _sexText;
    private int _bloodGroupId;
    private string _bloodGroup;
    private int _nationalityId;
    /// <summary>
    /// Backs the Nationlity property, whose Bind column name is spelled Nationality.
    /// </summary>
    private string _nationlity;
    private string _inn;
    private DateTime _dateOfBirthday;
    private DateTime? _issueDate;
    private DateTime _printToDate;
    private bool _priority;
    /// <summary>
    /// A nullable DateTime, not a numeric state, so it holds null when unset.
    /// </summary>
    private DateTime? _cardPrintState;
    private int _physicalPersonId;
    /// <summary>
    /// Three-valued: true, false, or null when the row leaves it unset.
    /// </summary>
    private bool? _printBloodGroup;
    private int _pkiEndEntityId;
    private int _keysDeviceId;
    private string _message;
    private int _errorCode;
    /// <summary>
    /// Message and ErrorCode are plain fields here, and nothing in this class sets or checks them.
    /// </summary>
    [Bind("Message")]
    [Type(true)]
    [DataMember]
    public string Message
    {
        get { return _message; }
        set { _message = value; }
    }

    [Bind("CardPrintJobId")]
    [Type(true)]
    [DataMember]
    public int CardPrintJobId
    {
        get { return _cardPrintJob; }
        set { _cardPrintJob = value; }
    }

    [Bind("ModelVersion")]
    [Type(true)]
    [DataMember]
    public int ModelVersion
    {
        get { return _modelVersion; }
        set { _modelVersion = value; }
    }

    [Bind("SerialNumber")]
    [Type(true)]
    [DataMember]
    public string SerialNumber
    {
        get { return _serialNumber; }
        set { _serialNumber = value; }
    }

    [Bind("FirstName")]
    [Type(true)]
    [DataMember]
    public string FirstName
    {
        get { return _firstName; }
        set { _firstName = value; }
    }

    [Bind("LastName")]
    [Type(true)]
    [DataMember]
    public string LastName
    {
        get { return _lastName; }
        set { _lastName = value; }
    }

    [Bind("MiddleName")]
    [Type(true)]
    [DataMember]
    public string MiddleName
    {
        get { return _middleName; }
        set { _middleName = value; }
    }

    [Bind("RegistryNumber")]
    [Type(true)]
    [DataMember]
    public long RegistryNumber
    {
        // A long, so it can hold values beyond the int range, while the ID properties further down
        // are int.
        get { return _registryNumber; }
        set { _registryNumber = value; }
    }

    [Bind("Sex")]
    [Type(true)]
    [DataMember]
    public int Sex
    {
        get { return _sex; }
        set { _sex = value; }
    }

    [Bind("SexText")]
    [Type(true)]
    [DataMember]
    public string SexText
    {
        get { return _sexText; }
        set { _sexText = value; }
    }

    [Bind("BloodGroupId")]
    [Type(true)]
    [DataMember]
    public int BloodGroupId
    {
        get { return _bloodGroupId; }
        set { _bloodGroupId = value; }
    }

    [Bind("BloodGroup")]
    [Type(true)]
    [DataMember]
    public string BloodGroup
    {
        get { return _bloodGroup; }
        set { _bloodGroup = value; }
    }

    [Bind("NationalityId")]
    [Type(true)]
    [DataMember]
    public int NationalityId
    {
        get { return _nationalityId; }
        set { _nationalityId = value; }
    }

    [Bind("Nationality")]
    [Type(true)]
    [DataMember]
    public string Nationlity
    {
        get { return _nationlity; }
        set { _nationlity = value; }
    }

    [Bind("INN")]
    [Type(true)]
    [DataMember]
    public string INN
    {
        get { return _inn; }
        set { _inn = value; }
    }

    /// <summary>
    /// Non-nullable, so a missing value reads as DateTime.MinValue, while IssueDate below is
    /// nullable and stays null.
    /// </summary>
    [Bind("DateOfBirthday")]
    [DatTime(true)]
    [DataMember]
    public DateTime DateOfBirthday
    {
        get { return _dateOfBirthday; }
        set { _dateOfBirthday = value; }
    }

    [Bind("IssueDate")]
    [DatTime(true)]
    [DataMember]
    public DateTime? IssueDate
    {
        get { return _issueDate; }
        set { _issueDate = value; }
    }
    /// <summary>
    /// A plain bool, so a row with no value reads as false.
    /// </summary>
    [Bind("Priority")]
    [Type(true)]
    [DataMember]
    public bool Priority
    {
        get { return _priority; }
        set { _priority = value; }
    }
    [Bind("CardPrintState")]
    [DatTime(true)]
    [DataMember]
    public DateTime? CardPrintState
    {
        get { return _cardPrintState; }
        set { _cardPrintState = value; }
    }
    /// <summary>
    /// PhysicalPersonId, PkiEndEntityId and KeysDeviceId are int here, so IDs above 2147483647
    /// cannot be held.
    /// </summary>
    [Bind("PhysicalPersonId")]
    [Type(true)]
    [DataMember]
    public int PhysicalPersonId
    {
        get { return _physicalPersonId; }
        set { _physicalPersonId = value; }
    }
    [Bind("PrintBloodGroup")]
    [Type(true)]
    [DataMember]
    public bool? PrintBloodGroup
    {
        get { return _printBloodGroup; }
        set { _printBloodGroup = value; }
    }

    [Bind("PkiEndEntityId")]
    [Type(true)]
    [DataMember]
    public int PkiEndEntityId
    {
        get { return _pkiEndEntityId; }
        set { _pkiEndEntityId = value; }
    }

    [Bind("KeysDeviceId")]
    [Type(true)]
    [DataMember]
    public int KeysDeviceId
    {
        get { return _keysDeviceId; }
        set { _keysDeviceId = value; }
    }

    /// <summary>
    /// Non-nullable, unlike IssueDate and CardPrintState.
    /// </summary>
    [Bind("PrintToDate")]
    [DatTime(true)]
    [DataMember]
    public DateTime PrintToDate
    {
        get { return _printToDate; }
        set { _printToDate = value; }
    }

    [Bind("ErrorCode")]
    [Type(true)]
    [DataMember]
    public int ErrorCode
    {
        get { return _errorCode; }
        set { _errorCode = value; }
    }
}
