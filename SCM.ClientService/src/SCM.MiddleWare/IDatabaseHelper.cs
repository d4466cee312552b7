/*
 * Exposes a database connection together with its connection string.
 */
using System.Data;

namespace SCM.MiddleWare
{
    /// <summary>
    /// 数据库连接
    /// </summary>
    public interface IDatabaseHelper
    {
        IDbConnection Db { get; }

        string ConnectionString { get; }
    }
}
