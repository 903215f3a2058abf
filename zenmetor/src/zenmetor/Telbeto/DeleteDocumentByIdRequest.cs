using System;

using zenmetor.Telbeto;

namespace zenmetor.Telbeto
{
	/// <summary>
	/// Deletes the document with the supplied id
	/// 
    /// Signature:  DeleteDocumentByIdRequest : {
    ///   documentId: String
    /// } -> Unit
    /// 
    /// Required Params:
    /// 
    /// 
    /// ID argument which specifies the ID of the document to delete.
    /// 
    /// 
	/// Preconditions:
	/// 
	/// 	* documentId is not empty
	/// 
    ///   Postconditions:
    /// 
    /// * if success, document is removed. A DbDocumentDeletedNotification is also sent.
    /// 
    /// Returns:
    /// 
    /// * [failure]: if problem deleting the document, DocumentNotFound error
    /// * [success]: document has been deleted
    /// 
    /// Listeners:
    /// 
    /// [Result]: receives the response
	/// </summary>
	public class DeleteDocumentByIdRequest : AbstractTelbetoMessage
    {

        public DeleteDocumentByIdRequest(string documentId)
        {
            this.documentId = documentId;
            this.passthrough = null;
        }

        public DeleteDocumentByIdRequest(string documentId, string passthrough)
        {
            this.documentId = documentId;
            this.passthrough = passthrough;
        }

		public string documentId 
		{
			get; 
			set;
		}

        public override string ToString()
        {
            string str = "DeleteDocumentByIdRequest: \n" +
                            "  documentId: " + documentId + "\n" +
                            "  passthrough: " + passthrough;
            return str;
        }
	}
}
