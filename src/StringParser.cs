/*
 * Splits text at each comma; "a,,b" yields three parts, the middle one empty.
 */
using System;
using UnityEngine;

public static class StringParser
{
    public static string[] StringToArray(string str)
    {
        return str.Split(',');
    }
}
