/*
 * Distinguishes three symbol kinds: MapBasic, bitmap and font symbols.
 */
namespace ObdaLor.MiProInterOp.ObjectInfo.Styles
{
	public enum MapBasicSymbolType
	{
		MapBasic, BitmapSymbol, FontSymbol
	}
}
