// Stand-in for MySql.Data.Entity, the Entity Framework 6 provider for MySQL, which no registry serves
// here. SQL generation is handed to EF6's own SQL Server generator; the T-SQL it writes is rewritten
// to MariaDB's dialect and run through MySql.Data (served).
using MySql.Data.MySqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace MySql.Data.Entity
{
    public sealed class MySqlProviderServices : DbProviderServices
    {
        public static readonly MySqlProviderServices Instance = new MySqlProviderServices();
        const string Token = "2008";

        static MySqlProviderServices()
        {
            // MariaDB names utf8 "utf8mb3", which MySql.Data 6.9 does not know.
            var map = (IDictionary)typeof(MySqlConnection).Assembly.GetType("MySql.Data.MySqlClient.CharSetMap")
                .GetField("mapping", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            map["utf8mb3"] = map["utf8"];
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return Token;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(Token);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var source = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            var command = new MySqlCommand(ToMySql(source.CommandText));
            foreach (DbParameter from in source.Parameters)
            {
                var to = command.CreateParameter();
                to.ParameterName = from.ParameterName;
                to.DbType = from.DbType == DbType.DateTime2 ? DbType.DateTime : from.DbType;
                to.Direction = from.Direction;
                to.Value = from.Value;
                command.Parameters.Add(to);
            }
            return CreateCommandDefinition(command);
        }

        static readonly Regex Top = new Regex(@"SELECT TOP \((\w+)\) ", RegexOptions.IgnoreCase);

        /// <summary>
        /// Rewrites the T-SQL that EF6's SQL Server generator writes into MariaDB's dialect.
        /// </summary>
        public static string ToMySql(string sql)
        {
            sql = Regex.Replace(sql, @"\[dbo\]\.", "");
            sql = Regex.Replace(sql, @"\[([^\]]*)\]", "`$1`");
            sql = Regex.Replace(sql, @"(?<!\w)N'", "'");
            sql = Regex.Replace(sql, @"cast\(([01]) as bit\)", "$1", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"CAST\(NULL AS \w+(\(\w+\))?\)", "NULL", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"^INSERT (?!INTO)", "INSERT INTO ", RegexOptions.Multiline);
            sql = Regex.Replace(sql, @"^DELETE (?!FROM)", "DELETE FROM ", RegexOptions.Multiline);
            sql = Regex.Replace(sql, @"scope_identity\(\)", "LAST_INSERT_ID()", RegexOptions.IgnoreCase);
            sql = sql.Replace("@@ROWCOUNT", "ROW_COUNT()");
            if (sql.StartsWith("INSERT"))
                sql = Regex.Replace(sql, @"(?m)^SELECT", ";SELECT");
            for (var m = Top.Match(sql); m.Success; m = Top.Match(sql))
            {
                // LIMIT goes where this SELECT ends: the end of the text or the parenthesis that closes it.
                int end = m.Index + m.Length, depth = 0;
                for (; end < sql.Length && depth >= 0; end++)
                    depth += sql[end] == '(' ? 1 : sql[end] == ')' ? -1 : 0;
                if (depth < 0) end--;
                sql = sql.Substring(0, m.Index) + "SELECT " + sql.Substring(m.Index + m.Length, end - m.Index - m.Length)
                    + " LIMIT " + m.Groups[1].Value + sql.Substring(end);
            }
            return sql;
        }
    }

    /// <summary>
    /// Migration SQL, handed on to EF6's SQL Server generator and rewritten like the queries.
    /// </summary>
    public class MySqlMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            var statements = new SqlServerMigrationSqlGenerator().Generate(migrationOperations, "2008").ToList();
            statements.ForEach(s => s.Sql = MySqlProviderServices.ToMySql(s.Sql));
            return statements;
        }
    }
}
