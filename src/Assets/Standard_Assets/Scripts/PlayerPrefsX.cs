/*
 * Stores lists in PlayerPrefs as single strings. Int arrays are comma-joined. SavePos lists hold
 * one record per object joined by ';', each record being seven comma-separated fields read in
 * write order. Floats use invariant culture, so a decimal point can never be taken for a
 * separator.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using Assets.Standard_Assets;

// Arrays in PlayerPrefs as strings: ints "1,2,3"; positions "name,x,y,z,rx,ry,rz;...".
public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key)
    {
        string s = PlayerPrefs.GetString(key);
        // A missing or empty key gives an empty array, which is also what an empty array saved by
        // SetIntArray reads back as.
        if (string.IsNullOrEmpty(s)) return new int[0];
        string[] parts = s.Split(',');
        int[] values = new int[parts.Length];
        // A part that is not an integer makes int.Parse throw FormatException.
        for (int i = 0; i < parts.Length; i++) values[i] = int.Parse(parts[i]);
        return values;
    }

    public static void SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", values));
    }

    public static void SetPosArray(string key, List<SavePos> list)
    {
        List<string> items = new List<string>();
        foreach (SavePos p in list)
        {
            items.Add(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6}",
                p.objectName, p.posX, p.posY, p.posZ, p.rotX, p.rotY, p.rotZ));
        }
        PlayerPrefs.SetString(key, string.Join(";", items.ToArray()));
    }

    public static List<SavePos> GetPosArray(string key)
    {
        List<SavePos> list = new List<SavePos>();
        string s = PlayerPrefs.GetString(key);
        if (string.IsNullOrEmpty(s)) return list;
        foreach (string item in s.Split(';'))
        {
            string[] f = item.Split(',');
            SavePos p = new SavePos();
            // "coin,1.5,2,0,0,90,0" gives objectName coin, posX 1.5, posY 2 and rotY 90.
            p.objectName = f[0];
            p.posX = ToFloat(f[1]);
            p.posY = ToFloat(f[2]);
            p.posZ = ToFloat(f[3]);
            p.rotX = ToFloat(f[4]);
            p.rotY = ToFloat(f[5]);
            p.rotZ = ToFloat(f[6]);
            list.Add(p);
        }
        return list;
    }

    private static float ToFloat(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }
}
