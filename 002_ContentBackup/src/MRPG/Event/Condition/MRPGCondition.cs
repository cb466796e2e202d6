/*
 * Holds one condition's kind and its comparison values. Each constructor picks the ConditionType
 * from the overload used and fills only the fields that kind needs; the rest keep their default of
 * 0 or false.
 */
namespace MRPG.Event.Condition
{
    public class MRPGCondition
    {
        //  Variables
        private int id;
        public int ID { get { return id; } }
        private string name;
        public string Name { get { return name; } }

        private ConditionType type;

        private int numValue;
        private int numMax;
        private int numMin;

        private bool triggerValue;


        // Constructors

        public MRPGCondition(int num)
        {
            type = ConditionType.Number;
            numValue = num;
        }

        /// <summary>
        /// Arguments come in the order value, max, min, so the upper bound is passed before the
        /// lower one.
        /// </summary>
        public MRPGCondition(int num, int max, int min)
        {
            type = ConditionType.NumberRange;
            numValue = num;
            numMax = max;
            numMin = min;
        }

        public MRPGCondition(bool trigger)
        {
            type = ConditionType.Bool;
            triggerValue = trigger;
        }

        /// <summary>
        /// With percent false, this gives the same plain Number condition as the single-int
        /// constructor.
        /// </summary>
        public MRPGCondition(int num, bool percent)
        {
            if (percent)
            {
                type = ConditionType.Percent;
            }
            else
            {
                type = ConditionType.Number;
            }
            numValue = num;
        }
    }
}
