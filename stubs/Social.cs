// Stand-in for the leaderboard service behind the Unity engine's Social API: nothing is rebuilt;
// showing the leaderboard prints that it is shown.
namespace UnityEngine
{
    public static class Social
    {
        public static void ShowLeaderboardUI() => Debug.Log("Leaderboard shown");
    }
}
