namespace BRIRENEX.APP.Services
{
    // SKELETON: signatures only, to be written by the ORGA issue.
    public class OrgaSmcbRemotePin
    {
        public Task<bool> SMCBAuthentifizierungOpen(string ipAddress, string terminalName, string iccsn) => throw new NotImplementedException();
        public Task<string> SMCBAuthentifizierungRequest(string iccsn, int timeoutSec = 300) => throw new NotImplementedException();
        public string getErrorMessage() => throw new NotImplementedException();
        public Task<string> SetSMCBPin(string pin, string iccsn, bool cancel) => throw new NotImplementedException();
    }
}
