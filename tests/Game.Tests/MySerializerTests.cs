using System.IO;
using AppProtos;
using Xunit;

namespace Game.Tests
{
    // Job 2/3 (REST calls): messages go through MySerializer as the Rest* calls use it.
    public class MySerializerTests
    {
        static byte[] Write(object value)
        {
            var stream = new MemoryStream();
            new MySerializer().Serialize(stream, value);
            return stream.ToArray();
        }

        static object Read(byte[] bytes, System.Type type)
        {
            return new MySerializer().Deserialize(new MemoryStream(bytes), null, type);
        }

        [Fact]
        public void LoginResponseKeepsItsSecurityUsersStatusAndError()
        {
            var reply = new LoginResponse { status = LoginResponse.Status.ExistingUserFound };
            reply.payloadSecurity = new PayloadSecurity { userId = "u1", zenmetorId = "z1", sessionKey = "key", syncSeq = 300 };
            reply.users.Add(new User { zenmetorId = "z1", username = "Ann" });
            reply.error = new Error { message = Error.ErrorMessage.WrongSyncSeq };

            var back = (LoginResponse)Read(Write(reply), typeof(LoginResponse));

            Assert.Equal("key", back.payloadSecurity.sessionKey);
            Assert.Equal(300UL, back.payloadSecurity.syncSeq);
            Assert.Equal("Ann", back.users[0].username);
            Assert.Equal(LoginResponse.Status.ExistingUserFound, back.status);
            Assert.Equal(Error.ErrorMessage.WrongSyncSeq, back.error.message);
        }

        [Fact]
        public void PurchasedItemKeepsItsNonZeroDefaults()
        {
            // RestPurchase sends quantity 1 and no npc: both equal the defaults, so neither goes on the wire.
            var request = new ItemPurchasesRequest { payloadSecurity = new PayloadSecurity { zenmetorId = "z1" } };
            request.items.Add(new ItemQuantity { itemId = "hat", quantity = 1 });

            var item = ((ItemPurchasesRequest)Read(Write(request), typeof(ItemPurchasesRequest))).items[0];

            Assert.Equal("hat", item.itemId);
            Assert.Equal(1, item.quantity);
            Assert.Equal(-1, item.npc);
        }
    }
}
