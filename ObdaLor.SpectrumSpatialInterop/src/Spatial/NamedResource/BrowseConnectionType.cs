/*
 * Thirteen lowercase values, folder through url, naming kinds of browsed connection entry.
 */
namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource {
    public enum BrowseConnectionType {
        folder, file, fdo, jdbc, shape, geopackage, geopackage_file, database, schema, table, geodatabase_folder, geodatabase, url
    }
}
