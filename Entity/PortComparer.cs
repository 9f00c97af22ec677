/*
 * Treats two Port objects as equal when both id and name match, so the mac lists do not count.
 */
using System.Collections.Generic;

namespace Entity
{
    /// <summary>
    /// Port之间比较
    /// </summary>
    public class PortComparer : IEqualityComparer<Port>
    {
        public bool Equals(Port x, Port y)
        {
            if (x == null) return y == null;
            if (y == null) return false;

            return x.id == y.id && x.name == y.name;
        }

        public int GetHashCode(Port obj)
        {
            // Hashing only the id is consistent with Equals, because any two equal ports share an
            // id.
            return (obj == null) ? 0 : obj.id.GetHashCode();
        }

    }
}
