/*
 * Runs each SQL Server command on a new connection that the using blocks dispose when the call
 * ends. Every command gets the helper's current CommandTimeout.
 */
using System.Data;
using System.Data.SqlClient;

namespace EVMETOR.Core.Data
{
    /// <summary>
    /// SQL Server 帮助类, 每次执行打开并关闭一个连接
    /// </summary>
    public class MsSqlHelper
    {
        /// <summary>
        /// Passed unchanged to each SqlConnection. A badly formed string fails in the SqlConnection
        /// constructor, and a bad server fails at Open.
        /// </summary>
        private readonly string _connectionString;

        /// <summary>
        /// 命令超时(秒)
        /// </summary>
        public int CommandTimeout { get; set; } = 30;

        public MsSqlHelper(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// 返回第一行第一列
        /// </summary>
        public object ExecuteQueryAsSingle(string sql, CommandType commandType)
        {
            using (var conn = new SqlConnection(_connectionString))
            using (var cmd = CreateCommand(conn, sql, commandType))
            {
                conn.Open();
                // ExecuteScalar returns null when the result has no rows and DBNull.Value when the
                // first cell is SQL NULL. Extra rows and columns are ignored.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 返回受影响行数
        /// </summary>
        public int ExecuteNonQuery(string sql, CommandType commandType)
        {
            using (var conn = new SqlConnection(_connectionString))
            using (var cmd = CreateCommand(conn, sql, commandType))
            {
                conn.Open();
                // Counts rows changed by INSERT, UPDATE or DELETE; other statements give -1.
                return cmd.ExecuteNonQuery();
            }
        }

        private SqlCommand CreateCommand(SqlConnection conn, string sql, CommandType commandType)
        {
            // In SqlCommand a CommandTimeout of 0 means no time limit.
            return new SqlCommand(sql, conn) { CommandType = commandType, CommandTimeout = CommandTimeout };
        }
    }
}
