using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

namespace WeltaTix.AkRegService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetStartPageInformation", WrapperNamespace="urn:AkRegIntf-IAkReg", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetStartPageInformationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ALanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string ASystemId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public float AVersion;
        
        public GetStartPageInformationRequest() {
        }
        
        public GetStartPageInformationRequest(string ALanguage, string ASystemId, float AVersion) {
            this.ALanguage = ALanguage;
            this.ASystemId = ASystemId;
            this.AVersion = AVersion;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetStartPageInformationResponse", WrapperNamespace="urn:AkRegIntf-IAkReg", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetStartPageInformationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;
        
        public GetStartPageInformationResponse() {
        }
        
        public GetStartPageInformationResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetStartPageCalendar", WrapperNamespace="urn:AkRegIntf-IAkReg", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetStartPageCalendarRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ALanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string ASystemId;
        
        public GetStartPageCalendarRequest() {
        }
        
        public GetStartPageCalendarRequest(string ALanguage, string ASystemId) {
            this.ALanguage = ALanguage;
            this.ASystemId = ASystemId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetStartPageCalendarResponse", WrapperNamespace="urn:AkRegIntf-IAkReg", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetStartPageCalendarResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;
        
        public GetStartPageCalendarResponse() {
        }
        
        public GetStartPageCalendarResponse(string @return) {
            this.@return = @return;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AkRegClient : System.ServiceModel.ClientBase<IAkReg>, IAkReg {
        
        public AkRegClient() {
        }
        
        public AkRegClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AkRegClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AkRegClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AkRegClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetStartPageInformationResponse IAkReg.GetStartPageInformation(GetStartPageInformationRequest request) {
            return base.Channel.GetStartPageInformation(request);
        }
        
        public string GetStartPageInformation(string ALanguage, string ASystemId, float AVersion) {
            GetStartPageInformationRequest inValue = new GetStartPageInformationRequest();
            inValue.ALanguage = ALanguage;
            inValue.ASystemId = ASystemId;
            inValue.AVersion = AVersion;
            GetStartPageInformationResponse retVal = ((IAkReg)(this)).GetStartPageInformation(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetStartPageCalendarResponse IAkReg.GetStartPageCalendar(GetStartPageCalendarRequest request) {
            return base.Channel.GetStartPageCalendar(request);
        }
        
        public string GetStartPageCalendar(string ALanguage, string ASystemId) {
            GetStartPageCalendarRequest inValue = new GetStartPageCalendarRequest();
            inValue.ALanguage = ALanguage;
            inValue.ASystemId = ASystemId;
            GetStartPageCalendarResponse retVal = ((IAkReg)(this)).GetStartPageCalendar(inValue);
            return retVal.@return;
        }
    }
}
