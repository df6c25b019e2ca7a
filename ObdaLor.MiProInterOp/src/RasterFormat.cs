/*
 * Enumerates raster file formats by name, plus Other and None members.
 */
namespace ObdaLor.MiProInterOp
{
	public enum RasterFormat
	{
		ADF, ADRG, ASRP, BIL, BMP, CADRG, CIB, ECW, EIF, EMF, ERS, GEN, GIF, JPG, JPEG, JPEG_2000, MRR, NITF, PCX, PNG, PSD, RPF, SID, TIFF, TGA, VMNG, VMCG, WMF, Other, None
	}
}
