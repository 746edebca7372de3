// Stand-in: the ADO.NET factory of the stand-in EF4 provider for SQLite. It hands out
// Mono.Data.Sqlite connections and, as IServiceProvider, the provider's DbProviderServices.
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;

namespace SqliteEntity
{
    public sealed class SqliteProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly SqliteProviderFactory Instance = new SqliteProviderFactory();

        static SqliteProviderFactory()
        {
            // Mono's System.Data.Entity carries none of its schema resources: they are read
            // from the reference assembly embedded in this one.
            var stream = typeof(SqliteProviderFactory).Assembly.GetManifestResourceStream("System.Data.Entity.dll");
            var bytes = new BinaryReader(stream).ReadBytes((int)stream.Length);
            var schemas = Assembly.ReflectionOnlyLoad(bytes);
            AppDomain.CurrentDomain.ResourceResolve += (sender, args) => schemas;
        }

        public override DbConnection CreateConnection()
        {
            return new SqliteConnection();
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(DbProviderServices) ? SqliteProviderServices.Instance : null;
        }
    }
}
