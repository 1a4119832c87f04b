// Stand-in for the phone's System.Data.Linq.Mapping: the attributes and the enum that ClassItem and
// ClassContext name. Table<T> and DataContext read them to lay out and fill the SQLite tables.
namespace System.Data.Linq.Mapping
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TableAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DatabaseAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ColumnAttribute : Attribute
    {
        public bool IsPrimaryKey { get; set; }
        public bool CanBeNull { get; set; }
        public bool IsDbGenerated { get; set; }
        public string DbType { get; set; }
        public AutoSync AutoSync { get; set; }
    }

    public enum AutoSync
    {
        Default,
        Always,
        Never,
        OnInsert,
        OnUpdate
    }
}
