// Stand-in for Microsoft.Data.SqlClient (see README): the called members over Microsoft.Data.Sqlite.
using System.Data;
using Microsoft.Data.Sqlite;
using Velvidor.Stubs.SqlServer;

namespace Microsoft.Data.SqlClient;

public class SqlConnection(string connectionString) : SqliteConnection(TSql.ToSqlite(connectionString))
{
    public override void Open()
    {
        base.Open();
        TSql.AddFunctions(this);
    }
}

public class SqlCommand(string commandText, SqlConnection connection) : SqliteCommand(commandText, connection)
{
    public override SqliteDataReader ExecuteReader(CommandBehavior behavior)
    {
        TSql.Rewrite(this);
        return base.ExecuteReader(behavior);
    }

    public override object ExecuteScalar()
    {
        TSql.Rewrite(this);
        return base.ExecuteScalar();
    }
}

public class SqlParameter : SqliteParameter
{
    public SqlParameter() { }

    public SqlParameter(string parameterName, object value) : base(parameterName, value) { }

    /// <summary>Output parameters are filled by the stand-in after the call.</summary>
    public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

    /// <summary>
    /// Only stored here. In Microsoft.Data.SqlClient, setting SqlDbType also sets the parameter's
    /// DbType; here it changes neither.
    /// </summary>
    public SqlDbType SqlDbType { get; set; }
}
