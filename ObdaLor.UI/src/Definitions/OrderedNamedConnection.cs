/*
 * Pairs a named connection with a rank and a usage count so a list of connections can be sorted
 * best first. Higher Rank values sort before lower ones. Within the same rank, a connection with
 * more usages in the current data match sorts first.
 */
using System;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.Definitions
{
    public class OrderedNamedConnection : IComparable<OrderedNamedConnection>
    {

        public OrderedNamedConnection(NamedConnectionRank rank, NamedConnection connection)
        {
            Rank = rank;
            NamedConnection = connection;
        }

        public NamedConnectionRank Rank { get; set; }

        public NamedConnection NamedConnection { get; private set; }

        public int UsagesInCurrentDataMatch { get; set; }

        public int CompareTo(OrderedNamedConnection other)
        {
            // For equal ranks, usages of 5 against 2 return -1, so the connection with 5 usages
            // comes first.
            if (Rank == other.Rank)
            {
                if (UsagesInCurrentDataMatch < other.UsagesInCurrentDataMatch)
                {
                    return 1;
                }
                if (UsagesInCurrentDataMatch > other.UsagesInCurrentDataMatch)
                {
                    return -1;
                }
                return 0;
            }
            // The lower rank returns 1 and sorts after the other.
            if (Rank < other.Rank)
            {
                return 1;   
            }
            return -1;
        }
    }
}
