/*
 * Identifies an escrow account by owner type, PLAYER or GROUP, and owner id; the parameterless
 * constructor leaves ownerType at PLAYER, the enum's zero value. ToString indents both lines so
 * they nest under a request's label.
 */
using System;

namespace zenmetor.Telbeto
{
    public class EscrowAccount
    {
        public enum EscrowOwnerType { PLAYER, GROUP }

        public EscrowAccount( EscrowOwnerType ownerType, String ownerId )
        {
            this.ownerType = ownerType;
            this.ownerId = ownerId;
        }
        
        public EscrowAccount()
        {
        }
        
        public EscrowOwnerType ownerType { get; set; }
        
        public String ownerId { get; set; }
        
        public override String ToString()
        {
            String returnString = "    ownerType: " + ownerType +
                "\n    ownerId: " + ownerId;
            return returnString;
        }
    }


}
