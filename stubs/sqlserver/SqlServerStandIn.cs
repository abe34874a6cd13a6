// Stand-in for SQL Server (see README): UseSqlServer and HasFillFactor of the SQL Server EF provider,
// handing on to SQLite, with the T-SQL functions of the model's defaults and the SQLite forms of the
// database's views and procedures.
using System.Data.Common;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Velvidor.Stubs.SqlServer;

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlServerDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString, Action<SqlServerDbContextOptionsBuilder> sqlServerOptionsAction = null)
        {
            optionsBuilder.UseSqlite(TSql.ToSqlite(connectionString)).AddInterceptors(TSqlInterceptor.Instance);
            optionsBuilder.ReplaceService<IModelCustomizer, StandInModelCustomizer>();
            // The action gets an empty builder that is tied to no options, so nothing it sets
            // reaches optionsBuilder, unlike the SQL Server provider, whose builder writes its
            // settings, such as retry on failure, into the context options.
            sqlServerOptionsAction?.Invoke(new SqlServerDbContextOptionsBuilder());
            return optionsBuilder;
        }

        public static DbContextOptionsBuilder<TContext> UseSqlServer<TContext>(this DbContextOptionsBuilder<TContext> optionsBuilder, string connectionString, Action<SqlServerDbContextOptionsBuilder> sqlServerOptionsAction = null)
            where TContext : DbContext
            => (DbContextOptionsBuilder<TContext>)UseSqlServer((DbContextOptionsBuilder)optionsBuilder, connectionString, sqlServerOptionsAction);
    }

    public static class SqlServerIndexBuilderExtensions
    {
        // Fill factors are a SQL Server storage setting; SQLite has none.
        public static IndexBuilder HasFillFactor(this IndexBuilder indexBuilder, int fillFactor) => indexBuilder;

        public static IndexBuilder<TEntity> HasFillFactor<TEntity>(this IndexBuilder<TEntity> indexBuilder, int fillFactor) => indexBuilder;
    }
}

namespace Microsoft.EntityFrameworkCore.Infrastructure
{
    /// <summary>
    /// Unlike the provider's class of this name, this one has no constructor argument and no
    /// members.
    /// </summary>
    public class SqlServerDbContextOptionsBuilder;
}

namespace Velvidor.Stubs.SqlServer
{
    /// <summary>SQL Server identity columns outside the primary key have no SQLite form: they are numbered per table in insert
    /// order (identity_next, see TSql.AddFunctions); a datetime default 0 becomes 1900-01-01 (day 0 of SQL Server).</summary>
    public class StandInModelCustomizer(ModelCustomizerDependencies dependencies) : RelationalModelCustomizer(dependencies)
    {
        public override void Customize(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder, Microsoft.EntityFrameworkCore.DbContext context)
        {
            base.Customize(modelBuilder, context);
            foreach (var p in modelBuilder.Model.GetEntityTypes().SelectMany(e => e.GetProperties()))
                if (p.ValueGenerated == Microsoft.EntityFrameworkCore.Metadata.ValueGenerated.OnAdd && !p.IsPrimaryKey() && !p.IsForeignKey() && p.GetDefaultValueSql() == null && p.FindAnnotation("Relational:DefaultValue") == null && p.ClrType == typeof(int))
                    p.SetDefaultValueSql($"(identity_next('{p.DeclaringType.ContainingEntityType.GetTableName()}', '{p.GetColumnName()}'))");
                else if ((Nullable.GetUnderlyingType(p.ClrType) ?? p.ClrType) == typeof(DateTime) && p.GetDefaultValueSql()?.Trim('(', ')') == "0")
                    p.SetDefaultValueSql("'1900-01-01 00:00:00'");
        }
    }

    /// <summary>Registers the T-SQL functions on each opened connection and runs T-SQL the stand-in knows in its SQLite form.</summary>
    public class TSqlInterceptor : DbCommandInterceptor, IDbConnectionInterceptor
    {
        public static readonly TSqlInterceptor Instance = new();

        public void ConnectionOpened(DbConnection connection, ConnectionEndEventData eventData) => TSql.AddFunctions(connection);

        public Task ConnectionOpenedAsync(DbConnection connection, ConnectionEndEventData eventData, CancellationToken cancellationToken = default)
        {
            TSql.AddFunctions(connection);
            return Task.CompletedTask;
        }

        public override InterceptionResult<int> NonQueryExecuting(DbCommand command, CommandEventData eventData, InterceptionResult<int> result)
            => TSql.Run(command) is int n ? InterceptionResult<int>.SuppressWithResult(n) : result;

        public override ValueTask<InterceptionResult<int>> NonQueryExecutingAsync(DbCommand command, CommandEventData eventData, InterceptionResult<int> result, CancellationToken cancellationToken = default)
            => ValueTask.FromResult(NonQueryExecuting(command, eventData, result));

        public override InterceptionResult<DbDataReader> ReaderExecuting(DbCommand command, CommandEventData eventData, InterceptionResult<DbDataReader> result)
        {
            TSql.Rewrite(command);
            return result;
        }

        public override ValueTask<InterceptionResult<DbDataReader>> ReaderExecutingAsync(DbCommand command, CommandEventData eventData, InterceptionResult<DbDataReader> result, CancellationToken cancellationToken = default)
            => ValueTask.FromResult(ReaderExecuting(command, eventData, result));

        public override InterceptionResult<object> ScalarExecuting(DbCommand command, CommandEventData eventData, InterceptionResult<object> result)
        {
            TSql.Rewrite(command);
            return result;
        }

        public override ValueTask<InterceptionResult<object>> ScalarExecutingAsync(DbCommand command, CommandEventData eventData, InterceptionResult<object> result, CancellationToken cancellationToken = default)
            => ValueTask.FromResult(ScalarExecuting(command, eventData, result));
    }
}
