/*
 * Request and response for locating data sources under a named connection. The request gives the
 * connection, a sub-path, and lists of data sources and client paths, and each response item
 * returns a name and a sub-path.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{
    [JsonObject(MemberSerialization.OptOut)]
    public class LocateDataSourcesRequest
    {
        #region Public Properties

        /// <summary>
        /// These names are Pascal-cased, so the keys are written as NamedConnection, SubPath and so
        /// on unless a contract resolver renames them.
        /// </summary>
        public string NamedConnection { get; set; }

        public string SubPath { get; set; }

        public List<string> DataSources { get; set; }

        public List<string> ClientPaths { get; set; }

        #endregion Public Properties
    }

    #region Public Classes
    [JsonObject(MemberSerialization.OptOut)]
    public class LocateDataSourcesResponse
    {
        #region Public Properties

        public List<DataSourceItems> datasourceItems { get; set; }

        #endregion Public Properties
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class DataSourceItems
    {
        #region Public Properties

        public string name { get; set; }

        public string subPath { get; set; }

        #endregion Public Properties
    }

    #endregion Public Classes
}
