/*
 * Declares a callback that receives an invitation and a flag for accepting it automatically.
 */
using GooglePlayGames.BasicApi.Multiplayer;
namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
