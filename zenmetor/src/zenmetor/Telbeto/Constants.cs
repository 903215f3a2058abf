namespace zenmetor.Telbeto
{
    public static class Constants
    {
        /// <summary>
        /// Key of the email login that Telbeto keeps in PlayerPrefs (EmailHash); it comes from the
        /// TELBETO_AES_KEY environment setting.
        /// </summary>
        public static string AesKey
        {
            get { return System.Environment.GetEnvironmentVariable("TELBETO_AES_KEY") ?? string.Empty; }
        }
    }
}
