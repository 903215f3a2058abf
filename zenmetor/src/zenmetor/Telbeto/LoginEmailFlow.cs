/*
 * Logs in, registers or associates an email account. A successful login also keeps the address
 * and, encrypted with Constants.AesKey, "email:password" (EmailHash), from which TelbetoImpl.Login
 * logs in again.
 */
using System.Text;
using UnityEngine;

namespace zenmetor.Telbeto
{
    public class LoginEmailFlow : LoginFlow
    {
        public delegate void OnEmailLoginCompleteDelegate(bool success);

        public void LoginEmailPlayer(string email, string password, OnEmailLoginCompleteDelegate onComplete)
        {
            Telbeto telbeto = Telbeto.Instance;
            new AuthenticateEmailPlayerMessage(LoginId(), email, password, telbeto.gameId, telbeto.platform, telbeto.store)
                .Send(m => onComplete(Keep(email, password, Finish(m.response, m.response.zenmetorId, m.response.session, m.response.playerInfo, LoginType.EMAIL, "Email"))));
        }

        public void RegisterEmailPlayer(string email, string password, OnEmailLoginCompleteDelegate onComplete)
        {
            new RegisterEmailPlayerMessage(LoginId(), email, password, Telbeto.Instance.gameId)
                .Send(m => onComplete(Keep(email, password, Finish(m.response, m.response.zenmetorId, m.response.session, m.response.playerInfo, LoginType.EMAIL, "Email"))));
        }

        public void AssociateEmailToAdditionalPlayer(string email, string password, OnEmailLoginCompleteDelegate onComplete)
        {
            Telbeto telbeto = Telbeto.Instance;
            new AssociateEmailToAdditionalPlayerMessage(LoginId(), email, password, telbeto.gameId, telbeto.platform, telbeto.store)
                .Send(m => onComplete(Keep(email, password, Finish(m.response, m.response.zenmetorId, m.response.session, m.response.playerInfo, LoginType.EMAIL, "Email"))));
        }

        private static bool Keep(string email, string password, bool success)
        {
            if (success)
            {
                Telbeto.Instance.emailAddress = email;
                PlayerPrefs.SetString("EmailAddress", email);
                PlayerPrefs.SetString("EmailHash", Encryption.EncryptAES(Encoding.UTF8.GetBytes(email + ":" + password), Constants.AesKey));
                PlayerPrefs.Save();
            }
            return success;
        }
    }
}
