//---------------------------
// 선언문
//---------------------------
public static class gpgs
{
    /// <summary>
    /// Each member is a const string, compiled into the code that uses it, so changing a value
    /// means rebuilding that code.
    /// </summary>
    public const string achievement_welcome = "<ACHIEVEMENT_WELCOME_ID>";

    public const string achievement_super_centaurus_2 = "<ACHIEVEMENT_SUPER_CENTAURUS_2_ID>";

    public const string achievement_super_centaurus_3 = "<ACHIEVEMENT_SUPER_CENTAURUS_3_ID>";

    /// <summary>
    /// The only member here named as a leaderboard; all the others are named as achievements.
    /// </summary>
    public const string leaderboard_score = "<LEADERBOARD_SCORE_ID>";

    public const string achievement_hair_shop = "<ACHIEVEMENT_HAIR_SHOP_ID>";

    public const string achievement_wow_500000 = "<ACHIEVEMENT_WOW_500000_ID>";

    public const string achievement_nice_guy = "<ACHIEVEMENT_NICE_GUY_ID>";

    public const string achievement_sorry = "<ACHIEVEMENT_SORRY_ID>";

    public const string achievement_wow_300000 = "<ACHIEVEMENT_WOW_300000_ID>";

    public const string achievement_resurrection = "<ACHIEVEMENT_RESURRECTION_ID>";

    public const string achievement_big_hair_shop = "<ACHIEVEMENT_BIG_HAIR_SHOP_ID>";

    public const string achievement_huge_hair_shop = "<ACHIEVEMENT_HUGE_HAIR_SHOP_ID>";

    public const string achievement_woooow_10000000 = "<ACHIEVEMENT_WOOOOW_10000000_ID>";

    public const string achievement_wow_100000 = "<ACHIEVEMENT_WOW_100000_ID>";
}
