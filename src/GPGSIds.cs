/// <summary>
/// Holds Play Games achievement id constants used when reporting achievements.
/// </summary>
public static class GPGSIds
    {
    public const string achievement_welcome_to_soullancer = "ACHIEVEMENT_ID_PLACEHOLDER";
    }
