using Microsoft.Xna.Framework;

namespace MRPG
{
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
        FadeChangeAnimation
    }
}
