/*
 * Name and value string pair attached to an EscrowItem; ToString prints both on indented lines,
 * with null values showing as empty text.
 */
using System;

namespace zenmetor.Telbeto
{
    public class EscrowAttribute
    {
        public EscrowAttribute( String name, String value )
        {
            this.name = name;
            this.value = value;
        }
        
        public EscrowAttribute()
        {
        }

        public String name { get; set; }
            
        public String value { get; set; }
    
        public override String ToString()
        {
            String returnString = "    name: " + name + "\n    value: " + value;
            return returnString;
        }
    }
    
}
