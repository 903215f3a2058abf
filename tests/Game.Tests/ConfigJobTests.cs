using System;
using System.IO;
using pellaNo;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The global config and the message of the day (jobs 2), fetched by the load stage CallGlobalEndpoint.
    [Collection("game")]
    public class ConfigJobTests
    {
        readonly GameFixture game;

        public ConfigJobTests(GameFixture game)
        {
            this.game = game;
        }

        // The boot read the served config's flags. A current message, served at a restart, holds the load until its
        // okay goes on; the same message at the next restart is not shown again.
        [Fact]
        public void TheLoadReadsTheConfigAndShowsANewMessageOnce()
        {
            Assert.Equal("FALSE", StarServerEndpoint.GetServerConfigValue("DISABLE_CHAT"));
            string root = Path.Combine(Path.GetTempPath(), "game-config-" + Guid.NewGuid().ToString("N"));
            string file = Path.Combine(root, "example-star-prod-public/GlobalConfig/prod/message_" + gtApplication.GetAppVersion() + "/EN/message.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            string message = "Double cash today " + Guid.NewGuid().ToString("N");
            File.WriteAllText(file, "MD5,0\nNews," + message + ",Great,2000-01-01,false\n");
            Environment.SetEnvironmentVariable("REST_SERVER_FILES", root);
            try
            {
                StarGameManager.Instance.Restart();
                Assert.True(game.RunUntil(() => StarDialogManager.Exists() && StarDialogManager.Instance.isOpened, 30f), "no message");
                var dialog = StarDialogManager.Instance;
                Assert.Equal(message, dialog.mainText.text);
                Assert.False(game.RunUntil(() => StarProjectLoadScene.m_CurrentLoadingStage != (int)StarProjectLoadScene.ELoadStage.CallGlobalEndpoint, 1f));
                dialog.OnClickCenter();
                Assert.False(dialog.isOpened);
                Assert.True(game.RunUntil(() => GameFixture.InLocation, 90f), "no location after the message");
                game.PastTheDailySpin();

                bool shown = false;
                StarGameManager.Instance.Restart();
                Assert.True(game.RunUntil(() => Application.loadedLevelName == "loadscene", 10f));
                Assert.True(game.RunUntil(() => (shown |= StarDialogManager.Exists() && StarDialogManager.Instance.isOpened) || GameFixture.InLocation, 90f));
                Assert.False(shown);
                game.PastTheDailySpin();
            }
            finally
            {
                Environment.SetEnvironmentVariable("REST_SERVER_FILES", null);
                Directory.Delete(root, true);
            }
        }
    }
}
