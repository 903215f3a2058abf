/*
 * Logs in, registers or associates a GameCenter account by its GameCenter id.
 */
using UnityEngine;

namespace zenmetor.Telbeto
{
    public class LoginGameCenterFlow : LoginFlow
    {
        public delegate void OnGameCenterLoginCompleteDelegate(bool success);

        public void LoginGamecenterPlayer(string gameCenterId, OnGameCenterLoginCompleteDelegate onComplete)
        {
            Telbeto telbeto = Telbeto.Instance;
            new AuthenticateGameCenterPlayerMessage(PlayerId(), LoginId(), gameCenterId, telbeto.gameId, telbeto.platform, telbeto.store)
                .Send(m => onComplete(Keep(gameCenterId, Finish(m.response, m.response.zenmetorId, m.response.session, m.response.playerInfo, LoginType.GAMECENTER, "GameCenter"))));
        }

        public void RegisterGameCenterPlayer(string gameCenterId, OnGameCenterLoginCompleteDelegate onComplete)
        {
            Telbeto telbeto = Telbeto.Instance;
            new RegisterGameCenterPlayerMessage(PlayerId(), LoginId(), gameCenterId, telbeto.gameId, telbeto.platform, telbeto.store)
                .Send(m => onComplete(Keep(gameCenterId, Finish(m.response, m.response.zenmetorId, m.response.session, m.response.playerInfo, LoginType.GAMECENTER, "GameCenter"))));
        }

        public void AssociateGameCenterToAdditionalPlayer(string gameCenterId, OnGameCenterLoginCompleteDelegate onComplete)
        {
            Telbeto telbeto = Telbeto.Instance;
            new AssociateGameCenterToAdditionalPlayerMessage(PlayerId(), LoginId(), gameCenterId, telbeto.gameId, telbeto.platform, telbeto.store)
                .Send(m => onComplete(Keep(gameCenterId, Finish(m.response, m.response.zenmetorId, m.response.session, m.response.playerInfo, LoginType.GAMECENTER, "GameCenter"))));
        }

        private static bool Keep(string gameCenterId, bool success)
        {
            if (success)
            {
                Telbeto.Instance.gameCenterId = gameCenterId;
                PlayerPrefs.SetString("GameCenterId", gameCenterId);
                PlayerPrefs.Save();
            }
            return success;
        }
    }
}
