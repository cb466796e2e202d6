/*
 * Lists the kinds of step a dialogue action can take. The first thirty members take the implicit
 * values 0 to 29. Every member after them is an alias set equal to one of those. An alias holds
 * the same number, so any comparison or switch treats it exactly as its base member. Enum.Parse on
 * an alias name yields the base value. ToString on a value that has aliases may return any of its
 * names, so code that compares names as strings can disagree with code that compares values.
 */
using Microsoft.Xna.Framework;

namespace MRPG.Dialogue
{
    /// <summary>
    /// The underlying type is int. No member sets a negative or out-of-order value, so the distinct
    /// values run 0 to 29 with no gaps.
    /// </summary>
    public enum DialogueActionType
    {
        /// <summary>
        /// WriteText is 0, so a DialogueActionType field that was never assigned reads as
        /// WriteText, as do the nine aliases grouped under it below.
        /// </summary>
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
        /// <summary>
        /// STOPALLMUSIC is the last implicitly numbered member. A new distinct kind belongs after
        /// it: inserting one earlier would shift every later value and every alias pointing at
        /// them.
        /// </summary>
        STOPALLMUSIC,

        // WriteText: writes the current section's script
        CloseAllWindows = WriteText,
        DialogueResetScriptTimerNextCharacter = WriteText,
        PauseGame = WriteText,
        ActivateController = WriteText,
        ClearText = WriteText,
        DialogueActionsClear = WriteText,
        clearSpeakingAndTextStyles = WriteText,
        ShowWindow = WriteText,
        PauseAll = WriteText,

        // AvatarSetVisible: shows or hides avatar i
        UserInputButtonsActive = AvatarSetVisible,
        ShowAvatar = AvatarSetVisible,
        SwitchImage = AvatarSetVisible,
        Visibility = AvatarSetVisible,
        FadeAvatarIn = AvatarSetVisible,

        // AvatarSetDark: dims avatar i, the one not speaking
        DialogueSetAvatarVisibility = AvatarSetDark,
        SetDialogueWindowButtonNoWait = AvatarSetDark,
        PlaySoundCue = AvatarSetDark,
        ProgressScriptText = AvatarSetDark,
        Typewrite = AvatarSetDark,
        DialogueWriteNextScript = AvatarSetDark,
        modifyTalkingAvatar = AvatarSetDark,
        ShowContinueButton = AvatarSetDark,
        WaitTimer = AvatarSetDark,

        // AvatarSetFullColor: lights avatar i again
        ToggleAvatarHighlight = AvatarSetFullColor,
        DialogueResetAvatarVisibility = AvatarSetFullColor,
        SetDialogueAvatarVisibility = AvatarSetFullColor,
        DestroyAvatar = AvatarSetFullColor,
        AvatarStopTalking = AvatarSetFullColor,
        MimicTalking = AvatarSetFullColor,
        HideAvatars = AvatarSetFullColor,
        FadeOutImage = AvatarSetFullColor,
        HideContinueButton = AvatarSetFullColor,
        HideDialogueAvatar = AvatarSetFullColor,
        showDialogueWindow = AvatarSetFullColor,

        // AvatarAllSetFullColor: lights every avatar again
        UpdateDialogueAvatar = AvatarAllSetFullColor,

        // SceneryFade: fades scenery i
        StopAvatarAnimation = SceneryFade,

        // DialogueBoxFullVisible: shows the dialogue box
        CreateWindow = DialogueBoxFullVisible,
        OpenWindow = DialogueBoxFullVisible,
        resetDialogueAvatars = DialogueBoxFullVisible,
        ClearDialogueSoundEffects = DialogueBoxFullVisible,
        DialogueShowName = DialogueBoxFullVisible,
        DialogueStartTalkTimer = DialogueBoxFullVisible,
        FadeInImage = DialogueBoxFullVisible,
        ShowDialogueAvatar = DialogueBoxFullVisible,
        HideAllAvatars = DialogueBoxFullVisible,

        // DialogueTextFullVisible: shows the box's text
        ActivateWindow = DialogueTextFullVisible,
        ShowPortraits = DialogueTextFullVisible,
        resetDialogueWindows = DialogueTextFullVisible,
        ClearDialogueWindow = DialogueTextFullVisible,
        DialogueMakeAvatarHighlightedThis = DialogueTextFullVisible,
        DialogueWindowOpen = DialogueTextFullVisible,
        FadeInDialogueWindow = DialogueTextFullVisible,
        SetVoice = DialogueTextFullVisible,
        SpeakWhenReady = DialogueTextFullVisible,
        HideAllScenery = DialogueTextFullVisible,

        // SetOnlyActiveWindow: gives the current window the continue button
        CreateAvatar = SetOnlyActiveWindow,
        HighlightPortrait = SetOnlyActiveWindow,
        modifySpeaking = SetOnlyActiveWindow,
        DialogueScript = SetOnlyActiveWindow,
        DialogueSilenceAvatarHighlightedOther = SetOnlyActiveWindow,
        DialogueWindowSetFirstScript = SetOnlyActiveWindow,
        FloodDialogueEffectReset = SetOnlyActiveWindow,
        SetCurrentScriptID = SetOnlyActiveWindow,
        SetDataInteger = SetOnlyActiveWindow,
        WriteScript = SetOnlyActiveWindow,
        ShowScenery = SetOnlyActiveWindow,

        // ChangeCurrentSection: goes to section i (a list index, not a ScriptID)
        FloodDialogueScriptDisplay = ChangeCurrentSection,
        DialogueGoToScript = ChangeCurrentSection,
        SetDialogueWindowActive = ChangeCurrentSection,
        TriggerScriptBranch = ChangeCurrentSection,
        DialogueWindowSetScript = ChangeCurrentSection,
        GoToScript = ChangeCurrentSection,
        ContinueToScript = ChangeCurrentSection,
        speaking = ChangeCurrentSection,
        FadeOutObject = ChangeCurrentSection,

        // SetAnimatedImageMoveToPosition: moves the named AnimatedImage
        MoveParticleEmitterOrigin = SetAnimatedImageMoveToPosition,

        // ChangeParticleEmitterActiveStatus: switches the named ParticleEmitter on or off
        MoveParticleEmitterByName = ChangeParticleEmitterActiveStatus,

        // PlaySoundEffect: plays the named cue
        PlaySpecialSoundCue = PlaySoundEffect,

        // RoguePUZZLESetBlockVisibility: makes the blocks transparent
        changeScene = RoguePUZZLESetBlockVisibility,

        // RoguePUZZLEAllowPlayerInteraction: turns the player's control of the level on or off
        modifyPlayerControllable = RoguePUZZLEAllowPlayerInteraction,
        CursorVisible = RoguePUZZLEAllowPlayerInteraction,
        SetActionPointer = RoguePUZZLEAllowPlayerInteraction,
        ApplyReentrancy = RoguePUZZLEAllowPlayerInteraction,
        ActivateCharacterMovement = RoguePUZZLEAllowPlayerInteraction,
        IncrementCurrentScript = RoguePUZZLEAllowPlayerInteraction,
        TriggerDialogue = RoguePUZZLEAllowPlayerInteraction,

        // ENDDIALOGUE: ends the dialogue
        CommunicateEndOfDialogue = ENDDIALOGUE,
        CreateEvent = ENDDIALOGUE,
        clearDialogueTextAreas = ENDDIALOGUE,
        DialogueEndDialogue = ENDDIALOGUE,
        FadeInObject = ENDDIALOGUE,
        PlayInputCue = ENDDIALOGUE,
        PlayerAutoMove = ENDDIALOGUE,
        SceneTransitionAdvance = ENDDIALOGUE,
        Timer = ENDDIALOGUE,
        /// <summary>
        /// UnPauseGame is 23 while PauseGame is 0, so the two names are not a matched pair of
        /// values.
        /// </summary>
        UnPauseGame = ENDDIALOGUE,
        RemovePlayerControl = ENDDIALOGUE,

        // DELETEDIALOGUE: removes the dialogue
        CommunicateEndOfActions = DELETEDIALOGUE,
        CreateInventory = DELETEDIALOGUE,
        clearMainCameraEffects = DELETEDIALOGUE,
        DialogueRemoveController = DELETEDIALOGUE,
        PauseImage = DELETEDIALOGUE,
        VanishInputCue = DELETEDIALOGUE,
        ChangePlayerDirectionToPlay = DELETEDIALOGUE,
        DialogueStopTalkTimer = DELETEDIALOGUE,
        PlayMusic = DELETEDIALOGUE,
        UnLockInput = DELETEDIALOGUE,
        AllowPlayerControl = DELETEDIALOGUE,

        // UNLOADSCENE: unloads the named scene
        ChangeSceneActivity = UNLOADSCENE,
        ApplySettings = UNLOADSCENE,
        CloseScene = UNLOADSCENE,
        DialogueRemoveScene = UNLOADSCENE,
        RemoveScene = UNLOADSCENE,
        SceneFadeOutAll = UNLOADSCENE,
        clearActiveDialogueScenes = UNLOADSCENE,
        ClearScene = UNLOADSCENE,
        DeactivateAndRemoveScene = UNLOADSCENE,
        RemoveActiveScene = UNLOADSCENE,

        // LOADSCENE: loads the named scene
        SceneTransitionCustom = LOADSCENE,
        ChangeScene = LOADSCENE,
        CreatePlayerAction = LOADSCENE,
        DialogueLoadScene = LOADSCENE,
        PlayAudioOnce = LOADSCENE,
        PlayMusicConversing = LOADSCENE,
        WalkThroughPlatformCommand = LOADSCENE,

        // CHANGEACTIVESCENE: does nothing
        LoadGameLevel = CHANGEACTIVESCENE,

        // REVERTTOLASTACTIVESCENE: reactivates the scene the dialogue deactivated
        ReturnToPreviousScene = REVERTTOLASTACTIVESCENE,
        CommunicateEndOfDialogueLevel = REVERTTOLASTACTIVESCENE,
        DialogueReactivateScenes = REVERTTOLASTACTIVESCENE,
        PlayerAllowKeyboardControl = REVERTTOLASTACTIVESCENE,
        ReactivateScenes = REVERTTOLASTACTIVESCENE,

        // STOPALLMUSIC: stops the music
        SwapInputControl = STOPALLMUSIC,
        UnlockMapTrue = STOPALLMUSIC,
        DialogueStartTransition = STOPALLMUSIC,
        /// <summary>
        /// EndDialogue is 29 (STOPALLMUSIC), not 23 (ENDDIALOGUE). The two names differ only in
        /// case, so choosing the wrong spelling selects a different action.
        /// </summary>
        EndDialogue = STOPALLMUSIC,
        MakeImageBorderInvisible = STOPALLMUSIC,
        RewardGivenContingent = STOPALLMUSIC,
    }
}
