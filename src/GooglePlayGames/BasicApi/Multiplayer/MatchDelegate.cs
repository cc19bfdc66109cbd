/*
 * Declares a callback that receives a turn-based match and a flag for launching it automatically.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
