/*
 * Lists three push channels with values 1, 2 and 4, each a distinct bit.
 */
namespace PushPlatform.Common.Enumerate
{
    /// <summary>
    /// 推送的节点的总系统的channel的枚举默认数据
    /// </summary>
    public enum SendCfgType
    {
        APP = 1,
        短信 = 2,
        微信=4,
    };
}
