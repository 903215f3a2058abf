using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The start: from a clean save the game runs every load stage to its first location, logged in on the
    // REST stand-in, its save files written.
    [Collection("game")]
    public class StartJobTests
    {
        readonly GameFixture game;

        public StartJobTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void CleanStartReachesTheFirstLocationLoggedInWithItsSaveWritten()
        {
            Assert.True(GameFixture.InLocation);
            Assert.NotEqual("loadscene", Application.loadedLevelName);
            Assert.False(string.IsNullOrEmpty(NetworkUserProxy.Instance.PayloadSecurity.sessionKey));
            Assert.True(game.RunUntil(() => File.Exists(StarProtoBufSerialization.savePath + "GROUP_GAMEINFO"), 30f));
        }
    }
}
