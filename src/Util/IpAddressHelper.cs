/*
 * Reads the client address from the current ASP.NET request's server variables, with the same
 * steps as HttpHelper.GetClientIp but as an instance method.
 */
using System.Web;

namespace PushPlatform.Common.Util
{
    public class IpAddressHelper
    {
        /// <summary>
        /// 获取客户端IP地址
        /// </summary>
        /// <returns></returns>
        public string GetClientIp()
        {
            string sIP = "";
            // REMOTE_ADDR is preferred; X-Forwarded-For is used only when REMOTE_ADDR is missing
            // and a Via header exists, and in any other case UserHostAddress is used.
            if (HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"] != null)
            {
                sIP = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
            else if (HttpContext.Current.Request.ServerVariables["HTTP_VIA"] != null)
            {
                if (HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    sIP = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                else
                {
                    sIP = HttpContext.Current.Request.UserHostAddress;
                }
            }
            else
            {
                sIP = HttpContext.Current.Request.UserHostAddress;
            }
            return sIP;
        }
    }
}
