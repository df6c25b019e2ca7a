/*
 * Wraps a named layer with an integer position so layers can be sorted in ascending position
 * order. GroupLayerDefinitionBuilder fills Position from layer-list IDs.
 */
using System;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.Definitions
{
    public class OrderedNamedLayer: IComparable<OrderedNamedLayer>
    {
        public OrderedNamedLayer(int position, NamedLayer layer)
        {
            Position = position;
            NamedLayer = layer;
        }

        public int Position { get; private set; }

        public NamedLayer NamedLayer { get; private set; } 

        /// <summary>
        /// Returns -1, 0 or 1 by comparing positions; equal positions count as equal, so List.Sort
        /// may place them in either order.
        /// </summary>
        public int CompareTo(OrderedNamedLayer other)
        {
            if (Position == other.Position)
            {
                return 0;
            }
            if (Position < other.Position)
            {
                return -1;
            }
            return 1;
        }
    }
}
