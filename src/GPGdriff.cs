/*
 * Holds the leaderboard identifier as one shared string constant.
 */
using UnityEngine;

public static class GPGdriff {

    public const string leaderboard_score = "LEADERBOARD_ID_PLACEHOLDER";
}
