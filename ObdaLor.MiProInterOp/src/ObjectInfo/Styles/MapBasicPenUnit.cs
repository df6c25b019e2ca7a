/*
 * Enumerates the two MapBasic pen units, pixels and points.
 */
namespace ObdaLor.MiProInterOp.ObjectInfo.Styles
{
	public enum MapBasicPenUnit
	{
		PIXEL, POINT
	}
}
