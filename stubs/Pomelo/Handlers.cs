// Stand-in for the generated request handlers of the Pomelo client (pomelo.request): each call sends
// its route and arguments on the socket and gets the typed reply back through the callback.
using System;
using Pomelo.DotNetClient;
using pomelo.area;
using pomelo.connector;
using pomelo.gate;

namespace pomelo.request
{
    public abstract class HandlerBase
    {
        protected readonly PomeloSocket mSocket;
        protected HandlerBase(PomeloSocket socket) { mSocket = socket; }
        protected void Send<T>(string route, Action<PomeloException, T> cb, object option, params object[] args) where T : Response
        {
            mSocket.Request(route, args, cb, option);
        }
    }

    public class GateHandler : HandlerBase
    {
        public const string QueryEntry = "gate.gateHandler.queryEntryRequest";
        public GateHandler(PomeloSocket s) : base(s) { }
        public void queryEntryRequest(string uid, string sign, ulong timestamp, int logicServerId, Action<PomeloException, QueryEntryResponse> cb, object option = null)
        { Send(QueryEntry, cb, option, uid, sign, timestamp, logicServerId); }
    }

    public class EntryHandler : HandlerBase
    {
        public const string Entry = "connector.entryHandler.entryRequest";
        public const string CreatePlayer = "connector.entryHandler.createPlayerRequest";
        public const string DeletePlayer = "connector.entryHandler.deletePlayerRequest";
        public const string BindPlayer = "connector.entryHandler.bindPlayerRequest";
        public EntryHandler(PomeloSocket s) : base(s) { }
        public void entryRequest(string uid, string sign, ulong timestamp, int logicServerId, string deviceId, int os, string region, string channel, string version, Action<PomeloException, EntryResponse> cb, object option = null)
        { Send(Entry, cb, option, uid, sign, timestamp, logicServerId, deviceId, os, region, channel, version); }
        public void createPlayerRequest(int pro, int sex, string name, Action<PomeloException, CreatePlayerResponse> cb, object option = null)
        { Send(CreatePlayer, cb, option, pro, sex, name); }
        public void deletePlayerRequest(string playerId, Action<PomeloException, DeletePlayerResponse> cb, object option = null)
        { Send(DeletePlayer, cb, option, playerId); }
        public void bindPlayerRequest(string playerId, Action<PomeloException, BindPlayerResponse> cb, object option = null)
        { Send(BindPlayer, cb, option, playerId); }
    }

    public class PlayerHandler : HandlerBase
    {
        public PlayerHandler(PomeloSocket s) : base(s) { }
        public void queryLoadWayRequest(int areaId, string pointId, Action<PomeloException, QueryLoadWayResponse> cb, object option = null)
        { Send("area.playerHandler.queryLoadWayRequest", cb, option, areaId, pointId); }
        public void setCustomConfigRequest(string key, string value, Action<PomeloException, SetCustomConfigResponse> cb, object option = null)
        { Send("area.playerHandler.setCustomConfigRequest", cb, option, key, value); }
        public void pickItemRequest(string instanceId, string objId, Action<PomeloException, PickItemResponse> cb, object option = null)
        { Send("area.playerHandler.pickItemRequest", cb, option, instanceId, objId); }
        public void ChangePkModelRequest(int model, Action<PomeloException, ChangePkModelResponse> cb, object option = null)
        { Send("area.playerHandler.changePkModelRequest", cb, option, model); }
        public void transByAreaIdRequest(int areaId, Action<PomeloException, TransByAreaIdResponse> cb, object option = null)
        { Send("area.playerHandler.transByAreaIdRequest", cb, option, areaId); }
        public void handleMessageRequest(string id, int type, int operate, Action<PomeloException, HandleMessageResponse> cb, object option = null)
        { Send("area.playerHandler.handleMessageRequest", cb, option, id, type, operate); }
    }

    public class BagHandler : HandlerBase
    {
        public BagHandler(PomeloSocket s) : base(s) { }
        public void openBagGridRequest(int type, int index, Action<PomeloException, OpenBagGridResponse> cb, object option = null)
        { Send("area.bagHandler.openBagGridRequest", cb, option, type, index); }
        public void packUpBagRequest(int type, Action<PomeloException, PackUpBagResponse> cb, object option = null)
        { Send("area.bagHandler.packUpBagRequest", cb, option, type); }
        public void useItemRequest(int index, int num, Action<PomeloException, UseItemResponse> cb, object option = null)
        { Send("area.bagHandler.useItemRequest", cb, option, index, num); }
    }

    public class EquipHandler : HandlerBase
    {
        public EquipHandler(PomeloSocket s) : base(s) { }
        public void equipRequest(int index, Action<PomeloException, EquipResponse> cb, object option = null)
        { Send("area.equipHandler.equipRequest", cb, option, index); }
        public void unEquipRequest(int index, Action<PomeloException, UnEquipResponse> cb, object option = null)
        { Send("area.equipHandler.unEquipRequest", cb, option, index); }
    }

    public class ResourceHandler : HandlerBase
    {
        public ResourceHandler(PomeloSocket s) : base(s) { }
        public void queryAreaDataRequest(Action<PomeloException, QueryAreaDataResponse> cb, object option = null)
        { Send("area.resourceHandler.queryAreaDataRequest", cb, option); }
    }

    public class PetHandler : HandlerBase
    {
        public PetHandler(PomeloSocket s) : base(s) { }
        public void getPetInfoRequest(string petId, string playerId, Action<PomeloException, GetPetInfoResponse> cb, object option = null)
        { Send("area.petHandler.getPetInfoRequest", cb, option, petId, playerId); }
    }
}
