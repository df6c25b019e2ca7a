/*
 * Pairs the number of rows a search matched with the named tables it fetched, and lists their
 * names on request.
 */
using System.Collections.Generic;
using System.Linq;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.Models
{
    public class MatchedTablesInfo
    {
        public MatchedTablesInfo(int count, Dictionary<string, TableResponse> dict)
        {
            Count = count;
            this._matchedTables = dict;
        }

        public int Count { get; set; }
        private Dictionary<string, TableResponse> _matchedTables { get; }

        public List<string> GetNamedTables()
        {
            // Names come out in dictionary order. Count is kept separately and can differ from the
            // number of names. A null dictionary, which the repository search returns when it
            // finds nothing, gives an empty list.
            var matchedTables = this._matchedTables?.Values.Select(tableResponse => tableResponse.name).ToList();
            if (matchedTables == null)
            {
                matchedTables = new List<string>();
            }
            return matchedTables;
        }
    }
}
