namespace zenmetor.Telbeto
{
    public class JoinManagedRoomMessage : TelbetoMessage<JoinManagedRoomRequest, JoinManagedRoomResponse>
    {
        public delegate void OnResponse(JoinManagedRoomMessage message);

        public JoinManagedRoomMessage.OnResponse onResponse;

        public JoinManagedRoomMessage(string playerId, string groupBy) : this(new JoinManagedRoomRequest(playerId, groupBy))
        {
        }

        public JoinManagedRoomMessage(JoinManagedRoomRequest req) : base(req)
        {
        }

        public void Send(JoinManagedRoomMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(JoinManagedRoomMessage.OnResponse deleg, float timeout)
        {
            this.onResponse = deleg;
            base.Send(timeout);
        }

        protected override void CompleteRequest()
        {
            base.CompleteRequest();
            if (this.onResponse != null)
            {
                this.onResponse(this);
            }
        }

        protected override bool ValidateRequest()
        {
            return this.request.playerId != null && this.request.groupBy != null;
        }
    }
}
