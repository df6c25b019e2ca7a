/*
 * Builds AutoMapper maps from the interop MapBasic style types to the repository-side style types:
 * brush, pen, three symbol kinds and font. Each MapBasicStylesMapper call creates a new
 * configuration and mapper, and AutoMapper pairs members by name.
 */
using AutoMapper;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;

namespace ObdaLor.UI.Utils
{
    public class ObjectMapperConfigs
    {
        public static IMapper MapBasicStylesMapper()
        {
            return MapBasicStylesConfigMapper().CreateMapper();
        }

        public static MapperConfiguration MapBasicStylesConfigMapper()
        {
            return new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<MapBasicBrush, SSMapBasicBrush>();
                cfg.CreateMap<MapBasicPen, SSMapBasicPen>();
                cfg.CreateMap<MapBasic30Symbol, SSMapBasic30Symbol>();
                cfg.CreateMap<MapBasicBitmapSymbol, SSMapBasicBitmapSymbol>();
                cfg.CreateMap<MapBasicFontSymbol, SSMapBasicFontSymbol>();
                cfg.CreateMap<MapBasicFont, MapBasicFontStyle>();

            });
        }
    }
}
