namespace MRPG.GUI
{
    /// <summary>
    /// None is 0, so an unassigned field holds None. Each alias below shares its target's value.
    /// </summary>
    public enum GameMenuSelectabilityDependancyType
    {
        None,
        TrialMode,
        NonTrialMode,
        GameSave,
        NoGameSave,
        NotYetImplemented,

        // TrialMode: selectable in the trial
        Trial = TrialMode,
        // NonTrialMode: selectable in the full game
        PurchasedOrFullVersion = NonTrialMode,
        // GameSave: selectable when a saved game exists
        Contingent = GameSave,
        SaveGame = GameSave,
        // NoGameSave: selectable when no saved game exists
        CantSelect = NoGameSave,
        // NotYetImplemented: never selectable
        Contingent1 = NotYetImplemented,
    }
}
