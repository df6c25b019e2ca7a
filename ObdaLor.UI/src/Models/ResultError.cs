/*
 * Pairs a failed resource's path with its alert details. The friendly name is the last item of
 * that path, worked out on each read.
 */
using ObdaLor.Common;
using ObdaLor.Common.Utils;
using ObdaLor.UI.Models.Settings;

namespace ObdaLor.UI.Models
{
    public class ResultError
    {
        public string ResourceName { get; set; }
        public AlertDetails AlertDetails { get; set; }
        public string FriendlyName => StringUtilities.GetLastPathItem(ResourceName, UserSettings.SpatialServerPathSeparator);
    }
}
