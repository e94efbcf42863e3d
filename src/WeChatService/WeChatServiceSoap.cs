namespace PushPlatform.Common.WeChatService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WeChatService.WeChatServiceSoap")]
    public interface WeChatServiceSoap {
        
        // CODEGEN: 命名空间 http://tempuri.org/ 的元素名称“weChat_xml_str”未标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WechatReceive", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string WechatReceive(string weChat_xml_str);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WechatReceive", ReplyAction="*")]
        System.Threading.Tasks.Task<string> WechatReceiveAsync(string weChat_xml_str);
        
        // CODEGEN: 命名空间 http://tempuri.org/ 的元素名称“Send_TempLete_MsgResult”未标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Send_TempLete_Msg", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ResultHelperOfGuid Send_TempLete_Msg(string touser, string template_id_short, string templeteid, string originalid, string data, string url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Send_TempLete_Msg", ReplyAction="*")]
        System.Threading.Tasks.Task<ResultHelperOfGuid> Send_TempLete_MsgAsync(string touser, string template_id_short, string templeteid, string originalid, string data, string url);
        
        // CODEGEN: 命名空间 http://tempuri.org/ 的元素名称“userinfo”未标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_UserInfo_BY_Original_And_Code", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Get_UserInfo_BY_Original_And_Code(string originalid, string code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get_UserInfo_BY_Original_And_Code", ReplyAction="*")]
        System.Threading.Tasks.Task<string> Get_UserInfo_BY_Original_And_CodeAsync(string originalid, string code);
        
        // CODEGEN: 命名空间 http://tempuri.org/ 的元素名称“SignResult”未标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sign", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Sign(string url, string originalid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sign", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SignAsync(string url, string originalid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Edit_WeChat_Account", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int Edit_WeChat_Account(System.Guid id, string name, string originalId, string appId, string appSecret, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Edit_WeChat_Account", ReplyAction="*")]
        System.Threading.Tasks.Task<int> Edit_WeChat_AccountAsync(System.Guid id, string name, string originalId, string appId, string appSecret, string token);
    }
}
