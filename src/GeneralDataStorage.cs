/*
 * Persists values in PlayerPrefs, including whole objects. SaveListData serializes an object with
 * BinaryFormatter and stores its bytes under a key as comma-separated decimal numbers, and
 * LoadListData turns that text back into the object. The remaining methods pass straight through
 * to PlayerPrefs.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class GeneralDataStorage
{
    private BinaryFormatter binaryFormatter = new BinaryFormatter();
    private StringBuilder tmpStrBuilder = new StringBuilder();

    /// <summary>
    /// Returns a new T when the key is missing or empty. Otherwise each number is parsed to a byte
    /// (for example "0,1,255" gives bytes 0, 1 and 255), and the bytes are deserialized and cast to
    /// T, which throws if the stored object is not a T.
    /// </summary>
    public T LoadListData<T>(string key) where T : new()
    {
        string tmpStr = GetString(key);
        if (!string.IsNullOrEmpty(tmpStr))
        {
            List<Byte> tmpByteList = new List<Byte>();
            string[] tmpStrs = tmpStr.Split(',');
            for (int i = 0; i < tmpStrs.Length; i++)
            {
                tmpByteList.Add(Convert.ToByte(int.Parse(tmpStrs[i])));
            }

            MemoryStream tmpStream = new MemoryStream(tmpByteList.ToArray());
            tmpStream.Seek(0, SeekOrigin.Begin);

            return (T)binaryFormatter.Deserialize(tmpStream);
        }
        else
            return new T();
    }

    public void SaveListData(object obj, string key)
    {
        MemoryStream tmpStream = new MemoryStream();

        binaryFormatter.Serialize(tmpStream, obj);

        // The builder is shared across calls, so it is emptied first. A comma follows every byte
        // except the last, so bytes 0, 1 and 255 are written as "0,1,255".
        tmpStrBuilder.Remove(0, tmpStrBuilder.Length);
        byte[] tmpBytes = tmpStream.ToArray();
        for (int i = 0; i < tmpBytes.Length; i++)
        {
            tmpStrBuilder.Append(tmpBytes[i]);
            if (tmpBytes.Length - 1 > i)
                tmpStrBuilder.Append(',');
        }

        tmpStream.Close();

        SetString(key, tmpStrBuilder.ToString());
    }

    public void SetString(string name, string value)
    {
        PlayerPrefs.SetString(name, value);
    }

    public string GetString(string name)
    {
        return PlayerPrefs.GetString(name);
    }

    public string GetString(string name, string value)
    {
        return PlayerPrefs.GetString(name, value);
    }



    public void SetInt(string name, int value)
    {
        PlayerPrefs.SetInt(name, value);
    }

    public int GetInt(string name)
    {
        return PlayerPrefs.GetInt(name);
    }

    public int GetInt(string name, int value)
    {
        return PlayerPrefs.GetInt(name, value);
    }

    

    public void SetFloat(string name, float value)
    {
        PlayerPrefs.SetFloat(name, value);
    }

    public float GetFloat(string name)
    {
        return PlayerPrefs.GetFloat(name);
    }

    public float GetFloat(string name, float value)
    {
        return PlayerPrefs.GetFloat(name, value);
    }

    // deletes a key
    public void DeleteKey(string name)
    {
        PlayerPrefs.DeleteKey(name);
    }
}
