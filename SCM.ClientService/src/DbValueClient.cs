/*
 * Stores string values by key in a t_sys_boss table in a shop database, keeping one shared
 * connection in static fields. SetShopKeyValue and GetShopkeyValue both compare the given
 * connection string with the one last prepared. On a change they call ResetShopRecordTableSechema,
 * which replaces the connection, then drops t_sys_boss_merchant and creates t_sys_boss if it is
 * absent, in one transaction. After that the key is written or read on the shared connection.
 * Failures are logged or swallowed, and reads then return an empty string.
 */
using Dapper;
using SCM.Core.Log;
using System;
using System.Data;
using System.Linq;

namespace SCM.ClientService
{
    /// <summary>
    /// 数据库存值
    /// </summary>
    public class DbValueClient
    {
        /// <summary>
        /// 数据连接字符串
        /// </summary>
        static string _connectionStr = string.Empty;

        /// <summary>
        /// 数据连接
        /// </summary>
        static IDbConnection _conn = null;

        /// <summary>
        /// 重置表结构
        /// </summary>
        /// <param name="connection"></param>
        static void ResetShopRecordTableSechema(string connection)
        {
            // The drop only touches t_sys_boss_merchant; t_sys_boss is created only if absent, so
            // values already stored in it survive a reset.
            string sql_drop_table = "IF EXISTS(SELECT * FROM  sysobjects WHERE name='t_sys_boss_merchant' AND type='U')BEGIN DROP TABLE t_sys_boss_merchant END";
            string sql_create_table = "IF NOT EXISTS(SELECT * FROM  sysobjects WHERE name='t_sys_boss' AND type='U')BEGIN CREATE TABLE t_sys_boss(Pkey VARCHAR(64),PValue VARCHAR(256) CONSTRAINT [PK_t_sys_evmetor] PRIMARY KEY CLUSTERED (Pkey ASC)) ON [PRIMARY] END";
            // The old connection is disposed before a new one is fetched. Clearing _connectionStr
            // first means that if anything below fails, the next call with the same string runs
            // the reset again.
            if (_conn != null) _conn.Dispose();
            _connectionStr = string.Empty;
            // true makes GetConnectionDb treat the argument as a full connection string, not a
            // product code.
            _conn = BasicBossDataBase.GetConnectionDb(connection, true);
            try
            {
                // If GetConnectionDb returned null, this line throws and the outer catch logs a
                // connection failure.
                _conn.Open();
                var tra = _conn.BeginTransaction();
                try
                {
                    _conn.Execute(sql_drop_table, transaction: tra);
                    _conn.Execute(sql_create_table, transaction: tra);
                    tra.Commit();
                    // Only a connection whose table is ready counts as handled; after a failure the
                    // next call tries again.
                    _connectionStr = connection;
                }
                catch
                {
                    tra.Rollback();
                    Logger.Add(new LogData { Message = "初始化业务表结构", LogType = LogType.Error });
                    _conn.Close();
                    // With _conn null, Set and Get skip their queries until a later reset
                    // succeeds.
                    _conn = null;
                }
                tra.Dispose();
            }
            catch
            {
                Logger.Add(new LogData { Message = "连接数据库失败", LogType = LogType.Error });
            }
        }

        /// <summary>
        /// 存储key和value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="connectionStr"></param>
        public static void SetShopKeyValue(string key, string value, string connectionStr)
        {
            try
            {
                if (_connectionStr != connectionStr)
                    ResetShopRecordTableSechema(connectionStr);
                if (_conn != null)
                {
                    // The value is written in two statements: the row count for the key chooses
                    // the statement, so a count of 0 inserts and any other count updates.
                    var count = _conn.ExecuteScalar<int>("SELECT count(0) FROM t_sys_boss WHERE Pkey=@Pkey", new { Pkey = key });
                    if (count == 0)
                        _conn.Execute("insert into t_sys_boss(Pkey,PValue) values(@Pkey,@PValue)", new { Pkey = key, PValue = value });
                    else
                        _conn.Execute("update t_sys_boss set PValue=@PValue where Pkey=@Pkey", new { Pkey = key, PValue = value });
                }
            }
            catch { }
        }


        /// <summary>
        /// Dapper fills Pkey and PValue from the result columns of the same names.
        /// </summary>
        private class KeyParameter
        {
            public string Pkey { get; set; }
            public string PValue { get; set; }
        }
        /// <summary>
        /// 读取key对应的值value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="connectionStr"></param>
        /// <returns></returns>
        public static string GetShopkeyValue(string key, string connectionStr)
        {
            try
            {
                if (_connectionStr != connectionStr)
                    ResetShopRecordTableSechema(connectionStr);
                if (_conn != null)
                {
                    // Pkey is the table's primary key, so at most one row comes back and First
                    // takes it.
                    var kps = _conn.Query<KeyParameter>("SELECT * FROM t_sys_boss WHERE Pkey=@Pkey", param: new { Pkey = key });
                    if (kps != null && kps.Count() > 0)
                        return kps.First().PValue;
                    return string.Empty;
                }
            }
            catch { }
            // This is reached when the reset left no connection or the query threw, and it gives
            // the same empty string as a missing key.
            return string.Empty;
        }
    }
}
