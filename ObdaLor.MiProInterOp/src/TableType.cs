/*
 * Enumerates table kinds, such as file, database, query, view and web service tables, plus None.
 */
namespace ObdaLor.MiProInterOp
{
	public enum TableType
	{
		Access,
		Ascii,
		dbf,
		FME,
		GeoPackage,
		Grid,
		Native,
		NativeX,
		ODBC_Linked,
		ODBC_Live,
		Query,
		Raster,
		Seamless,
		Shape,
		TileServer,
		View,
		WKS,
		WMS,
		WFS,
		XLS,
		None
	}
}
