// Stand-in for the protocol messages and handlers of quests, team, messages and red-point flags
// (pomelo.task, pomelo.area): plain value holders and request routes, like Messages.cs/Handlers.cs.
using System;
using System.Collections.Generic;
using Pomelo.DotNetClient;
using pomelo.area;

namespace pomelo.task
{
    public class TaskUpdatePush
    {
        public const string ROUTE = "area.taskPush.taskUpdatePush";
        public List<Task> s2c_tasks = new List<Task>();
    }

    public class DiscardTaskResponse : Response { }
}

namespace pomelo.area
{
    public class TeamUpdatePush
    {
        public const string ROUTE = "area.teamPush.teamUpdatePush";
        public string s2c_teamId;
        public List<TeamMember> s2c_members = new List<TeamMember>();
    }

    public class TeamMemberUpdatePush
    {
        public const string ROUTE = "area.teamPush.teamMemberUpdatePush";
        public TeamMember s2c_member;
    }

    public class MessageEventPush
    {
        public const string ROUTE = "area.playerPush.messageEventPush";
        public string s2c_id;
        public int s2c_type;
        public string s2c_fromName;
        public string s2c_content;
    }

    public class FlagStruct
    {
        public int key;
        public int value;
    }

    public class FlagPush
    {
        public const string ROUTE = "area.playerPush.flagPush";
        public List<FlagStruct> s2c_data = new List<FlagStruct>();
    }
}

namespace pomelo.request
{
    public class TaskHandler : HandlerBase
    {
        public TaskHandler(PomeloSocket s) : base(s) { }
        public void discardTaskRequest(int templateId, Action<PomeloException, task.DiscardTaskResponse> cb, object option = null)
        { Send("area.taskHandler.discardTaskRequest", cb, option, templateId); }
    }

    public class TeamHandler : HandlerBase
    {
        public TeamHandler(PomeloSocket s) : base(s) { }
        public void leaveTeamRequest(Action<PomeloException, LeaveTeamResponse> cb, object option = null)
        { Send("area.teamHandler.leaveTeamRequest", cb, option); }
    }
}
