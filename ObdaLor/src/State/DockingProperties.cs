/*
 * Converts a DisplayConfig to and from the docking manager's named properties. Both directions
 * read the same public property list through reflection, so each pair's name is the exact property
 * name. Writing out turns each value into a string; reading back sets each property for which the
 * docking manager returns a value.
 */
using System.Collections.Generic;
using MapInfo.Types;
using ObdaLor.Common.Config;
using ObdaLor.Common.Utils;
using KeyValueProp = System.Collections.Generic.KeyValuePair<string /*property name*/, string /*property value*/>;

namespace ObdaLor.State
{
    public class DockingProperties
    {
        private const string ICON = "Icon";

        public KeyValueProp GetIconProperty() => new KeyValuePair<string, string>(ICON, PluginUtilities.GetPluginIcon() );

        public List<KeyValueProp> GetKvpPropertiesFromDisplayConfig(DisplayConfig displayConfig)
        {
            var kvpList = new List<KeyValueProp>();
            var properties = displayConfig.GetType().GetProperties();

            foreach (var property in properties)
            {
                var objectValue = property.GetValue(displayConfig);
                // Null values and values whose string form is empty produce no pair, so such
                // properties are never passed to the docking manager.
                if (objectValue == null) continue;
                var valueString = objectValue.ToString();
                if (string.IsNullOrEmpty(valueString)) continue;
                var kvp = new KeyValuePair<string, string>(property.Name, valueString);
                kvpList.Add(kvp);
            }

            return kvpList;
        }
        public void GetDisplayConfigFromKvpProperties(DisplayConfig displayConfig, IDockingManager dockingManager, IWindowInfo obdaLorWindow)
        {
            var properties = displayConfig.GetType().GetProperties();
            foreach (var property in properties)
            {
                var dockingManagerPropertyValue = dockingManager.GetDockingManagerProperty( obdaLorWindow, property.Name );
                // A property the docking manager has no value for keeps its current value in
                // displayConfig, so the method only overwrites the existing object and never
                // resets it.
                if (dockingManagerPropertyValue == null) continue;
                property.SetValue(displayConfig, dockingManagerPropertyValue);
            }
        }
    }
}
