// Stands in for UnityEngine's TextGenerator (text layout cache): keeps the settings it was last given.
namespace UnityEngine
{
    public sealed class TextGenerator
    {
    }
}
