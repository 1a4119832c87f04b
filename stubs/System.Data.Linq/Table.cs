// Stand-in for the phone's System.Data.Linq.Table<T>: one SQLite table laid out from the [Column]
// properties of T. Enumerating it reads the rows and tracks them, handing back the object already
// tracked for a key; DataContext.SubmitChanges writes what was queued or changed since.
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace System.Data.Linq
{
    /// <summary>
    /// Unlike the LINQ to SQL Table&lt;T&gt;, which is an IQueryable&lt;T&gt; whose queries are
    /// turned into SQL, this class is only IEnumerable&lt;T&gt;. Each enumeration reads every row
    /// of the table, and Where, Single or Count then run over those objects in memory.
    /// </summary>
    public sealed class Table<TEntity> : IEnumerable<TEntity>, ITable where TEntity : class
    {
        private readonly DataContext context;
        private readonly PropertyInfo[] columns;
        private readonly PropertyInfo key;
        private readonly ColumnAttribute keyColumn;
        private readonly Dictionary<object, TEntity> tracked = new Dictionary<object, TEntity>();
        // The column values of each tracked object as last read or written.
        private readonly Dictionary<TEntity, object[]> originals = new Dictionary<TEntity, object[]>(ReferenceEqualityComparer.Instance);
        private readonly List<TEntity> inserts = new List<TEntity>();
        private readonly List<TEntity> deletes = new List<TEntity>();

        internal Table(DataContext context)
        {
            this.context = context;
            columns = typeof(TEntity).GetProperties().Where(p => p.IsDefined(typeof(ColumnAttribute))).ToArray();
            // LINQ to SQL maps keys made of several columns and allows tables with no key. Here
            // Single throws unless exactly one [Column] property is marked IsPrimaryKey.
            key = columns.Single(p => p.GetCustomAttribute<ColumnAttribute>().IsPrimaryKey);
            keyColumn = key.GetCustomAttribute<ColumnAttribute>();
        }

        private static string Name
        {
            get { return typeof(TEntity).Name; }
        }

        public void InsertOnSubmit(TEntity entity)
        {
            inserts.Add(entity);
        }

        public void DeleteOnSubmit(TEntity entity)
        {
            if (!originals.ContainsKey(entity))
            {
                throw new InvalidOperationException("Cannot remove an entity that has not been attached.");
            }
            deletes.Add(entity);
        }

        public void DeleteAllOnSubmit<TSubEntity>(IEnumerable<TSubEntity> entities) where TSubEntity : TEntity
        {
            foreach (TSubEntity entity in entities.ToList())
            {
                DeleteOnSubmit(entity);
            }
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            var rows = new List<TEntity>();
            using (var connection = context.Open())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT " + string.Join(", ", columns.Select(c => c.Name)) + " FROM " + Name;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] values = columns.Select((c, i) => reader.IsDBNull(i) ? null : Convert.ChangeType(reader.GetValue(i), c.PropertyType)).ToArray();
                        TEntity entity;
                        if (!tracked.TryGetValue(values[Array.IndexOf(columns, key)], out entity))
                        {
                            entity = Create(values);
                            Track(entity);
                        }
                        rows.Add(entity);
                    }
                }
            }
            return rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ITable.Create(SqliteConnection connection)
        {
            // DbType and CanBeNull are ignored here: a string property becomes TEXT and any other
            // type INTEGER. The LINQ to SQL CreateDatabase takes the column type from DbType when
            // it is set.
            var definitions = columns.Select(c => c.Name + (c.PropertyType == typeof(string) ? " TEXT" : " INTEGER")
                + (c != key ? "" : keyColumn.IsDbGenerated ? " PRIMARY KEY AUTOINCREMENT" : " PRIMARY KEY"));
            Execute(connection, null, "CREATE TABLE " + Name + " (" + string.Join(", ", definitions) + ")", new PropertyInfo[0], null);
        }

        void ITable.Submit(SqliteTransaction transaction)
        {
            var connection = transaction.Connection;
            var written = columns.Where(c => c != key || !keyColumn.IsDbGenerated).ToArray();
            foreach (TEntity entity in inserts)
            {
                object id = Execute(connection, transaction, "INSERT INTO " + Name + " (" + string.Join(", ", written.Select(c => c.Name))
                    + ") VALUES (" + string.Join(", ", written.Select(c => "@" + c.Name)) + ") RETURNING " + key.Name, written, entity);
                if (keyColumn.IsDbGenerated && keyColumn.AutoSync != AutoSync.Never && keyColumn.AutoSync != AutoSync.OnUpdate)
                {
                    key.SetValue(entity, Convert.ChangeType(id, key.PropertyType));
                }
                Track(entity);
            }
            inserts.Clear();

            foreach (TEntity entity in deletes)
            {
                Execute(connection, transaction, "DELETE FROM " + Name + " WHERE " + key.Name + " = @" + key.Name, new[] { key }, entity);
                tracked.Remove(key.GetValue(entity));
                originals.Remove(entity);
            }
            deletes.Clear();

            foreach (var original in originals.ToList())
            {
                object[] values = Values(original.Key);
                if (!values.SequenceEqual(original.Value))
                {
                    Execute(connection, transaction, "UPDATE " + Name + " SET " + string.Join(", ", columns.Where(c => c != key).Select(c => c.Name + " = @" + c.Name))
                        + " WHERE " + key.Name + " = @" + key.Name, columns, original.Key);
                    originals[original.Key] = values;
                }
            }
        }

        private object[] Values(TEntity entity)
        {
            return columns.Select(c => c.GetValue(entity)).ToArray();
        }

        private TEntity Create(object[] values)
        {
            TEntity entity = Activator.CreateInstance<TEntity>();
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i].SetValue(entity, values[i]);
            }
            return entity;
        }

        private void Track(TEntity entity)
        {
            tracked[key.GetValue(entity)] = entity;
            originals[entity] = Values(entity);
        }

        private static object Execute(SqliteConnection connection, SqliteTransaction transaction, string sql, IEnumerable<PropertyInfo> parameters, TEntity entity)
        {
            using (var command = connection.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = sql;
                foreach (PropertyInfo column in parameters)
                {
                    command.Parameters.AddWithValue("@" + column.Name, column.GetValue(entity) ?? DBNull.Value);
                }
                return command.ExecuteScalar();
            }
        }
    }
}
