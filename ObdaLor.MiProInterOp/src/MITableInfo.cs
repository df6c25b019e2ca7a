#region using

using ObdaLor.Common;
using ObdaLor.Common.Utils;
using MapInfo;
using MapInfo.Types;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;

#endregion

namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// Serves as class to get a enum and table path, what describes the mentioned table
    /// </summary>
    public sealed class MITableInfo
    {
        /// <summary>
        /// Get/Sets the table path
        /// </summary>
        /// <value>
        /// The table path.
        /// </value>
        public string TablePath { get; set; }
        /// <summary>
        /// Get/Sets the name of the table
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }
        /// <summary>
        /// Get/sets the alias of the layer
        /// </summary>
        /// <value>
        /// The name of the layer.
        /// </value>
        public string LayerName { get; set; }
        /// <summary>
        /// Get/sets the type of the table
        /// </summary>
        /// <value>
        /// The type of the table.
        /// </value>
        public TableType TableType { get; set; }
    }
}
