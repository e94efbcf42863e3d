namespace PushPlatform.Common.SmsService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SmsService.ISMSService")]
    public interface ISMSService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/SendMessage", ReplyAction="http://tempuri.org/ISMSService/SendMessageResponse")]
        int SendMessage(System.Guid ProjectID, string Mobile, string SendContext, System.Nullable<System.DateTime> SendDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/SendMessage", ReplyAction="http://tempuri.org/ISMSService/SendMessageResponse")]
        System.Threading.Tasks.Task<int> SendMessageAsync(System.Guid ProjectID, string Mobile, string SendContext, System.Nullable<System.DateTime> SendDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/SendMessageForWait", ReplyAction="http://tempuri.org/ISMSService/SendMessageForWaitResponse")]
        int SendMessageForWait(System.Guid id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/SendMessageForWait", ReplyAction="http://tempuri.org/ISMSService/SendMessageForWaitResponse")]
        System.Threading.Tasks.Task<int> SendMessageForWaitAsync(System.Guid id);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ISMSService/SendEmail", ReplyAction = "http://tempuri.org/ISMSService/SendEmailResponse")]
        int SendEmail(System.Guid projectId, string recipients, string content, System.Nullable<System.DateTime> sendDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/SendEmail", ReplyAction="http://tempuri.org/ISMSService/SendEmailResponse")]
        System.Threading.Tasks.Task<int> SendEmailAsync(System.Guid projectId, string recipients, string content, System.Nullable<System.DateTime> sendDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/ValidateMessage", ReplyAction="http://tempuri.org/ISMSService/ValidateMessageResponse")]
        bool ValidateMessage(System.Guid ProjectID, string Mobile, string Message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/ValidateMessage", ReplyAction="http://tempuri.org/ISMSService/ValidateMessageResponse")]
        System.Threading.Tasks.Task<bool> ValidateMessageAsync(System.Guid ProjectID, string Mobile, string Message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/pushMessageToApp", ReplyAction="http://tempuri.org/ISMSService/pushMessageToAppResponse")]
        string pushMessageToApp(System.Guid projectId, string[] phoneTypeList, int templateType, string templateTitle, string templateBody, string templateTransmissionContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/pushMessageToApp", ReplyAction="http://tempuri.org/ISMSService/pushMessageToAppResponse")]
        System.Threading.Tasks.Task<string> pushMessageToAppAsync(System.Guid projectId, string[] phoneTypeList, int templateType, string templateTitle, string templateBody, string templateTransmissionContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/PushMessageToList", ReplyAction="http://tempuri.org/ISMSService/PushMessageToListResponse")]
        string PushMessageToList(System.Guid projectId, string[] phoneTypeList, string[] clientIds, int templateType, string templateTitle, string templateBody, string templateTransmissionContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/PushMessageToList", ReplyAction="http://tempuri.org/ISMSService/PushMessageToListResponse")]
        System.Threading.Tasks.Task<string> PushMessageToListAsync(System.Guid projectId, string[] phoneTypeList, string[] clientIds, int templateType, string templateTitle, string templateBody, string templateTransmissionContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/PushMessageToSingle", ReplyAction="http://tempuri.org/ISMSService/PushMessageToSingleResponse")]
        string PushMessageToSingle(System.Guid projectId, string[] phoneTypeList, string clientId, int templateType, string templateTitle, string templateBody, string templateTransmissionContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSService/PushMessageToSingle", ReplyAction="http://tempuri.org/ISMSService/PushMessageToSingleResponse")]
        System.Threading.Tasks.Task<string> PushMessageToSingleAsync(System.Guid projectId, string[] phoneTypeList, string clientId, int templateType, string templateTitle, string templateBody, string templateTransmissionContent);
    }
}
