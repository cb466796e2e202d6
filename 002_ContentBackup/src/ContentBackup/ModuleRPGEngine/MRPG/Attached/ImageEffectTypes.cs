using Microsoft.Xna.Framework;

namespace MRPG
{
    /// <summary>
    /// ChangeLayerOnce is 0, the default. Values run 0 to 15 and the aliases add none. A member
    /// appended after them without a value would take 12, PositionRandomVelocity's.
    /// </summary>
    public enum ImageEffectType
    {
        ChangeLayerOnce,
        PressStartFade,
        LinearFade,
        LinearFadeInOut,
        LinearScale,
        PositionClockwiseCircle,
        PositionCounterClockWiseCircle,
        PositionXWave,
        PositionYWave,
        PositionXSlow,
        PositionYSwoop,
        PositionRandomVelocityDirection,
        PositionRandomVelocity,
        PositionRandomDirection,
        AnimationSingleRandom,
        FadeChangeAnimation,

        // PressStartFade: visibility swings between 0 and 1
        AlphaPingPong = PressStartFade,
        // LinearFade: visibility falls to a floor
        MountedAlpha = LinearFade,
        // PositionYWave: up and down on a sine
        AccelerationPingPong = PositionYWave,
        // PositionXSlow: slides in and slows to rest at its place
        Acceleration = PositionXSlow,
        // PositionRandomVelocityDirection: flies off at a random speed and angle
        AccelerationWithRotation = PositionRandomVelocityDirection,
    }
}
