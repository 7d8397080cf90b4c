using System.Configuration;
using System.Data.OracleClient;

namespace Text2PDF
{
    /// <summary>
    /// 站點Oracle資料庫的LOG連線
    /// </summary>
    class Conn
    {
        private OracleConnection conn;

        /// <summary>
        /// Opens the connection stored in the config's connectionStrings under the site key.
        /// </summary>
        public void DBOracleConnection(string key)
        {
            conn = new OracleConnection(ConfigurationManager.ConnectionStrings[key].ConnectionString);
            conn.Open();
        }

        public int OraExecSql(string sql)
        {
            OracleCommand cmd = new OracleCommand(sql, conn);
            return cmd.ExecuteNonQuery();
        }
    }
}
