/*
 * Wraps a SQL Server connection for IDatabaseHelper lookups, built from a given connection string
 * or from ServiceConfig's. The connection is created here but not opened. Each constructor also
 * sets Dapper's process-wide command timeout to 600 seconds.
 */
using SCM.Core.Base;
using SCM.MiddleWare;

namespace SCM.ClientService
{
    public class DatabaseHelper : IDatabaseHelper
    {
        private System.Data.IDbConnection _db;

        public System.Data.IDbConnection Db
        {
            get { return _db; }
        }

        public string ConnectionString
        {
            get { return _connectionStr; }
        }

        /// <summary>
        /// The parameter name conn matches the key ServiceBase.SetConnection passes to the
        /// container.
        /// </summary>
        public DatabaseHelper(string conn)
        {
            _db = new System.Data.SqlClient.SqlConnection(conn);
            this._connectionStr = conn;
            Dapper.SqlMapper.Settings.CommandTimeout = 600;
        }

        public DatabaseHelper()
        {
            _db = new System.Data.SqlClient.SqlConnection(ServiceConfig.Current.ConnectionString);
            this._connectionStr = ServiceConfig.Current.ConnectionString;
            Dapper.SqlMapper.Settings.CommandTimeout = 600;
        }

        private string _connectionStr = string.Empty;
    }
}
