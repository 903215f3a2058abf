/*
 * Data object naming a group by name, service and game id, built either all at once or through
 * properties; ToString prints the three on indented lines for nesting inside message output.
 */
using System;

namespace zenmetor.Telbeto
{
    public class EdgeGroup
    {
        public EdgeGroup( String name, String service, String gameId )
        {
            this.name = name;
            this.service = service;
            this.gameId = gameId;
        }
        
        public EdgeGroup()
        {
        }

        public String name { get; set; }

        public String service { get; set; }

        public String gameId {get; set; }

        public override String ToString()
        {
            String returnString = "    name: " + name + "\n    service: " + service + "\n    gameId: " + gameId;
            return returnString;
        }
    }
    
}
