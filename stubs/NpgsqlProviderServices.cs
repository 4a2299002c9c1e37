// Stand-in, not a real provider: no Entity Framework 6 provider for PostgreSQL is served here, so this
// one lets EF write its SQL Server SQL and hands it to PostgreSQL through Npgsql. It covers only the
// read queries that CrimePred runs: bracketed names become quoted names and TOP (n) becomes LIMIT n.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Npgsql;

namespace CrimePred.Stubs
{
    public class NpgsqlProviderServices : DbProviderServices
    {
        public static readonly NpgsqlProviderServices Instance = new NpgsqlProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand sqlServer = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            string text = Regex.Replace(sqlServer.CommandText, @"\[([^\]]*)\]", "\"$1\"");
            Match top = Regex.Match(text, @"^SELECT TOP \((\d+)\)");
            if (top.Success)
            {
                text = "SELECT" + text.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            }
            var command = new NpgsqlCommand(text);
            foreach (SqlParameter p in sqlServer.Parameters)
            {
                command.Parameters.Add(new NpgsqlParameter(p.ParameterName, p.DbType) { Value = p.Value });
            }
            return CreateCommandDefinition(command);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2012";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }
    }
}
