/*
 * Wraps a LitJson JsonData so that callers can read fields by key with defaults instead of
 * exceptions. SetValue must be called first. Each typed getter returns its default when no value
 * is set, the key is absent or the stored type differs. GetJsonParseValue wraps a nested array in
 * a new JsonParse, so the same getters can be used one level down.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections;

public class JsonParse
{
    private JsonData _value;
    
    #region 实现函数
    public JsonParse()
    {
        
    }

    public string Tostring()
    {
        return _value.ToJson();
    }

    public void SetValue(JsonData data)
    {
        _value = data;
    }

    public JsonData GetValue()
    {
        return _value;
    }

    public bool GetBoolValue(string key)
    {
        // The key is checked through IDictionary before indexing, so a missing key falls through
        // to the default.
        if (_value != null && ((IDictionary)_value).Contains(key) && _value[key].IsBoolean)
        {
            return (bool)_value[key];
        }
        return false;
    }

    public double GetDoubleValue(string key)
    {
        // The type check is strict. A number held as an int fails IsDouble, so this returns 0 for
        // it.
        if (_value != null && ((IDictionary)_value).Contains(key) && _value[key].IsDouble)
        {
            return (double)_value[key];
        }
        return 0;
    }

    public int GetIntValue(string key)
    {
        if (_value != null && ((IDictionary)_value).Contains(key) && _value[key].IsInt)
        {
            return (int)_value[key];

        }
        return 0;
    }

    public long GetLongValue(string key)
    {
        if (_value != null && ((IDictionary)_value).Contains(key) && _value[key].IsLong)
        {
            return (long)_value[key];
        }
        return 0;
    }

    public string GetStringValue(string key)
    {
        if (_value != null && ((IDictionary)_value).Contains(key) && _value[key].IsString)
        {
            return (string)_value[key];
        }
        // The default here is the text "0", not null or empty. Callers cannot tell a missing key
        // from a stored "0".
        return "0";
    }

    public object GetObjectValue(string key)
    {
        if (_value != null && ((IDictionary)_value).Contains(key) && _value[key].IsObject)
        {
            return _value[key];
        }
        return null;
    }

    public void Error(string key)
    {
        Debug.LogError("miss key" + key);
    }

    public JsonParse GetJsonParseValue(string key)
    {
        JsonParse data = null;
        // Only array values are wrapped. An object or scalar under this key gives null, the same
        // as a missing key.
        if (_value != null && ((IDictionary)_value).Contains(key) && _value[key].IsArray)
        {
            data = new JsonParse();
            data.SetValue(_value[key]);
        }
        return data;
    }

    public JsonData GetJsonData(string key)
    {
        // Unlike the getters, this indexes with no null, presence or type check.
        return _value[key];
    }
    #endregion
}
