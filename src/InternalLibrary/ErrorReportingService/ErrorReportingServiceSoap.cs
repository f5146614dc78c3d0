namespace InternalLibrary.ErrorReportingService {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading.Tasks;
    
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace="http://reporting.example/svc/ErrorReportingService.asmx", ConfigurationName="ErrorReportingService.ErrorReportingServiceSoap")]
    public interface ErrorReportingServiceSoap {
        
        [OperationContract(Action="http://reporting.example/svc/ErrorReportingService.asmx/ReportError", ReplyAction="*")]
        ReportErrorResponse ReportError(ReportErrorRequest request);
        
        [OperationContract(Action="http://reporting.example/svc/ErrorReportingService.asmx/ReportError", ReplyAction="*")]
        Task<ReportErrorResponse> ReportErrorAsync(ReportErrorRequest request);
    }
    
    /// <remarks/>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ReportErrorResponse {
        
        [MessageBodyMember(Name="ReportErrorResponse", Namespace="http://reporting.example/svc/ErrorReportingService.asmx", Order=0)]
        public ReportErrorResponseBody Body;
        
        public ReportErrorResponse() {
        }
        
        public ReportErrorResponse(ReportErrorResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class ErrorReportingServiceSoapClient : ClientBase<ErrorReportingServiceSoap>, ErrorReportingServiceSoap {
        
        public ErrorReportingServiceSoapClient() {
        }
        
        public ErrorReportingServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ErrorReportingServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ErrorReportingServiceSoapClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ErrorReportingServiceSoapClient(Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ReportErrorResponse ErrorReportingServiceSoap.ReportError(ReportErrorRequest request) {
            return base.Channel.ReportError(request);
        }
        
        public void ReportError(string applicationKey, string applicationName, string errorMessage) {
            var request = new ReportErrorRequest {
                Body = new ReportErrorRequestBody {
                    applicationKey = applicationKey,
                    applicationName = applicationName,
                    errorMessage = errorMessage
                }
            };
            ((ErrorReportingServiceSoap)this).ReportError(request);
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<ReportErrorResponse> ErrorReportingServiceSoap.ReportErrorAsync(ReportErrorRequest request) {
            return base.Channel.ReportErrorAsync(request);
        }
        
        public Task<ReportErrorResponse> ReportErrorAsync(string applicationKey, string applicationName, string errorMessage) {
            var request = new ReportErrorRequest {
                Body = new ReportErrorRequestBody {
                    applicationKey = applicationKey,
                    applicationName = applicationName,
                    errorMessage = errorMessage
                }
            };
            return ((ErrorReportingServiceSoap)this).ReportErrorAsync(request);
        }
    }
    
    /// <remarks/>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ReportErrorRequest {
        
        [MessageBodyMember(Name="ReportError", Namespace="http://reporting.example/svc/ErrorReportingService.asmx", Order=0)]
        public ReportErrorRequestBody Body;
        
        public ReportErrorRequest() {
        }
    }
    
    /// <remarks/>
    [DebuggerStepThrough]
    [DataContract(Namespace="http://reporting.example/svc/ErrorReportingService.asmx")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class ReportErrorRequestBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string applicationKey;
        
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string applicationName;
        
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string errorMessage;
        
        public ReportErrorRequestBody() {
        }
    }
    
    /// <remarks/>
    [DebuggerStepThrough]
    [DataContract]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class ReportErrorResponseBody {
        
        public ReportErrorResponseBody() {
        }
    }
}
