/*
 * Response holding a list of Document objects; ToString starts each document on a new line under
 * the documents label, shows none when the list is null, then adds the status text.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetDocumentsResponse : AbstractTelbetoResponseMessage
    {
        public GetDocumentsResponse()
        {
        }

        public List<Document> documents {get; set;}

        public override String ToString()
        {
            String docString = String.Empty;
            if ( documents != null )
            {
                foreach ( Document doc in documents )
                {
                    docString += "\n" + doc;
                }
            }
            String returnString = "GetDocumentsResponse: \n  documents: " + docString + "\n  " + StatusToString();
            return returnString;
        }
    }
}
