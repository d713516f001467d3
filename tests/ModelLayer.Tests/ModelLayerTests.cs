/*
 * Checks model-layer helpers: DateManager's formatting and conversion, XML and data-contract
 * output, building models from DataView rows and from entity types, and display formats for
 * registry numbers, certificate serials and ERDR codes. The assembly attribute turns off parallel
 * runs because the date test changes the process-wide TZ variable, which local-time conversions in
 * other tests would see.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Linq;
using ModelLayer;
using ModelLayer.Format;
using SqlConvertor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DateManagerTests
{
    [Fact]
    public void ToUTCDate_UsesEnUsFormat_ToLocalDate_ConvertsOnlyDateTimes()
    {
        // A UTC time is written unchanged in en-US form: month/day/year with a 12-hour clock and
        // AM/PM.
        Assert.Equal("12/31/2024 1:05:09 PM", DateManager.ToUTCDate(new DateTime(2024, 12, 31, 13, 5, 9, DateTimeKind.Utc)));
        // A local time is written as universal time (Kyiv is three hours ahead in June).
        string tz = Environment.GetEnvironmentVariable("TZ");
        // Setting TZ and clearing TimeZoneInfo's cache makes Kyiv the local zone inside this block
        // on systems that read the zone from TZ.
        Environment.SetEnvironmentVariable("TZ", "Europe/Kyiv");
        TimeZoneInfo.ClearCachedData();
        try
        {
            // In June Kyiv is UTC+3, so 13:00 local becomes 10:00 AM universal.
            Assert.Equal("6/1/2024 10:00:00 AM", DateManager.ToUTCDate(new DateTime(2024, 6, 1, 13, 0, 0, DateTimeKind.Local)));
        }
        finally
        {
            // TZ and the cache are restored so later code sees the machine's own zone.
            Environment.SetEnvironmentVariable("TZ", tz);
            TimeZoneInfo.ClearCachedData();
        }
        var utc = new DateTime(2024, 6, 1, 10, 0, 0, DateTimeKind.Utc);
        // A DateTime goes through ToLocalTime. null and a string, even one that looks like a date,
        // give null.
        Assert.Equal(utc.ToLocalTime(), DateManager.ToLocalDate(utc));
        Assert.Null(DateManager.ToLocalDate(null));
        Assert.Null(DateManager.ToLocalDate("2024-06-01"));
    }
}

public class ConverterTests
{
    [Fact]
    public void ToXml_WritesMarkedPropertiesAsAttributes_DatesInEnUs()
    {
        // Author is left unset and AgreementPrintJobId keeps its default; both come out as empty
        // attributes. The UTC midnight date prints as 12:00:00 AM.
        var job = new AgreementPrintJob { AgreementId = 7, Title = "Договір", BeginDate = new DateTime(2024, 1, 2, 0, 0, 0, DateTimeKind.Utc) };
        var e = XElement.Parse(Converter.ToXml(job));
        Assert.Equal("AgreementPrintJob", e.Name.LocalName);
        Assert.Equal("7", (string)e.Attribute("AgreementId"));
        Assert.Equal("Договір", (string)e.Attribute("Title"));
        Assert.Equal("", (string)e.Attribute("Author"));
        Assert.Equal("", (string)e.Attribute("AgreementPrintJobId"));
        Assert.Equal("1/2/2024 12:00:00 AM", (string)e.Attribute("BeginDate"));
    }

    [Fact]
    public void DataContract_CarriesDates()
    {
        // A round trip through DataContractSerializer must keep Performed unchanged.
        var serializer = new DataContractSerializer(typeof(KeyLifeHistory));
        using var stream = new MemoryStream();
        serializer.WriteObject(stream, new KeyLifeHistory { Performed = new DateTime(2024, 5, 6, 7, 8, 9), Reason = "Втрата" });
        stream.Position = 0;
        var back = (KeyLifeHistory)serializer.ReadObject(stream);
        Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), back.Performed);
    }

    [Fact]
    public void ToXml_OfArray_NamesRootAfterArrayType()
    {
        // For an array the root is named Models, after the element type, with one child per item
        // named after that item's class.
        var e = XElement.Parse(Converter.ToXml(new Model[] { new AgreementPrintJob { Title = "Угода №5" }, new AgreementPrintJob() }));
        Assert.Equal("Models", e.Name.LocalName);
        Assert.Equal(2, System.Linq.Enumerable.Count(e.Elements("AgreementPrintJob")));
        Assert.Equal("Угода №5", (string)System.Linq.Enumerable.First(e.Elements("AgreementPrintJob")).Attribute("Title"));
    }
}

public class FactoryTests
{
    /// <summary>
    /// Builds a one-row DataTable with a name, type and value for each column and returns its
    /// DefaultView, which is what ModelViewFactory reads.
    /// </summary>
    static DataView Table(params (string name, Type type, object value)[] cols)
    {
        var t = new DataTable();
        foreach (var c in cols) t.Columns.Add(c.name, c.type);
        var row = t.NewRow();
        foreach (var c in cols) row[c.name] = c.value;
        t.Rows.Add(row);
        return t.DefaultView;
    }

    [Fact]
    public void Create_BindsColumnsByName_LeavesDbNullAndMissingOptionalAlone()
    {
        // DBNull in JuridicalPersonEGRPOU and InureDate comes back as null. Deleted, which has no
        // column here, stays null.
        var view = Table(("Id", typeof(long), 5L), ("OrganizationShortName", typeof(string), "ТОВ Ромашка"),
            ("OrgNum", typeof(int), 3), ("JuridicalPersonEGRPOU", typeof(string), DBNull.Value),
            ("DecreeNumber", typeof(string), "12/к"), ("DecreeDate", typeof(DateTime), new DateTime(2024, 3, 1)),
            ("InureDate", typeof(DateTime), DBNull.Value), ("OrganizationId", typeof(long), 9L),
            ("Created", typeof(DateTime), new DateTime(2024, 1, 1)), ("Updated", typeof(DateTime), new DateTime(2024, 1, 2)));
        var m = Assert.Single(ModelViewFactory.Create<OrgDecreeView>(view));
        Assert.Equal(5L, m.Id);
        Assert.Equal("ТОВ Ромашка", m.OrganizationShortName);
        Assert.Null(m.JuridicalPersonEGRPOU);
        Assert.Equal(new DateTime(2024, 3, 1), m.DecreeDate);
        Assert.Null(m.InureDate);
        Assert.Null(m.Deleted);
    }

    [Fact]
    public void Create_StampKeepsPersonAndFopFlagApart()
    {
        var view = Table(("StampId", typeof(long), 1L), ("BizPersonId", typeof(long), 7L),
            ("IsFOP", typeof(bool), true), ("StampText", typeof(string), "Печатка"),
            ("Created", typeof(DateTime), new DateTime(2024, 1, 1)), ("Updated", typeof(DateTime), new DateTime(2024, 1, 2)));
        // The untyped overload picks the class from the EnityType and must return a Stamp;
        // BizPersonId and IsFOP land in separate properties.
        var m = Assert.IsType<Stamp>(Assert.Single(ModelViewFactory.Create(view, EnityType.Stamp)));
        Assert.Equal(7L, m.BizPersonId);
        Assert.True(m.IsFOP);
    }

    [Fact]
    public void Create_MissingRequiredColumn_Throws()
    {
        // A view with only Id lacks columns OrgDecreeView needs, so Create throws.
        Assert.ThrowsAny<Exception>(() => ModelViewFactory.Create<OrgDecreeView>(Table(("Id", typeof(long), 1L))));
    }

    [Fact]
    public void EntityFactory_BuildsTheMappedClass()
    {
        Assert.IsType<Operator>(EntityFactory.CreateModelEntity(EnityType.Operator));
        // Enum names and class names need not match: OrgRole builds OrgRoleFilter and
        // CertificateLink builds CertLink.
        Assert.IsType<OrgRoleFilter>(EntityFactory.CreateModelEntity(EnityType.OrgRole));
        Assert.IsType<CertLink>(EntityFactory.CreateModelEntity(EnityType.CertificateLink));
    }

    [Fact]
    public void PropertyHelpers_NameTheMemberAndKeepTheInstance()
    {
        var op = new Operator();
        Assert.Equal("Login", op.PropertyName(o => o.Login));
        // PropertyInfo hands back the very instance it was called on, together with the member.
        var member = op.PropertyInfo(o => o.Login);
        Assert.Same(op, member.Instance);
        Assert.Equal("Login", member.Member.Name);
        // A lambda whose body is a cast to object instead of a plain member access is rejected
        // with InvalidCastException.
        Assert.Throws<InvalidCastException>(() => op.PropertyInfo(o => (object)o.Supervisor));
    }
}

public class FormatTests
{
    [Theory]
    [InlineData(new byte[] { 0, 0, 0, 0, 0, 0xBC, 0x61, 0x4E }, "0000 0000 1234 5678")]
    [InlineData(new byte[] { 0, 0, 0, 0, 0, 0, 0, 1 }, "0000 0000 0000 0001")]
    [InlineData(new byte[] { 1, 2 }, "")]
    [InlineData(null, "")]
    public void RegNumber_FromBytes(byte[] bytes, string expected)
    {
        // The eight bytes are read big-endian: 0x00BC614E is 12345678, padded to sixteen digits
        // and grouped by four. The two-byte array and null both give an empty string.
        Assert.Equal(expected, RegNumber.FormatRegistryNumber(bytes));
    }

    [Fact]
    public void RegNumber_FromString_GroupsByFour()
    {
        // A string is grouped by four from the left, leaving a short last group; null stays null.
        Assert.Equal("1234 5678 9", RegNumber.FormatRegistryNumber("123456789"));
        Assert.Null(RegNumber.FormatRegistryNumber((string)null));
    }

    [Fact]
    public void CertSerialNum_HexUpperCase_EmptyForNull()
    {
        // Each byte becomes two upper-case hex digits and null gives an empty string.
        // HistoryEntry.CertSerialNumFormatted gives the same text.
        Assert.Equal("0AFF", new byte[] { 0x0A, 0xFF }.FormatCertSerialNumber());
        Assert.Equal("", ((byte[])null).FormatCertSerialNumber());
        Assert.Equal("0AFF", new HistoryEntry { CertSerialNum = new byte[] { 0x0A, 0xFF } }.CertSerialNumFormatted);
    }

    [Fact]
    public void ErdrCode_NeedsAllThreeParts()
    {
        // OrgNum is written as is, ProvinceNum padded to two digits and DistrictNum to three, so
        // 1, 2, 3 give 1.02.003. Without DistrictNum the code is empty.
        Assert.Equal("1.02.003", new OrgUnitView { OrgNum = 1, ProvinceNum = 2, DistrictNum = 3 }.FormatErdrCode());
        Assert.Equal("", new OrgUnitView { OrgNum = 1, ProvinceNum = 2 }.FormatErdrCode());
    }

    [Fact]
    public void CertLink_NullAndEmptySerialAreEqualAndHashAlike()
    {
        // A null serial and an empty one compare equal and hash alike, while a non-empty serial
        // changes the hash.
        var a = new CertLink { CertLinkId = 1, CertSerialNum = null };
        var b = new CertLink { CertLinkId = 1, CertSerialNum = new byte[0] };
        Assert.Equal(a, b);
        Assert.Equal(a.GetHashCode(), b.GetHashCode());
        Assert.NotEqual(a.GetHashCode(), new CertLink { CertLinkId = 1, CertSerialNum = new byte[] { 1 } }.GetHashCode());
    }
}
