/*
 * Checks JsonParse's typed getters on LitJson data: each kind read by its own getter, and the
 * defaults a missing key or a mismatched kind must give.
 */
using LitJson;
using Xunit;

public class JsonParseTests
{
    /// <summary>
    /// Parses the text with JsonMapper and hands the result to SetValue, as the example's json mode
    /// does.
    /// </summary>
    static JsonParse Parse(string json)
    {
        JsonParse parse = new JsonParse();
        parse.SetValue(JsonMapper.ToObject(json));
        return parse;
    }

    [Fact]
    public void TypedGettersReadEachKind()
    {
        JsonParse p = Parse("{\"b\":true,\"i\":3,\"l\":12345678901,\"d\":0.5,\"s\":\"ab\",\"o\":{\"g\":9},\"a\":[1,2]}");
        Assert.True(p.GetBoolValue("b"));
        Assert.Equal(3, p.GetIntValue("i"));
        Assert.Equal(12345678901L, p.GetLongValue("l"));
        Assert.Equal(0.5, p.GetDoubleValue("d"));
        Assert.Equal("ab", p.GetStringValue("s"));
        Assert.Equal("{\"g\":9}", ((JsonData)p.GetObjectValue("o")).ToJson());
        Assert.Equal("[1,2]", p.GetJsonParseValue("a").Tostring());
    }

    [Fact]
    public void MissingKeyOrOtherKindGivesDefaults()
    {
        JsonParse p = Parse("{\"i\":3,\"o\":{\"g\":9}}");
        Assert.False(p.GetBoolValue("nope"));
        Assert.Equal(0, p.GetIntValue("nope"));
        // An int value read as long is expected to give 0, not a widened 3.
        Assert.Equal(0L, p.GetLongValue("i"));
        Assert.Equal(0, p.GetDoubleValue("i"));
        // A missing string key is expected to give "0", not null or empty.
        Assert.Equal("0", p.GetStringValue("nope"));
        Assert.Null(p.GetObjectValue("i"));
        Assert.Null(p.GetJsonParseValue("o"));
    }
}
