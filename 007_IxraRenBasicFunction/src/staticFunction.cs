using System.Configuration;
using System.Data.Common;

namespace IxraRen.BasicFunction
{
    /// <summary>
    /// 公共静态方法
    /// </summary>
    public static class staticFunction
    {
        #region 数据库
        /// <summary>
        /// 按数据库类型(0:Access 1:SqlServer)取数据提供程序；appSettings的dbProvider有值时用它
        /// </summary>
        public static DbProviderFactory GetDbFactory(string dbType)
        {
            string provider = ConfigurationManager.AppSettings["dbProvider"];
            if (string.IsNullOrEmpty(provider))
                provider = dbType == "0" ? "System.Data.OleDb" : "System.Data.SqlClient";
            return DbProviderFactories.GetFactory(provider);
        }
        #endregion
    }
}
