namespace zenmetor.Telbeto
{
	public class ExternalCredential
	{
		public ExternalCredential ()
		{
		}

        /// <summary>
        /// Gets or sets the credential type.
        /// </summary>
        public PlayerCredentialType credentialType { get; set; }

        /// <summary>
        /// Identifier of the credential.  e.g. if this is a Facebook credential it would be the Facebook Login Id.
        /// </summary>
        public string credentialId { get; set; }

        /// <summary>
        /// Readable representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string result = "      credentialType: " + this.credentialType + "\n      credentialId: " + this.credentialId;
            return result;
        }
	}
}
