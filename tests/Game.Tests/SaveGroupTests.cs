using System.IO;
using PlayerSave;
using Xunit;

namespace Game.Tests
{
    // Job 6 (save/load local): save groups and language files go through MyPlayerSerializer, as StarProtoBufSerialization uses it.
    public class SaveGroupTests
    {
        static byte[] Write(object value)
        {
            var stream = new MemoryStream();
            new MyPlayerSerializer().Serialize(stream, value);
            return stream.ToArray();
        }

        static object Read(byte[] bytes, object into, System.Type type)
        {
            return new MyPlayerSerializer().Deserialize(new MemoryStream(bytes), into, type);
        }

        [Fact]
        public void SaveGroupKeepsASectionsNestedProjectData()
        {
            var projects = new ProjectSaveData { uniqueInstanceId = 7 };
            projects.projectTable.Add(new ProjectInstanceSerializeData { roleId = 3, basicData = new ProjectInstanceBasicData { stage = 2, performanceRating = 0.5f, platformType = "stage" } });
            var group = new SaveGroup { groupName = "GROUP_GAMEINFO" };
            group.sections.Add(new SaveSection { typeId = 42, componentData = Write(projects) });

            var back = (SaveGroup)Read(Write(group), null, typeof(SaveGroup));

            Assert.Equal("GROUP_GAMEINFO", back.groupName);
            Assert.Equal(42, back.sections[0].typeId);
            var project = ((ProjectSaveData)Read(back.sections[0].componentData, null, typeof(ProjectSaveData))).projectTable[0];
            Assert.Equal(3, project.roleId);
            Assert.Equal(2, project.basicData.stage);
            Assert.Equal(0.5f, project.basicData.performanceRating);
            Assert.Equal("stage", project.basicData.platformType);
        }

        [Fact]
        public void QuestOutcomeKeepsAVariableChangeThatAdds()
        {
            var outcome = new pellaNo.Manager.QuestOutcome();
            outcome.outcomeVarChanges.Add(new pellaNo.Manager.QuestVarChangeData("fans", 5, pellaNo.Manager.VarChangeType.Change));

            var back = new pellaNo.Manager.QuestOutcome((QuestOutcome)Read(Write(outcome.ToProtoForm()), null, typeof(QuestOutcome)));

            Assert.Equal(pellaNo.Manager.VarChangeType.Change, back.outcomeVarChanges[0].changeType);
        }

        [Fact]
        public void LanguageFileIsReadWithItsEntries()
        {
            var file = new Language { LangKey = "fr" };
            file.stringEntries.Add(new LanguageEntry { key = "HELLO", locString = "Bonjour" });
            file.stringEntries.Add(new LanguageEntry { key = "BYE", locString = "Au revoir" });

            var lang = (Language)Read(Write(file), new Language(), typeof(Language));

            Assert.Equal("fr", lang.LangKey);
            Assert.Equal(new[] { "HELLO", "BYE" }, lang.stringEntries.ConvertAll(e => e.key));
            Assert.Equal("Au revoir", lang.stringEntries[1].locString);
        }
    }
}
