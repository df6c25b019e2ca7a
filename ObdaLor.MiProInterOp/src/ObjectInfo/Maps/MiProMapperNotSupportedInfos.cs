/*
 * Collects the problems found while reading a map, either per layer or for the map as a whole, and
 * logs each one when a logger is set. Layers are flagged as excluded by LAYER_ID in a separate
 * list. ExcludedLayerInfos and WorkAroundLayerInfos split the per-layer problems by that flag, and
 * the Has* properties summarise the counts.
 */
using System.Collections.Generic;
using System.Linq;
using log4net;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;

namespace ObdaLor.MiProInterOp.ObjectInfo.Maps
{
    public class MiProMapperNotSupportedInfos
    {
        /// <summary>
        /// Keyed by the layer info object, so each distinct key keeps its own growing list of
        /// problems.
        /// </summary>
        public Dictionary<MiProLayerInfo, List<MiProNotSupportedStatusInfo>> NotSupportedLayerInfos { get; } = new Dictionary<MiProLayerInfo, List<MiProNotSupportedStatusInfo>>();
        public List<MiProNotSupportedStatusInfo> MapLevelErrors { get; } = new List<MiProNotSupportedStatusInfo>();
        /// <summary>
        /// Only grows: a later call with the flag false does not clear an earlier exclusion.
        /// </summary>
        public List<int> ExcludedLayerInfoIds { get; } = new List<int>();

        public MiProMapperNotSupportedInfos()
        {
            Log = null;
        }

        public MiProMapperNotSupportedInfos(ILog log)
        {
            Log = log;
        }

        public void AddLayerUnsupportedInfo(MiProLayerInfo layerInfo, MiProNotSupportedStatusInfo notSupportedInfo, bool layerIsAlreadyExcluded = false)
        {
            // Null arguments are dropped silently and nothing is logged.
            if (layerInfo == null || notSupportedInfo == null)
            {
                return;
            }

            // Logging is skipped when no ILog was given.
            Log?.Info(notSupportedInfo.Error);
            if (NotSupportedLayerInfos.ContainsKey(layerInfo))
            {
                NotSupportedLayerInfos[layerInfo].Add(notSupportedInfo);
            }
            else
            {
                NotSupportedLayerInfos.Add(layerInfo, new List<MiProNotSupportedStatusInfo>());
                NotSupportedLayerInfos[layerInfo].Add(notSupportedInfo);
            }
            // The contains check keeps each id once even when the same layer is reported several
            // times.
            if (layerIsAlreadyExcluded && !ExcludedLayerInfoIds.Contains(layerInfo.LAYER_ID))
            {
                ExcludedLayerInfoIds.Add(layerInfo.LAYER_ID);
            }
        }

        public void AddMapUnsupportedInfo(MiProNotSupportedStatusInfo notSupportedInfo)
        {
            if (notSupportedInfo == null)
            {
                return;
            }

            Log?.Info(notSupportedInfo.Error);
            MapLevelErrors.Add(notSupportedInfo);
        }

        public bool HasErrors => NotSupportedLayerInfos.Count + MapLevelErrors.Count > 0;

        /// <summary>
        /// Map-level errors count here as well, so this is true with no excluded layers at all.
        /// </summary>
        public bool HasExcludedErrors => ExcludedLayerInfos.Count + MapLevelErrors.Count > 0;

        /// <summary>
        /// This equals the number of work-around layers. For example, 3 layers with problems and 1
        /// excluded gives 3 - 1 = 2, so the result is true.
        /// </summary>
        public bool HasUserExcludeableErrors => NotSupportedLayerInfos.Count - ExcludedLayerInfos.Count > 0;

        /// <summary>
        /// Builds a new dictionary on every read but shares the problem lists with
        /// NotSupportedLayerInfos. Changes to those lists show through, while adding keys does not.
        /// </summary>
        public Dictionary<MiProLayerInfo, List<MiProNotSupportedStatusInfo>> ExcludedLayerInfos
        {
            get
            {
                var dictionary = new Dictionary<MiProLayerInfo, List<MiProNotSupportedStatusInfo>>();
                foreach (var keyValuePair in NotSupportedLayerInfos.Where(keyValuePair => ExcludedLayerInfoIds.Contains(keyValuePair.Key.LAYER_ID)))
                {
                    dictionary.Add(keyValuePair.Key, keyValuePair.Value);
                }
                return dictionary;
            }
        }

        /// <summary>
        /// The complement of ExcludedLayerInfos: together the two cover every key of
        /// NotSupportedLayerInfos exactly once.
        /// </summary>
        public Dictionary<MiProLayerInfo, List<MiProNotSupportedStatusInfo>> WorkAroundLayerInfos
        {
            get
            {
                var dictionary = new Dictionary<MiProLayerInfo, List<MiProNotSupportedStatusInfo>>();
                foreach (var keyValuePair in NotSupportedLayerInfos)
                {
                    if (!ExcludedLayerInfoIds.Contains(keyValuePair.Key.LAYER_ID))
                    {
                        dictionary.Add(keyValuePair.Key, keyValuePair.Value);
                    }
                }
                return dictionary;
            }
        }

        /// <summary>
        /// Can be swapped at any time; later Add calls use the current value.
        /// </summary>
        public ILog Log { get; set; }
    }
}
