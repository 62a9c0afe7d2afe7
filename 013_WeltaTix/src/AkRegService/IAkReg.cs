// The service contract of the registration web service (SOAP, rpc/encoded) that AkRegClient in
// AkRegisterService.cs implements.
namespace WeltaTix.AkRegService
{
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:AkRegIntf-IAkReg", ConfigurationName="AkRegService.IAkReg")]
    public interface IAkReg {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AkRegIntf-IAkReg#GetStartPageInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        GetStartPageInformationResponse GetStartPageInformation(GetStartPageInformationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:AkRegIntf-IAkReg#GetStartPageCalendar", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        GetStartPageCalendarResponse GetStartPageCalendar(GetStartPageCalendarRequest request);
    }
}
