/*
 * Response type that adds nothing to its base response class.
 */
namespace zenmetor.Telbeto
{
    public class ErrorResponse : AbstractTelbetoResponseMessage
    {
        public ErrorResponse()
        {
        }
    }
}
