/*
 * Holds a service reply's success flag, message text and Guid payload, XML-serialized under the
 * tempuri.org namespace.
 */
namespace PushPlatform.Common.WeChatService {
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ResultHelperOfGuid {
        
        public bool Success { get; set; }
        
        public string Message { get; set; }
        
        public System.Guid Data { get; set; }
    }
}
