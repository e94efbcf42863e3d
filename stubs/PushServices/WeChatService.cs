// Stand-in for the push platform's WeChat service, not the service itself: it keeps accounts and
// template messages in memory, and signs with the account's token in place of a jsapi ticket.
namespace PushServices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.ServiceModel;
    using System.Text;
    using System.Xml.Linq;
    using PushPlatform.Common.Model;
    using PushPlatform.Common.Util;
    using PushPlatform.Common.WeChatService;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class WeChatService : WeChatServiceSoap
    {
        private readonly Dictionary<string, WechaConfig> accounts = new Dictionary<string, WechaConfig>();
        private readonly List<WechatMsgModel> messages = new List<WechatMsgModel>();

        private WechaConfig Find(string originalid)
        {
            WechaConfig account;
            return originalid != null && accounts.TryGetValue(originalid, out account) ? account : null;
        }

        public int Edit_WeChat_Account(Guid id, string name, string originalId, string appId, string appSecret, string token)
        {
            if (string.IsNullOrEmpty(originalId) || string.IsNullOrEmpty(appId)) return 0;
            accounts[originalId] = new WechaConfig { InfoPformProId = id.ToString(), WachatName = name, OriginalId = originalId, AppID = appId, AppSecret = appSecret, Token = token };
            return 1;
        }

        public ResultHelperOfGuid Send_TempLete_Msg(string touser, string template_id_short, string templeteid, string originalid, string data, string url)
        {
            if (Find(originalid) == null)
                return new ResultHelperOfGuid { Success = false, Message = "unknown account: " + originalid };
            if (string.IsNullOrEmpty(touser))
                return new ResultHelperOfGuid { Success = false, Message = "touser is empty" };
            messages.Add(new WechatMsgModel { touser = touser, template_id_short = template_id_short, templeteid = templeteid, originalid = originalid, data = data, url = url });
            return new ResultHelperOfGuid { Success = true, Message = "ok", Data = Guid.NewGuid() };
        }

        public string Sign(string url, string originalid)
        {
            WechaConfig account = Find(originalid);
            if (account == null) return "";
            long timestamp = DateTimeHelper.GetCurrentTimestamp();
            string nonceStr = Guid.NewGuid().ToString("N");
            string text = "jsapi_ticket=" + account.Token + "&noncestr=" + nonceStr + "&timestamp=" + timestamp + "&url=" + url;
            using (var sha1 = SHA1.Create())
            {
                string signature = string.Concat(sha1.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
                return new { appId = account.AppID, timestamp, nonceStr, signature }.ToJson();
            }
        }

        public string Get_UserInfo_BY_Original_And_Code(string originalid, string code)
        {
            WechaConfig account = Find(originalid);
            if (account == null || string.IsNullOrEmpty(code)) return "";
            return new { openid = MD5Helper.getMd5Hash(account.AppID + code) }.ToJson();
        }

        public string WechatReceive(string weChat_xml_str)
        {
            XElement message = XElement.Parse(weChat_xml_str);
            return new XElement("xml",
                new XElement("ToUserName", (string)message.Element("FromUserName")),
                new XElement("FromUserName", (string)message.Element("ToUserName")),
                new XElement("CreateTime", DateTimeHelper.GetCurrentTimestamp()),
                new XElement("MsgType", "text"),
                new XElement("Content", (string)message.Element("Content"))).ToString(SaveOptions.DisableFormatting);
        }
    }
}
