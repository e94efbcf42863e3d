/*
 * Holds per-channel push settings for APP, SMS and WeChat, each keyed by its own InfoPformProId.
 */
namespace PushPlatform.Common.Model
{
    public class AppPushConfig
    {
        public string InfoPformProId { get; set; }
    }
    public class SmsConfig
    {
        public string InfoPformProId { get; set; }

        public string SmsSign { get; set; }
    }

    /// <summary>
    /// These fields line up with the name, originalId, appId, appSecret and token parameters of
    /// Edit_WeChat_Account.
    /// </summary>
    public class WechaConfig
    {
        public string InfoPformProId { get; set; }
        public string WachatName { get; set; }
        public string OriginalId { get; set; }
        public string AppID { get; set; }

        public string AppSecret { get; set; }

        public string Token { get; set; }
    }
}
