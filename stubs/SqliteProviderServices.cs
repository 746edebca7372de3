// Stand-in: the DbProviderServices of the stand-in EF4 provider for SQLite. It turns the
// command trees that the site produces into SQLite SQL; every value goes in as a parameter.
using System;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqliteEntity
{
    sealed class SqliteProviderServices : DbProviderServices
    {
        internal static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree commandTree)
        {
            var command = new SqliteCommand();
            foreach (var parameter in commandTree.Parameters)
                command.Parameters.Add(new SqliteParameter(parameter.Key));
            command.CommandText = new SqlWriter { Command = command }.Tree(commandTree);
            return CreateCommandDefinition(command);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "3";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new SqliteProviderManifest();
        }

        sealed class SqlWriter
        {
            public SqliteCommand Command;

            public string Tree(DbCommandTree tree)
            {
                if (tree is DbQueryCommandTree query)
                    return Expression(query.Query);
                if (tree is DbDeleteCommandTree delete)
                    return "DELETE FROM " + Target(delete.Target) + " WHERE " + Expression(delete.Predicate);
                if (tree is DbUpdateCommandTree update)
                    return "UPDATE " + Target(update.Target) + " SET "
                        + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(clause => Column(clause.Property) + " = " + Expression(clause.Value)))
                        + " WHERE " + Expression(update.Predicate);

                var insert = (DbInsertCommandTree)tree;
                var table = Table((DbScanExpression)insert.Target.Expression);
                var columns = insert.SetClauses.Cast<DbSetClause>().Select(clause => Column(clause.Property)).ToList();
                var values = insert.SetClauses.Cast<DbSetClause>().Select(clause => Expression(clause.Value)).ToList();
                // The store-generated key that the tree reads back but does not set.
                foreach (var key in ((DbNewInstanceExpression)insert.Returning).Arguments.Select(Column).Except(columns).ToList())
                {
                    columns.Add(key);
                    // This stub computes a missing store-generated key as MAX(key) + 1, which
                    // gives 1 on an empty table, where SQLite would otherwise assign the rowid
                    // itself.
                    values.Add("(SELECT IFNULL(MAX(" + key + "), 0) + 1 FROM " + table + ")");
                }
                return "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", values) + ");\n"
                    + "SELECT " + Expression(insert.Returning) + " FROM " + Target(insert.Target) + " WHERE rowid = last_insert_rowid()";
            }

            string Expression(DbExpression expression)
            {
                switch (expression)
                {
                    case DbScanExpression scan:
                        return "SELECT * FROM " + Table(scan);
                    case DbFilterExpression filter:
                        return "SELECT * FROM " + From(filter.Input) + " WHERE " + Expression(filter.Predicate);
                    case DbProjectExpression project:
                        return "SELECT " + Expression(project.Projection) + " FROM " + From(project.Input);
                    case DbSortExpression sort:
                        return "SELECT * FROM " + From(sort.Input) + " ORDER BY "
                            + string.Join(", ", sort.SortOrder.Select(clause => Expression(clause.Expression) + (clause.Ascending ? "" : " DESC")));
                    case DbLimitExpression limit:
                        return "SELECT * FROM (" + Expression(limit.Argument) + ") LIMIT " + Expression(limit.Limit);
                    case DbNewInstanceExpression row:
                        var names = ((RowType)row.ResultType.EdmType).Properties;
                        return string.Join(", ", row.Arguments.Select((argument, i) => Expression(argument) + " AS [" + names[i].Name + "]"));
                    case DbPropertyExpression property:
                        return Expression(property.Instance) + ".[" + property.Property.Name + "]";
                    case DbVariableReferenceExpression variable:
                        return "[" + variable.VariableName + "]";
                    case DbParameterReferenceExpression parameter:
                        return "@" + parameter.ParameterName;
                    case DbConstantExpression constant:
                        var name = "c" + Command.Parameters.Count;
                        Command.Parameters.Add(new SqliteParameter(name, constant.Value));
                        return "@" + name;
                    case DbNullExpression _:
                        return "NULL";
                    case DbComparisonExpression equals when equals.ExpressionKind == DbExpressionKind.Equals:
                        return "(" + Expression(equals.Left) + " = " + Expression(equals.Right) + ")";
                }
                // Only the kinds above are translated. Any other kind, including every comparison
                // except equality, throws in this stub, where a full EF4 provider translates them.
                throw new NotSupportedException(expression.ExpressionKind.ToString());
            }

            string From(DbExpressionBinding binding)
            {
                return "(" + Expression(binding.Expression) + ") AS [" + binding.VariableName + "]";
            }

            static string Target(DbExpressionBinding target)
            {
                return Table((DbScanExpression)target.Expression) + " AS [" + target.VariableName + "]";
            }

            static string Table(DbScanExpression scan)
            {
                return "[" + scan.Target.Name + "]";
            }

            static string Column(DbExpression property)
            {
                return "[" + ((DbPropertyExpression)property).Property.Name + "]";
            }
        }
    }
}
