// Stand-in for SqlSugar: a client whose queries read the table named after an entity class, with
// a Where predicate turned into SQL whose values go in as parameters, through Microsoft.Data.Sqlite;
// columns fill the entity's properties of the same name. The connection opens for each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;

namespace SqlSugar
{
    public enum DbType
    {
        Sqlite,
    }

    public class ConnectionConfig
    {
        public DbType DbType { get; set; }
        public string ConnectionString { get; set; }
        public bool IsAutoCloseConnection { get; set; }
    }

    public interface IAdo
    {
        /// <summary>Runs SQL (one or more statements) and returns the rows it changed.</summary>
        int ExecuteCommand(string sql);
    }

    public interface ISqlSugarClient
    {
        IAdo Ado { get; }

        ISugarQueryable<T> Queryable<T>() where T : class, new();
    }

    public interface ISugarQueryable<T>
    {
        ISugarQueryable<T> Where(Expression<Func<T, bool>> expression);

        List<T> ToList();

        T[] ToArray();

        Task<List<T>> ToListAsync();

        /// <summary>The row whose Id is the given value, or null.</summary>
        T InSingle(object pkValue);
    }

    public class SqlSugarScope : ISqlSugarClient, IAdo
    {
        /// <summary>
        /// This stub never reads DbType or IsAutoCloseConnection and always talks to SQLite through
        /// Microsoft.Data.Sqlite, while SqlSugar chooses its database provider from DbType.
        /// </summary>
        public SqlSugarScope(ConnectionConfig config) => CurrentConnectionConfig = config;

        public ConnectionConfig CurrentConnectionConfig { get; }

        public IAdo Ado => this;

        public ISugarQueryable<T> Queryable<T>() where T : class, new() => new SugarQueryable<T>(this);

        public int ExecuteCommand(string sql)
        {
            using var connection = Open();
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            return command.ExecuteNonQuery();
        }

        internal SqliteConnection Open()
        {
            var connection = new SqliteConnection(CurrentConnectionConfig.ConnectionString);
            connection.Open();
            return connection;
        }
    }

    internal class SugarQueryable<T> : ISugarQueryable<T> where T : class, new()
    {
        private readonly SqlSugarScope client;
        private readonly List<string> conditions = new List<string>();
        private readonly List<object> values = new List<object>();

        public SugarQueryable(SqlSugarScope client) => this.client = client;

        public ISugarQueryable<T> Where(Expression<Func<T, bool>> expression)
        {
            conditions.Add(Condition(expression.Body));
            return this;
        }

        public List<T> ToList()
        {
            // The table name here is always the entity's class name, and columns match properties
            // only by name, ignoring case. SqlSugar also honours the SugarTable and SugarColumn
            // attributes for table and column names; this stub reads neither attribute.
            var sql = $"SELECT * FROM \"{typeof(T).Name}\"";
            if (conditions.Count > 0)
                sql += " WHERE " + string.Join(" AND ", conditions);
            using var connection = client.Open();
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            for (var i = 0; i < values.Count; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            using var reader = command.ExecuteReader();
            var properties = typeof(T).GetProperties().Where(p => p.CanWrite).ToDictionary(p => p.Name, StringComparer.OrdinalIgnoreCase);
            var rows = new List<T>();
            while (reader.Read())
            {
                var row = new T();
                for (var i = 0; i < reader.FieldCount; i++)
                    if (properties.TryGetValue(reader.GetName(i), out var property) && !reader.IsDBNull(i))
                        property.SetValue(row, ToPropertyType(reader.GetValue(i), property.PropertyType));
                rows.Add(row);
            }
            return rows;
        }

        public T[] ToArray() => ToList().ToArray();

        public Task<List<T>> ToListAsync() => Task.Run(ToList);

        public T InSingle(object pkValue)
        {
            // The key column here is always the one named Id. SqlSugar instead looks up the
            // property marked IsPrimaryKey with SugarColumn.
            conditions.Add("\"Id\" = " + Parameter(pkValue));
            return ToList().FirstOrDefault();
        }

        private static object ToPropertyType(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
                return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private string Parameter(object value)
        {
            if (value is bool flag)
                value = flag ? 1 : 0;
            else if (value is Enum)
                value = Convert.ToInt64(value, CultureInfo.InvariantCulture);
            values.Add(value);
            return "@p" + (values.Count - 1);
        }

        // A predicate: comparisons, &&, ||, ! and bool columns; any other part is a value.
        private string Condition(Expression expression)
        {
            expression = StripConvert(expression);
            switch (expression.NodeType)
            {
                case ExpressionType.AndAlso:
                case ExpressionType.OrElse:
                    var logical = (BinaryExpression)expression;
                    var op = expression.NodeType == ExpressionType.AndAlso ? "AND" : "OR";
                    return $"({Condition(logical.Left)} {op} {Condition(logical.Right)})";
                case ExpressionType.Not:
                    return $"(NOT {Condition(((UnaryExpression)expression).Operand)})";
                case ExpressionType.MemberAccess when IsColumn(expression):
                    return $"({Operand(expression)} = 1)";
                case ExpressionType.Equal:
                case ExpressionType.NotEqual:
                case ExpressionType.LessThan:
                case ExpressionType.LessThanOrEqual:
                case ExpressionType.GreaterThan:
                case ExpressionType.GreaterThanOrEqual:
                    var comparison = (BinaryExpression)expression;
                    return $"({Operand(comparison.Left)} {Operator(expression.NodeType)} {Operand(comparison.Right)})";
                default:
                    return $"({Operand(expression)} = 1)";
            }
        }

        private static string Operator(ExpressionType type)
        {
            switch (type)
            {
                case ExpressionType.Equal: return "IS";
                case ExpressionType.NotEqual: return "IS NOT";
                case ExpressionType.LessThan: return "<";
                case ExpressionType.LessThanOrEqual: return "<=";
                case ExpressionType.GreaterThan: return ">";
                default: return ">=";
            }
        }

        private string Operand(Expression expression)
        {
            expression = StripConvert(expression);
            if (IsColumn(expression))
                return $"\"{((MemberExpression)expression).Member.Name}\"";
            return Parameter(Expression.Lambda(expression).Compile().DynamicInvoke());
        }

        private static bool IsColumn(Expression expression) =>
            expression is MemberExpression member && member.Expression is ParameterExpression && member.Member is PropertyInfo;

        private static Expression StripConvert(Expression expression)
        {
            while (expression.NodeType == ExpressionType.Convert || expression.NodeType == ExpressionType.ConvertChecked)
                expression = ((UnaryExpression)expression).Operand;
            return expression;
        }
    }
}
