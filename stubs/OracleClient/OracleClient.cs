// Stand-in for System.Data.OracleClient: no Oracle client library or Oracle server can be had
// here. It opens no database: each statement that a command executes is appended, with a line
// ";" after it, to the file named by the connection string's Data Source, so that a run can be
// read back.
namespace System.Data.OracleClient
{
    using System.Data.Common;
    using System.IO;

    public sealed class OracleConnection
    {
        private readonly string dataSource;
        private bool open;

        public OracleConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            dataSource = (string)builder["Data Source"];
        }

        public void Open()
        {
            open = true;
        }

        internal void Append(string statement)
        {
            if (!open)
                throw new InvalidOperationException("Invalid operation. The connection is closed.");
            File.AppendAllText(dataSource, statement + Environment.NewLine + ";" + Environment.NewLine);
        }
    }

    public sealed class OracleCommand
    {
        private readonly string commandText;
        private readonly OracleConnection connection;

        public OracleCommand(string cmdText, OracleConnection connection)
        {
            commandText = cmdText;
            this.connection = connection;
        }

        /// <summary>Records the statement; it runs on no database, so no row is affected.</summary>
        public int ExecuteNonQuery()
        {
            connection.Append(commandText);
            return 0;
        }
    }
}
