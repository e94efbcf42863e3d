// Stand-in for the push platform's SMS and WeChat services, not the services themselves.
namespace PushServices
{
    using System;
    using System.ServiceModel;
    using System.Threading;

    public static class Program
    {
        /// <summary>
        /// Opens both services with BasicHttpBinding at the given addresses; the caller closes them.
        /// </summary>
        public static ServiceHost[] Open(string smsAddress, string weChatAddress)
        {
            var sms = new ServiceHost(new SmsService(), new Uri(smsAddress));
            sms.AddServiceEndpoint(typeof(ISMSService), new BasicHttpBinding(), "");
            sms.Open();
            var weChat = new ServiceHost(new WeChatService(), new Uri(weChatAddress));
            weChat.AddServiceEndpoint(typeof(WeChatServiceSoap), new BasicHttpBinding(), "");
            weChat.Open();
            return new[] { sms, weChat };
        }

        public static void Main(string[] args)
        {
            string sms = "http://127.0.0.1:" + args[0] + "/SMSService.svc";
            string weChat = "http://127.0.0.1:" + args[1] + "/WeChatService.asmx";
            Open(sms, weChat);
            Console.WriteLine("SMS service at " + sms + ", WeChat service at " + weChat);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
