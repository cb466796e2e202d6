/*
 * Defines IVector3, an integer triple. Its constructors set z to 0 when built from two ints or
 * from an IVector2. It also has static helpers for an all-equal check and string formatting, and
 * instance Zero and One methods that ignore the instance. Unlike IVector2 it declares no
 * operators, so == between two IVector3 values does not compile and arithmetic must be done per
 * component.
 */
using Microsoft.Xna.Framework;

namespace MRPG
{
    public struct IVector3
    {
        #region DataMembers
        int x;
        int y;
        int z;
        #endregion

        #region Properties
        public int X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }
        public int Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
        public int Z
        {
            get
            {
                return z;
            }
            set
            {
                z = value;
            }
        }
        #endregion

        #region Constructors
        public IVector3(int thisX, int thisY, int thisZ)
        {
            x = thisX;
            y = thisY;
            z = thisZ;
        }
        /// <summary>
        /// z is 0, so IVector3(2, 5) is (2, 5, 0).
        /// </summary>
        public IVector3(int thisX, int thisY)
        {
            x = thisX;
            y = thisY;
            z = 0;
        }
        /// <summary>
        /// All three components get the same value, so IVector3(4) is (4, 4, 4).
        /// </summary>
        public IVector3(int thisXYZ)
        {
            x = thisXYZ;
            y = thisXYZ;
            z = thisXYZ;
        }
        public IVector3(IVector3 iv3)
        {
            x = iv3.X;
            y = iv3.Y;
            z = iv3.Z;
        }
        public IVector3(IVector2 iv2)
        {
            x = iv2.X;
            y = iv2.Y;
            z = 0;
        }
        public IVector3(IVector2 iv2, int thisZ)
        {
            x = iv2.X;
            y = iv2.Y;
            z = thisZ;
        }
        #endregion

        #region Functions
        public IVector3 Zero()
        {
            return new IVector3(0);
        }
        public IVector3 One()
        {
            return new IVector3(1);
        }
        #endregion

        #region Static Functions
        /// <summary>
        /// True only when every argument matches every other on all three components. Zero or one
        /// argument gives true.
        /// </summary>
        public static bool Equals(params IVector3[] iv3)
        {
            bool returnBool = true;
            int iv3Length = iv3.Length;

            for (int t = 0; t < iv3Length; t++)
            {
                for (int r = 0; r < iv3Length; r++)
                {
                    if (iv3[t].X != iv3[r].X || iv3[t].Y != iv3[r].Y || iv3[t].Z != iv3[r].Z)
                        returnBool = false;
                }
            }
            return returnBool;
        }
        /// <summary>
        /// Space-separated: (1, 2, 3) gives "1 2 3".
        /// </summary>
        public static string ToString(IVector3 iv3)
        {
            return iv3.x.ToString() + ' ' + iv3.y.ToString() + ' ' + iv3.z.ToString();
        }
        public static string ToStringFormat(IVector3 iv3, IVectorFormatTypes format)
        {
            switch (format)
            {
                case IVectorFormatTypes.Box:
                    {
                        return '[' + iv3.x.ToString() + ", " + iv3.y.ToString() + ", " + iv3.z.ToString() + ']';
                    }
                case IVectorFormatTypes.Comma:
                    {
                        return iv3.x.ToString() + ", " + iv3.y.ToString() + ", " + iv3.z.ToString();
                    }
                // Falls back to the space-separated form for any value outside Box and Comma.
                default:
                    {
                        return IVector3.ToString(iv3);
                    }
            }
        }
        #endregion
    }
}
