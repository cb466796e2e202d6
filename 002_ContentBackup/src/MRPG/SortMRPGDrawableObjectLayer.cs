/*
 * Orders drawable objects by ascending Layer, so lower layers come first after sorting. Equal
 * layers compare as 0, and List.Sort may reorder them.
 */
using System.Collections.Generic;

namespace MRPG
{
    public class SortMRPGDrawableObjectLayer : IComparer<MRPGDrawableObject>
    {
        public int Compare(MRPGDrawableObject a, MRPGDrawableObject b)
        {
            if (a.Layer > b.Layer)
            {
                return 1;
            }
            else if (a.Layer < b.Layer)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }
}
