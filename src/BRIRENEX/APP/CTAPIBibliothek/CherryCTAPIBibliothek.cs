using BRIRENEX.APP.Models;

namespace BRIRENEX.APP.CTAPIBibliothek
{
    // SKELETON: signatures only, to be written by the Cherry issue.
    internal class CherryCTAPIBibliothek
    {
        public Task CreateClient(string url, int CancelTimout = 5000, string subProtocol = "cobra") => throw new NotImplementedException();
        public string GetResponseMessage() => throw new NotImplementedException();
        public Task Login(string username, string password) => throw new NotImplementedException();
        public Task Logout(string sessionId) => throw new NotImplementedException();
        public Task SetOutputSession(string sessionId, string messageType) => throw new NotImplementedException();
        public Task GetOutputRequestMessage(int Timeout = 30000) => throw new NotImplementedException();
        public void CancelOutputRequestMessage() => throw new NotImplementedException();
        public Task WsOutputResponse(string sessionId, string requestId, string code) => throw new NotImplementedException();
        public Task SmcbAuthenticationRequest(string sessionId) => throw new NotImplementedException();
        public Task GetSmcbAuthenticationRequestChallenge() => throw new NotImplementedException();
        public Task GetSmcbAuthenticationResponseChallenge(string inReplyToMsgId, string cmacResponse) => throw new NotImplementedException();
        public Task InputPinResponse(string sessionId, string inReplyToMsgId, CTAPIInputPinResponse response) => throw new NotImplementedException();
        public string GetNotifyMessage(int code) => throw new NotImplementedException();
    }
}
