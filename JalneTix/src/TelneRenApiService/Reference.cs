namespace JalneTix.TelneRenApiService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TelneRenAPISoap", Namespace="http://tempuri.org/")]
    public class TelneRenAPI : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback getSecurityTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback executeAPICallOperationCompleted;
        
        private System.Threading.SendOrPostCallback keepTokenAliveOperationCompleted;
        
        private System.Threading.SendOrPostCallback invalidateTokenOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public TelneRenAPI() {
            this.Url = global::JalneTix.Properties.Settings.Default.JalneTix_TelneRenApiService_TelneRenAPI;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event getSecurityTokenCompletedEventHandler getSecurityTokenCompleted;
        
        public event executeAPICallCompletedEventHandler executeAPICallCompleted;
        
        public event keepTokenAliveCompletedEventHandler keepTokenAliveCompleted;
        
        public event invalidateTokenCompletedEventHandler invalidateTokenCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/getSecurityToken", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getSecurityToken(string userId, string password, string instanceId, string outputFormat) {
            object[] results = this.Invoke("getSecurityToken", new object[] {
                        userId,
                        password,
                        instanceId,
                        outputFormat});
            return ((string)(results[0]));
        }
        
        public void getSecurityTokenAsync(string userId, string password, string instanceId, string outputFormat) {
            this.getSecurityTokenAsync(userId, password, instanceId, outputFormat, null);
        }
        
        public void getSecurityTokenAsync(string userId, string password, string instanceId, string outputFormat, object userState) {
            if ((this.getSecurityTokenOperationCompleted == null)) {
                this.getSecurityTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSecurityTokenOperationCompleted);
            }
            this.InvokeAsync("getSecurityToken", new object[] {
                        userId,
                        password,
                        instanceId,
                        outputFormat}, this.getSecurityTokenOperationCompleted, userState);
        }
        
        private void OngetSecurityTokenOperationCompleted(object arg) {
            if ((this.getSecurityTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSecurityTokenCompleted(this, new getSecurityTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/executeAPICall", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string executeAPICall(string securityToken, string functionName, string practiceid, string outputFormat, string parameters) {
            object[] results = this.Invoke("executeAPICall", new object[] {
                        securityToken,
                        functionName,
                        practiceid,
                        outputFormat,
                        parameters});
            return ((string)(results[0]));
        }
        
        public void executeAPICallAsync(string securityToken, string functionName, string practiceid, string outputFormat, string parameters) {
            this.executeAPICallAsync(securityToken, functionName, practiceid, outputFormat, parameters, null);
        }
        
        public void executeAPICallAsync(string securityToken, string functionName, string practiceid, string outputFormat, string parameters, object userState) {
            if ((this.executeAPICallOperationCompleted == null)) {
                this.executeAPICallOperationCompleted = new System.Threading.SendOrPostCallback(this.OnexecuteAPICallOperationCompleted);
            }
            this.InvokeAsync("executeAPICall", new object[] {
                        securityToken,
                        functionName,
                        practiceid,
                        outputFormat,
                        parameters}, this.executeAPICallOperationCompleted, userState);
        }
        
        private void OnexecuteAPICallOperationCompleted(object arg) {
            if ((this.executeAPICallCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.executeAPICallCompleted(this, new executeAPICallCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/keepTokenAlive", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string keepTokenAlive(string securityToken, string userId, string password, string outputFormat) {
            object[] results = this.Invoke("keepTokenAlive", new object[] {
                        securityToken,
                        userId,
                        password,
                        outputFormat});
            return ((string)(results[0]));
        }
        
        public void keepTokenAliveAsync(string securityToken, string userId, string password, string outputFormat) {
            this.keepTokenAliveAsync(securityToken, userId, password, outputFormat, null);
        }
        
        public void keepTokenAliveAsync(string securityToken, string userId, string password, string outputFormat, object userState) {
            if ((this.keepTokenAliveOperationCompleted == null)) {
                this.keepTokenAliveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnkeepTokenAliveOperationCompleted);
            }
            this.InvokeAsync("keepTokenAlive", new object[] {
                        securityToken,
                        userId,
                        password,
                        outputFormat}, this.keepTokenAliveOperationCompleted, userState);
        }
        
        private void OnkeepTokenAliveOperationCompleted(object arg) {
            if ((this.keepTokenAliveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.keepTokenAliveCompleted(this, new keepTokenAliveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/invalidateToken", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string invalidateToken(string securityToken, string userId, string password, string outputFormat) {
            object[] results = this.Invoke("invalidateToken", new object[] {
                        securityToken,
                        userId,
                        password,
                        outputFormat});
            return ((string)(results[0]));
        }
        
        public void invalidateTokenAsync(string securityToken, string userId, string password, string outputFormat) {
            this.invalidateTokenAsync(securityToken, userId, password, outputFormat, null);
        }
        
        public void invalidateTokenAsync(string securityToken, string userId, string password, string outputFormat, object userState) {
            if ((this.invalidateTokenOperationCompleted == null)) {
                this.invalidateTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OninvalidateTokenOperationCompleted);
            }
            this.InvokeAsync("invalidateToken", new object[] {
                        securityToken,
                        userId,
                        password,
                        outputFormat}, this.invalidateTokenOperationCompleted, userState);
        }
        
        private void OninvalidateTokenOperationCompleted(object arg) {
            if ((this.invalidateTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.invalidateTokenCompleted(this, new invalidateTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getSecurityTokenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getSecurityTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void getSecurityTokenCompletedEventHandler(object sender, getSecurityTokenCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void executeAPICallCompletedEventHandler(object sender, executeAPICallCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class executeAPICallCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal executeAPICallCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void keepTokenAliveCompletedEventHandler(object sender, keepTokenAliveCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class keepTokenAliveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal keepTokenAliveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void invalidateTokenCompletedEventHandler(object sender, invalidateTokenCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class invalidateTokenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal invalidateTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
