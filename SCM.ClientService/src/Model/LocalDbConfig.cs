/*
 * Holds local SQL Server settings and a profile user record. LocalDbConfig builds a connection
 * string from its stored instance, port, database and login through SqlConnectionStringBuilder.
 */
using System.Data.SqlClient;

namespace SCM.ClientService.Model
{

    public class LocalProfileUser
    {
        public string AppKey
        {
            get;
            set;
        }

        public string AppSecret
        {
            get;
            set;
        }

        public string Id
        {
            get;
            set;
        }

        public string Mobile
        {
            get;
            set;
        }

        public string UName
        {
            get;
            set;
        }
    }

    public class LocalDbConfig
    {
        public string Instance { get; set; }

        public string Port { get; set; }

        public string DataBaseName { get; set; }

        public string UserName { get; set; }

        public string UserPwd { get; set; }

        public string GetConnectionString(int defaultTimeOut = 5, bool usePort = true)
        {
            // Port 1433 (the SQL Server default) or an empty port adds nothing. Any other value is
            // appended after a comma, so Instance "srv" with Port "1500" gives DataSource
            // "srv,1500".
            var port = Port == "1433" || string.IsNullOrEmpty(Port) ? "" : "," + Port;
            if (!usePort)
            {
                port = string.Empty;
            }
            // ConnectTimeout is in seconds. Passing usePort false drops the port suffix whatever
            // Port holds.
            var connectionStringBuilder = new SqlConnectionStringBuilder
            {
                DataSource = Instance + port,
                InitialCatalog = DataBaseName,
                UserID = UserName,
                Password = UserPwd,
                ConnectTimeout = defaultTimeOut,
                MaxPoolSize = 512
            };
            return connectionStringBuilder.ConnectionString;
        }
    }
}
