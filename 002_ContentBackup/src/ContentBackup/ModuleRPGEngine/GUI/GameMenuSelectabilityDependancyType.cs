namespace MRPG.GUI
{
    public enum GameMenuSelectabilityDependancyType
    {
        None,
        TrialMode,
        NonTrialMode,
        GameSave,
        NoGameSave,
        NotYetImplemented
    }
}
