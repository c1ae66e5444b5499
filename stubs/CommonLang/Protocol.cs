// Stands in for CommonLang.Protocol: the message marker and the codec registry type.
namespace CommonLang.Protocol
{
    public interface IMessage { }

    public class MessageFactoryGenerator { }
}
