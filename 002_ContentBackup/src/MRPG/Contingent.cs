/*
 * Stores a named bool, int or float value and registers it through Initialize, which gives it an
 * ID and adds it to the global data list. Each constructor sets only the field for its own type
 * and zeroes the others.
 */
using System;

namespace MRPG
{
    public class Contingent : MRPGData
    {
        private ContingentType Type;
        public bool cBool;
        public int cInt;
        public float cFloat;

        public Contingent(string n, bool c)
        {
            name = n;
            dataType = MRPGDataType.Contingent;
            Type = ContingentType.Bool;
            cBool = c;
            cInt = 0;
            cFloat = 0;
            Initialize();
        }

        public Contingent(string n, int c)
        {
            name = n;
            dataType = MRPGDataType.Contingent;
            Type = ContingentType.Int;
            cBool = false;
            cInt = c;
            cFloat = 0;
            Initialize();
        }

        public Contingent(string n, float c)
        {
            name = n;
            dataType = MRPGDataType.Contingent;
            Type = ContingentType.Float;
            cBool = false;
            cInt = 0;
            cFloat = c;
            Initialize();
        }


        public bool Is() { return cBool; }
        /// <summary>
        /// IsOver and IsUnder read only cInt, so on a bool or float contingent they compare 0. For
        /// example, IsOver(-1) is true and IsUnder(0) is false.
        /// </summary>
        public bool IsOver(int amount) { return cInt > amount; }
        public bool IsUnder(int amount) { return cInt < amount; }
    } //End Class
} //End Namespace
