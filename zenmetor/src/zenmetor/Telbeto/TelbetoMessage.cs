/*
 * Base of every XxxMessage: one request to the game server and the response it gets back.
 * Send checks the request, hands it to TelbetoClient and waits for the reply that carries the
 * same passthrough. A request that fails its check, finds no connection or gets no reply in time
 * still completes, with a FAILURE response that names the error.
 */
namespace zenmetor.Telbeto
{
    public abstract class TelbetoMessage<TReq, TResp>
        where TReq : AbstractTelbetoMessage
        where TResp : AbstractTelbetoResponseMessage, new()
    {
        public const float DefaultTimeoutInSeconds = 30f;

        public TReq request;
        public TResp response;

        protected TelbetoMessage(TReq req)
        {
            this.request = req;
        }

        public void Send()
        {
            Send(DefaultTimeoutInSeconds);
        }

        public void Send(float timeoutInSeconds)
        {
            if (!ValidateRequest())
            {
                TelbetoClient.Instance.LogMessage("[TelbetoMessage] Invalid request: " + request, LogLevel.LOG_LEVEL_WARN);
                TelbetoClient.Instance.Fail(OnReply, ErrorType.INVALID_REQUEST_PARAMETERS);
                return;
            }
            TelbetoClient.Instance.Send(request, timeoutInSeconds, OnReply);
        }

        /// <summary>
        /// A reply of another type (an ErrorResponse) or none at all becomes a FAILURE TResp.
        /// </summary>
        private void OnReply(AbstractTelbetoResponseMessage reply, ErrorType error)
        {
            response = reply as TResp;
            if (response == null)
            {
                response = new TResp();
                response.passthrough = request.passthrough;
                response.status = TelbetoResponseStatus.FAILURE;
                response.errorType = reply != null ? reply.errorType : error;
                response.description = reply != null ? reply.description : error.ToString();
                response.action = reply != null ? reply.action : ErrorAction.DISCARD;
            }
            CompleteRequest();
        }

        protected virtual void CompleteRequest()
        {
        }

        protected virtual bool ValidateRequest()
        {
            return true;
        }
    }
}
