/*
 * Country row with an ID, short and full names, and two- and three-letter codes, mapped to
 * same-named columns through Bind and serialized as a data contract. It is also marked
 * Serializable for runtime serialization.
 */
using System;
using System.Runtime.Serialization;
using SqlConvertor;

namespace ModelLayer;


[Serializable]
[DataContract]
public class Country : Model
{
    private int? _countryID;
    private string _shortName;
    private string _fullName;
    private string _alpha2;
    private string _alpha3;

    /// <summary>
    /// Nullable, so an unset ID stays null rather than reading as zero.
    /// </summary>
    [Bind("CountryID")]
    [Type(true)]
    [DataMember]
    public int? CountryID {
        get { return _countryID; }
        set { _countryID = value; }
    }

    [Bind("ShortName")]
    [Type(true)]
    [DataMember]
    public string ShortName {
        get { return _shortName; }
        set { _shortName = value; }
    }

    [Bind("FullName")]
    [Type(true)]
    [DataMember]
    public string FullName {
        get { return _fullName; }
        set { _fullName = value; }
    }

    [Bind("Alpha2")]
    [Type(true)]
    [DataMember]
    public string Alpha2 {
        get { return _alpha2; }
        set { _alpha2 = value; }
    }

    [Bind("Alpha3")]
    [Type(true)]
    [DataMember]
    public string Alpha3 {
        get { return _alpha3; }
        set { _alpha3 = value; }
    }
}
