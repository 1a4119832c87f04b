// Stand-in for the phone's System.Data.Linq.DataContext (LINQ to SQL over SQL CE in isolated
// storage), with the members that ClassContext and ClassModel use. "Data Source=isostore:/NAME"
// names the file NAME in the folder isostore of the current directory, which stands in for the
// app's isolated storage; the file is a SQLite database kept through Microsoft.Data.Sqlite.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace System.Data.Linq
{
    public class DataContext
    {
        private const string IsolatedStorage = "isostore:/";
        private readonly string path;
        private readonly List<ITable> tables = new List<ITable>();

        public DataContext(string connection)
        {
            string name = connection.Substring(connection.IndexOf(IsolatedStorage) + IsolatedStorage.Length);
            path = Path.Combine(Directory.GetCurrentDirectory(), "isostore", name);

            // As LINQ to SQL does, every Table<T> field of the derived context gets its table.
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(Table<>))
                {
                    var table = (ITable)Activator.CreateInstance(field.FieldType, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { this }, null);
                    field.SetValue(this, table);
                    tables.Add(table);
                }
            }
        }

        public bool DatabaseExists()
        {
            return File.Exists(path);
        }

        public void CreateDatabase()
        {
            if (DatabaseExists())
            {
                throw new InvalidOperationException("Database '" + path + "' already exists.");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var connection = Open(SqliteOpenMode.ReadWriteCreate))
            {
                foreach (ITable table in tables)
                {
                    table.Create(connection);
                }
            }
        }

        public void DeleteDatabase()
        {
            File.Delete(path);
        }

        /// <summary>
        /// Writes the queued inserts and deletes of every table, and an update for each tracked
        /// object whose column values changed, in one transaction.
        /// </summary>
        public void SubmitChanges()
        {
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                foreach (ITable table in tables)
                {
                    table.Submit(transaction);
                }
                transaction.Commit();
            }
        }

        internal SqliteConnection Open(SqliteOpenMode mode = SqliteOpenMode.ReadWrite)
        {
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = mode, Pooling = false }.ToString());
            connection.Open();
            return connection;
        }
    }

    internal interface ITable
    {
        void Create(SqliteConnection connection);

        void Submit(SqliteTransaction transaction);
    }
}
