// Stands in for UnityEngine's TextGenerator (text layout cache): the UI factory hands one out; nothing lays out text with it.
namespace UnityEngine
{
    public sealed class TextGenerator
    {
    }
}
