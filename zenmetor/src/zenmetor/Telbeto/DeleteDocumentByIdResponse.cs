/*
 * Carries the server's reply to a document deletion; it adds no fields, so its text form is the
 * type name followed by the inherited status.
 */
using zenmetor.Telbeto;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// deletes document by its ID
	/// </summary>
	public class DeleteDocumentByIdResponse : AbstractTelbetoResponseMessage
	{
        public DeleteDocumentByIdResponse()
            : base()
        {

        }

        public override string ToString()
        {
            string str = "DeleteDocumentByIdResponse: \n" +
            "  " + StatusToString();
            return str;
        }
    }
}
