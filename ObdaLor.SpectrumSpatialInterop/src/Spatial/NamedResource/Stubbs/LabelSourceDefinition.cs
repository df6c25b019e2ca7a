using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using System.Collections.Generic;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs
{

    /// <summary>
    /// LabelSourceDefinition representation for rest communication with a SpectrumSpatial Server
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class LabelSourceDefinition : IResourceDefinition
    {
        /// <summary>
        /// Type of this Resource
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public ResourceType namedResourceType { get; set; }
        /// <summary>
        /// Type of Label definition
        /// </summary>
        public string type
        {
            // This is a fixed string, unlike namedResourceType, which is settable and written by
            // enum name.
            get { return "FeatureLabelSourceDefinition"; }
        }
        /// <summary>
         /// True if this feature label sourceis visible
         /// </summary>
        public bool renderable
        {
            get;
            set;
        }
        /// <summary>
         /// Source of the Label Source. 
         /// </summary>
        public string name
        {
            // This is stored as given, and nothing here validates its characters.
            get;
            set;
        }
        /// <summary>
         /// Table that the label source is currently referencing
         /// </summary>
        public Table table
        {
            get;
            set;
        }
        /// <summary>
         /// Definition of the detail levels defined for this NamedLabelSource
         /// </summary>
        public VisibilityConstraintList visibilityConstraintList
        {
            get;
            set;
        }

        /// <summary>
        /// List of Label Themes 
        /// </summary>
        public LabelThemeList themeList { get; set;}
        /// <summary>
        /// Propertiesof this label definition.
        /// </summary>
        public LabelProperties labelProperties { get; set; }
    }
}
