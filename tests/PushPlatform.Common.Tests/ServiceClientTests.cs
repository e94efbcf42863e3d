/*
 * Runs the SMS and WeChat WCF clients against services opened in process at free loopback ports.
 * An xUnit class fixture opens both hosts once for all ServiceClientTests and closes them when
 * disposed. Each test instance builds BasicHttpBinding clients for the fixture's addresses. The
 * tests cover SMS send and validation, scheduled sending, email splitting and app push, plus
 * WeChat account editing, template messages, signing, user info and replies to incoming messages.
 */
namespace PushPlatform.Common.Tests
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.ServiceModel;
    using System.Xml.Linq;
    using Newtonsoft.Json.Linq;
    using PushPlatform.Common.Model;
    using PushPlatform.Common.SmsService;
    using PushPlatform.Common.Util;
    using PushPlatform.Common.WeChatService;
    using Xunit;

    /// <summary>
    /// Opens the stand-in services at free loopback ports for the client tests.
    /// </summary>
    public class PushServicesFixture : IDisposable
    {
        private readonly ServiceHost[] hosts;
        /// <summary>
        /// Field initializers run before the constructor, so both addresses exist by the time
        /// Program.Open receives them.
        /// </summary>
        public readonly string SmsAddress = "http://127.0.0.1:" + FreePort() + "/SMSService.svc";
        public readonly string WeChatAddress = "http://127.0.0.1:" + FreePort() + "/WeChatService.asmx";

        public PushServicesFixture()
        {
            // Open hands back the hosts so Dispose can close each one.
            hosts = PushServices.Program.Open(SmsAddress, WeChatAddress);
        }

        /// <summary>
        /// Binding port 0 lets the OS choose a free port, and the listener is stopped at once so
        /// the service host can bind that port itself.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            foreach (var host in hosts) host.Close();
        }
    }

    public class ServiceClientTests : IClassFixture<PushServicesFixture>
    {
        private readonly SMSServiceClient sms;
        private readonly WeChatServiceSoapClient weChat;
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own project id and original
        /// id and tests do not collide on the shared services.
        /// </summary>
        private readonly WechaConfig account = new WechaConfig { InfoPformProId = Guid.NewGuid().ToString(), WachatName = "Clinic", OriginalId = "gh_" + Guid.NewGuid().ToString("N"), AppID = "wx0001", AppSecret = "secret", Token = "token" };

        public ServiceClientTests(PushServicesFixture services)
        {
            sms = new SMSServiceClient(new BasicHttpBinding(), new EndpointAddress(services.SmsAddress));
            weChat = new WeChatServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(services.WeChatAddress));
        }

        /// <summary>
        /// Registers the account on the WeChat service and returns 1 on success; the template, sign
        /// and user-info tests call it first because those calls look the account up by its
        /// original id.
        /// </summary>
        private int EditAccount()
        {
            return weChat.Edit_WeChat_Account(new Guid(account.InfoPformProId), account.WachatName, account.OriginalId, account.AppID, account.AppSecret, account.Token);
        }

        [Fact]
        public void SmsCodeIsSentAndValidated()
        {
            var config = new SmsConfig { InfoPformProId = Guid.NewGuid().ToString(), SmsSign = "【Clinic】" };
            Guid project = new Guid(config.InfoPformProId);
            // A successful send returns 1, and the code in the text, 482913, is then the one
            // ValidateMessage accepts.
            Assert.Equal(1, sms.SendMessage(project, "13800000000", config.SmsSign + "Your code is 482913", null));
            Assert.True(sms.ValidateMessage(project, "13800000000", "482913"));
            Assert.False(sms.ValidateMessage(project, "13800000000", "111111"));
            // An empty phone number makes the send return 0.
            Assert.Equal(0, sms.SendMessage(project, "", "Your code is 1", null));
        }

        [Fact]
        public void ScheduledSmsWaitsUntilSentForWait()
        {
            Guid project = Guid.NewGuid();
            // Scheduled an hour ahead, the message is held back, so its code does not validate
            // until SendMessageForWait sends the project's waiting messages and returns 1.
            Assert.Equal(1, sms.SendMessage(project, "13800000001", "Your code is 731904", DateTime.Now.AddHours(1)));
            Assert.False(sms.ValidateMessage(project, "13800000001", "731904"));
            Assert.Equal(1, sms.SendMessageForWait(project));
            Assert.True(sms.ValidateMessage(project, "13800000001", "731904"));
        }

        [Fact]
        public void EmailIsKeptPerRecipient()
        {
            // Recipients separated by either ';' or ',' are split, giving 3 stored emails.
            Assert.Equal(3, sms.SendEmail(Guid.NewGuid(), "a@example.org;b@example.org,c@example.org", "Visit tomorrow", null));
        }

        [Fact]
        public void AppPushReachesEachPhoneType()
        {
            // The answer starts with "ok" and contains 2, one per phone type reached.
            string answer = sms.pushMessageToApp(Guid.NewGuid(), new[] { "android", "ios" }, 1, "Visit", "Tomorrow at 9", "{}");
            Assert.StartsWith("ok", answer);
            Assert.Contains("2", answer);
        }

        [Fact]
        public void ListAndSinglePushReachTheirClients()
        {
            Assert.Contains("2", sms.PushMessageToList(Guid.NewGuid(), new[] { "android" }, new[] { "c1", "c2" }, 1, "Visit", "Tomorrow", "{}"));
            Assert.StartsWith("ok", sms.PushMessageToSingle(Guid.NewGuid(), new[] { "ios" }, "c1", 1, "Visit", "Tomorrow", "{}"));
            // An empty client id makes the single push answer start with "error".
            Assert.StartsWith("error", sms.PushMessageToSingle(Guid.NewGuid(), new[] { "ios" }, "", 1, "Visit", "Tomorrow", "{}"));
        }

        [Fact]
        public void TemplateMessageIsSentThroughARegisteredAccount()
        {
            Assert.Equal(1, EditAccount());
            var msg = new WechatMsgModel { touser = "openid-1", template_id_short = "TM001", templeteid = "visit", originalid = account.OriginalId, data = "{}", url = "http://example.org/" };
            ResultHelperOfGuid result = weChat.Send_TempLete_Msg(msg.touser, msg.template_id_short, msg.templeteid, msg.originalid, msg.data, msg.url);
            Assert.True(result.Success);
            Assert.NotEqual(Guid.Empty, result.Data);

            // An unregistered original id fails with a message, and an empty touser fails as well.
            ResultHelperOfGuid unknown = weChat.Send_TempLete_Msg(msg.touser, msg.template_id_short, msg.templeteid, "gh_unknown", msg.data, msg.url);
            Assert.False(unknown.Success);
            Assert.False(string.IsNullOrEmpty(unknown.Message));
            Assert.False(weChat.Send_TempLete_Msg("", msg.template_id_short, msg.templeteid, msg.originalid, msg.data, msg.url).Success);
        }

        [Fact]
        public void SignAnswersTheAccountsAppId()
        {
            EditAccount();
            JObject sign = JObject.Parse(weChat.Sign("http://example.org/page", account.OriginalId));
            Assert.Equal(account.AppID, sign.GetValue<string>("appId"));
            // The signature must be 40 characters, the length of a hexadecimal SHA-1 digest.
            Assert.Equal(40, sign.GetValue<string>("signature").Length);
        }

        [Fact]
        public void UserInfoAnswersAnOpenId()
        {
            EditAccount();
            JObject user = JObject.Parse(weChat.Get_UserInfo_BY_Original_And_Code(account.OriginalId, "code-1"));
            Assert.False(string.IsNullOrEmpty(user.GetValue<string>("openid")));
        }

        [Fact]
        public void IncomingMessageIsAnsweredToTheSender()
        {
            // An incoming message in WeChat's XML form; the reply swaps ToUserName and
            // FromUserName and echoes the text content back.
            string incoming = "<xml><ToUserName>gh_clinic</ToUserName><FromUserName>openid-1</FromUserName><MsgType>text</MsgType><Content>hello</Content></xml>";
            XElement reply = XElement.Parse(weChat.WechatReceive(incoming));
            Assert.Equal("openid-1", (string)reply.Element("ToUserName"));
            Assert.Equal("gh_clinic", (string)reply.Element("FromUserName"));
            Assert.Equal("hello", (string)reply.Element("Content"));
        }
    }
}
