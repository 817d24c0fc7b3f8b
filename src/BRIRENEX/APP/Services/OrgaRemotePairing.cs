namespace BRIRENEX.APP.Services
{
    // SKELETON: signatures only, to be written by the ORGA issue.
    public class OrgaRemotePairing
    {
        public Task<bool> PairingOpen(string ipAddress, string terminalName) => throw new NotImplementedException();
        public Task<string> PairingRequest(int seconds = 60) => throw new NotImplementedException();
        public string getErrorMessage() => throw new NotImplementedException();
        public Task<string> ConfirmPairing(bool cancel) => throw new NotImplementedException();
        public Task PairingClose() => throw new NotImplementedException();
    }
}
