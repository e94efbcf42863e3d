// Stand-in for the push platform's SMS service, not the service itself: it keeps messages, mails
// and pushes in memory and delivers nothing.
namespace PushServices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class SmsService : ISMSService
    {
        private class Sms
        {
            public Guid ProjectID;
            public string Mobile;
            public string Text;
        }

        private readonly List<Sms> waiting = new List<Sms>();
        private readonly List<Sms> sent = new List<Sms>();
        private readonly List<string> mails = new List<string>();
        private readonly List<string> pushes = new List<string>();

        public int SendMessage(Guid ProjectID, string Mobile, string SendContext, DateTime? SendDate)
        {
            if (string.IsNullOrEmpty(Mobile) || string.IsNullOrEmpty(SendContext)) return 0;
            var sms = new Sms { ProjectID = ProjectID, Mobile = Mobile, Text = SendContext };
            (SendDate > DateTime.Now ? waiting : sent).Add(sms);
            return 1;
        }

        public int SendMessageForWait(Guid id)
        {
            var due = waiting.Where(m => m.ProjectID == id).ToList();
            waiting.RemoveAll(due.Contains);
            sent.AddRange(due);
            return due.Count;
        }

        public int SendEmail(Guid projectId, string recipients, string content, DateTime? sendDate)
        {
            if (string.IsNullOrEmpty(recipients) || string.IsNullOrEmpty(content)) return 0;
            var to = recipients.Split(';', ',').Select(r => r.Trim()).Where(r => r.Length > 0).ToList();
            mails.AddRange(to.Select(r => projectId + " " + r + ": " + content));
            return to.Count;
        }

        public bool ValidateMessage(Guid ProjectID, string Mobile, string Message)
        {
            var last = sent.LastOrDefault(m => m.ProjectID == ProjectID && m.Mobile == Mobile);
            return last != null && !string.IsNullOrEmpty(Message) && last.Text.Contains(Message);
        }

        public string pushMessageToApp(Guid projectId, string[] phoneTypeList, int templateType, string templateTitle, string templateBody, string templateTransmissionContent)
        {
            return Push(projectId, phoneTypeList, templateTitle, templateBody);
        }

        public string PushMessageToList(Guid projectId, string[] phoneTypeList, string[] clientIds, int templateType, string templateTitle, string templateBody, string templateTransmissionContent)
        {
            return Push(projectId, clientIds, templateTitle, templateBody);
        }

        public string PushMessageToSingle(Guid projectId, string[] phoneTypeList, string clientId, int templateType, string templateTitle, string templateBody, string templateTransmissionContent)
        {
            return Push(projectId, new[] { clientId }, templateTitle, templateBody);
        }

        private string Push(Guid projectId, string[] targets, string title, string body)
        {
            int count = (targets ?? new string[0]).Count(t => !string.IsNullOrEmpty(t));
            if (count == 0) return "error: no target";
            pushes.Add(projectId + " " + title + ": " + body);
            return "ok: pushed to " + count + " target(s)";
        }
    }
}
