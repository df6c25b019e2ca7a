/*
 * Carries one table through publishing: its interop info, local file path, the server location and
 * alias it maps to, its repository name and the layers drawn from it. The validator leaves a
 * table's repository name alone when TableExistsOnServer is true.
 */
using ObdaLor.MiProInterOp.ObjectInfo.Tables;
using System.Collections.Generic;
using System.IO;

namespace ObdaLor.UI.Models.Data
{
    public class UiTableDataInfoContainer
    {
        public MIProTableInfo MiProTableInfoObject { get; set; }
        public string LocalTablePath { get; set; }
        public string LocalTableTabName
        {
            get
            {
                // For a path ending in roads.tab this gives roads; a null path gives null.
                return Path.GetFileNameWithoutExtension(LocalTablePath);
            }
        }

        public string ServerTableFullPath { get; set; }
        public string ServerTableFolder { get; set; }
        public string ServerTableName { get; set; }

        public string OriginalServerTableAlias { get; set; }

        public UiNamedResource NamedTable
        {
            get
            {
                return _namedTable;
            }
            set
            {
                _namedTable = value;
            }
        }
        private UiNamedResource _namedTable = new UiNamedResource();

        public bool TableExistsOnServer { get; set; }
        public bool Volatile { get; set; }
        public bool ReadOnly { get; set; }
        public List<UiLayerDataInfoContainer> UiLayerDataInfoCollection { get; set; }
    }
}
