/*
 * Checks the name/value tuple lookup extensions against one shared list. The tests cover
 * case-insensitive first-match lookup and null results for unknown names or a null list. They also
 * cover conversion to ints, enums, nullables, strings and TimeSpans, and the defaults expected
 * when conversion fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xunit;

public class TupleExtensionsTests
{
    /// <summary>
    /// "Port" and "port" differ only by case, so lookups show which pair wins; "Bad" and "Null"
    /// hold values expected not to convert.
    /// </summary>
    private static readonly List<(string name, object value)> Pares = new()
    {
        ("Port", "42"), ("port", "7"), ("Day", "Friday"), ("DayNumber", 5), ("Number", 42),
        ("Bad", "abc"), ("Null", DBNull.Value), ("Wait", "01:30:00"), ("Span", TimeSpan.FromMinutes(90)),
        ("Long", "1.02:00:00"),
    };

    [Fact]
    public void GetValue_FirstPairWhoseNameMatchesIgnoringCaseWins() =>
        Assert.Equal("42", Pares.GetValue("PORT"));

    [Fact]
    public void GetValue_UnknownNameOrNullListGivesNull()
    {
        Assert.Null(Pares.GetValue("Missing"));
        // A null list gives null even for a blank name, which throws when looked up on a real
        // list.
        Assert.Null(((List<(string name, object value)>)null!).GetValue(" "));
    }

    [Fact]
    public void GetValue_BlankNameThrows() =>
        Assert.Equal("name", Assert.Throws<ArgumentException>(() => Pares.GetValue(" ")).ParamName);

    [Fact]
    public void GetValueT_ConvertsText() => Assert.Equal(42, Pares.GetValue<int>("Port"));

    [Theory]
    [InlineData("Day")]
    [InlineData("DayNumber")]
    public void GetValueT_EnumByNameOrNumber(string name) =>
        Assert.Equal(DayOfWeek.Friday, Pares.GetValue<DayOfWeek>(name));

    [Fact]
    public void GetValueT_NullableAndDefaults()
    {
        Assert.Equal(42, Pares.GetValue<int?>("Port"));
        Assert.Null(Pares.GetValue<int?>("Missing"));
        // Unconvertible text gives null for int? but 0 for int, and DBNull also gives 0.
        Assert.Null(Pares.GetValue<int?>("Bad"));
        Assert.Equal(0, Pares.GetValue<int>("Bad"));
        Assert.Equal(0, Pares.GetValue<int>("Null"));
    }

    [Fact]
    public void GetValueT_NumberAsString() => Assert.Equal("42", Pares.GetValue<string>("Number"));

    [Fact]
    public void GetValueT_TimeSpanFromTextOrValue()
    {
        // Sets the invariant culture so the time text below is parsed under fixed format rules.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var expected = new TimeSpan(1, 30, 0);
        Assert.Equal(expected, Pares.GetValue<TimeSpan>("Wait"));
        Assert.Equal(expected, Pares.GetValue<TimeSpan>("Span"));
        Assert.Equal(expected, Pares.GetValue<TimeSpan?>("Wait"));
        Assert.Equal(TimeSpan.Zero, Pares.GetValue<TimeSpan>("Bad"));
        // "1.02:00:00" reads as days.hours:minutes:seconds, so 1 day plus 2 hours gives 26 hours.
        Assert.Equal(TimeSpan.FromHours(26), Pares.GetValue<TimeSpan>("Long"));
    }

    [Fact]
    public void GetValueAsString_TextOrEmpty()
    {
        Assert.Equal("42", Pares.GetValueAsString("Number"));
        Assert.Equal("", Pares.GetValueAsString("Missing"));
    }
}
