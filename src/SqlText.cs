/*
 * Doubles single quotes (it's becomes it''s); null stays null.
 */
using System;

internal static class SqlText
{
    public static string Escape(string value)
    {
        if (value == null)
        {
            return null;
        }
        return value.Replace("'", "''");
    }
}
