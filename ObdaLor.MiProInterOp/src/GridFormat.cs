/*
 * Enumerates grid file formats by name, plus Other and None members.
 */
namespace ObdaLor.MiProInterOp
{
	public enum GridFormat
	{
		ADF,
		FLT,
		TXT,
		ASC,
		IMG,
		DEM,
		DTED,
		MIG,
		GRD,
		GRC,
		Other,
		None
	}
}
