namespace ALRITRA.Proxies.MyEvmeVia {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MyEvmeViaSoap", Namespace="http://server.my.evmevia.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Installation))]
    public class MyEvmeVia : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback AddContactForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContactsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVoiceContactsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSMSContactsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEmailContactsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckIfContactHasDevicesAttachedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContactsForInstallationOwnerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDefaultVoiceContactsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDefaultVoiceContactsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDefaultSMSContactsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDefaultSMSContactsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMissionReportEmailContactsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateMissionReportEmailContactsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTerminalsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTerminalBySatAddressCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssignTerminalToInstallationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateTerminalOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDevicesForUserWithContactsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceWithVoiceContactsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateTerminalVoiceContactsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceWithSMSContactsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceWithEmailContactsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMessagingWhitelistForAssetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateMessagingWhitelistForAssetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateTerminalSMSContactsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateTerminalEmailContactsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CopyContactsFromTerminalToTerminalOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFlightsForPeriodOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFormsForPeriodOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMissionsForPeriodOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVisibleGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVisibleGroupMembersOperationCompleted;
        
        private System.Threading.SendOrPostCallback BefriendGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnfriendGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstallationDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateIncidentSuppressionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstallationAmsParametersOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInstallationAmsParametersOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterInstallationForAmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnregisterInstallationForAmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckUserTermsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserTermsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLatestTermsOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangePasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPasswordLastUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckUserExistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAssetContactsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAddressBookForInstallationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAddressBookForInstallationOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddAssetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAssetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDetailedDeviceAssetByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDetailedDeviceAssetsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserCannedMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCannedMessagesForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCannedMessageOverridesForInstallationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCannedMessageOverridesForInstallationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCannedMessageForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClientDetailsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClientDetailsForUserWithTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateClientDetailsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateBillingClientDetailsForUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSettingsForUserOperationCompleted;
        
        public MyEvmeVia() {
            this.Url = "http://localhost:58021/MyEvmeVia.asmx";
        }
        
        public event AddContactForUserCompletedEventHandler AddContactForUserCompleted;
        
        public event GetContactsForUserCompletedEventHandler GetContactsForUserCompleted;
        
        public event GetVoiceContactsForUserCompletedEventHandler GetVoiceContactsForUserCompleted;
        
        public event GetSMSContactsForUserCompletedEventHandler GetSMSContactsForUserCompleted;
        
        public event GetEmailContactsForUserCompletedEventHandler GetEmailContactsForUserCompleted;
        
        public event CheckIfContactHasDevicesAttachedCompletedEventHandler CheckIfContactHasDevicesAttachedCompleted;
        
        public event GetContactsForInstallationOwnerCompletedEventHandler GetContactsForInstallationOwnerCompleted;
        
        public event GetContactCompletedEventHandler GetContactCompleted;
        
        public event DeleteContactCompletedEventHandler DeleteContactCompleted;
        
        public event UpdateContactCompletedEventHandler UpdateContactCompleted;
        
        public event GetDefaultVoiceContactsForUserCompletedEventHandler GetDefaultVoiceContactsForUserCompleted;
        
        public event UpdateDefaultVoiceContactsForUserCompletedEventHandler UpdateDefaultVoiceContactsForUserCompleted;
        
        public event GetDefaultSMSContactsForUserCompletedEventHandler GetDefaultSMSContactsForUserCompleted;
        
        public event UpdateDefaultSMSContactsForUserCompletedEventHandler UpdateDefaultSMSContactsForUserCompleted;
        
        public event GetMissionReportEmailContactsForUserCompletedEventHandler GetMissionReportEmailContactsForUserCompleted;
        
        public event UpdateMissionReportEmailContactsForUserCompletedEventHandler UpdateMissionReportEmailContactsForUserCompleted;
        
        public event GetTerminalsCompletedEventHandler GetTerminalsCompleted;
        
        public event GetTerminalBySatAddressCodeCompletedEventHandler GetTerminalBySatAddressCodeCompleted;
        
        public event AssignTerminalToInstallationCompletedEventHandler AssignTerminalToInstallationCompleted;
        
        public event UpdateTerminalCompletedEventHandler UpdateTerminalCompleted;
        
        public event GetDevicesForUserWithContactsCompletedEventHandler GetDevicesForUserWithContactsCompleted;
        
        public event GetDeviceWithVoiceContactsCompletedEventHandler GetDeviceWithVoiceContactsCompleted;
        
        public event UpdateTerminalVoiceContactsCompletedEventHandler UpdateTerminalVoiceContactsCompleted;
        
        public event GetDeviceWithSMSContactsCompletedEventHandler GetDeviceWithSMSContactsCompleted;
        
        public event GetDeviceWithEmailContactsCompletedEventHandler GetDeviceWithEmailContactsCompleted;
        
        public event GetMessagingWhitelistForAssetCompletedEventHandler GetMessagingWhitelistForAssetCompleted;
        
        public event UpdateMessagingWhitelistForAssetCompletedEventHandler UpdateMessagingWhitelistForAssetCompleted;
        
        public event UpdateTerminalSMSContactsCompletedEventHandler UpdateTerminalSMSContactsCompleted;
        
        public event UpdateTerminalEmailContactsCompletedEventHandler UpdateTerminalEmailContactsCompleted;
        
        public event CopyContactsFromTerminalToTerminalCompletedEventHandler CopyContactsFromTerminalToTerminalCompleted;
        
        public event GetFlightsForPeriodCompletedEventHandler GetFlightsForPeriodCompleted;
        
        public event GetFormsForPeriodCompletedEventHandler GetFormsForPeriodCompleted;
        
        public event GetMissionsForPeriodCompletedEventHandler GetMissionsForPeriodCompleted;
        
        public event GetVisibleGroupsCompletedEventHandler GetVisibleGroupsCompleted;
        
        public event GetVisibleGroupMembersCompletedEventHandler GetVisibleGroupMembersCompleted;
        
        public event BefriendGroupCompletedEventHandler BefriendGroupCompleted;
        
        public event UnfriendGroupCompletedEventHandler UnfriendGroupCompleted;
        
        public event GetInstallationDetailsCompletedEventHandler GetInstallationDetailsCompleted;
        
        public event UpdateIncidentSuppressionCompletedEventHandler UpdateIncidentSuppressionCompleted;
        
        public event GetInstallationAmsParametersCompletedEventHandler GetInstallationAmsParametersCompleted;
        
        public event UpdateInstallationAmsParametersCompletedEventHandler UpdateInstallationAmsParametersCompleted;
        
        public event RegisterInstallationForAmsCompletedEventHandler RegisterInstallationForAmsCompleted;
        
        public event UnregisterInstallationForAmsCompletedEventHandler UnregisterInstallationForAmsCompleted;
        
        public event CheckUserTermsCompletedEventHandler CheckUserTermsCompleted;
        
        public event UpdateUserTermsCompletedEventHandler UpdateUserTermsCompleted;
        
        public event GetLatestTermsCompletedEventHandler GetLatestTermsCompleted;
        
        public event LoginCompletedEventHandler LoginCompleted;
        
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted;
        
        public event GetPasswordLastUpdateCompletedEventHandler GetPasswordLastUpdateCompleted;
        
        public event CheckUserExistsCompletedEventHandler CheckUserExistsCompleted;
        
        public event ResetPasswordCompletedEventHandler ResetPasswordCompleted;
        
        public event GetAssetContactsForUserCompletedEventHandler GetAssetContactsForUserCompleted;
        
        public event GetAddressBookForInstallationCompletedEventHandler GetAddressBookForInstallationCompleted;
        
        public event UpdateAddressBookForInstallationCompletedEventHandler UpdateAddressBookForInstallationCompleted;
        
        public event AddAssetCompletedEventHandler AddAssetCompleted;
        
        public event UpdateAssetCompletedEventHandler UpdateAssetCompleted;
        
        public event GetDetailedDeviceAssetByIDCompletedEventHandler GetDetailedDeviceAssetByIDCompleted;
        
        public event GetDetailedDeviceAssetsForUserCompletedEventHandler GetDetailedDeviceAssetsForUserCompleted;
        
        public event DeleteUserCannedMessageCompletedEventHandler DeleteUserCannedMessageCompleted;
        
        public event GetCannedMessagesForUserCompletedEventHandler GetCannedMessagesForUserCompleted;
        
        public event GetCannedMessageOverridesForInstallationCompletedEventHandler GetCannedMessageOverridesForInstallationCompleted;
        
        public event UpdateCannedMessageOverridesForInstallationCompletedEventHandler UpdateCannedMessageOverridesForInstallationCompleted;
        
        public event UpdateCannedMessageForUserCompletedEventHandler UpdateCannedMessageForUserCompleted;
        
        public event GetClientDetailsForUserCompletedEventHandler GetClientDetailsForUserCompleted;
        
        public event GetClientDetailsForUserWithTokenCompletedEventHandler GetClientDetailsForUserWithTokenCompleted;
        
        public event UpdateClientDetailsForUserCompletedEventHandler UpdateClientDetailsForUserCompleted;
        
        public event UpdateBillingClientDetailsForUserCompletedEventHandler UpdateBillingClientDetailsForUserCompleted;
        
        public event UpdateSettingsForUserCompletedEventHandler UpdateSettingsForUserCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/AddContactForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response AddContactForUser(string userName, string password, ContactInfo contactInfo) {
            object[] results = this.Invoke("AddContactForUser", new object[] {
                        userName,
                        password,
                        contactInfo});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginAddContactForUser(string userName, string password, ContactInfo contactInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddContactForUser", new object[] {
                        userName,
                        password,
                        contactInfo}, callback, asyncState);
        }
        
        public Response EndAddContactForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void AddContactForUserAsync(string userName, string password, ContactInfo contactInfo) {
            this.AddContactForUserAsync(userName, password, contactInfo, null);
        }
        
        public void AddContactForUserAsync(string userName, string password, ContactInfo contactInfo, object userState) {
            if ((this.AddContactForUserOperationCompleted == null)) {
                this.AddContactForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddContactForUserOperationCompleted);
            }
            this.InvokeAsync("AddContactForUser", new object[] {
                        userName,
                        password,
                        contactInfo}, this.AddContactForUserOperationCompleted, userState);
        }
        
        private void OnAddContactForUserOperationCompleted(object arg) {
            if ((this.AddContactForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddContactForUserCompleted(this, new AddContactForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetContactsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ContactsResponse GetContactsForUser(string userName, string password) {
            object[] results = this.Invoke("GetContactsForUser", new object[] {
                        userName,
                        password});
            return ((ContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetContactsForUser(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContactsForUser", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public ContactsResponse EndGetContactsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContactsResponse)(results[0]));
        }
        
        public void GetContactsForUserAsync(string userName, string password) {
            this.GetContactsForUserAsync(userName, password, null);
        }
        
        public void GetContactsForUserAsync(string userName, string password, object userState) {
            if ((this.GetContactsForUserOperationCompleted == null)) {
                this.GetContactsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContactsForUserOperationCompleted);
            }
            this.InvokeAsync("GetContactsForUser", new object[] {
                        userName,
                        password}, this.GetContactsForUserOperationCompleted, userState);
        }
        
        private void OnGetContactsForUserOperationCompleted(object arg) {
            if ((this.GetContactsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContactsForUserCompleted(this, new GetContactsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetVoiceContactsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ContactsResponse GetVoiceContactsForUser(string userName, string password) {
            object[] results = this.Invoke("GetVoiceContactsForUser", new object[] {
                        userName,
                        password});
            return ((ContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVoiceContactsForUser(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVoiceContactsForUser", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public ContactsResponse EndGetVoiceContactsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContactsResponse)(results[0]));
        }
        
        public void GetVoiceContactsForUserAsync(string userName, string password) {
            this.GetVoiceContactsForUserAsync(userName, password, null);
        }
        
        public void GetVoiceContactsForUserAsync(string userName, string password, object userState) {
            if ((this.GetVoiceContactsForUserOperationCompleted == null)) {
                this.GetVoiceContactsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVoiceContactsForUserOperationCompleted);
            }
            this.InvokeAsync("GetVoiceContactsForUser", new object[] {
                        userName,
                        password}, this.GetVoiceContactsForUserOperationCompleted, userState);
        }
        
        private void OnGetVoiceContactsForUserOperationCompleted(object arg) {
            if ((this.GetVoiceContactsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVoiceContactsForUserCompleted(this, new GetVoiceContactsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetSMSContactsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ContactsResponse GetSMSContactsForUser(string userName, string password) {
            object[] results = this.Invoke("GetSMSContactsForUser", new object[] {
                        userName,
                        password});
            return ((ContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSMSContactsForUser(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSMSContactsForUser", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public ContactsResponse EndGetSMSContactsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContactsResponse)(results[0]));
        }
        
        public void GetSMSContactsForUserAsync(string userName, string password) {
            this.GetSMSContactsForUserAsync(userName, password, null);
        }
        
        public void GetSMSContactsForUserAsync(string userName, string password, object userState) {
            if ((this.GetSMSContactsForUserOperationCompleted == null)) {
                this.GetSMSContactsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSMSContactsForUserOperationCompleted);
            }
            this.InvokeAsync("GetSMSContactsForUser", new object[] {
                        userName,
                        password}, this.GetSMSContactsForUserOperationCompleted, userState);
        }
        
        private void OnGetSMSContactsForUserOperationCompleted(object arg) {
            if ((this.GetSMSContactsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSMSContactsForUserCompleted(this, new GetSMSContactsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetEmailContactsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ContactsResponse GetEmailContactsForUser(string userName, string password) {
            object[] results = this.Invoke("GetEmailContactsForUser", new object[] {
                        userName,
                        password});
            return ((ContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetEmailContactsForUser(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEmailContactsForUser", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public ContactsResponse EndGetEmailContactsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContactsResponse)(results[0]));
        }
        
        public void GetEmailContactsForUserAsync(string userName, string password) {
            this.GetEmailContactsForUserAsync(userName, password, null);
        }
        
        public void GetEmailContactsForUserAsync(string userName, string password, object userState) {
            if ((this.GetEmailContactsForUserOperationCompleted == null)) {
                this.GetEmailContactsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEmailContactsForUserOperationCompleted);
            }
            this.InvokeAsync("GetEmailContactsForUser", new object[] {
                        userName,
                        password}, this.GetEmailContactsForUserOperationCompleted, userState);
        }
        
        private void OnGetEmailContactsForUserOperationCompleted(object arg) {
            if ((this.GetEmailContactsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEmailContactsForUserCompleted(this, new GetEmailContactsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/CheckIfContactHasDevicesAttached", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response CheckIfContactHasDevicesAttached(string userName, string password, long contactID) {
            object[] results = this.Invoke("CheckIfContactHasDevicesAttached", new object[] {
                        userName,
                        password,
                        contactID});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckIfContactHasDevicesAttached(string userName, string password, long contactID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckIfContactHasDevicesAttached", new object[] {
                        userName,
                        password,
                        contactID}, callback, asyncState);
        }
        
        public Response EndCheckIfContactHasDevicesAttached(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void CheckIfContactHasDevicesAttachedAsync(string userName, string password, long contactID) {
            this.CheckIfContactHasDevicesAttachedAsync(userName, password, contactID, null);
        }
        
        public void CheckIfContactHasDevicesAttachedAsync(string userName, string password, long contactID, object userState) {
            if ((this.CheckIfContactHasDevicesAttachedOperationCompleted == null)) {
                this.CheckIfContactHasDevicesAttachedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckIfContactHasDevicesAttachedOperationCompleted);
            }
            this.InvokeAsync("CheckIfContactHasDevicesAttached", new object[] {
                        userName,
                        password,
                        contactID}, this.CheckIfContactHasDevicesAttachedOperationCompleted, userState);
        }
        
        private void OnCheckIfContactHasDevicesAttachedOperationCompleted(object arg) {
            if ((this.CheckIfContactHasDevicesAttachedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckIfContactHasDevicesAttachedCompleted(this, new CheckIfContactHasDevicesAttachedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetContactsForInstallationOwner", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ContactsResponse GetContactsForInstallationOwner(string userName, string password, string installationId) {
            object[] results = this.Invoke("GetContactsForInstallationOwner", new object[] {
                        userName,
                        password,
                        installationId});
            return ((ContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetContactsForInstallationOwner(string userName, string password, string installationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContactsForInstallationOwner", new object[] {
                        userName,
                        password,
                        installationId}, callback, asyncState);
        }
        
        public ContactsResponse EndGetContactsForInstallationOwner(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContactsResponse)(results[0]));
        }
        
        public void GetContactsForInstallationOwnerAsync(string userName, string password, string installationId) {
            this.GetContactsForInstallationOwnerAsync(userName, password, installationId, null);
        }
        
        public void GetContactsForInstallationOwnerAsync(string userName, string password, string installationId, object userState) {
            if ((this.GetContactsForInstallationOwnerOperationCompleted == null)) {
                this.GetContactsForInstallationOwnerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContactsForInstallationOwnerOperationCompleted);
            }
            this.InvokeAsync("GetContactsForInstallationOwner", new object[] {
                        userName,
                        password,
                        installationId}, this.GetContactsForInstallationOwnerOperationCompleted, userState);
        }
        
        private void OnGetContactsForInstallationOwnerOperationCompleted(object arg) {
            if ((this.GetContactsForInstallationOwnerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContactsForInstallationOwnerCompleted(this, new GetContactsForInstallationOwnerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetContact", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ContactInfoResponse GetContact(string userName, string password, long contactId) {
            object[] results = this.Invoke("GetContact", new object[] {
                        userName,
                        password,
                        contactId});
            return ((ContactInfoResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetContact(string userName, string password, long contactId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContact", new object[] {
                        userName,
                        password,
                        contactId}, callback, asyncState);
        }
        
        public ContactInfoResponse EndGetContact(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContactInfoResponse)(results[0]));
        }
        
        public void GetContactAsync(string userName, string password, long contactId) {
            this.GetContactAsync(userName, password, contactId, null);
        }
        
        public void GetContactAsync(string userName, string password, long contactId, object userState) {
            if ((this.GetContactOperationCompleted == null)) {
                this.GetContactOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetContactOperationCompleted);
            }
            this.InvokeAsync("GetContact", new object[] {
                        userName,
                        password,
                        contactId}, this.GetContactOperationCompleted, userState);
        }
        
        private void OnGetContactOperationCompleted(object arg) {
            if ((this.GetContactCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetContactCompleted(this, new GetContactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/DeleteContact", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response DeleteContact(string userName, string password, long contactId, System.DateTime lastUpdate) {
            object[] results = this.Invoke("DeleteContact", new object[] {
                        userName,
                        password,
                        contactId,
                        lastUpdate});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteContact(string userName, string password, long contactId, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteContact", new object[] {
                        userName,
                        password,
                        contactId,
                        lastUpdate}, callback, asyncState);
        }
        
        public Response EndDeleteContact(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void DeleteContactAsync(string userName, string password, long contactId, System.DateTime lastUpdate) {
            this.DeleteContactAsync(userName, password, contactId, lastUpdate, null);
        }
        
        public void DeleteContactAsync(string userName, string password, long contactId, System.DateTime lastUpdate, object userState) {
            if ((this.DeleteContactOperationCompleted == null)) {
                this.DeleteContactOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteContactOperationCompleted);
            }
            this.InvokeAsync("DeleteContact", new object[] {
                        userName,
                        password,
                        contactId,
                        lastUpdate}, this.DeleteContactOperationCompleted, userState);
        }
        
        private void OnDeleteContactOperationCompleted(object arg) {
            if ((this.DeleteContactCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteContactCompleted(this, new DeleteContactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateContact", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateContact(string userName, string password, ContactInfo contactInfo) {
            object[] results = this.Invoke("UpdateContact", new object[] {
                        userName,
                        password,
                        contactInfo});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateContact(string userName, string password, ContactInfo contactInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateContact", new object[] {
                        userName,
                        password,
                        contactInfo}, callback, asyncState);
        }
        
        public Response EndUpdateContact(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateContactAsync(string userName, string password, ContactInfo contactInfo) {
            this.UpdateContactAsync(userName, password, contactInfo, null);
        }
        
        public void UpdateContactAsync(string userName, string password, ContactInfo contactInfo, object userState) {
            if ((this.UpdateContactOperationCompleted == null)) {
                this.UpdateContactOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateContactOperationCompleted);
            }
            this.InvokeAsync("UpdateContact", new object[] {
                        userName,
                        password,
                        contactInfo}, this.UpdateContactOperationCompleted, userState);
        }
        
        private void OnUpdateContactOperationCompleted(object arg) {
            if ((this.UpdateContactCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateContactCompleted(this, new UpdateContactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetDefaultVoiceContactsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ContactsResponse GetDefaultVoiceContactsForUser(string userName, string password) {
            object[] results = this.Invoke("GetDefaultVoiceContactsForUser", new object[] {
                        userName,
                        password});
            return ((ContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDefaultVoiceContactsForUser(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDefaultVoiceContactsForUser", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public ContactsResponse EndGetDefaultVoiceContactsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContactsResponse)(results[0]));
        }
        
        public void GetDefaultVoiceContactsForUserAsync(string userName, string password) {
            this.GetDefaultVoiceContactsForUserAsync(userName, password, null);
        }
        
        public void GetDefaultVoiceContactsForUserAsync(string userName, string password, object userState) {
            if ((this.GetDefaultVoiceContactsForUserOperationCompleted == null)) {
                this.GetDefaultVoiceContactsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDefaultVoiceContactsForUserOperationCompleted);
            }
            this.InvokeAsync("GetDefaultVoiceContactsForUser", new object[] {
                        userName,
                        password}, this.GetDefaultVoiceContactsForUserOperationCompleted, userState);
        }
        
        private void OnGetDefaultVoiceContactsForUserOperationCompleted(object arg) {
            if ((this.GetDefaultVoiceContactsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDefaultVoiceContactsForUserCompleted(this, new GetDefaultVoiceContactsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateDefaultVoiceContactsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateDefaultVoiceContactsForUser(string userName, string password, long newDefaultVoiceContact1, long newDefaultVoiceContact2) {
            object[] results = this.Invoke("UpdateDefaultVoiceContactsForUser", new object[] {
                        userName,
                        password,
                        newDefaultVoiceContact1,
                        newDefaultVoiceContact2});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateDefaultVoiceContactsForUser(string userName, string password, long newDefaultVoiceContact1, long newDefaultVoiceContact2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDefaultVoiceContactsForUser", new object[] {
                        userName,
                        password,
                        newDefaultVoiceContact1,
                        newDefaultVoiceContact2}, callback, asyncState);
        }
        
        public Response EndUpdateDefaultVoiceContactsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateDefaultVoiceContactsForUserAsync(string userName, string password, long newDefaultVoiceContact1, long newDefaultVoiceContact2) {
            this.UpdateDefaultVoiceContactsForUserAsync(userName, password, newDefaultVoiceContact1, newDefaultVoiceContact2, null);
        }
        
        public void UpdateDefaultVoiceContactsForUserAsync(string userName, string password, long newDefaultVoiceContact1, long newDefaultVoiceContact2, object userState) {
            if ((this.UpdateDefaultVoiceContactsForUserOperationCompleted == null)) {
                this.UpdateDefaultVoiceContactsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDefaultVoiceContactsForUserOperationCompleted);
            }
            this.InvokeAsync("UpdateDefaultVoiceContactsForUser", new object[] {
                        userName,
                        password,
                        newDefaultVoiceContact1,
                        newDefaultVoiceContact2}, this.UpdateDefaultVoiceContactsForUserOperationCompleted, userState);
        }
        
        private void OnUpdateDefaultVoiceContactsForUserOperationCompleted(object arg) {
            if ((this.UpdateDefaultVoiceContactsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDefaultVoiceContactsForUserCompleted(this, new UpdateDefaultVoiceContactsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetDefaultSMSContactsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ContactsResponse GetDefaultSMSContactsForUser(string userName, string password) {
            object[] results = this.Invoke("GetDefaultSMSContactsForUser", new object[] {
                        userName,
                        password});
            return ((ContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDefaultSMSContactsForUser(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDefaultSMSContactsForUser", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public ContactsResponse EndGetDefaultSMSContactsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContactsResponse)(results[0]));
        }
        
        public void GetDefaultSMSContactsForUserAsync(string userName, string password) {
            this.GetDefaultSMSContactsForUserAsync(userName, password, null);
        }
        
        public void GetDefaultSMSContactsForUserAsync(string userName, string password, object userState) {
            if ((this.GetDefaultSMSContactsForUserOperationCompleted == null)) {
                this.GetDefaultSMSContactsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDefaultSMSContactsForUserOperationCompleted);
            }
            this.InvokeAsync("GetDefaultSMSContactsForUser", new object[] {
                        userName,
                        password}, this.GetDefaultSMSContactsForUserOperationCompleted, userState);
        }
        
        private void OnGetDefaultSMSContactsForUserOperationCompleted(object arg) {
            if ((this.GetDefaultSMSContactsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDefaultSMSContactsForUserCompleted(this, new GetDefaultSMSContactsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateDefaultSMSContactsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateDefaultSMSContactsForUser(string userName, string password, long newDefaultSMSContact1, long newDefaultSMSContact2) {
            object[] results = this.Invoke("UpdateDefaultSMSContactsForUser", new object[] {
                        userName,
                        password,
                        newDefaultSMSContact1,
                        newDefaultSMSContact2});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateDefaultSMSContactsForUser(string userName, string password, long newDefaultSMSContact1, long newDefaultSMSContact2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDefaultSMSContactsForUser", new object[] {
                        userName,
                        password,
                        newDefaultSMSContact1,
                        newDefaultSMSContact2}, callback, asyncState);
        }
        
        public Response EndUpdateDefaultSMSContactsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateDefaultSMSContactsForUserAsync(string userName, string password, long newDefaultSMSContact1, long newDefaultSMSContact2) {
            this.UpdateDefaultSMSContactsForUserAsync(userName, password, newDefaultSMSContact1, newDefaultSMSContact2, null);
        }
        
        public void UpdateDefaultSMSContactsForUserAsync(string userName, string password, long newDefaultSMSContact1, long newDefaultSMSContact2, object userState) {
            if ((this.UpdateDefaultSMSContactsForUserOperationCompleted == null)) {
                this.UpdateDefaultSMSContactsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDefaultSMSContactsForUserOperationCompleted);
            }
            this.InvokeAsync("UpdateDefaultSMSContactsForUser", new object[] {
                        userName,
                        password,
                        newDefaultSMSContact1,
                        newDefaultSMSContact2}, this.UpdateDefaultSMSContactsForUserOperationCompleted, userState);
        }
        
        private void OnUpdateDefaultSMSContactsForUserOperationCompleted(object arg) {
            if ((this.UpdateDefaultSMSContactsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDefaultSMSContactsForUserCompleted(this, new UpdateDefaultSMSContactsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetMissionReportEmailContactsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ContactsResponse GetMissionReportEmailContactsForUser(string userName, string password) {
            object[] results = this.Invoke("GetMissionReportEmailContactsForUser", new object[] {
                        userName,
                        password});
            return ((ContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetMissionReportEmailContactsForUser(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMissionReportEmailContactsForUser", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public ContactsResponse EndGetMissionReportEmailContactsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContactsResponse)(results[0]));
        }
        
        public void GetMissionReportEmailContactsForUserAsync(string userName, string password) {
            this.GetMissionReportEmailContactsForUserAsync(userName, password, null);
        }
        
        public void GetMissionReportEmailContactsForUserAsync(string userName, string password, object userState) {
            if ((this.GetMissionReportEmailContactsForUserOperationCompleted == null)) {
                this.GetMissionReportEmailContactsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMissionReportEmailContactsForUserOperationCompleted);
            }
            this.InvokeAsync("GetMissionReportEmailContactsForUser", new object[] {
                        userName,
                        password}, this.GetMissionReportEmailContactsForUserOperationCompleted, userState);
        }
        
        private void OnGetMissionReportEmailContactsForUserOperationCompleted(object arg) {
            if ((this.GetMissionReportEmailContactsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMissionReportEmailContactsForUserCompleted(this, new GetMissionReportEmailContactsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateMissionReportEmailContactsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateMissionReportEmailContactsForUser(string userName, string password, long[] newMissionReportEmailContacts) {
            object[] results = this.Invoke("UpdateMissionReportEmailContactsForUser", new object[] {
                        userName,
                        password,
                        newMissionReportEmailContacts});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateMissionReportEmailContactsForUser(string userName, string password, long[] newMissionReportEmailContacts, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateMissionReportEmailContactsForUser", new object[] {
                        userName,
                        password,
                        newMissionReportEmailContacts}, callback, asyncState);
        }
        
        public Response EndUpdateMissionReportEmailContactsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateMissionReportEmailContactsForUserAsync(string userName, string password, long[] newMissionReportEmailContacts) {
            this.UpdateMissionReportEmailContactsForUserAsync(userName, password, newMissionReportEmailContacts, null);
        }
        
        public void UpdateMissionReportEmailContactsForUserAsync(string userName, string password, long[] newMissionReportEmailContacts, object userState) {
            if ((this.UpdateMissionReportEmailContactsForUserOperationCompleted == null)) {
                this.UpdateMissionReportEmailContactsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateMissionReportEmailContactsForUserOperationCompleted);
            }
            this.InvokeAsync("UpdateMissionReportEmailContactsForUser", new object[] {
                        userName,
                        password,
                        newMissionReportEmailContacts}, this.UpdateMissionReportEmailContactsForUserOperationCompleted, userState);
        }
        
        private void OnUpdateMissionReportEmailContactsForUserOperationCompleted(object arg) {
            if ((this.UpdateMissionReportEmailContactsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateMissionReportEmailContactsForUserCompleted(this, new UpdateMissionReportEmailContactsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetTerminals", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DevicesResponse GetTerminals(string userName, string password) {
            object[] results = this.Invoke("GetTerminals", new object[] {
                        userName,
                        password});
            return ((DevicesResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTerminals(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTerminals", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public DevicesResponse EndGetTerminals(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DevicesResponse)(results[0]));
        }
        
        public void GetTerminalsAsync(string userName, string password) {
            this.GetTerminalsAsync(userName, password, null);
        }
        
        public void GetTerminalsAsync(string userName, string password, object userState) {
            if ((this.GetTerminalsOperationCompleted == null)) {
                this.GetTerminalsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTerminalsOperationCompleted);
            }
            this.InvokeAsync("GetTerminals", new object[] {
                        userName,
                        password}, this.GetTerminalsOperationCompleted, userState);
        }
        
        private void OnGetTerminalsOperationCompleted(object arg) {
            if ((this.GetTerminalsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTerminalsCompleted(this, new GetTerminalsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetTerminalBySatAddressCode", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ActiveDeviceResponse GetTerminalBySatAddressCode(string userName, string password, string satAddressCode) {
            object[] results = this.Invoke("GetTerminalBySatAddressCode", new object[] {
                        userName,
                        password,
                        satAddressCode});
            return ((ActiveDeviceResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetTerminalBySatAddressCode(string userName, string password, string satAddressCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTerminalBySatAddressCode", new object[] {
                        userName,
                        password,
                        satAddressCode}, callback, asyncState);
        }
        
        public ActiveDeviceResponse EndGetTerminalBySatAddressCode(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ActiveDeviceResponse)(results[0]));
        }
        
        public void GetTerminalBySatAddressCodeAsync(string userName, string password, string satAddressCode) {
            this.GetTerminalBySatAddressCodeAsync(userName, password, satAddressCode, null);
        }
        
        public void GetTerminalBySatAddressCodeAsync(string userName, string password, string satAddressCode, object userState) {
            if ((this.GetTerminalBySatAddressCodeOperationCompleted == null)) {
                this.GetTerminalBySatAddressCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTerminalBySatAddressCodeOperationCompleted);
            }
            this.InvokeAsync("GetTerminalBySatAddressCode", new object[] {
                        userName,
                        password,
                        satAddressCode}, this.GetTerminalBySatAddressCodeOperationCompleted, userState);
        }
        
        private void OnGetTerminalBySatAddressCodeOperationCompleted(object arg) {
            if ((this.GetTerminalBySatAddressCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTerminalBySatAddressCodeCompleted(this, new GetTerminalBySatAddressCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/AssignTerminalToInstallation", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response AssignTerminalToInstallation(string username, string password, long terminalId, long installationId) {
            object[] results = this.Invoke("AssignTerminalToInstallation", new object[] {
                        username,
                        password,
                        terminalId,
                        installationId});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginAssignTerminalToInstallation(string username, string password, long terminalId, long installationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssignTerminalToInstallation", new object[] {
                        username,
                        password,
                        terminalId,
                        installationId}, callback, asyncState);
        }
        
        public Response EndAssignTerminalToInstallation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void AssignTerminalToInstallationAsync(string username, string password, long terminalId, long installationId) {
            this.AssignTerminalToInstallationAsync(username, password, terminalId, installationId, null);
        }
        
        public void AssignTerminalToInstallationAsync(string username, string password, long terminalId, long installationId, object userState) {
            if ((this.AssignTerminalToInstallationOperationCompleted == null)) {
                this.AssignTerminalToInstallationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssignTerminalToInstallationOperationCompleted);
            }
            this.InvokeAsync("AssignTerminalToInstallation", new object[] {
                        username,
                        password,
                        terminalId,
                        installationId}, this.AssignTerminalToInstallationOperationCompleted, userState);
        }
        
        private void OnAssignTerminalToInstallationOperationCompleted(object arg) {
            if ((this.AssignTerminalToInstallationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssignTerminalToInstallationCompleted(this, new AssignTerminalToInstallationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateTerminal", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateTerminal(string username, string password, long terminalId, string SMSNumber, string SATNumber) {
            object[] results = this.Invoke("UpdateTerminal", new object[] {
                        username,
                        password,
                        terminalId,
                        SMSNumber,
                        SATNumber});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateTerminal(string username, string password, long terminalId, string SMSNumber, string SATNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateTerminal", new object[] {
                        username,
                        password,
                        terminalId,
                        SMSNumber,
                        SATNumber}, callback, asyncState);
        }
        
        public Response EndUpdateTerminal(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateTerminalAsync(string username, string password, long terminalId, string SMSNumber, string SATNumber) {
            this.UpdateTerminalAsync(username, password, terminalId, SMSNumber, SATNumber, null);
        }
        
        public void UpdateTerminalAsync(string username, string password, long terminalId, string SMSNumber, string SATNumber, object userState) {
            if ((this.UpdateTerminalOperationCompleted == null)) {
                this.UpdateTerminalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTerminalOperationCompleted);
            }
            this.InvokeAsync("UpdateTerminal", new object[] {
                        username,
                        password,
                        terminalId,
                        SMSNumber,
                        SATNumber}, this.UpdateTerminalOperationCompleted, userState);
        }
        
        private void OnUpdateTerminalOperationCompleted(object arg) {
            if ((this.UpdateTerminalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateTerminalCompleted(this, new UpdateTerminalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetDevicesForUserWithContacts", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeviceWithContactsResponse GetDevicesForUserWithContacts(string userName, string password) {
            object[] results = this.Invoke("GetDevicesForUserWithContacts", new object[] {
                        userName,
                        password});
            return ((DeviceWithContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDevicesForUserWithContacts(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDevicesForUserWithContacts", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public DeviceWithContactsResponse EndGetDevicesForUserWithContacts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DeviceWithContactsResponse)(results[0]));
        }
        
        public void GetDevicesForUserWithContactsAsync(string userName, string password) {
            this.GetDevicesForUserWithContactsAsync(userName, password, null);
        }
        
        public void GetDevicesForUserWithContactsAsync(string userName, string password, object userState) {
            if ((this.GetDevicesForUserWithContactsOperationCompleted == null)) {
                this.GetDevicesForUserWithContactsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDevicesForUserWithContactsOperationCompleted);
            }
            this.InvokeAsync("GetDevicesForUserWithContacts", new object[] {
                        userName,
                        password}, this.GetDevicesForUserWithContactsOperationCompleted, userState);
        }
        
        private void OnGetDevicesForUserWithContactsOperationCompleted(object arg) {
            if ((this.GetDevicesForUserWithContactsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDevicesForUserWithContactsCompleted(this, new GetDevicesForUserWithContactsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetDeviceWithVoiceContacts", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeviceWithContactsResponse GetDeviceWithVoiceContacts(string userName, string password, long terminalId) {
            object[] results = this.Invoke("GetDeviceWithVoiceContacts", new object[] {
                        userName,
                        password,
                        terminalId});
            return ((DeviceWithContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDeviceWithVoiceContacts(string userName, string password, long terminalId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDeviceWithVoiceContacts", new object[] {
                        userName,
                        password,
                        terminalId}, callback, asyncState);
        }
        
        public DeviceWithContactsResponse EndGetDeviceWithVoiceContacts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DeviceWithContactsResponse)(results[0]));
        }
        
        public void GetDeviceWithVoiceContactsAsync(string userName, string password, long terminalId) {
            this.GetDeviceWithVoiceContactsAsync(userName, password, terminalId, null);
        }
        
        public void GetDeviceWithVoiceContactsAsync(string userName, string password, long terminalId, object userState) {
            if ((this.GetDeviceWithVoiceContactsOperationCompleted == null)) {
                this.GetDeviceWithVoiceContactsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceWithVoiceContactsOperationCompleted);
            }
            this.InvokeAsync("GetDeviceWithVoiceContacts", new object[] {
                        userName,
                        password,
                        terminalId}, this.GetDeviceWithVoiceContactsOperationCompleted, userState);
        }
        
        private void OnGetDeviceWithVoiceContactsOperationCompleted(object arg) {
            if ((this.GetDeviceWithVoiceContactsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeviceWithVoiceContactsCompleted(this, new GetDeviceWithVoiceContactsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateTerminalVoiceContacts", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateTerminalVoiceContacts(string userName, string password, long terminalId, long[] contacts) {
            object[] results = this.Invoke("UpdateTerminalVoiceContacts", new object[] {
                        userName,
                        password,
                        terminalId,
                        contacts});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateTerminalVoiceContacts(string userName, string password, long terminalId, long[] contacts, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateTerminalVoiceContacts", new object[] {
                        userName,
                        password,
                        terminalId,
                        contacts}, callback, asyncState);
        }
        
        public Response EndUpdateTerminalVoiceContacts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateTerminalVoiceContactsAsync(string userName, string password, long terminalId, long[] contacts) {
            this.UpdateTerminalVoiceContactsAsync(userName, password, terminalId, contacts, null);
        }
        
        public void UpdateTerminalVoiceContactsAsync(string userName, string password, long terminalId, long[] contacts, object userState) {
            if ((this.UpdateTerminalVoiceContactsOperationCompleted == null)) {
                this.UpdateTerminalVoiceContactsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTerminalVoiceContactsOperationCompleted);
            }
            this.InvokeAsync("UpdateTerminalVoiceContacts", new object[] {
                        userName,
                        password,
                        terminalId,
                        contacts}, this.UpdateTerminalVoiceContactsOperationCompleted, userState);
        }
        
        private void OnUpdateTerminalVoiceContactsOperationCompleted(object arg) {
            if ((this.UpdateTerminalVoiceContactsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateTerminalVoiceContactsCompleted(this, new UpdateTerminalVoiceContactsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetDeviceWithSMSContacts", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeviceWithContactsResponse GetDeviceWithSMSContacts(string userName, string password, long terminalId) {
            object[] results = this.Invoke("GetDeviceWithSMSContacts", new object[] {
                        userName,
                        password,
                        terminalId});
            return ((DeviceWithContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDeviceWithSMSContacts(string userName, string password, long terminalId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDeviceWithSMSContacts", new object[] {
                        userName,
                        password,
                        terminalId}, callback, asyncState);
        }
        
        public DeviceWithContactsResponse EndGetDeviceWithSMSContacts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DeviceWithContactsResponse)(results[0]));
        }
        
        public void GetDeviceWithSMSContactsAsync(string userName, string password, long terminalId) {
            this.GetDeviceWithSMSContactsAsync(userName, password, terminalId, null);
        }
        
        public void GetDeviceWithSMSContactsAsync(string userName, string password, long terminalId, object userState) {
            if ((this.GetDeviceWithSMSContactsOperationCompleted == null)) {
                this.GetDeviceWithSMSContactsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceWithSMSContactsOperationCompleted);
            }
            this.InvokeAsync("GetDeviceWithSMSContacts", new object[] {
                        userName,
                        password,
                        terminalId}, this.GetDeviceWithSMSContactsOperationCompleted, userState);
        }
        
        private void OnGetDeviceWithSMSContactsOperationCompleted(object arg) {
            if ((this.GetDeviceWithSMSContactsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeviceWithSMSContactsCompleted(this, new GetDeviceWithSMSContactsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetDeviceWithEmailContacts", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeviceWithContactsResponse GetDeviceWithEmailContacts(string userName, string password, long terminalId) {
            object[] results = this.Invoke("GetDeviceWithEmailContacts", new object[] {
                        userName,
                        password,
                        terminalId});
            return ((DeviceWithContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDeviceWithEmailContacts(string userName, string password, long terminalId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDeviceWithEmailContacts", new object[] {
                        userName,
                        password,
                        terminalId}, callback, asyncState);
        }
        
        public DeviceWithContactsResponse EndGetDeviceWithEmailContacts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DeviceWithContactsResponse)(results[0]));
        }
        
        public void GetDeviceWithEmailContactsAsync(string userName, string password, long terminalId) {
            this.GetDeviceWithEmailContactsAsync(userName, password, terminalId, null);
        }
        
        public void GetDeviceWithEmailContactsAsync(string userName, string password, long terminalId, object userState) {
            if ((this.GetDeviceWithEmailContactsOperationCompleted == null)) {
                this.GetDeviceWithEmailContactsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceWithEmailContactsOperationCompleted);
            }
            this.InvokeAsync("GetDeviceWithEmailContacts", new object[] {
                        userName,
                        password,
                        terminalId}, this.GetDeviceWithEmailContactsOperationCompleted, userState);
        }
        
        private void OnGetDeviceWithEmailContactsOperationCompleted(object arg) {
            if ((this.GetDeviceWithEmailContactsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeviceWithEmailContactsCompleted(this, new GetDeviceWithEmailContactsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetMessagingWhitelistForAsset", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ContactsResponse GetMessagingWhitelistForAsset(string username, string password, long assetId) {
            object[] results = this.Invoke("GetMessagingWhitelistForAsset", new object[] {
                        username,
                        password,
                        assetId});
            return ((ContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetMessagingWhitelistForAsset(string username, string password, long assetId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMessagingWhitelistForAsset", new object[] {
                        username,
                        password,
                        assetId}, callback, asyncState);
        }
        
        public ContactsResponse EndGetMessagingWhitelistForAsset(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ContactsResponse)(results[0]));
        }
        
        public void GetMessagingWhitelistForAssetAsync(string username, string password, long assetId) {
            this.GetMessagingWhitelistForAssetAsync(username, password, assetId, null);
        }
        
        public void GetMessagingWhitelistForAssetAsync(string username, string password, long assetId, object userState) {
            if ((this.GetMessagingWhitelistForAssetOperationCompleted == null)) {
                this.GetMessagingWhitelistForAssetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMessagingWhitelistForAssetOperationCompleted);
            }
            this.InvokeAsync("GetMessagingWhitelistForAsset", new object[] {
                        username,
                        password,
                        assetId}, this.GetMessagingWhitelistForAssetOperationCompleted, userState);
        }
        
        private void OnGetMessagingWhitelistForAssetOperationCompleted(object arg) {
            if ((this.GetMessagingWhitelistForAssetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMessagingWhitelistForAssetCompleted(this, new GetMessagingWhitelistForAssetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateMessagingWhitelistForAsset", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateMessagingWhitelistForAsset(string username, string password, long assetId, long[] contactIds, System.DateTime loadDate) {
            object[] results = this.Invoke("UpdateMessagingWhitelistForAsset", new object[] {
                        username,
                        password,
                        assetId,
                        contactIds,
                        loadDate});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateMessagingWhitelistForAsset(string username, string password, long assetId, long[] contactIds, System.DateTime loadDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateMessagingWhitelistForAsset", new object[] {
                        username,
                        password,
                        assetId,
                        contactIds,
                        loadDate}, callback, asyncState);
        }
        
        public Response EndUpdateMessagingWhitelistForAsset(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateMessagingWhitelistForAssetAsync(string username, string password, long assetId, long[] contactIds, System.DateTime loadDate) {
            this.UpdateMessagingWhitelistForAssetAsync(username, password, assetId, contactIds, loadDate, null);
        }
        
        public void UpdateMessagingWhitelistForAssetAsync(string username, string password, long assetId, long[] contactIds, System.DateTime loadDate, object userState) {
            if ((this.UpdateMessagingWhitelistForAssetOperationCompleted == null)) {
                this.UpdateMessagingWhitelistForAssetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateMessagingWhitelistForAssetOperationCompleted);
            }
            this.InvokeAsync("UpdateMessagingWhitelistForAsset", new object[] {
                        username,
                        password,
                        assetId,
                        contactIds,
                        loadDate}, this.UpdateMessagingWhitelistForAssetOperationCompleted, userState);
        }
        
        private void OnUpdateMessagingWhitelistForAssetOperationCompleted(object arg) {
            if ((this.UpdateMessagingWhitelistForAssetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateMessagingWhitelistForAssetCompleted(this, new UpdateMessagingWhitelistForAssetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateTerminalSMSContacts", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateTerminalSMSContacts(string userName, string password, long terminalId, long[] contacts) {
            object[] results = this.Invoke("UpdateTerminalSMSContacts", new object[] {
                        userName,
                        password,
                        terminalId,
                        contacts});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateTerminalSMSContacts(string userName, string password, long terminalId, long[] contacts, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateTerminalSMSContacts", new object[] {
                        userName,
                        password,
                        terminalId,
                        contacts}, callback, asyncState);
        }
        
        public Response EndUpdateTerminalSMSContacts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateTerminalSMSContactsAsync(string userName, string password, long terminalId, long[] contacts) {
            this.UpdateTerminalSMSContactsAsync(userName, password, terminalId, contacts, null);
        }
        
        public void UpdateTerminalSMSContactsAsync(string userName, string password, long terminalId, long[] contacts, object userState) {
            if ((this.UpdateTerminalSMSContactsOperationCompleted == null)) {
                this.UpdateTerminalSMSContactsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTerminalSMSContactsOperationCompleted);
            }
            this.InvokeAsync("UpdateTerminalSMSContacts", new object[] {
                        userName,
                        password,
                        terminalId,
                        contacts}, this.UpdateTerminalSMSContactsOperationCompleted, userState);
        }
        
        private void OnUpdateTerminalSMSContactsOperationCompleted(object arg) {
            if ((this.UpdateTerminalSMSContactsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateTerminalSMSContactsCompleted(this, new UpdateTerminalSMSContactsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateTerminalEmailContacts", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateTerminalEmailContacts(string userName, string password, long terminalId, long[] contacts) {
            object[] results = this.Invoke("UpdateTerminalEmailContacts", new object[] {
                        userName,
                        password,
                        terminalId,
                        contacts});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateTerminalEmailContacts(string userName, string password, long terminalId, long[] contacts, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateTerminalEmailContacts", new object[] {
                        userName,
                        password,
                        terminalId,
                        contacts}, callback, asyncState);
        }
        
        public Response EndUpdateTerminalEmailContacts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateTerminalEmailContactsAsync(string userName, string password, long terminalId, long[] contacts) {
            this.UpdateTerminalEmailContactsAsync(userName, password, terminalId, contacts, null);
        }
        
        public void UpdateTerminalEmailContactsAsync(string userName, string password, long terminalId, long[] contacts, object userState) {
            if ((this.UpdateTerminalEmailContactsOperationCompleted == null)) {
                this.UpdateTerminalEmailContactsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTerminalEmailContactsOperationCompleted);
            }
            this.InvokeAsync("UpdateTerminalEmailContacts", new object[] {
                        userName,
                        password,
                        terminalId,
                        contacts}, this.UpdateTerminalEmailContactsOperationCompleted, userState);
        }
        
        private void OnUpdateTerminalEmailContactsOperationCompleted(object arg) {
            if ((this.UpdateTerminalEmailContactsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateTerminalEmailContactsCompleted(this, new UpdateTerminalEmailContactsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/CopyContactsFromTerminalToTerminal", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response CopyContactsFromTerminalToTerminal(string userName, string password, long sourceTerminal, long destTerminal) {
            object[] results = this.Invoke("CopyContactsFromTerminalToTerminal", new object[] {
                        userName,
                        password,
                        sourceTerminal,
                        destTerminal});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginCopyContactsFromTerminalToTerminal(string userName, string password, long sourceTerminal, long destTerminal, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CopyContactsFromTerminalToTerminal", new object[] {
                        userName,
                        password,
                        sourceTerminal,
                        destTerminal}, callback, asyncState);
        }
        
        public Response EndCopyContactsFromTerminalToTerminal(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void CopyContactsFromTerminalToTerminalAsync(string userName, string password, long sourceTerminal, long destTerminal) {
            this.CopyContactsFromTerminalToTerminalAsync(userName, password, sourceTerminal, destTerminal, null);
        }
        
        public void CopyContactsFromTerminalToTerminalAsync(string userName, string password, long sourceTerminal, long destTerminal, object userState) {
            if ((this.CopyContactsFromTerminalToTerminalOperationCompleted == null)) {
                this.CopyContactsFromTerminalToTerminalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyContactsFromTerminalToTerminalOperationCompleted);
            }
            this.InvokeAsync("CopyContactsFromTerminalToTerminal", new object[] {
                        userName,
                        password,
                        sourceTerminal,
                        destTerminal}, this.CopyContactsFromTerminalToTerminalOperationCompleted, userState);
        }
        
        private void OnCopyContactsFromTerminalToTerminalOperationCompleted(object arg) {
            if ((this.CopyContactsFromTerminalToTerminalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CopyContactsFromTerminalToTerminalCompleted(this, new CopyContactsFromTerminalToTerminalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetFlightsForPeriod", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FlightRecordsResposne GetFlightsForPeriod(string userName, string password, System.DateTime fromDate, System.DateTime toDate) {
            object[] results = this.Invoke("GetFlightsForPeriod", new object[] {
                        userName,
                        password,
                        fromDate,
                        toDate});
            return ((FlightRecordsResposne)(results[0]));
        }
        
        public System.IAsyncResult BeginGetFlightsForPeriod(string userName, string password, System.DateTime fromDate, System.DateTime toDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFlightsForPeriod", new object[] {
                        userName,
                        password,
                        fromDate,
                        toDate}, callback, asyncState);
        }
        
        public FlightRecordsResposne EndGetFlightsForPeriod(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FlightRecordsResposne)(results[0]));
        }
        
        public void GetFlightsForPeriodAsync(string userName, string password, System.DateTime fromDate, System.DateTime toDate) {
            this.GetFlightsForPeriodAsync(userName, password, fromDate, toDate, null);
        }
        
        public void GetFlightsForPeriodAsync(string userName, string password, System.DateTime fromDate, System.DateTime toDate, object userState) {
            if ((this.GetFlightsForPeriodOperationCompleted == null)) {
                this.GetFlightsForPeriodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFlightsForPeriodOperationCompleted);
            }
            this.InvokeAsync("GetFlightsForPeriod", new object[] {
                        userName,
                        password,
                        fromDate,
                        toDate}, this.GetFlightsForPeriodOperationCompleted, userState);
        }
        
        private void OnGetFlightsForPeriodOperationCompleted(object arg) {
            if ((this.GetFlightsForPeriodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFlightsForPeriodCompleted(this, new GetFlightsForPeriodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetFormsForPeriod", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FormRecordsResponse GetFormsForPeriod(string userName, string password, System.DateTime fromDate, System.DateTime toDate) {
            object[] results = this.Invoke("GetFormsForPeriod", new object[] {
                        userName,
                        password,
                        fromDate,
                        toDate});
            return ((FormRecordsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetFormsForPeriod(string userName, string password, System.DateTime fromDate, System.DateTime toDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFormsForPeriod", new object[] {
                        userName,
                        password,
                        fromDate,
                        toDate}, callback, asyncState);
        }
        
        public FormRecordsResponse EndGetFormsForPeriod(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FormRecordsResponse)(results[0]));
        }
        
        public void GetFormsForPeriodAsync(string userName, string password, System.DateTime fromDate, System.DateTime toDate) {
            this.GetFormsForPeriodAsync(userName, password, fromDate, toDate, null);
        }
        
        public void GetFormsForPeriodAsync(string userName, string password, System.DateTime fromDate, System.DateTime toDate, object userState) {
            if ((this.GetFormsForPeriodOperationCompleted == null)) {
                this.GetFormsForPeriodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormsForPeriodOperationCompleted);
            }
            this.InvokeAsync("GetFormsForPeriod", new object[] {
                        userName,
                        password,
                        fromDate,
                        toDate}, this.GetFormsForPeriodOperationCompleted, userState);
        }
        
        private void OnGetFormsForPeriodOperationCompleted(object arg) {
            if ((this.GetFormsForPeriodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFormsForPeriodCompleted(this, new GetFormsForPeriodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetMissionsForPeriod", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MissionRecordsResponse GetMissionsForPeriod(string userName, string password, System.DateTime fromDate, System.DateTime toDate) {
            object[] results = this.Invoke("GetMissionsForPeriod", new object[] {
                        userName,
                        password,
                        fromDate,
                        toDate});
            return ((MissionRecordsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetMissionsForPeriod(string userName, string password, System.DateTime fromDate, System.DateTime toDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMissionsForPeriod", new object[] {
                        userName,
                        password,
                        fromDate,
                        toDate}, callback, asyncState);
        }
        
        public MissionRecordsResponse EndGetMissionsForPeriod(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MissionRecordsResponse)(results[0]));
        }
        
        public void GetMissionsForPeriodAsync(string userName, string password, System.DateTime fromDate, System.DateTime toDate) {
            this.GetMissionsForPeriodAsync(userName, password, fromDate, toDate, null);
        }
        
        public void GetMissionsForPeriodAsync(string userName, string password, System.DateTime fromDate, System.DateTime toDate, object userState) {
            if ((this.GetMissionsForPeriodOperationCompleted == null)) {
                this.GetMissionsForPeriodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMissionsForPeriodOperationCompleted);
            }
            this.InvokeAsync("GetMissionsForPeriod", new object[] {
                        userName,
                        password,
                        fromDate,
                        toDate}, this.GetMissionsForPeriodOperationCompleted, userState);
        }
        
        private void OnGetMissionsForPeriodOperationCompleted(object arg) {
            if ((this.GetMissionsForPeriodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMissionsForPeriodCompleted(this, new GetMissionsForPeriodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetVisibleGroups", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GroupsResponse GetVisibleGroups(string userName, string password) {
            object[] results = this.Invoke("GetVisibleGroups", new object[] {
                        userName,
                        password});
            return ((GroupsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVisibleGroups(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVisibleGroups", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public GroupsResponse EndGetVisibleGroups(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GroupsResponse)(results[0]));
        }
        
        public void GetVisibleGroupsAsync(string userName, string password) {
            this.GetVisibleGroupsAsync(userName, password, null);
        }
        
        public void GetVisibleGroupsAsync(string userName, string password, object userState) {
            if ((this.GetVisibleGroupsOperationCompleted == null)) {
                this.GetVisibleGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVisibleGroupsOperationCompleted);
            }
            this.InvokeAsync("GetVisibleGroups", new object[] {
                        userName,
                        password}, this.GetVisibleGroupsOperationCompleted, userState);
        }
        
        private void OnGetVisibleGroupsOperationCompleted(object arg) {
            if ((this.GetVisibleGroupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVisibleGroupsCompleted(this, new GetVisibleGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetVisibleGroupMembers", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MembersResponse GetVisibleGroupMembers(string username, string password) {
            object[] results = this.Invoke("GetVisibleGroupMembers", new object[] {
                        username,
                        password});
            return ((MembersResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVisibleGroupMembers(string username, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVisibleGroupMembers", new object[] {
                        username,
                        password}, callback, asyncState);
        }
        
        public MembersResponse EndGetVisibleGroupMembers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MembersResponse)(results[0]));
        }
        
        public void GetVisibleGroupMembersAsync(string username, string password) {
            this.GetVisibleGroupMembersAsync(username, password, null);
        }
        
        public void GetVisibleGroupMembersAsync(string username, string password, object userState) {
            if ((this.GetVisibleGroupMembersOperationCompleted == null)) {
                this.GetVisibleGroupMembersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVisibleGroupMembersOperationCompleted);
            }
            this.InvokeAsync("GetVisibleGroupMembers", new object[] {
                        username,
                        password}, this.GetVisibleGroupMembersOperationCompleted, userState);
        }
        
        private void OnGetVisibleGroupMembersOperationCompleted(object arg) {
            if ((this.GetVisibleGroupMembersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVisibleGroupMembersCompleted(this, new GetVisibleGroupMembersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/BefriendGroup", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response BefriendGroup(string userName, string password, string groupId) {
            object[] results = this.Invoke("BefriendGroup", new object[] {
                        userName,
                        password,
                        groupId});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginBefriendGroup(string userName, string password, string groupId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BefriendGroup", new object[] {
                        userName,
                        password,
                        groupId}, callback, asyncState);
        }
        
        public Response EndBefriendGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void BefriendGroupAsync(string userName, string password, string groupId) {
            this.BefriendGroupAsync(userName, password, groupId, null);
        }
        
        public void BefriendGroupAsync(string userName, string password, string groupId, object userState) {
            if ((this.BefriendGroupOperationCompleted == null)) {
                this.BefriendGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBefriendGroupOperationCompleted);
            }
            this.InvokeAsync("BefriendGroup", new object[] {
                        userName,
                        password,
                        groupId}, this.BefriendGroupOperationCompleted, userState);
        }
        
        private void OnBefriendGroupOperationCompleted(object arg) {
            if ((this.BefriendGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BefriendGroupCompleted(this, new BefriendGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UnfriendGroup", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UnfriendGroup(string userName, string password, string groupId) {
            object[] results = this.Invoke("UnfriendGroup", new object[] {
                        userName,
                        password,
                        groupId});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUnfriendGroup(string userName, string password, string groupId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnfriendGroup", new object[] {
                        userName,
                        password,
                        groupId}, callback, asyncState);
        }
        
        public Response EndUnfriendGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UnfriendGroupAsync(string userName, string password, string groupId) {
            this.UnfriendGroupAsync(userName, password, groupId, null);
        }
        
        public void UnfriendGroupAsync(string userName, string password, string groupId, object userState) {
            if ((this.UnfriendGroupOperationCompleted == null)) {
                this.UnfriendGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnfriendGroupOperationCompleted);
            }
            this.InvokeAsync("UnfriendGroup", new object[] {
                        userName,
                        password,
                        groupId}, this.UnfriendGroupOperationCompleted, userState);
        }
        
        private void OnUnfriendGroupOperationCompleted(object arg) {
            if ((this.UnfriendGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnfriendGroupCompleted(this, new UnfriendGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetInstallationDetails", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InstallationDetailsResponse GetInstallationDetails(string userName, string password, string installationId) {
            object[] results = this.Invoke("GetInstallationDetails", new object[] {
                        userName,
                        password,
                        installationId});
            return ((InstallationDetailsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetInstallationDetails(string userName, string password, string installationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInstallationDetails", new object[] {
                        userName,
                        password,
                        installationId}, callback, asyncState);
        }
        
        public InstallationDetailsResponse EndGetInstallationDetails(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InstallationDetailsResponse)(results[0]));
        }
        
        public void GetInstallationDetailsAsync(string userName, string password, string installationId) {
            this.GetInstallationDetailsAsync(userName, password, installationId, null);
        }
        
        public void GetInstallationDetailsAsync(string userName, string password, string installationId, object userState) {
            if ((this.GetInstallationDetailsOperationCompleted == null)) {
                this.GetInstallationDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstallationDetailsOperationCompleted);
            }
            this.InvokeAsync("GetInstallationDetails", new object[] {
                        userName,
                        password,
                        installationId}, this.GetInstallationDetailsOperationCompleted, userState);
        }
        
        private void OnGetInstallationDetailsOperationCompleted(object arg) {
            if ((this.GetInstallationDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInstallationDetailsCompleted(this, new GetInstallationDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateIncidentSuppression", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateIncidentSuppression(string userName, string password, long installationId, bool suppressIncidents) {
            object[] results = this.Invoke("UpdateIncidentSuppression", new object[] {
                        userName,
                        password,
                        installationId,
                        suppressIncidents});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateIncidentSuppression(string userName, string password, long installationId, bool suppressIncidents, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateIncidentSuppression", new object[] {
                        userName,
                        password,
                        installationId,
                        suppressIncidents}, callback, asyncState);
        }
        
        public Response EndUpdateIncidentSuppression(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateIncidentSuppressionAsync(string userName, string password, long installationId, bool suppressIncidents) {
            this.UpdateIncidentSuppressionAsync(userName, password, installationId, suppressIncidents, null);
        }
        
        public void UpdateIncidentSuppressionAsync(string userName, string password, long installationId, bool suppressIncidents, object userState) {
            if ((this.UpdateIncidentSuppressionOperationCompleted == null)) {
                this.UpdateIncidentSuppressionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateIncidentSuppressionOperationCompleted);
            }
            this.InvokeAsync("UpdateIncidentSuppression", new object[] {
                        userName,
                        password,
                        installationId,
                        suppressIncidents}, this.UpdateIncidentSuppressionOperationCompleted, userState);
        }
        
        private void OnUpdateIncidentSuppressionOperationCompleted(object arg) {
            if ((this.UpdateIncidentSuppressionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateIncidentSuppressionCompleted(this, new UpdateIncidentSuppressionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetInstallationAmsParameters", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AmsResponse GetInstallationAmsParameters(string userName, string password, long installationId) {
            object[] results = this.Invoke("GetInstallationAmsParameters", new object[] {
                        userName,
                        password,
                        installationId});
            return ((AmsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetInstallationAmsParameters(string userName, string password, long installationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInstallationAmsParameters", new object[] {
                        userName,
                        password,
                        installationId}, callback, asyncState);
        }
        
        public AmsResponse EndGetInstallationAmsParameters(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AmsResponse)(results[0]));
        }
        
        public void GetInstallationAmsParametersAsync(string userName, string password, long installationId) {
            this.GetInstallationAmsParametersAsync(userName, password, installationId, null);
        }
        
        public void GetInstallationAmsParametersAsync(string userName, string password, long installationId, object userState) {
            if ((this.GetInstallationAmsParametersOperationCompleted == null)) {
                this.GetInstallationAmsParametersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstallationAmsParametersOperationCompleted);
            }
            this.InvokeAsync("GetInstallationAmsParameters", new object[] {
                        userName,
                        password,
                        installationId}, this.GetInstallationAmsParametersOperationCompleted, userState);
        }
        
        private void OnGetInstallationAmsParametersOperationCompleted(object arg) {
            if ((this.GetInstallationAmsParametersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInstallationAmsParametersCompleted(this, new GetInstallationAmsParametersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateInstallationAmsParameters", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateInstallationAmsParameters(string userName, string password, long installationId, AmsParameters parameters) {
            object[] results = this.Invoke("UpdateInstallationAmsParameters", new object[] {
                        userName,
                        password,
                        installationId,
                        parameters});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateInstallationAmsParameters(string userName, string password, long installationId, AmsParameters parameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInstallationAmsParameters", new object[] {
                        userName,
                        password,
                        installationId,
                        parameters}, callback, asyncState);
        }
        
        public Response EndUpdateInstallationAmsParameters(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateInstallationAmsParametersAsync(string userName, string password, long installationId, AmsParameters parameters) {
            this.UpdateInstallationAmsParametersAsync(userName, password, installationId, parameters, null);
        }
        
        public void UpdateInstallationAmsParametersAsync(string userName, string password, long installationId, AmsParameters parameters, object userState) {
            if ((this.UpdateInstallationAmsParametersOperationCompleted == null)) {
                this.UpdateInstallationAmsParametersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInstallationAmsParametersOperationCompleted);
            }
            this.InvokeAsync("UpdateInstallationAmsParameters", new object[] {
                        userName,
                        password,
                        installationId,
                        parameters}, this.UpdateInstallationAmsParametersOperationCompleted, userState);
        }
        
        private void OnUpdateInstallationAmsParametersOperationCompleted(object arg) {
            if ((this.UpdateInstallationAmsParametersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateInstallationAmsParametersCompleted(this, new UpdateInstallationAmsParametersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/RegisterInstallationForAms", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response RegisterInstallationForAms(string userName, string password, long installationId, AmsParameters parameters) {
            object[] results = this.Invoke("RegisterInstallationForAms", new object[] {
                        userName,
                        password,
                        installationId,
                        parameters});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginRegisterInstallationForAms(string userName, string password, long installationId, AmsParameters parameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterInstallationForAms", new object[] {
                        userName,
                        password,
                        installationId,
                        parameters}, callback, asyncState);
        }
        
        public Response EndRegisterInstallationForAms(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void RegisterInstallationForAmsAsync(string userName, string password, long installationId, AmsParameters parameters) {
            this.RegisterInstallationForAmsAsync(userName, password, installationId, parameters, null);
        }
        
        public void RegisterInstallationForAmsAsync(string userName, string password, long installationId, AmsParameters parameters, object userState) {
            if ((this.RegisterInstallationForAmsOperationCompleted == null)) {
                this.RegisterInstallationForAmsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterInstallationForAmsOperationCompleted);
            }
            this.InvokeAsync("RegisterInstallationForAms", new object[] {
                        userName,
                        password,
                        installationId,
                        parameters}, this.RegisterInstallationForAmsOperationCompleted, userState);
        }
        
        private void OnRegisterInstallationForAmsOperationCompleted(object arg) {
            if ((this.RegisterInstallationForAmsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterInstallationForAmsCompleted(this, new RegisterInstallationForAmsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UnregisterInstallationForAms", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UnregisterInstallationForAms(string userName, string password, long installationId, System.DateTime lastUpdated) {
            object[] results = this.Invoke("UnregisterInstallationForAms", new object[] {
                        userName,
                        password,
                        installationId,
                        lastUpdated});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUnregisterInstallationForAms(string userName, string password, long installationId, System.DateTime lastUpdated, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnregisterInstallationForAms", new object[] {
                        userName,
                        password,
                        installationId,
                        lastUpdated}, callback, asyncState);
        }
        
        public Response EndUnregisterInstallationForAms(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UnregisterInstallationForAmsAsync(string userName, string password, long installationId, System.DateTime lastUpdated) {
            this.UnregisterInstallationForAmsAsync(userName, password, installationId, lastUpdated, null);
        }
        
        public void UnregisterInstallationForAmsAsync(string userName, string password, long installationId, System.DateTime lastUpdated, object userState) {
            if ((this.UnregisterInstallationForAmsOperationCompleted == null)) {
                this.UnregisterInstallationForAmsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterInstallationForAmsOperationCompleted);
            }
            this.InvokeAsync("UnregisterInstallationForAms", new object[] {
                        userName,
                        password,
                        installationId,
                        lastUpdated}, this.UnregisterInstallationForAmsOperationCompleted, userState);
        }
        
        private void OnUnregisterInstallationForAmsOperationCompleted(object arg) {
            if ((this.UnregisterInstallationForAmsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnregisterInstallationForAmsCompleted(this, new UnregisterInstallationForAmsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/CheckUserTerms", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TermsAcceptedResponse CheckUserTerms(string userName, string password) {
            object[] results = this.Invoke("CheckUserTerms", new object[] {
                        userName,
                        password});
            return ((TermsAcceptedResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckUserTerms(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckUserTerms", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public TermsAcceptedResponse EndCheckUserTerms(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TermsAcceptedResponse)(results[0]));
        }
        
        public void CheckUserTermsAsync(string userName, string password) {
            this.CheckUserTermsAsync(userName, password, null);
        }
        
        public void CheckUserTermsAsync(string userName, string password, object userState) {
            if ((this.CheckUserTermsOperationCompleted == null)) {
                this.CheckUserTermsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckUserTermsOperationCompleted);
            }
            this.InvokeAsync("CheckUserTerms", new object[] {
                        userName,
                        password}, this.CheckUserTermsOperationCompleted, userState);
        }
        
        private void OnCheckUserTermsOperationCompleted(object arg) {
            if ((this.CheckUserTermsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckUserTermsCompleted(this, new CheckUserTermsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateUserTerms", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateUserTerms(string userName, string password, string terms) {
            object[] results = this.Invoke("UpdateUserTerms", new object[] {
                        userName,
                        password,
                        terms});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateUserTerms(string userName, string password, string terms, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateUserTerms", new object[] {
                        userName,
                        password,
                        terms}, callback, asyncState);
        }
        
        public Response EndUpdateUserTerms(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateUserTermsAsync(string userName, string password, string terms) {
            this.UpdateUserTermsAsync(userName, password, terms, null);
        }
        
        public void UpdateUserTermsAsync(string userName, string password, string terms, object userState) {
            if ((this.UpdateUserTermsOperationCompleted == null)) {
                this.UpdateUserTermsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserTermsOperationCompleted);
            }
            this.InvokeAsync("UpdateUserTerms", new object[] {
                        userName,
                        password,
                        terms}, this.UpdateUserTermsOperationCompleted, userState);
        }
        
        private void OnUpdateUserTermsOperationCompleted(object arg) {
            if ((this.UpdateUserTermsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserTermsCompleted(this, new UpdateUserTermsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetLatestTerms", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TermsResponse GetLatestTerms(string userName, string password) {
            object[] results = this.Invoke("GetLatestTerms", new object[] {
                        userName,
                        password});
            return ((TermsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetLatestTerms(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLatestTerms", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public TermsResponse EndGetLatestTerms(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TermsResponse)(results[0]));
        }
        
        public void GetLatestTermsAsync(string userName, string password) {
            this.GetLatestTermsAsync(userName, password, null);
        }
        
        public void GetLatestTermsAsync(string userName, string password, object userState) {
            if ((this.GetLatestTermsOperationCompleted == null)) {
                this.GetLatestTermsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestTermsOperationCompleted);
            }
            this.InvokeAsync("GetLatestTerms", new object[] {
                        userName,
                        password}, this.GetLatestTermsOperationCompleted, userState);
        }
        
        private void OnGetLatestTermsOperationCompleted(object arg) {
            if ((this.GetLatestTermsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLatestTermsCompleted(this, new GetLatestTermsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/Login", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response Login(string userName, string password) {
            object[] results = this.Invoke("Login", new object[] {
                        userName,
                        password});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginLogin(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Login", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public Response EndLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void LoginAsync(string userName, string password) {
            this.LoginAsync(userName, password, null);
        }
        
        public void LoginAsync(string userName, string password, object userState) {
            if ((this.LoginOperationCompleted == null)) {
                this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            this.InvokeAsync("Login", new object[] {
                        userName,
                        password}, this.LoginOperationCompleted, userState);
        }
        
        private void OnLoginOperationCompleted(object arg) {
            if ((this.LoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/ChangePassword", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response ChangePassword(string userName, string currentPassword, string newPassword) {
            object[] results = this.Invoke("ChangePassword", new object[] {
                        userName,
                        currentPassword,
                        newPassword});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginChangePassword(string userName, string currentPassword, string newPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangePassword", new object[] {
                        userName,
                        currentPassword,
                        newPassword}, callback, asyncState);
        }
        
        public Response EndChangePassword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void ChangePasswordAsync(string userName, string currentPassword, string newPassword) {
            this.ChangePasswordAsync(userName, currentPassword, newPassword, null);
        }
        
        public void ChangePasswordAsync(string userName, string currentPassword, string newPassword, object userState) {
            if ((this.ChangePasswordOperationCompleted == null)) {
                this.ChangePasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangePasswordOperationCompleted);
            }
            this.InvokeAsync("ChangePassword", new object[] {
                        userName,
                        currentPassword,
                        newPassword}, this.ChangePasswordOperationCompleted, userState);
        }
        
        private void OnChangePasswordOperationCompleted(object arg) {
            if ((this.ChangePasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangePasswordCompleted(this, new ChangePasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetPasswordLastUpdate", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResponseWithDatetime GetPasswordLastUpdate(string userName) {
            object[] results = this.Invoke("GetPasswordLastUpdate", new object[] {
                        userName});
            return ((ResponseWithDatetime)(results[0]));
        }
        
        public System.IAsyncResult BeginGetPasswordLastUpdate(string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPasswordLastUpdate", new object[] {
                        userName}, callback, asyncState);
        }
        
        public ResponseWithDatetime EndGetPasswordLastUpdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResponseWithDatetime)(results[0]));
        }
        
        public void GetPasswordLastUpdateAsync(string userName) {
            this.GetPasswordLastUpdateAsync(userName, null);
        }
        
        public void GetPasswordLastUpdateAsync(string userName, object userState) {
            if ((this.GetPasswordLastUpdateOperationCompleted == null)) {
                this.GetPasswordLastUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPasswordLastUpdateOperationCompleted);
            }
            this.InvokeAsync("GetPasswordLastUpdate", new object[] {
                        userName}, this.GetPasswordLastUpdateOperationCompleted, userState);
        }
        
        private void OnGetPasswordLastUpdateOperationCompleted(object arg) {
            if ((this.GetPasswordLastUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPasswordLastUpdateCompleted(this, new GetPasswordLastUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/CheckUserExists", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response CheckUserExists(string userName) {
            object[] results = this.Invoke("CheckUserExists", new object[] {
                        userName});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckUserExists(string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckUserExists", new object[] {
                        userName}, callback, asyncState);
        }
        
        public Response EndCheckUserExists(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void CheckUserExistsAsync(string userName) {
            this.CheckUserExistsAsync(userName, null);
        }
        
        public void CheckUserExistsAsync(string userName, object userState) {
            if ((this.CheckUserExistsOperationCompleted == null)) {
                this.CheckUserExistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckUserExistsOperationCompleted);
            }
            this.InvokeAsync("CheckUserExists", new object[] {
                        userName}, this.CheckUserExistsOperationCompleted, userState);
        }
        
        private void OnCheckUserExistsOperationCompleted(object arg) {
            if ((this.CheckUserExistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckUserExistsCompleted(this, new CheckUserExistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/ResetPassword", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response ResetPassword(string userName, string securityToken, string newPassword) {
            object[] results = this.Invoke("ResetPassword", new object[] {
                        userName,
                        securityToken,
                        newPassword});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginResetPassword(string userName, string securityToken, string newPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetPassword", new object[] {
                        userName,
                        securityToken,
                        newPassword}, callback, asyncState);
        }
        
        public Response EndResetPassword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void ResetPasswordAsync(string userName, string securityToken, string newPassword) {
            this.ResetPasswordAsync(userName, securityToken, newPassword, null);
        }
        
        public void ResetPasswordAsync(string userName, string securityToken, string newPassword, object userState) {
            if ((this.ResetPasswordOperationCompleted == null)) {
                this.ResetPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetPasswordOperationCompleted);
            }
            this.InvokeAsync("ResetPassword", new object[] {
                        userName,
                        securityToken,
                        newPassword}, this.ResetPasswordOperationCompleted, userState);
        }
        
        private void OnResetPasswordOperationCompleted(object arg) {
            if ((this.ResetPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetPasswordCompleted(this, new ResetPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetAssetContactsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AssetContactsResponse GetAssetContactsForUser(string userName, string password) {
            object[] results = this.Invoke("GetAssetContactsForUser", new object[] {
                        userName,
                        password});
            return ((AssetContactsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAssetContactsForUser(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAssetContactsForUser", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public AssetContactsResponse EndGetAssetContactsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AssetContactsResponse)(results[0]));
        }
        
        public void GetAssetContactsForUserAsync(string userName, string password) {
            this.GetAssetContactsForUserAsync(userName, password, null);
        }
        
        public void GetAssetContactsForUserAsync(string userName, string password, object userState) {
            if ((this.GetAssetContactsForUserOperationCompleted == null)) {
                this.GetAssetContactsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAssetContactsForUserOperationCompleted);
            }
            this.InvokeAsync("GetAssetContactsForUser", new object[] {
                        userName,
                        password}, this.GetAssetContactsForUserOperationCompleted, userState);
        }
        
        private void OnGetAssetContactsForUserOperationCompleted(object arg) {
            if ((this.GetAssetContactsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAssetContactsForUserCompleted(this, new GetAssetContactsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetAddressBookForInstallation", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AddressBookResponse GetAddressBookForInstallation(string userName, string password, string installationId) {
            object[] results = this.Invoke("GetAddressBookForInstallation", new object[] {
                        userName,
                        password,
                        installationId});
            return ((AddressBookResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAddressBookForInstallation(string userName, string password, string installationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAddressBookForInstallation", new object[] {
                        userName,
                        password,
                        installationId}, callback, asyncState);
        }
        
        public AddressBookResponse EndGetAddressBookForInstallation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AddressBookResponse)(results[0]));
        }
        
        public void GetAddressBookForInstallationAsync(string userName, string password, string installationId) {
            this.GetAddressBookForInstallationAsync(userName, password, installationId, null);
        }
        
        public void GetAddressBookForInstallationAsync(string userName, string password, string installationId, object userState) {
            if ((this.GetAddressBookForInstallationOperationCompleted == null)) {
                this.GetAddressBookForInstallationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAddressBookForInstallationOperationCompleted);
            }
            this.InvokeAsync("GetAddressBookForInstallation", new object[] {
                        userName,
                        password,
                        installationId}, this.GetAddressBookForInstallationOperationCompleted, userState);
        }
        
        private void OnGetAddressBookForInstallationOperationCompleted(object arg) {
            if ((this.GetAddressBookForInstallationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAddressBookForInstallationCompleted(this, new GetAddressBookForInstallationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateAddressBookForInstallation", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateAddressBookForInstallation(string userName, string password, string installationId, AddressBook addressBook) {
            object[] results = this.Invoke("UpdateAddressBookForInstallation", new object[] {
                        userName,
                        password,
                        installationId,
                        addressBook});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateAddressBookForInstallation(string userName, string password, string installationId, AddressBook addressBook, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAddressBookForInstallation", new object[] {
                        userName,
                        password,
                        installationId,
                        addressBook}, callback, asyncState);
        }
        
        public Response EndUpdateAddressBookForInstallation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateAddressBookForInstallationAsync(string userName, string password, string installationId, AddressBook addressBook) {
            this.UpdateAddressBookForInstallationAsync(userName, password, installationId, addressBook, null);
        }
        
        public void UpdateAddressBookForInstallationAsync(string userName, string password, string installationId, AddressBook addressBook, object userState) {
            if ((this.UpdateAddressBookForInstallationOperationCompleted == null)) {
                this.UpdateAddressBookForInstallationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAddressBookForInstallationOperationCompleted);
            }
            this.InvokeAsync("UpdateAddressBookForInstallation", new object[] {
                        userName,
                        password,
                        installationId,
                        addressBook}, this.UpdateAddressBookForInstallationOperationCompleted, userState);
        }
        
        private void OnUpdateAddressBookForInstallationOperationCompleted(object arg) {
            if ((this.UpdateAddressBookForInstallationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAddressBookForInstallationCompleted(this, new UpdateAddressBookForInstallationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/AddAsset", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ResponseWithAssetID AddAsset(string userName, string password, Asset asset) {
            object[] results = this.Invoke("AddAsset", new object[] {
                        userName,
                        password,
                        asset});
            return ((ResponseWithAssetID)(results[0]));
        }
        
        public System.IAsyncResult BeginAddAsset(string userName, string password, Asset asset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddAsset", new object[] {
                        userName,
                        password,
                        asset}, callback, asyncState);
        }
        
        public ResponseWithAssetID EndAddAsset(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResponseWithAssetID)(results[0]));
        }
        
        public void AddAssetAsync(string userName, string password, Asset asset) {
            this.AddAssetAsync(userName, password, asset, null);
        }
        
        public void AddAssetAsync(string userName, string password, Asset asset, object userState) {
            if ((this.AddAssetOperationCompleted == null)) {
                this.AddAssetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddAssetOperationCompleted);
            }
            this.InvokeAsync("AddAsset", new object[] {
                        userName,
                        password,
                        asset}, this.AddAssetOperationCompleted, userState);
        }
        
        private void OnAddAssetOperationCompleted(object arg) {
            if ((this.AddAssetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddAssetCompleted(this, new AddAssetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateAsset", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateAsset(string userName, string password, Asset asset) {
            object[] results = this.Invoke("UpdateAsset", new object[] {
                        userName,
                        password,
                        asset});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateAsset(string userName, string password, Asset asset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAsset", new object[] {
                        userName,
                        password,
                        asset}, callback, asyncState);
        }
        
        public Response EndUpdateAsset(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateAssetAsync(string userName, string password, Asset asset) {
            this.UpdateAssetAsync(userName, password, asset, null);
        }
        
        public void UpdateAssetAsync(string userName, string password, Asset asset, object userState) {
            if ((this.UpdateAssetOperationCompleted == null)) {
                this.UpdateAssetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAssetOperationCompleted);
            }
            this.InvokeAsync("UpdateAsset", new object[] {
                        userName,
                        password,
                        asset}, this.UpdateAssetOperationCompleted, userState);
        }
        
        private void OnUpdateAssetOperationCompleted(object arg) {
            if ((this.UpdateAssetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAssetCompleted(this, new UpdateAssetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetDetailedDeviceAssetByID", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SingleDetailedDeviceAssetResponse GetDetailedDeviceAssetByID(string username, string password, long installationId) {
            object[] results = this.Invoke("GetDetailedDeviceAssetByID", new object[] {
                        username,
                        password,
                        installationId});
            return ((SingleDetailedDeviceAssetResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDetailedDeviceAssetByID(string username, string password, long installationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDetailedDeviceAssetByID", new object[] {
                        username,
                        password,
                        installationId}, callback, asyncState);
        }
        
        public SingleDetailedDeviceAssetResponse EndGetDetailedDeviceAssetByID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SingleDetailedDeviceAssetResponse)(results[0]));
        }
        
        public void GetDetailedDeviceAssetByIDAsync(string username, string password, long installationId) {
            this.GetDetailedDeviceAssetByIDAsync(username, password, installationId, null);
        }
        
        public void GetDetailedDeviceAssetByIDAsync(string username, string password, long installationId, object userState) {
            if ((this.GetDetailedDeviceAssetByIDOperationCompleted == null)) {
                this.GetDetailedDeviceAssetByIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDetailedDeviceAssetByIDOperationCompleted);
            }
            this.InvokeAsync("GetDetailedDeviceAssetByID", new object[] {
                        username,
                        password,
                        installationId}, this.GetDetailedDeviceAssetByIDOperationCompleted, userState);
        }
        
        private void OnGetDetailedDeviceAssetByIDOperationCompleted(object arg) {
            if ((this.GetDetailedDeviceAssetByIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDetailedDeviceAssetByIDCompleted(this, new GetDetailedDeviceAssetByIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetDetailedDeviceAssetsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DetailedDeviceAssetsResponse GetDetailedDeviceAssetsForUser(string username, string password) {
            object[] results = this.Invoke("GetDetailedDeviceAssetsForUser", new object[] {
                        username,
                        password});
            return ((DetailedDeviceAssetsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDetailedDeviceAssetsForUser(string username, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDetailedDeviceAssetsForUser", new object[] {
                        username,
                        password}, callback, asyncState);
        }
        
        public DetailedDeviceAssetsResponse EndGetDetailedDeviceAssetsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DetailedDeviceAssetsResponse)(results[0]));
        }
        
        public void GetDetailedDeviceAssetsForUserAsync(string username, string password) {
            this.GetDetailedDeviceAssetsForUserAsync(username, password, null);
        }
        
        public void GetDetailedDeviceAssetsForUserAsync(string username, string password, object userState) {
            if ((this.GetDetailedDeviceAssetsForUserOperationCompleted == null)) {
                this.GetDetailedDeviceAssetsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDetailedDeviceAssetsForUserOperationCompleted);
            }
            this.InvokeAsync("GetDetailedDeviceAssetsForUser", new object[] {
                        username,
                        password}, this.GetDetailedDeviceAssetsForUserOperationCompleted, userState);
        }
        
        private void OnGetDetailedDeviceAssetsForUserOperationCompleted(object arg) {
            if ((this.GetDetailedDeviceAssetsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDetailedDeviceAssetsForUserCompleted(this, new GetDetailedDeviceAssetsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/DeleteUserCannedMessage", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CannedMessageResponse DeleteUserCannedMessage(string userName, string password, int cannedMessageId, System.DateTime lastUpdate) {
            object[] results = this.Invoke("DeleteUserCannedMessage", new object[] {
                        userName,
                        password,
                        cannedMessageId,
                        lastUpdate});
            return ((CannedMessageResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteUserCannedMessage(string userName, string password, int cannedMessageId, System.DateTime lastUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteUserCannedMessage", new object[] {
                        userName,
                        password,
                        cannedMessageId,
                        lastUpdate}, callback, asyncState);
        }
        
        public CannedMessageResponse EndDeleteUserCannedMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CannedMessageResponse)(results[0]));
        }
        
        public void DeleteUserCannedMessageAsync(string userName, string password, int cannedMessageId, System.DateTime lastUpdate) {
            this.DeleteUserCannedMessageAsync(userName, password, cannedMessageId, lastUpdate, null);
        }
        
        public void DeleteUserCannedMessageAsync(string userName, string password, int cannedMessageId, System.DateTime lastUpdate, object userState) {
            if ((this.DeleteUserCannedMessageOperationCompleted == null)) {
                this.DeleteUserCannedMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteUserCannedMessageOperationCompleted);
            }
            this.InvokeAsync("DeleteUserCannedMessage", new object[] {
                        userName,
                        password,
                        cannedMessageId,
                        lastUpdate}, this.DeleteUserCannedMessageOperationCompleted, userState);
        }
        
        private void OnDeleteUserCannedMessageOperationCompleted(object arg) {
            if ((this.DeleteUserCannedMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteUserCannedMessageCompleted(this, new DeleteUserCannedMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetCannedMessagesForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CannedMessageResponse GetCannedMessagesForUser(string userName, string password) {
            object[] results = this.Invoke("GetCannedMessagesForUser", new object[] {
                        userName,
                        password});
            return ((CannedMessageResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCannedMessagesForUser(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCannedMessagesForUser", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public CannedMessageResponse EndGetCannedMessagesForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CannedMessageResponse)(results[0]));
        }
        
        public void GetCannedMessagesForUserAsync(string userName, string password) {
            this.GetCannedMessagesForUserAsync(userName, password, null);
        }
        
        public void GetCannedMessagesForUserAsync(string userName, string password, object userState) {
            if ((this.GetCannedMessagesForUserOperationCompleted == null)) {
                this.GetCannedMessagesForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCannedMessagesForUserOperationCompleted);
            }
            this.InvokeAsync("GetCannedMessagesForUser", new object[] {
                        userName,
                        password}, this.GetCannedMessagesForUserOperationCompleted, userState);
        }
        
        private void OnGetCannedMessagesForUserOperationCompleted(object arg) {
            if ((this.GetCannedMessagesForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCannedMessagesForUserCompleted(this, new GetCannedMessagesForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetCannedMessageOverridesForInstallation", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CannedMessageResponse GetCannedMessageOverridesForInstallation(string username, string password, long installationId) {
            object[] results = this.Invoke("GetCannedMessageOverridesForInstallation", new object[] {
                        username,
                        password,
                        installationId});
            return ((CannedMessageResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCannedMessageOverridesForInstallation(string username, string password, long installationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCannedMessageOverridesForInstallation", new object[] {
                        username,
                        password,
                        installationId}, callback, asyncState);
        }
        
        public CannedMessageResponse EndGetCannedMessageOverridesForInstallation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CannedMessageResponse)(results[0]));
        }
        
        public void GetCannedMessageOverridesForInstallationAsync(string username, string password, long installationId) {
            this.GetCannedMessageOverridesForInstallationAsync(username, password, installationId, null);
        }
        
        public void GetCannedMessageOverridesForInstallationAsync(string username, string password, long installationId, object userState) {
            if ((this.GetCannedMessageOverridesForInstallationOperationCompleted == null)) {
                this.GetCannedMessageOverridesForInstallationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCannedMessageOverridesForInstallationOperationCompleted);
            }
            this.InvokeAsync("GetCannedMessageOverridesForInstallation", new object[] {
                        username,
                        password,
                        installationId}, this.GetCannedMessageOverridesForInstallationOperationCompleted, userState);
        }
        
        private void OnGetCannedMessageOverridesForInstallationOperationCompleted(object arg) {
            if ((this.GetCannedMessageOverridesForInstallationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCannedMessageOverridesForInstallationCompleted(this, new GetCannedMessageOverridesForInstallationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateCannedMessageOverridesForInstallation", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateCannedMessageOverridesForInstallation(string username, string password, long installationId, CannedMessage[] messages) {
            object[] results = this.Invoke("UpdateCannedMessageOverridesForInstallation", new object[] {
                        username,
                        password,
                        installationId,
                        messages});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateCannedMessageOverridesForInstallation(string username, string password, long installationId, CannedMessage[] messages, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateCannedMessageOverridesForInstallation", new object[] {
                        username,
                        password,
                        installationId,
                        messages}, callback, asyncState);
        }
        
        public Response EndUpdateCannedMessageOverridesForInstallation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateCannedMessageOverridesForInstallationAsync(string username, string password, long installationId, CannedMessage[] messages) {
            this.UpdateCannedMessageOverridesForInstallationAsync(username, password, installationId, messages, null);
        }
        
        public void UpdateCannedMessageOverridesForInstallationAsync(string username, string password, long installationId, CannedMessage[] messages, object userState) {
            if ((this.UpdateCannedMessageOverridesForInstallationOperationCompleted == null)) {
                this.UpdateCannedMessageOverridesForInstallationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCannedMessageOverridesForInstallationOperationCompleted);
            }
            this.InvokeAsync("UpdateCannedMessageOverridesForInstallation", new object[] {
                        username,
                        password,
                        installationId,
                        messages}, this.UpdateCannedMessageOverridesForInstallationOperationCompleted, userState);
        }
        
        private void OnUpdateCannedMessageOverridesForInstallationOperationCompleted(object arg) {
            if ((this.UpdateCannedMessageOverridesForInstallationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateCannedMessageOverridesForInstallationCompleted(this, new UpdateCannedMessageOverridesForInstallationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateCannedMessageForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateCannedMessageForUser(string userName, string password, CannedMessage message) {
            object[] results = this.Invoke("UpdateCannedMessageForUser", new object[] {
                        userName,
                        password,
                        message});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateCannedMessageForUser(string userName, string password, CannedMessage message, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateCannedMessageForUser", new object[] {
                        userName,
                        password,
                        message}, callback, asyncState);
        }
        
        public Response EndUpdateCannedMessageForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateCannedMessageForUserAsync(string userName, string password, CannedMessage message) {
            this.UpdateCannedMessageForUserAsync(userName, password, message, null);
        }
        
        public void UpdateCannedMessageForUserAsync(string userName, string password, CannedMessage message, object userState) {
            if ((this.UpdateCannedMessageForUserOperationCompleted == null)) {
                this.UpdateCannedMessageForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCannedMessageForUserOperationCompleted);
            }
            this.InvokeAsync("UpdateCannedMessageForUser", new object[] {
                        userName,
                        password,
                        message}, this.UpdateCannedMessageForUserOperationCompleted, userState);
        }
        
        private void OnUpdateCannedMessageForUserOperationCompleted(object arg) {
            if ((this.UpdateCannedMessageForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateCannedMessageForUserCompleted(this, new UpdateCannedMessageForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetClientDetailsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ClientDetailsResponse GetClientDetailsForUser(string userName, string password) {
            object[] results = this.Invoke("GetClientDetailsForUser", new object[] {
                        userName,
                        password});
            return ((ClientDetailsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetClientDetailsForUser(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetClientDetailsForUser", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public ClientDetailsResponse EndGetClientDetailsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClientDetailsResponse)(results[0]));
        }
        
        public void GetClientDetailsForUserAsync(string userName, string password) {
            this.GetClientDetailsForUserAsync(userName, password, null);
        }
        
        public void GetClientDetailsForUserAsync(string userName, string password, object userState) {
            if ((this.GetClientDetailsForUserOperationCompleted == null)) {
                this.GetClientDetailsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientDetailsForUserOperationCompleted);
            }
            this.InvokeAsync("GetClientDetailsForUser", new object[] {
                        userName,
                        password}, this.GetClientDetailsForUserOperationCompleted, userState);
        }
        
        private void OnGetClientDetailsForUserOperationCompleted(object arg) {
            if ((this.GetClientDetailsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientDetailsForUserCompleted(this, new GetClientDetailsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/GetClientDetailsForUserWithToken", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ClientDetailsResponse GetClientDetailsForUserWithToken(string userName, string securityToken) {
            object[] results = this.Invoke("GetClientDetailsForUserWithToken", new object[] {
                        userName,
                        securityToken});
            return ((ClientDetailsResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetClientDetailsForUserWithToken(string userName, string securityToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetClientDetailsForUserWithToken", new object[] {
                        userName,
                        securityToken}, callback, asyncState);
        }
        
        public ClientDetailsResponse EndGetClientDetailsForUserWithToken(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClientDetailsResponse)(results[0]));
        }
        
        public void GetClientDetailsForUserWithTokenAsync(string userName, string securityToken) {
            this.GetClientDetailsForUserWithTokenAsync(userName, securityToken, null);
        }
        
        public void GetClientDetailsForUserWithTokenAsync(string userName, string securityToken, object userState) {
            if ((this.GetClientDetailsForUserWithTokenOperationCompleted == null)) {
                this.GetClientDetailsForUserWithTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientDetailsForUserWithTokenOperationCompleted);
            }
            this.InvokeAsync("GetClientDetailsForUserWithToken", new object[] {
                        userName,
                        securityToken}, this.GetClientDetailsForUserWithTokenOperationCompleted, userState);
        }
        
        private void OnGetClientDetailsForUserWithTokenOperationCompleted(object arg) {
            if ((this.GetClientDetailsForUserWithTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientDetailsForUserWithTokenCompleted(this, new GetClientDetailsForUserWithTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateClientDetailsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateClientDetailsForUser(string userName, string password, ClientDetails clientDetails) {
            object[] results = this.Invoke("UpdateClientDetailsForUser", new object[] {
                        userName,
                        password,
                        clientDetails});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateClientDetailsForUser(string userName, string password, ClientDetails clientDetails, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateClientDetailsForUser", new object[] {
                        userName,
                        password,
                        clientDetails}, callback, asyncState);
        }
        
        public Response EndUpdateClientDetailsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateClientDetailsForUserAsync(string userName, string password, ClientDetails clientDetails) {
            this.UpdateClientDetailsForUserAsync(userName, password, clientDetails, null);
        }
        
        public void UpdateClientDetailsForUserAsync(string userName, string password, ClientDetails clientDetails, object userState) {
            if ((this.UpdateClientDetailsForUserOperationCompleted == null)) {
                this.UpdateClientDetailsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateClientDetailsForUserOperationCompleted);
            }
            this.InvokeAsync("UpdateClientDetailsForUser", new object[] {
                        userName,
                        password,
                        clientDetails}, this.UpdateClientDetailsForUserOperationCompleted, userState);
        }
        
        private void OnUpdateClientDetailsForUserOperationCompleted(object arg) {
            if ((this.UpdateClientDetailsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateClientDetailsForUserCompleted(this, new UpdateClientDetailsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateBillingClientDetailsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateBillingClientDetailsForUser(string userName, string password, ClientDetails clientDetails) {
            object[] results = this.Invoke("UpdateBillingClientDetailsForUser", new object[] {
                        userName,
                        password,
                        clientDetails});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateBillingClientDetailsForUser(string userName, string password, ClientDetails clientDetails, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateBillingClientDetailsForUser", new object[] {
                        userName,
                        password,
                        clientDetails}, callback, asyncState);
        }
        
        public Response EndUpdateBillingClientDetailsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateBillingClientDetailsForUserAsync(string userName, string password, ClientDetails clientDetails) {
            this.UpdateBillingClientDetailsForUserAsync(userName, password, clientDetails, null);
        }
        
        public void UpdateBillingClientDetailsForUserAsync(string userName, string password, ClientDetails clientDetails, object userState) {
            if ((this.UpdateBillingClientDetailsForUserOperationCompleted == null)) {
                this.UpdateBillingClientDetailsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateBillingClientDetailsForUserOperationCompleted);
            }
            this.InvokeAsync("UpdateBillingClientDetailsForUser", new object[] {
                        userName,
                        password,
                        clientDetails}, this.UpdateBillingClientDetailsForUserOperationCompleted, userState);
        }
        
        private void OnUpdateBillingClientDetailsForUserOperationCompleted(object arg) {
            if ((this.UpdateBillingClientDetailsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateBillingClientDetailsForUserCompleted(this, new UpdateBillingClientDetailsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://server.my.evmevia.com/UpdateSettingsForUser", RequestNamespace="http://server.my.evmevia.com/", ResponseNamespace="http://server.my.evmevia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Response UpdateSettingsForUser(string userName, string password, UserSettings userSettings) {
            object[] results = this.Invoke("UpdateSettingsForUser", new object[] {
                        userName,
                        password,
                        userSettings});
            return ((Response)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateSettingsForUser(string userName, string password, UserSettings userSettings, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSettingsForUser", new object[] {
                        userName,
                        password,
                        userSettings}, callback, asyncState);
        }
        
        public Response EndUpdateSettingsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Response)(results[0]));
        }
        
        public void UpdateSettingsForUserAsync(string userName, string password, UserSettings userSettings) {
            this.UpdateSettingsForUserAsync(userName, password, userSettings, null);
        }
        
        public void UpdateSettingsForUserAsync(string userName, string password, UserSettings userSettings, object userState) {
            if ((this.UpdateSettingsForUserOperationCompleted == null)) {
                this.UpdateSettingsForUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSettingsForUserOperationCompleted);
            }
            this.InvokeAsync("UpdateSettingsForUser", new object[] {
                        userName,
                        password,
                        userSettings}, this.UpdateSettingsForUserOperationCompleted, userState);
        }
        
        private void OnUpdateSettingsForUserOperationCompleted(object arg) {
            if ((this.UpdateSettingsForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSettingsForUserCompleted(this, new UpdateSettingsForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
