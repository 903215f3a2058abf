 #if  ! UNITY_WINRT || UNITY_EDITOR ||UNITY_METRO
 #endif

namespace zenmetor.Telbeto {
  public class ForgotEmailPasswordRequest: AbstractTelbetoMessage {
		public ForgotEmailPasswordRequest(string email, string gameId){
	        this.email = email;
	        this.gameId = gameId;
	        protocolVersion = 1;
	        clientSdkVersion = "2.54";
	        languageCode = null;
	        passthrough = null;
        }
		public ForgotEmailPasswordRequest(string email, string gameId, string languageCode){
	        this.email = email;
	        this.gameId = gameId;
	        protocolVersion = 1;
	        clientSdkVersion = "2.54";
	        this.languageCode = languageCode;
	        passthrough = null;
        }
    public string email { get; set; }
    public string gameId { get; set; }
    public string languageCode { get; set; }
    public int protocolVersion { get; set; }
    public string clientSdkVersion { get; set; }
    public override string ToString () {
       string ret = "ForgotEmailPasswordRequest: \n  email: " + email +
        		"\n  gameId: " + gameId +
        		"\n  protocolVersion: " + protocolVersion +
        		"\n  clientSdkVersion: " + clientSdkVersion +
        		"\n  languageCode: " + languageCode +
        		"\n  passthrough: " + passthrough;
      return ret;
    }
  }

  public class RegisterEmailPlayerRequest : AbstractTelbetoMessage {
		public RegisterEmailPlayerRequest(string loginId, string email, string password, string gameId){
	        this.loginId = loginId;
	        this.email = email;
	        this.password = Common.EncodeMD5(password);
	        this.gameId = gameId;
	        protocolVersion = 1;
	        clientSdkVersion = "2.54";
	        passthrough = null;
        }
		public RegisterEmailPlayerRequest(string loginId, string email, string password, string gameId, string passthrough){
	        this.loginId = loginId;
	        this.email = email;
	        this.password = Common.EncodeMD5(password);
	        this.gameId = gameId;
	        protocolVersion = 1;
	        clientSdkVersion = "2.54";
	        this.passthrough = passthrough;
        }
    public string loginId { get; set; }
    public string email { get; set; }
    public string password { get; set; }
    public string gameId { get; set; }
    public int protocolVersion { get; set; }
    public string clientSdkVersion { get; set; }
    public override string ToString () {
       string ret = "RegisterEmailPlayerRequest: \n  loginId: " + loginId +
        		"\n  email: " + email +
        		"\n  password: " + (password == null ? "" : "********") +
        		"\n  gameId: " + gameId +
        		"\n  protocolVersion: " + protocolVersion +
        		"\n  clientSdkVersion: " + clientSdkVersion +
        		"\n  passthrough: " + passthrough;
      return ret;
    }
  }

  public class RegisterFacebookPlayerRequest : AbstractTelbetoMessage {
		public RegisterFacebookPlayerRequest(string loginId, string accessToken, string clientId, string clientSecret, string gameId){
	        this.loginId = loginId;
	        this.accessToken = accessToken;
	        this.clientId = clientId;
	        this.clientSecret = clientSecret;
	        this.gameId = gameId;
	        protocolVersion = 1;
	        clientSdkVersion = "2.54";
	        passthrough = null;
        }
		public RegisterFacebookPlayerRequest(string loginId, string accessToken, string clientId, string clientSecret, string gameId, string passthrough){
	        this.loginId = loginId;
	        this.accessToken = accessToken;
	        this.clientId = clientId;
	        this.clientSecret = clientSecret;
	        this.gameId = gameId;
	        protocolVersion = 1;
	        clientSdkVersion = "2.54";
	        this.passthrough = passthrough;
        }
    public string loginId { get; set; }
    public string accessToken { get; set; }
    public string clientId { get; set; }
    public string clientSecret { get; set; }
    public string gameId { get; set; }
    public int protocolVersion { get; set; }
    public string clientSdkVersion { get; set; }
    public override string ToString () {
       string ret = "RegisterFacebookPlayerRequest: \n  loginId: " + loginId +
        		"\n  accessToken: " + accessToken +
        		"\n  clientId: " + clientId +
        		"\n  clientSecret: " + clientSecret +
        		"\n  gameId: " + gameId +
        		"\n  protocolVersion: " + protocolVersion +
        		"\n  clientSdkVersion: " + clientSdkVersion +
        		"\n  passthrough: " + passthrough;
      return ret;
    }
  }
}
