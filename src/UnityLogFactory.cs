/*
 * CreateLogger gives each name a UnityLogger, which prefixes messages with that name in brackets
 * and maps Info, Warn and Error to the console's log, warning and error calls.
 */
using CommonLang.Log;

/// <summary>
/// Sends the libraries' logging to the Unity console.
/// </summary>
public class UnityLogFactory : LoggerFactory
{
    private class UnityLogger : Logger
    {
        public UnityLogger(string name) : base(name) { }
        /// <summary>
        /// A logger named Net writing "ok" prints "[Net] ok".
        /// </summary>
        public override void Info(object msg) { UnityEngine.Debug.Log("[" + Name + "] " + msg); }
        public override void Warn(object msg) { UnityEngine.Debug.LogWarning("[" + Name + "] " + msg); }
        public override void Error(object msg) { UnityEngine.Debug.LogError("[" + Name + "] " + msg); }
    }

    protected override Logger CreateLogger(string name)
    {
        return new UnityLogger(name);
    }
}
