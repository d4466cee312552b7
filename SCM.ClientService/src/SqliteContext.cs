/*
 * Keeps a process-wide key/value store in the SQLite file profile.bin next to the executable, in
 * table t_profile. The static constructor builds the connection string and creates the table if it
 * is missing. Any failure there leaves _conn null, and every method then throws SQLiteException.
 * Reads, the insert-or-update and deletes turn other failures into exceptions with fixed messages,
 * dropping the original error.
 */
using Dapper;
using SCM.Core.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SCM.ClientService
{
    public sealed class SqliteContext
    {
        private static string _executeDir;
        /// <summary>
        /// Both fields are static, so every instance works on the same connection and instances
        /// hold no state of their own.
        /// </summary>
        private static System.Data.SQLite.SQLiteConnection _conn;

        static SqliteContext()
        {
            _executeDir = AppDomain.CurrentDomain.BaseDirectory;
            _conn = null;
            string passwd = string.Format("Password=YOUR_DB_PASSWORD;");
            string dbFile = Path.Combine(_executeDir, "profile.bin");
            string conn = string.Empty;

            // The two connection strings differ only in NewDatabase=True, added when profile.bin
            // does not exist yet.
            if (!File.Exists(dbFile))
            {
                conn = string.Format("Data Source={0};{1}{2}Emulator=True;Encoding=UTF8;BinaryGUID=0;Synchronous=Off;Journal Mode=WAL;Cache Size=5000;", dbFile, "NewDatabase=True;", passwd);
            }
            else
            {
                conn = string.Format("Data Source={0};{1}{2}Emulator=True;Encoding=UTF8;BinaryGUID=0;Synchronous=Off;Journal Mode=WAL;Cache Size=5000;", dbFile, "", passwd);
            }

            try
            {
                _conn = new System.Data.SQLite.SQLiteConnection(conn);
                _conn.Execute("CREATE TABLE IF NOT EXISTS t_profile(ProKey varchar(64) NOT NULL,ProValue varchar(2048) NOT NULL)");
            }
            catch { _conn = null; }
        }

        public IList<string> GetValues(string keyPrefix)
        {
            if (_conn == null) throw new System.Data.SQLite.SQLiteException("无效SQLITE Connection对象");
            try
            {
                // Loads every row and filters in memory by a case-insensitive prefix, e.g. "shop."
                // matches "SHOP.1" and "Shop.2". It returns null when the table is empty but an
                // empty list when rows exist and none match.
                var items = _conn.Query<ProfileItem>("select * from t_profile");
                if (items.Count() > 0) 
                {
                    var datasource = items.Where(w => w.ProKey.ToUpper().StartsWith(keyPrefix.ToUpper())).ToList();

                    if (datasource != null) 
                    {
                        return datasource.Select(r=>r.ProValue).ToList();
                    }
                }
                   
                return null;
            }
            catch
            {
                // Every failure, including a null keyPrefix, surfaces as this
                // InvalidOperationException.
                throw new InvalidOperationException("本地数据读取失败");
            }
        }

        public string GetValue(string key)
        {
            if (_conn == null) throw new System.Data.SQLite.SQLiteException("无效SQLITE Connection对象");
            try
            {
                // Matches ProKey exactly, unlike GetValues' case-insensitive prefix; a missing key
                // gives an empty string.
                var dataQuery = _conn.Query<ProfileItem>("select * from t_profile where ProKey=@ProKey", new { ProKey = key });

                if (dataQuery != null && dataQuery.Count() > 0)
                {
                    return dataQuery.First().ProValue;
                }

                return string.Empty;
            }
            catch
            {
                throw new InvalidOperationException("本地数据读取失败");
            }
        }

        public void SetKeyValue(string key, string value)
        {

            if (_conn == null) throw new System.Data.SQLite.SQLiteException("无效SQLITE Connection对象");

            try
            {
                // Counts existing rows for the key, then inserts or updates, so writes made
                // through this method keep one row per key.
                if (_conn.ExecuteScalar<int>("select count(*) from t_profile where ProKey=@ProKey", new
                {
                    ProKey = key
                }) == 0)
                {
                    _conn.Execute("insert into t_profile(ProKey,ProValue) values (@ProKey,@ProValue)", new
                    {
                        ProKey = key,
                        ProValue = value
                    });
                }
                else
                {
                    _conn.Execute("update t_profile set ProValue=@ProValue where ProKey=@ProKey ", new
                    {
                        ProKey = key,
                        ProValue = value
                    });
                }
            }
            catch { throw new System.Data.SQLite.SQLiteException("本地数据插入失败"); }
        }

        public void DelProfile(string key)
        {
            if (_conn == null) throw new System.Data.SQLite.SQLiteException("无效SQLITE Connection对象");
            try
            {
                // Deleting a key that is not there is not an error.
                _conn.Execute("delete from  t_profile where ProKey=@ProKey ", new { ProKey = key });
            }
            catch
            {
                throw new System.Data.SQLite.SQLiteException("本地数据删除失败");
            }
        }
        #region 帮助类和扩展
        private class ProfileItem
        {
            public string ProKey { set; get; }
            public string ProValue { set; get; }
        }

        /// <summary>
        /// Creates the shared instance through Singleton on the first read.
        /// </summary>
        public static SqliteContext Current
        {
            get
            {
                if (SCM.Core.Utility.Singleton<SqliteContext>.Instance == null)
                {
                    SCM.Core.Utility.Singleton<SqliteContext>.Instance = new SqliteContext();
                }
                return SCM.Core.Utility.Singleton<SqliteContext>.Instance;

            }
        }
        #endregion
    }
}
