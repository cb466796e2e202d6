/*
 * Defines IVector2, an integer pair with component-wise arithmetic, equality operators and three
 * text forms, plus IVectorFormatTypes to choose between two of those forms. It is a struct, so
 * assignment and argument passing copy it. Zero and One are instance methods that ignore the
 * instance and return (0, 0) and (1, 1).
 */
using System;
using Microsoft.Xna.Framework;

namespace MRPG
{
    public enum IVectorFormatTypes
    {
        Box,
        Comma
    }
    
    public struct IVector2
    {
        #region DataMembers
        int x;
        int y;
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
        #endregion

        #region Constructors
        public IVector2(int thisX, int thisY)
        {
            x = thisX;
            y = thisY;
        }
        public IVector2(int thisXY)
        {
            x = thisXY;
            y = thisXY;
        }
        public IVector2(IVector2 sv2)
        {
            x = sv2.X;
            y = sv2.Y;
        }
        #endregion

        #region Functions
        public IVector2 Zero()
        {
            return new IVector2(0);
        }
        public IVector2 One()
        {
            return new IVector2(1);
        }
        #endregion

        #region Static Functions
        /// <summary>
        /// Compares every argument with every other, so the result is true only when all are equal.
        /// Zero or one argument gives true. For n vectors this makes n*n checks and does not stop
        /// early.
        /// </summary>
        public static bool Equals(params IVector2[] iv2)
        {
            bool returnBool = true;
            int iv2Length = iv2.Length;

            for (int t = 0; t < iv2Length; t++)
            {
                for (int r = 0; r < iv2Length; r++)
                {
                    if (iv2[t].X != iv2[r].X || iv2[t].Y != iv2[r].Y)
                        returnBool = false;
                }
            }
            return returnBool;
        }
        /// <summary>
        /// Space-separated: (3, -4) gives "3 -4". This differs from the instance ToString override,
        /// which uses the bracketed form.
        /// </summary>
        public static string ToString(IVector2 iv2)
        {
            return iv2.x.ToString() + ' ' + iv2.y.ToString();
        }
        public static string ToStringFormat(IVector2 iv2, IVectorFormatTypes format)
        {
            switch (format)
            {
                case IVectorFormatTypes.Box:
                    {
                        // Box gives "[3, -4]", the same text the instance ToString override
                        // produces.
                        return '[' + iv2.x.ToString() + ", " + iv2.y.ToString() + ']';
                    }
                case IVectorFormatTypes.Comma:
                    {
                        return iv2.x.ToString() + ", " + iv2.y.ToString();
                    }
                // Only reached with a value outside the two defined formats, such as an int cast
                // to IVectorFormatTypes.
                default:
                    {
                        return IVector2.ToString(iv2);
                    }
            }
        }
        #endregion

        #region Operators
        public static IVector2 operator +(IVector2 instance1, IVector2 instance2)
        {
            return new IVector2(instance1.x + instance2.x, instance1.y + instance2.y);
        }
        /// <summary>
        /// Returns an int, not a vector: the int plus both components. For example, 10 + (3, -4)
        /// gives 9.
        /// </summary>
        public static int operator +(int instance, IVector2 sv2Instance)
        {
            int a = instance + sv2Instance.x + sv2Instance.y;
            return a;
        }

        public static IVector2 operator -(IVector2 instance1, IVector2 instance2)
        {
            return new IVector2(instance1.x - instance2.x, instance1.y - instance2.y);
        }

        /// <summary>
        /// Multiplies component-wise, not as a dot product: (2, 3) * (4, 5) is (8, 15).
        /// </summary>
        public static IVector2 operator *(IVector2 instance1, IVector2 instance2)
        {
            return new IVector2(instance1.x * instance2.x, instance1.y * instance2.y);
        }
        public static IVector2 operator *(IVector2 instance1, int multiple)
        {
            return new IVector2(instance1.x * multiple, instance1.y * multiple);
        }

        public static bool operator ==(IVector2 instance1, IVector2 instance2)
        {
            // Both struct arguments are boxed separately for ReferenceEquals, so this test is
            // always false and the component comparison always decides.
            if (object.ReferenceEquals(instance1, instance2))
            {
                return true;
            }
            return (instance1.x == instance2.x && instance1.y == instance2.y);
        }
        public static bool operator !=(IVector2 instance1, IVector2 instance2)
        {
            return !(instance1 == instance2);
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Defers to ValueType.Equals, which compares the x and y fields and so agrees with == for
        /// another IVector2. GetHashCode likewise uses the default value-type hash.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return "[" + x + ", " + y + "]";
        }
        #endregion
    }
}
