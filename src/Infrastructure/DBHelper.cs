/*
 * Builds the connection string for the database file XData.db in the application's base directory.
 */
using System;
using System.IO;
namespace Melvito.Baihe.Jiaoyou.Infrastructure
{
    public class DBHelper
    {
        public static readonly string DefaultConnString = "Data Source=" + Path.Combine(AppContext.BaseDirectory, "XData.db");
    }
}
