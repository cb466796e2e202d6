using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.GUI {
    /// <summary>
    /// Base gauge class for displaying a value easily
    /// </summary>
    public abstract class Gauge : MRPGDrawableObject {
        /// <summary>
        /// Same as current.
        /// </summary>
        public int Current {
            // Clamps against maximum first and then minimum, so if minimum is above maximum the
            // value ends at minimum.
            get {
                return current;
            }
            set {
                current = value;

                if (current >= maximum) {
                    current = maximum;
                }
                if (current <= minimum) {
                    current = minimum;
                }
            }
        }

        /// <summary>
        /// The amount current is compared to maximum. Eg. 5/10 = 50%.
        /// </summary>
        public float Percent {
            get {
                // Measured against maximum alone, not the min-max span: min 0, max 10, current 5
                // gives 0.5, but min 5, max 10, current 5 also gives 0.5. Float division means a
                // maximum of 0 gives NaN or infinity rather than an exception.
                return (float)current / (float)maximum;
            }
        }

        /// <summary>
        /// The maximum value this gauge can show.
        /// </summary>
        public int Maximum {
            get {
                return maximum;
            }
        }

        /// <summary>
        /// The minimum value this gauge can show.
        /// </summary>
        public int Minimum {
            get {
                return minimum;
            }
        }

        protected int minimum;
        protected int maximum;
        protected int current;

        /// <summary>
        /// Alter the current value by this amount.
        /// </summary>
        /// <param name="amountToAlterBy"></param>
        public void AlterCurrentValue(int amountToAlterBy) {
            // Goes through the Current setter so the result is clamped to the bounds.
            Current = current + amountToAlterBy;
        }

        /// <summary>
        /// Changes the minimum and maximum of this gauge.
        /// </summary>
        /// <param name="min">The minimum value for this gauge.</param>
        /// <param name="max">The maximum value for this gauge.</param>
        public void ChangeGaugeMinimumMaximum(int min, int max) {
            // Current is not re-clamped here. It can sit outside the new bounds until it is next
            // set.
            maximum = max;
            minimum = min;
        }

        /// <summary>
        /// Changes the maximum of this gauge without altering the minimum.
        /// </summary>
        /// <param name="max">The maximum value for this gauge.</param>
        public void ChangeGaugeMaximum(int max) {
            maximum = max;
        }

        /// <summary>
        /// Changes the minimum of this gauge without altering the maximum.
        /// </summary>
        /// <param name="min">The minimum value for this gauge.</param>
        public void ChangeGaugeMinimum(int min) {
            minimum = min;
        }
    }

    public class SafetyFillStyle {
        // List of percent thresholds to draw the next style.
        public List<int> Percent_Above;

        // Returns the style to use, based on the given percentage.
        public int StyleToUse(float percent) {
            // Counts the thresholds that the percentage (scaled to 0-100) is still below, so a
            // lower fill gives a higher style. With thresholds {25, 50}, 0.3 gives 1 and 0.1 gives
            // 2. Percent_Above must be assigned before this is called.
            int value = 0;

            for (int i = 0; i <= Percent_Above.Count - 1; i++) {
                if (percent * 100f < Percent_Above[i]) {
                    value++;
                }
            }

            return value;
        }

        public int StyleToUse(int percent) {
            int value = Percent_Above.Count - 1;

            return value;
        }
    }
}
