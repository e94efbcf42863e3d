/*
 * Its six string properties match, by name and order, the parameters of Send_TempLete_Msg on the
 * WeChat SOAP client.
 */
namespace PushPlatform.Common.Model
{
   public class WechatMsgModel
    {
        public string touser { get; set; }
        public string template_id_short { get; set; }
        public string templeteid { get; set; }
        public string originalid { get; set; }
        public string data { get; set; }
        public string url { get; set; }
    }
}
