using System;
using System.Configuration;
using System.Windows.Forms;

namespace com.dalrodor.lmview
{
    /// <summary>
    /// Static holder for the one shared database object that every ADO class in this namespace goes
    /// through.
    /// </summary>
    public class AppDatabase
    {
        static com.dalrodor.databaseutil.Database objDatabase;
        /// <summary>
        /// The connection string is the LMView entry of connectionStrings in LMView.exe.config,
        /// unless the environment variable LMVIEW_DB gives one. Any exception during static setup
        /// is shown in a message box and swallowed, so the type still loads.
        /// </summary>
        static AppDatabase()
        {
            try
            {
                string connectionString = Environment.GetEnvironmentVariable("LMVIEW_DB");
                if (string.IsNullOrEmpty(connectionString))
                    connectionString = ConfigurationManager.ConnectionStrings["LMView"].ConnectionString;
                objDatabase = new com.dalrodor.databaseutil.Database(connectionString);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        public static com.dalrodor.databaseutil.Database GetInstance()
        {
            return objDatabase;
        }

        /// <summary>
        /// Each call asks the shared database for a transaction object; it depends on objDatabase
        /// having been assigned.
        /// </summary>
        public static com.dalrodor.databaseutil.DatabaseTransaction GetTransactionInstance()
        {
            return objDatabase.GetTransactionInstance();
        }
    }
}
