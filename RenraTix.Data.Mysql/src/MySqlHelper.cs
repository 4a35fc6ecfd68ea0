using System.Data;
using RenraTix.Dao.PublicVar;

namespace RenraTix.Data.Mysql
{
    public static class MySqlHelper
    {
        /// <summary>
        /// Runs the query on the database that config.ini's [MySql] ConnectionString names.
        /// </summary>
        public static DataSet ExecuteDataSet(string sql)
        {
            return MySql.Data.MySqlClient.MySqlHelper.ExecuteDataset(Config.ConfigValue("MySql", "ConnectionString"), sql);
        }
    }
}
