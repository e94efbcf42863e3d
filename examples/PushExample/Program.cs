/*
 * Runs one pass against the two push services, taking the SMS endpoint from the first argument and
 * the WeChat endpoint from the second. It registers a WeChat account and sends a template message
 * under that account's original id. It then sends an SMS carrying a six-digit code and asks the
 * SMS service to validate that code for the same project and mobile, printing each reply before
 * closing both clients.
 */
namespace PushExample
{
    using System;
    using System.ServiceModel;
    using PushPlatform.Common.Model;
    using PushPlatform.Common.SmsService;
    using PushPlatform.Common.WeChatService;

    public static class Program
    {
        public static void Main(string[] args)
        {
            // args[0] and args[1] must both be present, or the indexing throws before either
            // client exists.
            var sms = new SMSServiceClient(new BasicHttpBinding(), new EndpointAddress(args[0]));
            var weChat = new WeChatServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(args[1]));

            var account = new WechaConfig { InfoPformProId = Guid.NewGuid().ToString(), WachatName = "Clinic", OriginalId = "gh_clinic", AppID = "wx0001", AppSecret = "secret", Token = "token" };
            // The template message below names this account by OriginalId, and the stub service
            // rejects a message whose original id has no registered account.
            Console.WriteLine("WeChat account: " + weChat.Edit_WeChat_Account(new Guid(account.InfoPformProId), account.WachatName, account.OriginalId, account.AppID, account.AppSecret, account.Token));

            var msg = new WechatMsgModel { touser = "openid-1", template_id_short = "TM001", templeteid = "visit", originalid = account.OriginalId, data = "{\"first\":{\"value\":\"Visit tomorrow\"}}", url = "http://example.org/visit" };
            ResultHelperOfGuid result = weChat.Send_TempLete_Msg(msg.touser, msg.template_id_short, msg.templeteid, msg.originalid, msg.data, msg.url);
            Console.WriteLine("WeChat message: Success " + result.Success + ", Message " + result.Message + ", Data " + result.Data);

            var smsConfig = new SmsConfig { InfoPformProId = Guid.NewGuid().ToString(), SmsSign = "【Clinic】" };
            // Random.Next excludes its upper bound, so the code is always six digits, 100000 to
            // 999999.
            string code = new Random().Next(100000, 1000000).ToString();
            Guid project = new Guid(smsConfig.InfoPformProId);
            // A null send date compares false with DateTime.Now in the stub, so the message goes
            // straight to the sent list that ValidateMessage searches.
            Console.WriteLine("SMS send: " + sms.SendMessage(project, "13800000000", smsConfig.SmsSign + "Your code is " + code, null));
            Console.WriteLine("SMS validation: " + sms.ValidateMessage(project, "13800000000", code));

            sms.Close();
            weChat.Close();
        }
    }
}
