// Stand-in for Entity Framework's SQL Server provider, as SQL Server can't be had here: SQL Server's
// provider writes each command, and this one runs it on SQLite through Mono.Data.Sqlite, rewriting
// the T-SQL forms that the model's queries take.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Stubs
{
    public sealed class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The token is fixed and the connection unread, whereas SQL Server's provider reads
            // the server's version from it.
            return "2012";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand sql = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            var command = new SqliteCommand(ToSqlite(sql.CommandText));
            foreach (DbParameter p in sql.Parameters)
            {
                command.Parameters.Add(new SqliteParameter(p.ParameterName, p.DbType) { Direction = p.Direction, Value = p.Value });
            }
            return CreateCommandDefinition(command);
        }

        // T-SQL to SQLite: no schema; INSERT INTO and DELETE FROM; TOP (n) as LIMIT n; the key read
        // back after an INSERT as a second statement.
        private static string ToSqlite(string sql)
        {
            sql = sql.Replace("[dbo].", "");
            if (sql.StartsWith("INSERT "))
            {
                sql = Regex.Replace(sql.Substring(7), @"\s*\nSELECT", ";\nSELECT");
                return "INSERT INTO " + sql.Replace("@@ROWCOUNT", "changes()").Replace("scope_identity()", "last_insert_rowid()");
            }
            if (sql.StartsWith("DELETE "))
            {
                return "DELETE FROM " + sql.Substring(7);
            }
            Match top = Regex.Match(sql, @"^SELECT TOP \((\d+)\)");
            return top.Success ? "SELECT" + sql.Substring(top.Length) + "\nLIMIT " + top.Groups[1].Value : sql;
        }
    }
}
