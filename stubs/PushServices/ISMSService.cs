// Stand-in for the push platform's SMS service contract, not the service itself: the client's
// contract in src/SmsService/ISMSService.cs, synchronous operations only.
namespace PushServices
{
    using System;
    using System.ServiceModel;

    [ServiceContract(Name = "ISMSService", Namespace = "http://tempuri.org/")]
    public interface ISMSService
    {
        [OperationContract(Action = "http://tempuri.org/ISMSService/SendMessage", ReplyAction = "http://tempuri.org/ISMSService/SendMessageResponse")]
        int SendMessage(Guid ProjectID, string Mobile, string SendContext, DateTime? SendDate);

        [OperationContract(Action = "http://tempuri.org/ISMSService/SendMessageForWait", ReplyAction = "http://tempuri.org/ISMSService/SendMessageForWaitResponse")]
        int SendMessageForWait(Guid id);

        [OperationContract(Action = "http://tempuri.org/ISMSService/SendEmail", ReplyAction = "http://tempuri.org/ISMSService/SendEmailResponse")]
        int SendEmail(Guid projectId, string recipients, string content, DateTime? sendDate);

        [OperationContract(Action = "http://tempuri.org/ISMSService/ValidateMessage", ReplyAction = "http://tempuri.org/ISMSService/ValidateMessageResponse")]
        bool ValidateMessage(Guid ProjectID, string Mobile, string Message);

        [OperationContract(Action = "http://tempuri.org/ISMSService/pushMessageToApp", ReplyAction = "http://tempuri.org/ISMSService/pushMessageToAppResponse")]
        string pushMessageToApp(Guid projectId, string[] phoneTypeList, int templateType, string templateTitle, string templateBody, string templateTransmissionContent);

        [OperationContract(Action = "http://tempuri.org/ISMSService/PushMessageToList", ReplyAction = "http://tempuri.org/ISMSService/PushMessageToListResponse")]
        string PushMessageToList(Guid projectId, string[] phoneTypeList, string[] clientIds, int templateType, string templateTitle, string templateBody, string templateTransmissionContent);

        [OperationContract(Action = "http://tempuri.org/ISMSService/PushMessageToSingle", ReplyAction = "http://tempuri.org/ISMSService/PushMessageToSingleResponse")]
        string PushMessageToSingle(Guid projectId, string[] phoneTypeList, string clientId, int templateType, string templateTitle, string templateBody, string templateTransmissionContent);
    }
}
