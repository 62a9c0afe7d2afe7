// The service contract and client of the support web service (SOAP, rpc/encoded), beside its message classes
// in SupportService.cs; only the operation the shell calls.
namespace WeltaTix.SupportService
{
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:SupportIntf-ISupport", ConfigurationName="SupportService.ISupport")]
    public interface ISupport {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:SupportIntf-ISupport#UploadWithReceiptAndTimestamp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        UploadWithReceiptAndTimestampResponse UploadWithReceiptAndTimestamp(UploadWithReceiptAndTimestampRequest request);
    }

    public class SupportClient : System.ServiceModel.ClientBase<ISupport>, ISupport {
        
        public SupportClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        UploadWithReceiptAndTimestampResponse ISupport.UploadWithReceiptAndTimestamp(UploadWithReceiptAndTimestampRequest request) {
            return base.Channel.UploadWithReceiptAndTimestamp(request);
        }
        
        public int UploadWithReceiptAndTimestamp(string CustomerNumber, string SenderEmail, string SenderName, string ReceiverEmail, string ReceiverName, string Subject, string Body, string ReceiptBody, byte[] ZipContent, System.DateTime TimeStamp) {
            UploadWithReceiptAndTimestampRequest inValue = new UploadWithReceiptAndTimestampRequest(CustomerNumber, SenderEmail, SenderName, ReceiverEmail, ReceiverName, Subject, Body, ReceiptBody, ZipContent, TimeStamp);
            UploadWithReceiptAndTimestampResponse retVal = ((ISupport)(this)).UploadWithReceiptAndTimestamp(inValue);
            return retVal.@return;
        }
    }
}
