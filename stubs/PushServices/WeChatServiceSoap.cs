// Stand-in for the push platform's WeChat service contract, not the service itself: the client's
// contract in src/WeChatService/WeChatServiceSoap.cs, synchronous operations only.
namespace PushServices
{
    using System;
    using System.ServiceModel;
    using PushPlatform.Common.WeChatService;

    [ServiceContract(Name = "WeChatServiceSoap", Namespace = "http://tempuri.org/")]
    public interface WeChatServiceSoap
    {
        [OperationContract(Action = "http://tempuri.org/WechatReceive", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string WechatReceive(string weChat_xml_str);

        [OperationContract(Action = "http://tempuri.org/Send_TempLete_Msg", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        ResultHelperOfGuid Send_TempLete_Msg(string touser, string template_id_short, string templeteid, string originalid, string data, string url);

        [OperationContract(Action = "http://tempuri.org/Get_UserInfo_BY_Original_And_Code", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string Get_UserInfo_BY_Original_And_Code(string originalid, string code);

        [OperationContract(Action = "http://tempuri.org/Sign", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string Sign(string url, string originalid);

        [OperationContract(Action = "http://tempuri.org/Edit_WeChat_Account", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        int Edit_WeChat_Account(Guid id, string name, string originalId, string appId, string appSecret, string token);
    }
}
