using Microsoft.Xna.Framework;

namespace MRPG.Dialogue
{
    public enum DialogueActionType
    {
        WriteText,
        AvatarSetVisible,
        AvatarSetVisibility,
        AvatarFade,
        AvatarSetDark,
        AvatarSetFullColor,
        AvatarAllSetVisible,
        AvatarAllSetFullColor,
        AvatarSetOnlyFullColorID,
        ScenerySetVisibility,
        SceneryFade,
        ScenerySetFadeSpeed,
        DialogueBoxFullVisible,
        DialogueTextFullVisible,
        SetOnlyActiveWindow,
        ChangeCurrentSection,
        SetAnimatedImageMoveToPosition,
        ChangeParticleEmitterActiveStatus,
        PlaySoundEffect,
        RoguePUZZLESetBlockVisibility,
        RoguePUZZLESetBossInvisible,
        RoguePUZZLESetBossFadeIn,
        RoguePUZZLEAllowPlayerInteraction,
        ENDDIALOGUE,
        DELETEDIALOGUE,
        UNLOADSCENE,
        LOADSCENE,
        CHANGEACTIVESCENE,
        REVERTTOLASTACTIVESCENE,
        STOPALLMUSIC
    }
}
