/*
 * Process-wide static naming settings for publishing. SetMapName makes LayersFolder and
 * LabelLayerName carry the map name as a prefix until CleanUp clears it, so every read reflects
 * the last map set. Example: after SetMapName("City"), LayersFolder is City_Layers and
 * LabelLayerName is City_LabelLayer; with no map name they are Layers and LabelLayer.
 */
namespace ObdaLor.UI.Models.Settings
{
    public class UserSettings
    {
        /// <summary>
        /// Passed to RenameUntilUnique whenever a name clashes.
        /// </summary>
        public static int RenameDigit { get; } = 1;
        /// <summary>
        /// Separator used to construct full paths in the Spatial Server repository.
        /// </summary>
        public static string SpatialServerPathSeparator { get; } = "/";

        private static string _mapName = string.Empty;
        private static string _layersFolder = "Layers";
        private static string _nameSeparator = "_";
        private static string _labelLayerName = "LabelLayer";
        private static string _labelSourceSuffix = "Labels";

        public static void SetMapName(string mapName)
        {
            _mapName = mapName;
        }
        public static void CleanUp()
        {
            _mapName = string.Empty;
        }
        public static string LayersFolder
        {
            get
            {

                var defaultName = _layersFolder;
                if (!string.IsNullOrEmpty(_mapName))
                {
                    return _mapName + _nameSeparator + _layersFolder;
                }
                return defaultName;
            }
        }
        /// <summary>
        /// With no map name this is Layers/.
        /// </summary>
        public static string LayersFolderWithSeparator
        {
            get
            {
                return LayersFolder + SpatialServerPathSeparator;
            }
        }

        public static string LabelLayerName
        {
            get
            {
                if (string.IsNullOrEmpty(_mapName))
                {
                    return _labelLayerName;
                }
                else
                {
                    return _mapName + _nameSeparator + _labelLayerName;
                }
            }
        }

        /// <summary>
        /// Always _Labels, with no map prefix.
        /// </summary>
        public static string LabelSourceSuffix
        {
            get
            {
                return _nameSeparator + _labelSourceSuffix;
            }
        }
    }
}
