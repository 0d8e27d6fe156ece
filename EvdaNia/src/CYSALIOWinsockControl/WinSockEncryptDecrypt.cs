// Stand-in for the request encoding of the Windows agent. The agent's cipher (the older EncryptText
// form and the sEncryptString form of agents from 3.9 on) is not in the source tree and is not known,
// so none is made up here: both hand the text on unchanged. A real agent will not understand requests
// sent this way; the agent's replies are read as plain ASCII by the callers and need nothing.
namespace CYSALIOWinsockControl
{
    public class WinSockEncryptDecrypt
    {
        public string EncryptText(string pText)
        {
            return pText;
        }

        public string sEncryptString(string pText)
        {
            return pText;
        }
    }
}
