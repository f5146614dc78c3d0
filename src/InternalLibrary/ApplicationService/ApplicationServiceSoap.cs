namespace InternalLibrary.ApplicationService {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading.Tasks;
    
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace="http://reporting.example/svc/ApplicationService.asmx", ConfigurationName="ApplicationService.ApplicationServiceSoap")]
    public interface ApplicationServiceSoap {
        
        [OperationContract(Action="http://reporting.example/svc/ApplicationService.asmx/RegisterApplicationStartup", ReplyAction="*")]
        RegisterApplicationStartupResponse RegisterApplicationStartup(RegisterApplicationStartupRequest request);
        
        [OperationContract(Action="http://reporting.example/svc/ApplicationService.asmx/RegisterApplicationStartup", ReplyAction="*")]
        Task<RegisterApplicationStartupResponse> RegisterApplicationStartupAsync(RegisterApplicationStartupRequest request);
        
        [OperationContract(Action="http://reporting.example/svc/ApplicationService.asmx/ReportError", ReplyAction="*")]
        ReportErrorResponse ReportError(ReportErrorRequest request);
        
        [OperationContract(Action="http://reporting.example/svc/ApplicationService.asmx/ReportError", ReplyAction="*")]
        Task<ReportErrorResponse> ReportErrorAsync(ReportErrorRequest request);
    }
    
    /// <remarks/>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ReportErrorResponse {
        
        [MessageBodyMember(Name="ReportErrorResponse", Namespace="http://reporting.example/svc/ApplicationService.asmx", Order=0)]
        public ReportErrorResponseBody Body;
        
        public ReportErrorResponse() {
        }
        
        public ReportErrorResponse(ReportErrorResponseBody Body) {
            this.Body = Body;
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
    
    /// <remarks/>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    public class ApplicationServiceSoapClient : ClientBase<ApplicationServiceSoap>, ApplicationServiceSoap {
        
        public ApplicationServiceSoapClient() {
        }
        
        public ApplicationServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ApplicationServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ApplicationServiceSoapClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ApplicationServiceSoapClient(Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        RegisterApplicationStartupResponse ApplicationServiceSoap.RegisterApplicationStartup(RegisterApplicationStartupRequest request) {
            return base.Channel.RegisterApplicationStartup(request);
        }
        
        public RegisterApplicationStartupResult RegisterApplicationStartup(string apiKey, string applicationName, string applicationVersion, string userID, ArrayOfString contextParameters) {
            var request = new RegisterApplicationStartupRequest {
                Body = new RegisterApplicationStartupRequestBody {
                    apiKey = apiKey,
                    applicationName = applicationName,
                    applicationVersion = applicationVersion,
                    userID = userID,
                    contextParameters = contextParameters
                }
            };
            var response = ((ApplicationServiceSoap)this).RegisterApplicationStartup(request);
            return response.Body.RegisterApplicationStartupResult;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<RegisterApplicationStartupResponse> ApplicationServiceSoap.RegisterApplicationStartupAsync(RegisterApplicationStartupRequest request) {
            return base.Channel.RegisterApplicationStartupAsync(request);
        }
        
        public Task<RegisterApplicationStartupResponse> RegisterApplicationStartupAsync(string apiKey, string applicationName, string applicationVersion, string userID, ArrayOfString contextParameters) {
            var request = new RegisterApplicationStartupRequest {
                Body = new RegisterApplicationStartupRequestBody {
                    apiKey = apiKey,
                    applicationName = applicationName,
                    applicationVersion = applicationVersion,
                    userID = userID,
                    contextParameters = contextParameters
                }
            };
            return ((ApplicationServiceSoap)this).RegisterApplicationStartupAsync(request);
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ReportErrorResponse ApplicationServiceSoap.ReportError(ReportErrorRequest request) {
            return base.Channel.ReportError(request);
        }
        
        public void ReportError(string applicationKey, string applicationName, string errorMessage, string traceMessages) {
            var request = new ReportErrorRequest {
                Body = new ReportErrorRequestBody {
                    applicationKey = applicationKey,
                    applicationName = applicationName,
                    errorMessage = errorMessage,
                    traceMessages = traceMessages
                }
            };
            ((ApplicationServiceSoap)this).ReportError(request);
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<ReportErrorResponse> ApplicationServiceSoap.ReportErrorAsync(ReportErrorRequest request) {
            return base.Channel.ReportErrorAsync(request);
        }
        
        public Task<ReportErrorResponse> ReportErrorAsync(string applicationKey, string applicationName, string errorMessage, string traceMessages) {
            var request = new ReportErrorRequest {
                Body = new ReportErrorRequestBody {
                    applicationKey = applicationKey,
                    applicationName = applicationName,
                    errorMessage = errorMessage,
                    traceMessages = traceMessages
                }
            };
            return ((ApplicationServiceSoap)this).ReportErrorAsync(request);
        }
    }
    
    /// <remarks/>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class RegisterApplicationStartupRequest {
        
        [MessageBodyMember(Name="RegisterApplicationStartup", Namespace="http://reporting.example/svc/ApplicationService.asmx", Order=0)]
        public RegisterApplicationStartupRequestBody Body;
        
        public RegisterApplicationStartupRequest() {
        }
    }
    
    /// <remarks/>
    [DebuggerStepThrough]
    [DataContract(Namespace="http://reporting.example/svc/ApplicationService.asmx")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class RegisterApplicationStartupRequestBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string apiKey;
        
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string applicationName;
        
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string applicationVersion;
        
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string userID;
        
        [DataMember(EmitDefaultValue=false, Order=4)]
        public ArrayOfString contextParameters;
        
        public RegisterApplicationStartupRequestBody() {
        }
    }
    
    /// <remarks/>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class RegisterApplicationStartupResponse {
        
        [MessageBodyMember(Name="RegisterApplicationStartupResponse", Namespace="http://reporting.example/svc/ApplicationService.asmx", Order=0)]
        public RegisterApplicationStartupResponseBody Body;
        
        public RegisterApplicationStartupResponse() {
        }
    }
    
    /// <remarks/>
    [DebuggerStepThrough]
    [DataContract(Namespace="http://reporting.example/svc/ApplicationService.asmx")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class RegisterApplicationStartupResponseBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public RegisterApplicationStartupResult RegisterApplicationStartupResult;
        
        public RegisterApplicationStartupResponseBody() {
        }
    }
    
    /// <remarks/>
    [DebuggerStepThrough]
    [DataContract(Namespace="http://reporting.example/svc/ApplicationService.asmx")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class RegisterApplicationStartupResult {
    }
    
    /// <remarks/>
    [CollectionDataContract(Name="ArrayOfString", Namespace="http://reporting.example/svc/ApplicationService.asmx", ItemName="string")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
    
    /// <remarks/>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [MessageContract(IsWrapped=false)]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ReportErrorRequest {
        
        [MessageBodyMember(Name="ReportError", Namespace="http://reporting.example/svc/ApplicationService.asmx", Order=0)]
        public ReportErrorRequestBody Body;
        
        public ReportErrorRequest() {
        }
    }
    
    /// <remarks/>
    [DebuggerStepThrough]
    [DataContract(Namespace="http://reporting.example/svc/ApplicationService.asmx")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class ReportErrorRequestBody {
        
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string applicationKey;
        
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string applicationName;
        
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string errorMessage;
        
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string traceMessages;
        
        public ReportErrorRequestBody() {
        }
    }
}
