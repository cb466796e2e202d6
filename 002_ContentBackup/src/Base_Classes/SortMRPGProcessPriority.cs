/*
 * Compares objects by ProcessPriority so that a sort puts lower values first. Equal priorities
 * return 0 and keep no guaranteed order.
 */
using System.Collections.Generic;


namespace MRPG
{
    public class SortMRPGProcessPriority : IComparer<MRPGObject>
    {
        public int Compare(MRPGObject a, MRPGObject b)
        {
            if (a.ProcessPriority > b.ProcessPriority)
            {
                return 1;
            }
            if (a.ProcessPriority < b.ProcessPriority)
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
