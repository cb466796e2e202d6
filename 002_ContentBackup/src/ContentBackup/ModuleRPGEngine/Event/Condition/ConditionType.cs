/*
 * Four condition value kinds, from Bool (0) to Percent (3), with no aliases.
 */
namespace MRPG.Event.Condition
{
    public enum ConditionType
    {
        Bool,
        Number,
        NumberRange,
        Percent
    }
}
