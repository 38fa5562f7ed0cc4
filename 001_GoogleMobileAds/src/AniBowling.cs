/*
 * String constants holding one leaderboard identifier and five achievement identifiers, so other
 * code can refer to them by name.
 */
using UnityEngine;

public static class AniBowling 
{
    public const string leaderboard_puntos = "YOUR_LEADERBOARD_ID";
    public const string achievement_logro = "YOUR_ACHIEVEMENT_ID";
    public const string achievement_logro1 = "YOUR_ACHIEVEMENT_ID_1";
    public const string achievement_logro2 = "YOUR_ACHIEVEMENT_ID_2";
    public const string achievement_logro3 = "YOUR_ACHIEVEMENT_ID_3";
    public const string achievement_logro4 = "YOUR_ACHIEVEMENT_ID_4";
}
