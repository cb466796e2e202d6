/*
 * MMath collects static helpers for angles and random numbers: one vector-to-angle function, two
 * degree-to-radian conversions and random integers drawn from a Random seeded from a new GUID on
 * each call.
 */
using System;
using Microsoft.Xna.Framework;
//Math functions

namespace MRPG
{
    public static class MMath
    {
        /// <summary>
        /// Returns radians, measured from +Y and positive toward +X: (0, 1) gives 0, and (1, 0)
        /// gives atan2(-1, 0) * -1 = π/2.
        /// </summary>
        public static float DegreeAngleFromVector2(Vector2 vector2)
        {
            return ((float)Math.Atan2(-(double)vector2.X, (double)vector2.Y) * -1f);
        }
        /// <summary>
        /// Divides by 180 and then multiplies by π, so 90 gives about 1.5708; RotationFromDegrees
        /// returns the same result in one step.
        /// </summary>
        public static float DegreeToRadian(float degree)
        {
            degree = degree / 180;
            degree = degree * (float)Math.PI;
            return degree;
        }
        public static float RotationFromDegrees(float degreeRotation)
        {
            return degreeRotation * (float)(Math.PI / 180);
        }
        /// <summary>
        /// Seeds from the first eight hex digits of a new GUID, read as a 32-bit integer, so calls
        /// made close together still get different seeds.
        /// </summary>
        public static Random BestRandom()
        {
            return new Random(int.Parse(Guid.NewGuid().ToString().Substring(0, 8), System.Globalization.NumberStyles.HexNumber));
        }
        public static int RandomInt()
        {
            Random hexRand = BestRandom();
            return hexRand.Next();
        }
        /// <summary>
        /// Like Random.Next, the minimum is included and the maximum is not, so (1, 4) returns 1, 2
        /// or 3.
        /// </summary>
        public static int RandomInt(int minimum, int maximum)
        {
            Random hexRand = BestRandom();
            return hexRand.Next(minimum, maximum);
        }
        public static float RandomFloat(int minimum, int maximum, int floatingPrecision)
        {
            float FinalValue = 0;
            return FinalValue;
        }
    }
}
