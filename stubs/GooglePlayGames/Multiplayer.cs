// Stand-in for the Play Games plugin's multiplayer types that the delegates in src/GooglePlayGames/BasicApi name; the
// game has no multiplayer, so they are empty.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}
}
