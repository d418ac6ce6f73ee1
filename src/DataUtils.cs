/*
 * Converts between strings and UTF-8 bytes, and reads a URL-encoded key=value form into a
 * Hashtable.
 */
using System;
using System.Collections;
using System.Text;

public static class DataUtils
{
    public static byte[] StringToBytes(string str)
    {
        return Encoding.UTF8.GetBytes(str);
    }

    public static string BytesToString(byte[] bytes)
    {
        return Encoding.UTF8.GetString(bytes);
    }

    /// <summary>
    /// Reads "key=value&amp;key=value" into a table, values unescaped. A part without '=' is skipped.
    /// </summary>
    public static Hashtable HttpGetInfo(string msg)
    {
        Hashtable ht = new Hashtable();
        foreach (string pair in msg.Split('&'))
        {
            int index = pair.IndexOf('=');
            // Splitting is at the first '=', so "k=a=b" gives "a=b". A part that starts with '='
            // is skipped too, so "a=1&=2&b" gives only a=1. A repeated key keeps its last value.
            if (index > 0)
            {
                ht[pair.Substring(0, index)] = Uri.UnescapeDataString(pair.Substring(index + 1));
            }
        }
        return ht;
    }
}
