namespace com.dalrodor.databaseutil
{
    /// <summary>
    /// What Database.GetTransactionInstance hands out. Nothing in the program runs a statement
    /// through one yet, so it only keeps the connection string of the database it belongs to.
    /// </summary>
    public class DatabaseTransaction
    {
        private string connectionString;

        public DatabaseTransaction(string connectionString)
        {
            this.connectionString = connectionString;
        }
    }
}
