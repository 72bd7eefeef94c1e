/*
 * Gives tests one-shot database access. Open builds the connection string through sessionValues
 * and opens an ODBC connection, and Command binds values to placeholders. Exec and Scalar each
 * open, run and dispose their own connection on every call, so no connection is shared between
 * calls.
 */
using System;
using System.Data.Odbc;

/// <summary>
/// Puts test rows into the database stand-in with parameterized SQL, over the connection string that
/// sessionValues builds.
/// </summary>
static class Db
{
    static OdbcCommand Command(OdbcConnection connection, string sql, object[] values)
    {
        OdbcCommand command = new OdbcCommand(sql, connection);
        // ODBC placeholders are positional, so the "?" name carries no meaning; values bind in
        // array order and must match the order of the question marks in the SQL.
        foreach (object value in values)
        {
            command.Parameters.AddWithValue("?", value);
        }
        return command;
    }

    public static OdbcConnection Open()
    {
        sessionValues sv = new sessionValues();
        sv.setSessionConnectionString();
        OdbcConnection connection = new OdbcConnection(sv.siteConnectionString);
        connection.Open();
        return connection;
    }

    public static void Exec(string sql, params object[] values)
    {
        using (OdbcConnection connection = Open())
        using (OdbcCommand command = Command(connection, sql, values))
        {
            command.ExecuteNonQuery();
        }
    }

    public static string Scalar(string sql, params object[] values)
    {
        using (OdbcConnection connection = Open())
        using (OdbcCommand command = Command(connection, sql, values))
        {
            // Convert.ToString turns both a null result and DBNull into an empty string, so a
            // missing value reads as "".
            return Convert.ToString(command.ExecuteScalar());
        }
    }
}
