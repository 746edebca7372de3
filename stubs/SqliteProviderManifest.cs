// Stand-in: the provider manifest of the stand-in EF4 provider for SQLite; its store types are
// in SqliteProviderManifest.xml.
using System;
using System.Data.Common;
using System.Data.Metadata.Edm;
using System.Linq;
using System.Xml;

namespace SqliteEntity
{
    sealed class SqliteProviderManifest : DbXmlEnabledProviderManifest
    {
        public SqliteProviderManifest()
            : base(XmlReader.Create(typeof(SqliteProviderManifest).Assembly.GetManifestResourceStream("SqliteProviderManifest.xml")))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.CreateDefaultTypeUsage(((PrimitiveType)storeType.EdmType).GetEdmPrimitiveType());
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(GetStoreTypes().First(type => type.PrimitiveTypeKind == kind));
        }

        /// <summary>
        /// Every request throws in this stub, whereas EF4 providers return their store schema
        /// definition and mapping XML here.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new NotSupportedException(informationType);
        }
    }
}
