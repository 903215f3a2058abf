// Stand-in for the sign-in services under the game's ASocial facade (Facebook and Google Play
// Games): nobody is signed in on this machine, and each sign-in is refused, so there is no
// account, friend list, post or achievement to reach.
using System.Collections.Generic;

namespace SocialSignIn
{
    public class Account
    {
        public string Id;
        public string Name;
        public string AccessToken;
        public readonly List<Account> Friends = new List<Account>();
        public readonly List<string> Posts = new List<string>();
    }

    public static class SignInService
    {
        // The signed-in account, or null when the service refuses.
        public static Account SignIn(string service)
        {
            return null;
        }
    }
}
