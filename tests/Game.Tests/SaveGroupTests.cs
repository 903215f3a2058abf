using System.IO;
using PlayerSave;
using Xunit;

namespace Game.Tests
{
    // Job 6 (save/load local): a save group, the unit the save files hold, keeps its sections through the wire.
    public class SaveGroupTests
    {
        [Fact]
        public void SaveGroupKeepsItsSectionsThroughTheWire()
        {
            var group = new SaveGroup { groupName = "GROUP_GAMEINFO" };
            group.sections.Add(new SaveSection { typeId = 42, componentData = new byte[] { 1, 2, 3 } });
            var stream = new MemoryStream();
            ProtoBuf.Serializer.Serialize(stream, group);
            stream.Position = 0;
            var back = ProtoBuf.Serializer.Deserialize<SaveGroup>(stream);
            Assert.Equal("GROUP_GAMEINFO", back.groupName);
            Assert.Equal(42, back.sections[0].typeId);
            Assert.Equal(new byte[] { 1, 2, 3 }, back.sections[0].componentData);
        }
    }
}
