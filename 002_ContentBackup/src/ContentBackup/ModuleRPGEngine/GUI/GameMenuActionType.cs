using Microsoft.Xna.Framework;

namespace MRPG.GUI
{
    /// <summary>
    /// The first 56 members are distinct, 0 to 55; the rest are aliases sharing those values. A
    /// switch can only handle the target name, and ToString may print any alias.
    /// </summary>
    public enum GameMenuActionType
    {
        ENDGAME,
        RESETGAME,
        DISPLAYDEBUG,
        DISPLAYDEBUGBUTTON,
        PURCHASEGAME,
        IncrementGameSpeed,
        ChangeHelpDisplay,
        LoadScene,
        UnloadScene,
        SetPLayerActiveScene,
        SetPlayerInactiveScene,
        RevertPlayerActiveScene,
        SceneSingleProcess,
        LogPlayerIn,
        LogPlayerOut,
        SetPlayerAlphaBetaGammaDelta,
        SetPlayerNextAvailableAlphaBetaGammaDelta,
        SelectSaveDevice,
        ReloadSaveDevice,
        LoadSharedData,
        SaveSharedData,
        ResetSharedData,
        LoadHighScores,
        SaveHighScores,
        LoadPlayerData,
        SavePlayerData,
        DeletePlayerData,
        HideMenu,
        DisplayMenu,
        AddAllowedPlayer,
        ChangeCurrentSelection,
        MoveCursor,
        MoveMenu,
        PlayAnimation,
        StopAnimation,
        ChangeAnimation,
        ChangeScale,
        ChangeVisible,
        ChangeVisibility,
        RemoveAllImageEffects,
        ColorImage,
        FadeImage,
        ChangeImageVisible,
        ChangeImageVisibleHelpDisplay,
        PlaySound,
        StopSound,
        PlayMusic,
        PauseMusic,
        StopMusic,
        StopAllSounds,
        StopAllMusic,
        SetGlobalSoundEffectsVolume,
        SetGlobalMusicVolume,
        IncrementUserSoundEffectsVolume,
        IncrementUserMusicVolume,
        /// <summary>
        /// ToggleMenuActive is 55, the highest value. A member appended after the last alias
        /// without a value would be 55 as well, so give new actions explicit values.
        /// </summary>
        ToggleMenuActive,

        // ENDGAME: quit the game
        ExitGame = ENDGAME,
        ExitApplication = ENDGAME,
        // RESETGAME: nothing to do, the level is unloaded
        ResetLevel = RESETGAME,
        // PURCHASEGAME: the marketplace
        ShowMarketplace = PURCHASEGAME,
        LoadApplicationMarketplace = PURCHASEGAME,
        // IncrementGameSpeed: the game speed row
        ChangeBrightness = IncrementGameSpeed,
        // ChangeHelpDisplay: help on/off
        ToggleHelp = ChangeHelpDisplay,
        // LoadScene: load the scene of code ActionDirectiveString
        NewScene = LoadScene,
        AddScene = LoadScene,
        JumpToNewGameScriptScene = LoadScene,
        // UnloadScene: unload the scene named ActionDirectiveString
        SwitchToScene = UnloadScene,
        /// <summary>
        /// RemoveScene, ExitMenu and their neighbours carry UnloadScene's value, so they unload a
        /// scene rather than switch to one.
        /// </summary>
        RemoveScene = UnloadScene,
        ExitMenu = UnloadScene,
        ExitToScene = UnloadScene,
        // RevertPlayerActiveScene: the paused level goes on
        TogglePause = RevertPlayerActiveScene,
        // SceneSingleProcess: process the named scene once
        JumpToScene = SceneSingleProcess,
        // SaveSharedData: save the settings
        PrefSettingsReturn = SaveSharedData,
        /// <summary>
        /// ExitToStartingMenu carries SaveSharedData's value and has no value of its own for
        /// leaving the menu.
        /// </summary>
        ExitToStartingMenu = SaveSharedData,
        // LoadPlayerData: load the saved game
        SetCheckpoint = LoadPlayerData,
        // HideMenu: hide and deactivate ActionDirectiveGameMenu
        DeactivateMenu = HideMenu,
        // DisplayMenu: display and activate ActionDirectiveGameMenu
        SwitchMenu = DisplayMenu,
        ChangeActiveMenu = DisplayMenu,
        // AddAllowedPlayer: the initiator may use ActionDirectiveGameMenu
        TransferToMenu = AddAllowedPlayer,
        // ChangeCurrentSelection: highlight row ActionDirectiveInteger of ActionDirectiveGameMenu
        GlobalControlAssignment = ChangeCurrentSelection,
        TransferBackToMenu = ChangeCurrentSelection,
        // MoveCursor: move cursor ActionDirectiveInteger to ActionDirectiveVector2
        SetCursorPosition = MoveCursor,
        Activate = MoveCursor,
        MoveImageCursor = MoveCursor,
        // PlayAnimation: play animation ActionDirectiveInteger
        Play = PlayAnimation,
        // StopAnimation: stop the animation
        PlayRestoreUnselection = StopAnimation,
        // ChangeVisible: show or hide the item
        Dissolve = ChangeVisible,
        // ChangeVisibility: the item's visibility becomes ActionDirectiveFloat
        SetDrawRect = ChangeVisibility,
        ExecutionTimer = ChangeVisibility,
        /// <summary>
        /// WaitXAmountOfSeconds carries ChangeVisibility's value and is the visibility action.
        /// </summary>
        WaitXAmountOfSeconds = ChangeVisibility,
        // ChangeImageVisibleHelpDisplay: the help image shows while help is on
        TurnVisibleAlpha = ChangeImageVisibleHelpDisplay,
        // PlaySound: play the sound effect ActionDirectiveString
        MovePreferenceSetting = PlaySound,
        // StopSound: stop the sound effect ActionDirectiveString
        NextFloor = StopSound,
        // PlayMusic: play the music ActionDirectiveString
        PlayMusicInLoop = PlayMusic,
        // PauseMusic: pause the music ActionDirectiveString
        ChangeLoopableSource = PauseMusic,
        // StopAllMusic: the next scene plays other music
        SceneEvent = StopAllMusic,
        ResetCallback = StopAllMusic,
        // SetGlobalMusicVolume: music volume ActionDirectiveInteger
        NextScene = SetGlobalMusicVolume,
        /// <summary>
        /// WaitXAmountOfFrames, like NextScene above it, carries SetGlobalMusicVolume's value.
        /// </summary>
        WaitXAmountOfFrames = SetGlobalMusicVolume,
        // IncrementUserSoundEffectsVolume: sound effects volume by ActionDirectiveInteger
        WaveTilt = IncrementUserSoundEffectsVolume,
        ChangeVolume = IncrementUserSoundEffectsVolume,
        ChangeBaseSelection = IncrementUserSoundEffectsVolume,
        // IncrementUserMusicVolume: music volume by ActionDirectiveInteger
        WaveJump = IncrementUserMusicVolume,
        ChangeVariable = IncrementUserMusicVolume,
        ChangeMusicVolume = IncrementUserMusicVolume,
    }
}
