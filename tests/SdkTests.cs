/*
 * With a bare SDKInterface and no signed-in user, Lua init still succeeds. Login and pay fail, and
 * each reports the same "not available" message through its Lua callback, while the pay parameters
 * are still kept in LastPay.
 */
using SDK;
using Xunit;

public class SdkTests
{
    [Fact]
    public void ScriptAsksTheSdkToSignInAndPayAndHearsItsRefusal()
    {
        SDKWrapper.Instance.sdkInterface = new SDKInterface();
        // Clearing the user id makes the login start from the signed-out state.
        SDKWrapper.Instance.SDKUserID = null;
        Client c = Boot.RunLua(@"
            GlobalHooks = { OnPayResult = function(ok, msg) paid, payMsg = ok, msg end }
            local sdk = SDKWrapper.Instance
            sdk.onInitSuccess = function() inited = true end
            sdk.onLoginSuccess = function() loginOk = true end
            sdk.onLoginFailed = function(msg) loginMsg = msg end
            sdk:init()
            sdk:Login()
            local p = PayParams.New()
            p.productId, p.productName, p.price, p.buyNum, p.roleName = 'gem60', '60 gems', 600, 1, 'Ann'
            sdk:Pay(p)");
        Assert.Equal(true, c.Global("inited"));
        Assert.Null(c.Global("loginOk"));
        Assert.Equal("platform SDK not available", c.Global("loginMsg"));
        Assert.Equal(false, c.Global("paid"));
        Assert.Equal("platform SDK not available", c.Global("payMsg"));
        PayParams pay = SDKWrapper.Instance.LastPay;
        Assert.Equal(("gem60", "60 gems", 600, 1, "Ann"), (pay.productId, pay.productName, pay.price, pay.buyNum, pay.roleName));
    }
}
