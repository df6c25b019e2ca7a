/*
 * Request and response for locating a database table through a named connection by table name and
 * owner. The response returns a list of owner and table name pairs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class LocateDatabaseDataSourceRequest
    {
        #region Public Properties

        public string NamedConnection { get; set; }

        public string TableName { get; set; }

        public string Owner { get; set; }

        #endregion Public Properties
    }

    #region Public Classes
    [JsonObject(MemberSerialization.OptOut)]
    public class LocateDatabaseDataSourceResponse
    {
        #region Public Properties

        /// <summary>
        /// This stays null when the JSON omits datasourceItems, and an empty array gives an empty
        /// list.
        /// </summary>
        public List<DatabaseDataSourceItems> datasourceItems { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class DatabaseDataSourceItems
    {
        #region Public Properties

        public string owner { get; set; }

        public string tablename { get; set; }

        #endregion Public Properties
    }

    #endregion Public Classes
}
