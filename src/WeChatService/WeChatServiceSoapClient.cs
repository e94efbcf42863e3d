namespace PushPlatform.Common.WeChatService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WeChatServiceSoapClient : System.ServiceModel.ClientBase<PushPlatform.Common.WeChatService.WeChatServiceSoap>, PushPlatform.Common.WeChatService.WeChatServiceSoap {
        
        public WeChatServiceSoapClient() {
        }
        
        public WeChatServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WeChatServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WeChatServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WeChatServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string WechatReceive(string weChat_xml_str) {
            return base.Channel.WechatReceive(weChat_xml_str);
        }
        
        public System.Threading.Tasks.Task<string> WechatReceiveAsync(string weChat_xml_str) {
            return base.Channel.WechatReceiveAsync(weChat_xml_str);
        }
        
        public PushPlatform.Common.WeChatService.ResultHelperOfGuid Send_TempLete_Msg(string touser, string template_id_short, string templeteid, string originalid, string data, string url) {
            return base.Channel.Send_TempLete_Msg(touser, template_id_short, templeteid, originalid, data, url);
        }
        
        public System.Threading.Tasks.Task<PushPlatform.Common.WeChatService.ResultHelperOfGuid> Send_TempLete_MsgAsync(string touser, string template_id_short, string templeteid, string originalid, string data, string url) {
            return base.Channel.Send_TempLete_MsgAsync(touser, template_id_short, templeteid, originalid, data, url);
        }
        
        public string Get_UserInfo_BY_Original_And_Code(string originalid, string code) {
            return base.Channel.Get_UserInfo_BY_Original_And_Code(originalid, code);
        }
        
        public System.Threading.Tasks.Task<string> Get_UserInfo_BY_Original_And_CodeAsync(string originalid, string code) {
            return base.Channel.Get_UserInfo_BY_Original_And_CodeAsync(originalid, code);
        }
        
        public string Sign(string url, string originalid) {
            return base.Channel.Sign(url, originalid);
        }
        
        public System.Threading.Tasks.Task<string> SignAsync(string url, string originalid) {
            return base.Channel.SignAsync(url, originalid);
        }
        
        public int Edit_WeChat_Account(System.Guid id, string name, string originalId, string appId, string appSecret, string token) {
            return base.Channel.Edit_WeChat_Account(id, name, originalId, appId, appSecret, token);
        }
        
        public System.Threading.Tasks.Task<int> Edit_WeChat_AccountAsync(System.Guid id, string name, string originalId, string appId, string appSecret, string token) {
            return base.Channel.Edit_WeChat_AccountAsync(id, name, originalId, appId, appSecret, token);
        }
    }
}
