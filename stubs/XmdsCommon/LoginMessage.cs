// Stand-in for the sign-in reply messages of the battle client library (XmdsBattleClient.Client):
// the XML the account service answers, read with Pomelo.DotNetClient.HttpMsgUtils.ParseXmlString.
using System.Collections.Generic;

namespace XmdsBattleClient.Client
{
    public class LoginMessage
    {
        public class Server
        {
            public int ZoneId, ServerId, LogicId, Port, State;
            public string Name, Host;
        }

        public class RoleCount
        {
            public int LogicId, Count;
        }

        public string Status;
        public string Message;
        public string Username;
        public string Sign;
        public ulong TimeStamp;
        public string activationCode;
        public List<Server> Srvlist = new List<Server>();
        public List<int> RecomSrv = new List<int>();
        public List<RoleCount> Rolebasic = new List<RoleCount>();
    }

    public class ActivationMessage
    {
        public string Status;
        public string Message;
    }
}
