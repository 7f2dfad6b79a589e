/*
 * Holds one async SQLite connection to the file at dbPath, and offers whole-table reads and
 * single-row inserts for any type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolraTor.Recon.Models;
using SQLite;

namespace SolraTor.Recon.Services
{
    public class ReconDatabase
    {
        readonly SQLiteAsyncConnection database;

        public ReconDatabase(string dbPath)
        {
            database = new SQLiteAsyncConnection(dbPath);
            // Blocks until the Activity table exists, so the first caller of App.Database waits
            // for it.
            database.CreateTableAsync<Activity>().Wait();
        }

        public Task<List<T>> GetItemsAsync<T>() where T : new()
        {
            return database.Table<T>().ToListAsync();
        }

        public Task<int> SaveItemAsync<T>(T item)
        {
            return database.InsertAsync(item);
        }
    }
}
