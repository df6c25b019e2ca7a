/*
 * Holds lowercase database name constants for Oracle, SQL Server and PostGIS; the class has no
 * other members.
 */
using ObdaLor.SpectrumSpatialInterop.Spatial.MIProAddin.Stubbs;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.Common
{
    public class SpatialInteropHelper
    {
        public const string DATABASE_NAME_ORACLE = "oracle";
        public const string DATABASE_NAME_SQLSERVER = "sqlserver";
        public const string DATABASE_NAME_POSTGIS = "postgis";
    }
}
