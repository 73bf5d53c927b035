/// <summary>
/// Holds the Play Games identifiers as compile-time constants: sixteen achievements and one
/// leaderboard. Shop, for example, reports achievement_shopping_time and increments
/// achievement_collector with them. Because they are const, each value is copied into the calling
/// code when that code is compiled. Changing a value therefore takes effect only after every user
/// of it is rebuilt. Each identifier is a plain string, and the compiler does not check whether it
/// names a real achievement.
/// </summary>
public static class GPGSIds
{
    public const string achievement_space_travel = "ACHIEVEMENT_SPACE_TRAVEL_ID";
    public const string achievement_addicted = "ACHIEVEMENT_ADDICTED_ID";
    public const string achievement_that_was_easy = "ACHIEVEMENT_THAT_WAS_EASY_ID";
    public const string achievement_are_you_kidding_me = "ACHIEVEMENT_ARE_YOU_KIDDING_ME_ID";
    public const string leaderboard_leaderboards = "LEADERBOARD_LEADERBOARDS_ID";
    public const string achievement_collector = "ACHIEVEMENT_COLLECTOR_ID";
    public const string achievement_shopping_time = "ACHIEVEMENT_SHOPPING_TIME_ID";
    public const string achievement_impossible = "ACHIEVEMENT_IMPOSSIBLE_ID";
    public const string achievement_meteors_pff = "ACHIEVEMENT_METEORS_PFF_ID";
    public const string achievement_quick_fingers = "ACHIEVEMENT_QUICK_FINGERS_ID";
    public const string achievement_half_way = "ACHIEVEMENT_HALF_WAY_ID";
    public const string achievement_pixel_addict = "ACHIEVEMENT_PIXEL_ADDICT_ID";
    public const string achievement_pixel_square_meter = "ACHIEVEMENT_PIXEL_SQUARE_METER_ID";
    public const string achievement_25_meters = "ACHIEVEMENT_25_METERS_ID";
    public const string achievement_100_meters = "ACHIEVEMENT_100_METERS_ID";
    public const string achievement_250_meters = "ACHIEVEMENT_250_METERS_ID";
    public const string achievement_on_shield = "ACHIEVEMENT_ON_SHIELD_ID";
}
