#pragma warning disable 1591

namespace ClassSchedule.ServiceReference1 {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UploadDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadData", Namespace="http://tempuri.org/", Order=0)]
        public ClassSchedule.ServiceReference1.UploadDataRequestBody Body;
        
        public UploadDataRequest() {
        }
        
        public UploadDataRequest(ClassSchedule.ServiceReference1.UploadDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class UploadDataRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] array;

        public UploadDataRequestBody()
        {
        }

        public UploadDataRequestBody(byte[] array)
        {
            this.array = array;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UploadDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadDataResponse", Namespace="http://tempuri.org/", Order=0)]
        public ClassSchedule.ServiceReference1.UploadDataResponseBody Body;
        
        public UploadDataResponse() {
        }
        
        public UploadDataResponse(ClassSchedule.ServiceReference1.UploadDataResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class UploadDataResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool UploadDataResult;

        public UploadDataResponseBody()
        {
        }

        public UploadDataResponseBody(bool UploadDataResult)
        {
            this.UploadDataResult = UploadDataResult;
        }
    }
}

namespace ClassSchedule.ServiceReference1 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UploadDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public UploadDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class IsAvailableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public IsAvailableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DBUploadSoapClient : System.ServiceModel.ClientBase<ClassSchedule.ServiceReference1.DBUploadSoap>, ClassSchedule.ServiceReference1.DBUploadSoap {
        
        private BeginOperationDelegate onBeginIsAvailableDelegate;
        
        private EndOperationDelegate onEndIsAvailableDelegate;
        
        private System.Threading.SendOrPostCallback onIsAvailableCompletedDelegate;
        
        // The endpoint is given here rather than read from ServiceReferences.ClientConfig.
        public DBUploadSoapClient() : 
                base(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress("http://localhost:8732/DBUpload.asmx")) {
        }
        
        public event System.EventHandler<IsAvailableCompletedEventArgs> IsAvailableCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ClassSchedule.ServiceReference1.DBUploadSoap.BeginUploadData(ClassSchedule.ServiceReference1.UploadDataRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadData(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ClassSchedule.ServiceReference1.UploadDataResponse ClassSchedule.ServiceReference1.DBUploadSoap.EndUploadData(System.IAsyncResult result) {
            return base.Channel.EndUploadData(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ClassSchedule.ServiceReference1.DBUploadSoap.BeginIsAvailable(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsAvailable(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ClassSchedule.ServiceReference1.DBUploadSoap.EndIsAvailable(System.IAsyncResult result) {
            return base.Channel.EndIsAvailable(result);
        }
        
        private System.IAsyncResult OnBeginIsAvailable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ClassSchedule.ServiceReference1.DBUploadSoap)(this)).BeginIsAvailable(callback, asyncState);
        }
        
        private object[] OnEndIsAvailable(System.IAsyncResult result) {
            bool retVal = ((ClassSchedule.ServiceReference1.DBUploadSoap)(this)).EndIsAvailable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsAvailableCompleted(object state) {
            if ((this.IsAvailableCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IsAvailableCompleted(this, new IsAvailableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IsAvailableAsync() {
            this.IsAvailableAsync(null);
        }
        
        public void IsAvailableAsync(object userState) {
            if ((this.onBeginIsAvailableDelegate == null)) {
                this.onBeginIsAvailableDelegate = new BeginOperationDelegate(this.OnBeginIsAvailable);
            }
            if ((this.onEndIsAvailableDelegate == null)) {
                this.onEndIsAvailableDelegate = new EndOperationDelegate(this.OnEndIsAvailable);
            }
            if ((this.onIsAvailableCompletedDelegate == null)) {
                this.onIsAvailableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsAvailableCompleted);
            }
            base.InvokeAsync(this.onBeginIsAvailableDelegate, null, this.onEndIsAvailableDelegate, this.onIsAvailableCompletedDelegate, userState);
        }
        
        protected override ClassSchedule.ServiceReference1.DBUploadSoap CreateChannel() {
            return new DBUploadSoapClientChannel(this);
        }
        
        private class DBUploadSoapClientChannel : ChannelBase<ClassSchedule.ServiceReference1.DBUploadSoap>, ClassSchedule.ServiceReference1.DBUploadSoap {
            
            public DBUploadSoapClientChannel(System.ServiceModel.ClientBase<ClassSchedule.ServiceReference1.DBUploadSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginUploadData(ClassSchedule.ServiceReference1.UploadDataRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("UploadData", _args, callback, asyncState);
                return _result;
            }
            
            public ClassSchedule.ServiceReference1.UploadDataResponse EndUploadData(System.IAsyncResult result) {
                object[] _args = new object[0];
                ClassSchedule.ServiceReference1.UploadDataResponse _result = ((ClassSchedule.ServiceReference1.UploadDataResponse)(base.EndInvoke("UploadData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginIsAvailable(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("IsAvailable", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndIsAvailable(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("IsAvailable", _args, result)));
                return _result;
            }
        }
    }
}

#pragma warning restore 1591
