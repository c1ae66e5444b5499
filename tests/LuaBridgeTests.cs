/*
 * Checks that Lua can build wrapped Unity types, read and set their fields and pass them Lua
 * functions, and that misuse raises the wrapper's own errors, caught with pcall.
 */
using Xunit;

public class LuaBridgeTests
{
    [Fact]
    public void ScriptCreatesWrappedObjectsAndReadsAndSetsFields()
    {
        // keepWaiting re-reads the Lua predicate on each access: true while ready is false, false
        // once it is true.
        Client client = Boot.RunLua(@"
            local curve = UnityEngine.ParticleSystem.MinMaxCurve.New(1, 3)
            maxBefore = curve.constantMax
            curve.constantMax = 7
            maxAfter = curve.constantMax
            mode = curve.mode == UnityEngine.ParticleSystemCurveMode.TwoConstants
            local ready = false
            local wait = UnityEngine.WaitUntil.New(function() return ready end)
            waitingBefore = wait.keepWaiting
            ready = true
            waitingAfter = wait.keepWaiting
        ");
        Assert.Equal(3.0, client.Global("maxBefore"));
        Assert.Equal(7.0, client.Global("maxAfter"));
        Assert.Equal(true, client.Global("mode"));
        Assert.Equal(true, client.Global("waitingBefore"));
        Assert.Equal(false, client.Global("waitingAfter"));
    }

    [Fact]
    public void WrongArgumentsRaiseTheWrapsOwnLuaError()
    {
        Client client = Boot.RunLua(@"
            ok, err = pcall(UnityEngine.WaitUntil.New)
            okField, errField = pcall(function() return UnityEngine.WaitUntil.keepWaiting end)
        ");
        Assert.Equal(false, client.Global("ok"));
        Assert.Equal("invalid arguments to method: WaitUntil.New", client.Global("err"));
        Assert.Equal(false, client.Global("okField"));
        Assert.Equal("unknown member name keepWaiting", client.Global("errField"));
    }
}
