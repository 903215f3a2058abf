/*
 * The account and utility calls the SDK itself makes (AuthenticatePlayerFlow, TelbetoImpl): each
 * builds its message, sends it with the callback and, when given, the timeout, and returns it.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto.Internal
{
    public static class TelbetoInternal
    {
        public static AuthenticatePlayerMessage AuthenticatePlayer(string loginId, string password, string gameId, PlatformType platform, string store, AuthenticatePlayerMessage.OnResponse deleg)
        {
            AuthenticatePlayerMessage message = new AuthenticatePlayerMessage(loginId, password, gameId, platform, store);
            message.Send(deleg);
            return message;
        }

        public static AuthenticateSessionMessage AuthenticateSession(string loginId, string session, string gameId, AuthenticateSessionMessage.OnResponse deleg)
        {
            AuthenticateSessionMessage message = new AuthenticateSessionMessage(loginId, session, gameId);
            message.Send(deleg);
            return message;
        }

        public static CreatePlayerMessage CreatePlayer(string loginId, string password, string gameId, PlatformType platform, string store, CreatePlayerMessage.OnResponse deleg)
        {
            CreatePlayerMessage message = new CreatePlayerMessage(loginId, password, gameId, platform, store);
            message.Send(deleg);
            return message;
        }

        public static ChangeNickNameMessage ChangeNickName(string currentName, string proposedName, ChangeNickNameMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            ChangeNickNameMessage message = new ChangeNickNameMessage(currentName, proposedName);
            message.Send(deleg, timeoutInSeconds ?? ChangeNickNameMessage.DefaultTimeoutInSeconds);
            return message;
        }

        public static ForgotEmailPasswordMessage ForgotEmailPassword(string email, string gameId, ForgotEmailPasswordMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            ForgotEmailPasswordMessage message = new ForgotEmailPasswordMessage(email, gameId);
            message.Send(deleg, timeoutInSeconds ?? ForgotEmailPasswordMessage.DefaultTimeoutInSeconds);
            return message;
        }

        public static ForgotEmailPasswordMessage ForgotEmailPassword(string email, string gameId, string languageCode, ForgotEmailPasswordMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            ForgotEmailPasswordMessage message = new ForgotEmailPasswordMessage(email, gameId, languageCode);
            message.Send(deleg, timeoutInSeconds ?? ForgotEmailPasswordMessage.DefaultTimeoutInSeconds);
            return message;
        }

        public static UpdateEmailPasswordMessage UpdateEmailPassword(string email, string oldPassword, string newPassword, string gameId, UpdateEmailPasswordMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            UpdateEmailPasswordMessage message = new UpdateEmailPasswordMessage(email, oldPassword, newPassword, gameId);
            message.Send(deleg, timeoutInSeconds ?? UpdateEmailPasswordMessage.DefaultTimeoutInSeconds);
            return message;
        }

        public static GetCurrentUTCTimeMessage GetCurrentUTCTime(GetCurrentUTCTimeMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            GetCurrentUTCTimeMessage message = new GetCurrentUTCTimeMessage();
            message.Send(deleg, timeoutInSeconds ?? GetCurrentUTCTimeMessage.DefaultTimeoutInSeconds);
            return message;
        }

        public static RegisterPushNotificationTokenMessage RegisterPushNotificationToken(string loginId, string pushNotificationToken, List<string> tags, RegisterPushNotificationTokenMessage.OnResponse deleg, float? timeoutInSeconds)
        {
            RegisterPushNotificationTokenMessage message = new RegisterPushNotificationTokenMessage(loginId, pushNotificationToken, tags);
            message.Send(deleg, timeoutInSeconds ?? RegisterPushNotificationTokenMessage.DefaultTimeoutInSeconds);
            return message;
        }
    }
}
