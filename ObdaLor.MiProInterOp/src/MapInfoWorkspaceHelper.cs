using System;

namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// Reads raster layer settings from the workspace text the host produces for a map window.
    /// </summary>
    public class MapInfoWorkspaceHelper
    {
        /// <summary>
        /// Gets the RasterLayer properties, transparency and color
        /// </summary>
        /// <param name="windowId"></param>
        /// <param name="layerId"></param>
        /// <param name="transparency"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public static bool SearchRasterProperties(int windowId, int layerId, out bool? transparency, out string color)
        {
            transparency = null;
            color = "";
            try
            {
                //ask MiPro for the WorkspaceString of the specified Window
                var winInfoWorkspace = InteropHelper.GetWindowInfoWorkspace(windowId);
                // Returns false without touching the outputs beyond their reset values; any
                // exception while reading or parsing is also reported as false.
                if (string.IsNullOrEmpty(winInfoWorkspace)) return false; //No information found, should not happen.

                //Parse winInfoWorkspace
                return Parse(winInfoWorkspace, layerId, out transparency, out color);
             }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Parse a Workspace string
        /// </summary>
        /// <param name="winInfoWorkspace"></param>
        /// <param name="layerId"></param>
        /// <param name="transparency"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public static bool Parse(string winInfoWorkspace, int layerId, out bool? transparency, out string color)
        {
            transparency = null;
            color = "";
            try
            {
                // Only CRLF line breaks are split, and blank lines are dropped.
                var lines = winInfoWorkspace.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                //search Layer
                var layerStarted = false;
                foreach (var t in lines)
                {
                    // The prefix test also matches longer numbers, so layer 1 matches a line for
                    // layer 12 as well; the first match starts the block.
                    if (t.StartsWith("  Layer " + layerId))
                    {
                        //Layer found
                        layerStarted = true;
                    }
                    //Layer already started                    
                    else if (layerStarted && !t.StartsWith("  Layer ") && !t.StartsWith("Set"))
                    {
                        // Trimmed only for the keyword test; the value is still split from the
                        // untrimmed line, whose leading spaces RemoveEmptyEntries drops.
                        var line = t.TrimStart();
                        //Get Transparency
                        if (line.StartsWith("transparency", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The second token is the value, so "transparency on" gives true and
                            // any other word gives false. A keyword with no value throws, and the
                            // catch turns that into false.
                            transparency = t.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1].Trim().Equals("on", StringComparison.InvariantCultureIgnoreCase);
                        }
                        //Get color
                        else if (line.StartsWith("color", StringComparison.InvariantCultureIgnoreCase))
                        {
                            color = StylesHelper.MiProColorAsRgb(t.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1].Trim());
                        }
                    }
                    //Layer already started AND new Layer found
                    else if (layerStarted && t.StartsWith("  Layer ") || layerStarted && t.StartsWith("Set"))
                    {
                        //Exit for loop
                        break;
                    }
                }
                //Exit loop and return true if everything was found, false otherwise
                return (transparency != null && !string.IsNullOrEmpty(color));
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
