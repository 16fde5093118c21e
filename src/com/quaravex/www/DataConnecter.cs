namespace Counting_Inventory_Moblie_Connector.com.quaravex.www {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DataConnecterSoap", Namespace="http://tempuri.org/")]
    public partial class DataConnecter : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ItemSearchResultWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemSearchResultWindowsCCOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemSearchResultMobilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemGetRequestMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemGetRequestWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemUpdateRequestWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SalesItemUpdateRequestWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InvoiceUpdateRequestWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddEditInvoiceUpdateRequestWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEnableCustomFieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback CustomFieldSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBarcodeValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateBarcodeValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMenuListnMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchValueMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SiteBinSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEnableSiteBinMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetCycleCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomFieldSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomFieldsNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomFieldsWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemUpdateRequestMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SalesItemUpdateRequestMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback InvoiceUpdateRequestMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddEditInvoiceUpdateRequestMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemUpdateResultWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemUpdateResultMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SalesItemUpdateResultMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback InvoiceUpdateResultMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddEditInvoiceUpdateResultMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback WConnectionValOperationCompleted;
        
        private System.Threading.SendOrPostCallback CycleCountValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback MobileUserLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateconnectionDatabaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePasswordWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletedUserWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogoutRequestMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemGetRequestNonBinWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SalesItemGetRequestwindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InvoiceGetRequestWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddEditInvoiceGetRequestWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncInvoiceGetRequestWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InvoiceGetRequestMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddEditGetInvoiceMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncInvoiceMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemSearchResultNonBinWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SalesorderSearchResultWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InvoiceSearchResultWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddEditInvoiceSearchResultWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncInvoiceSearchResultWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemUpdateRequestNonBinWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemUpdateResultNonBinWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateresultOperationCompleted;
        
        private System.Threading.SendOrPostCallback InvoiceUpdateresultOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddEditInvoiceUpdateresultOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemGetRequestNonBinMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback SalesItemGetRequestMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemSearchResultNonBinMobilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SalesOrderSearchResultMobilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback InvoiceSearchResultMobilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddEditInvoiceSearchResultMobilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncinvoiceSearchResultMobilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemUpdateRequestNonBinMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ItemUpdateResultNonBinMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveItemNameWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncSaveInvoicesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteInvoiceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSyncInvoiceMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSyncItemMobileOperationCompleted;

        private System.Threading.SendOrPostCallback GetSiteNameListMobileOperationCompleted;

        private System.Threading.SendOrPostCallback GetBinNameListMobileOperationCompleted;

        private System.Threading.SendOrPostCallback SaveAccountNameWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemNameListMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountListMobileOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateStartupRequestMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateStartupReponseWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStartUpRequestWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStartupRequestMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback StartupResponseMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAlertWindowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendAlertMobileOperationCompleted;

        private System.Threading.SendOrPostCallback SaveCompanyNameWindowsOperationCompleted;

        private System.Threading.SendOrPostCallback GetCompanyNameMobileOperationCompleted;

        private System.Threading.SendOrPostCallback GetScannedItemListOperationCompleted;

        private System.Threading.SendOrPostCallback GetCycleCountScannedItemListOperationCompleted;

        private System.Threading.SendOrPostCallback GetTransferScannedItemListOperationCompleted;

        private System.Threading.SendOrPostCallback TransferInventoryItemGetRequestMobileOperationCompleted;

        private System.Threading.SendOrPostCallback TransferInventoryItemSearchResultMobilesOperationCompleted;

        private System.Threading.SendOrPostCallback TransferInventoryItemUpdateRequestMobileOperationCompleted;

        private System.Threading.SendOrPostCallback TransferInventoryItemUpdateResultMobileOperationCompleted;

        private System.Threading.SendOrPostCallback TransferInventoryItemGetRequestWindowsOperationCompleted;

        private System.Threading.SendOrPostCallback TransferInventoryItemSearchResultWindowsOperationCompleted;

        private System.Threading.SendOrPostCallback TransferInventoryItemUpdateRequestWindowsOperationCompleted;

        private System.Threading.SendOrPostCallback TransferInventoryItemUpdateResultWindowsOperationCompleted;

        private System.Threading.SendOrPostCallback SetPriceCheckerSettingsOperationCompleted;

        private System.Threading.SendOrPostCallback GetPriceCheckerSettingsOperationCompleted;

        private System.Threading.SendOrPostCallback GetPriceCheckerBinEnableOperationCompleted;

        private System.Threading.SendOrPostCallback ItemGetRequestPriceCheckerMobileOperationCompleted;

        private System.Threading.SendOrPostCallback ItemSearchResultPriceCheckerMobilesOperationCompleted;

        private System.Threading.SendOrPostCallback ItemSearchResultCycleCountMobilesOperationCompleted;

        private System.Threading.SendOrPostCallback ItemGetRequestCycleCountMobileOperationCompleted;

        private System.Threading.SendOrPostCallback ItemGetRequestPriceCheckerWindowsOperationCompleted;

        private System.Threading.SendOrPostCallback ItemGetRequestCycleCountWindowsOperationCompleted;

        private System.Threading.SendOrPostCallback ItemSearchResultPriceCheckerWindowsOperationCompleted;

        private System.Threading.SendOrPostCallback ItemUpdateRequestPriceCheckerMobileOperationCompleted;

        private System.Threading.SendOrPostCallback ItemUpdateRequestCycleCountMobileOperationCompleted;

        private System.Threading.SendOrPostCallback ItemUpdateResultPriceCheckerMobileOperationCompleted;

        private System.Threading.SendOrPostCallback ItemUpdateResultCycleCountMobileOperationCompleted;

        private System.Threading.SendOrPostCallback ItemUpdateRequestPriceCheckerWindowsOperationCompleted;

        private System.Threading.SendOrPostCallback ItemUpdateRequestCycleCountWindowsOperationCompleted;

        private System.Threading.SendOrPostCallback ItemUpdateResultPriceCheckerWindowsOperationCompleted;

        private System.Threading.SendOrPostCallback ItemUpdateResultCycleCountWindowsOperationCompleted;

        private System.Threading.SendOrPostCallback ItemsCycleCountOperationCompleted;

        private System.Threading.SendOrPostCallback CycleCountItemSearchOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public DataConnecter() {
            this.Url = global::Counting_Inventory_Moblie_Connector.Properties.Settings.Default.Counting_Inventory_Moblie_Connector_com_quaravex_www_DataConnecter;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        new public string Url {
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
        
        new public bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event ItemSearchResultWindowsCompletedEventHandler ItemSearchResultWindowsCompleted;
        
        public event ItemSearchResultWindowsCCCompletedEventHandler ItemSearchResultWindowsCCCompleted;
        
        public event ItemSearchResultMobilesCompletedEventHandler ItemSearchResultMobilesCompleted;
        
        public event ItemGetRequestMobileCompletedEventHandler ItemGetRequestMobileCompleted;
        
        public event ItemGetRequestWindowsCompletedEventHandler ItemGetRequestWindowsCompleted;
        
        public event ItemUpdateRequestWindowsCompletedEventHandler ItemUpdateRequestWindowsCompleted;
        
        public event SalesItemUpdateRequestWindowsCompletedEventHandler SalesItemUpdateRequestWindowsCompleted;
        
        public event InvoiceUpdateRequestWindowsCompletedEventHandler InvoiceUpdateRequestWindowsCompleted;
        
        public event AddEditInvoiceUpdateRequestWindowsCompletedEventHandler AddEditInvoiceUpdateRequestWindowsCompleted;
        
        public event GetEnableCustomFieldCompletedEventHandler GetEnableCustomFieldCompleted;
        
        public event CustomFieldSettingCompletedEventHandler CustomFieldSettingCompleted;
        
        public event GetBarcodeValueCompletedEventHandler GetBarcodeValueCompleted;
        
        public event UpdateBarcodeValueCompletedEventHandler UpdateBarcodeValueCompleted;
        
        public event GetMenuListnMobileCompletedEventHandler GetMenuListnMobileCompleted;
        
        public event GetSearchValueMobileCompletedEventHandler GetSearchValueMobileCompleted;
        
        public event SiteBinSettingCompletedEventHandler SiteBinSettingCompleted;
        
        public event SaveSettingsCompletedEventHandler SaveSettingsCompleted;
        
        public event GetEnableSiteBinMobileCompletedEventHandler GetEnableSiteBinMobileCompleted;
        
        public event ResetCycleCountCompletedEventHandler ResetCycleCountCompleted;
        
        public event GetCustomFieldSettingCompletedEventHandler GetCustomFieldSettingCompleted;
        
        public event GetCustomFieldsNameCompletedEventHandler GetCustomFieldsNameCompleted;
        
        public event GetCustomFieldsWindowsCompletedEventHandler GetCustomFieldsWindowsCompleted;
        
        public event ItemUpdateRequestMobileCompletedEventHandler ItemUpdateRequestMobileCompleted;
        
        public event SalesItemUpdateRequestMobileCompletedEventHandler SalesItemUpdateRequestMobileCompleted;
        
        public event InvoiceUpdateRequestMobileCompletedEventHandler InvoiceUpdateRequestMobileCompleted;
        
        public event AddEditInvoiceUpdateRequestMobileCompletedEventHandler AddEditInvoiceUpdateRequestMobileCompleted;
        
        public event ItemUpdateResultWindowsCompletedEventHandler ItemUpdateResultWindowsCompleted;
        
        public event ItemUpdateResultMobileCompletedEventHandler ItemUpdateResultMobileCompleted;
        
        public event SalesItemUpdateResultMobileCompletedEventHandler SalesItemUpdateResultMobileCompleted;
        
        public event InvoiceUpdateResultMobileCompletedEventHandler InvoiceUpdateResultMobileCompleted;
        
        public event AddEditInvoiceUpdateResultMobileCompletedEventHandler AddEditInvoiceUpdateResultMobileCompleted;
        
        public event WConnectionValCompletedEventHandler WConnectionValCompleted;
        
        public event CycleCountValueCompletedEventHandler CycleCountValueCompleted;
        
        public event MobileUserLoginCompletedEventHandler MobileUserLoginCompleted;
        
        public event UpdateconnectionDatabaseCompletedEventHandler UpdateconnectionDatabaseCompleted;
        
        public event UpdatePasswordWindowsCompletedEventHandler UpdatePasswordWindowsCompleted;
        
        public event DeletedUserWindowsCompletedEventHandler DeletedUserWindowsCompleted;
        
        public event LogoutRequestMobileCompletedEventHandler LogoutRequestMobileCompleted;
        
        public event ItemGetRequestNonBinWindowsCompletedEventHandler ItemGetRequestNonBinWindowsCompleted;
        
        public event SalesItemGetRequestwindowsCompletedEventHandler SalesItemGetRequestwindowsCompleted;
        
        public event InvoiceGetRequestWindowsCompletedEventHandler InvoiceGetRequestWindowsCompleted;
        
        public event AddEditInvoiceGetRequestWindowsCompletedEventHandler AddEditInvoiceGetRequestWindowsCompleted;
        
        public event SyncInvoiceGetRequestWindowsCompletedEventHandler SyncInvoiceGetRequestWindowsCompleted;
        
        public event InvoiceGetRequestMobileCompletedEventHandler InvoiceGetRequestMobileCompleted;
        
        public event AddEditGetInvoiceMobileCompletedEventHandler AddEditGetInvoiceMobileCompleted;
        
        public event SyncInvoiceMobileCompletedEventHandler SyncInvoiceMobileCompleted;
        
        public event ItemSearchResultNonBinWindowsCompletedEventHandler ItemSearchResultNonBinWindowsCompleted;
        
        public event SalesorderSearchResultWindowsCompletedEventHandler SalesorderSearchResultWindowsCompleted;
        
        public event InvoiceSearchResultWindowsCompletedEventHandler InvoiceSearchResultWindowsCompleted;
        
        public event AddEditInvoiceSearchResultWindowsCompletedEventHandler AddEditInvoiceSearchResultWindowsCompleted;
        
        public event SyncInvoiceSearchResultWindowsCompletedEventHandler SyncInvoiceSearchResultWindowsCompleted;
        
        public event ItemUpdateRequestNonBinWindowsCompletedEventHandler ItemUpdateRequestNonBinWindowsCompleted;
        
        public event ItemUpdateResultNonBinWindowsCompletedEventHandler ItemUpdateResultNonBinWindowsCompleted;
        
        public event UpdateresultCompletedEventHandler UpdateresultCompleted;
        
        public event InvoiceUpdateresultCompletedEventHandler InvoiceUpdateresultCompleted;
        
        public event AddEditInvoiceUpdateresultCompletedEventHandler AddEditInvoiceUpdateresultCompleted;
        
        public event ItemGetRequestNonBinMobileCompletedEventHandler ItemGetRequestNonBinMobileCompleted;
        
        public event GetItemNameCompletedEventHandler GetItemNameCompleted;
        
        public event SalesItemGetRequestMobileCompletedEventHandler SalesItemGetRequestMobileCompleted;
        
        public event ItemSearchResultNonBinMobilesCompletedEventHandler ItemSearchResultNonBinMobilesCompleted;
        
        public event SalesOrderSearchResultMobilesCompletedEventHandler SalesOrderSearchResultMobilesCompleted;
        
        public event InvoiceSearchResultMobilesCompletedEventHandler InvoiceSearchResultMobilesCompleted;
        
        public event AddEditInvoiceSearchResultMobilesCompletedEventHandler AddEditInvoiceSearchResultMobilesCompleted;
        
        public event SyncinvoiceSearchResultMobilesCompletedEventHandler SyncinvoiceSearchResultMobilesCompleted;
        
        public event ItemUpdateRequestNonBinMobileCompletedEventHandler ItemUpdateRequestNonBinMobileCompleted;
        
        public event ItemUpdateResultNonBinMobileCompletedEventHandler ItemUpdateResultNonBinMobileCompleted;
        
        public event SaveItemNameWindowsCompletedEventHandler SaveItemNameWindowsCompleted;
        
        public event SyncSaveInvoicesCompletedEventHandler SyncSaveInvoicesCompleted;
        
        public event DeleteInvoiceCompletedEventHandler DeleteInvoiceCompleted;
        
        public event GetSyncInvoiceMobileCompletedEventHandler GetSyncInvoiceMobileCompleted;
        
        public event GetSyncItemMobileCompletedEventHandler GetSyncItemMobileCompleted;

        public event GetSiteNameListMobileCompletedEventHandler GetSiteNameListMobileCompleted;

        public event GetBinNameListMobileCompletedEventHandler GetBinNameListMobileCompleted;

        public event SaveAccountNameWindowsCompletedEventHandler SaveAccountNameWindowsCompleted;
        
        public event GetItemNameListMobileCompletedEventHandler GetItemNameListMobileCompleted;
        
        public event GetAccountListMobileCompletedEventHandler GetAccountListMobileCompleted;

        public event UpdateStartupRequestMobileCompletedEventHandler UpdateStartupRequestMobileCompleted;
        
        public event UpdateStartupReponseWindowsCompletedEventHandler UpdateStartupReponseWindowsCompleted;
        
        public event GetStartUpRequestWindowsCompletedEventHandler GetStartUpRequestWindowsCompleted;
        
        public event GetStartupRequestMobileCompletedEventHandler GetStartupRequestMobileCompleted;
        
        public event StartupResponseMobileCompletedEventHandler StartupResponseMobileCompleted;
        
        public event GetAlertWindowsCompletedEventHandler GetAlertWindowsCompleted;
        
        public event SendAlertMobileCompletedEventHandler SendAlertMobileCompleted;

        public event SaveCompanyNameWindowsCompletedEventHandler SaveCompanyNameWindowsCompleted;

        public event GetCompanyNameMobileCompletedEventHandler GetCompanyNameMobileCompleted;

        public event GetScannedItemListCompletedEventHandler GetScannedItemListCompleted;

        public event GetCycleCountScannedItemListCompletedEventHandler GetCycleCountScannedItemListCompleted;

        public event GetTransferScannedItemListCompletedEventHandler GetTransferScannedItemListCompleted;

        public event TransferInventoryItemGetRequestMobileCompletedEventHandler TransferInventoryItemGetRequestMobileCompleted;

        public event TransferInventoryItemSearchResultMobilesCompletedEventHandler TransferInventoryItemSearchResultMobilesCompleted;

        public event TransferInventoryItemUpdateRequestMobileCompletedEventHandler TransferInventoryItemUpdateRequestMobileCompleted;

        public event TransferInventoryItemUpdateResultMobileCompletedEventHandler TransferInventoryItemUpdateResultMobileCompleted;

        public event TransferInventoryItemGetRequestWindowsCompletedEventHandler TransferInventoryItemGetRequestWindowsCompleted;

        public event TransferInventoryItemSearchResultWindowsCompletedEventHandler TransferInventoryItemSearchResultWindowsCompleted;

        public event TransferInventoryItemUpdateRequestWindowsCompletedEventHandler TransferInventoryItemUpdateRequestWindowsCompleted;

        public event TransferInventoryItemUpdateResultWindowsCompletedEventHandler TransferInventoryItemUpdateResultWindowsCompleted;

        public event SetPriceCheckerSettingsCompletedEventHandler SetPriceCheckerSettingsCompleted;

        public event GetPriceCheckerSettingsCompletedEventHandler GetPriceCheckerSettingsCompleted;

        public event GetPriceCheckerBinEnableCompletedEventHandler GetPriceCheckerBinEnableCompleted;

        public event ItemGetRequestPriceCheckerMobileCompletedEventHandler ItemGetRequestPriceCheckerMobileCompleted;

        public event ItemSearchResultPriceCheckerMobilesCompletedEventHandler ItemSearchResultPriceCheckerMobilesCompleted;

        public event ItemSearchResultCycleCountMobilesCompletedEventHandler ItemSearchResultCycleCountMobilesCompleted;

        public event ItemGetRequestCycleCountMobileCompletedEventHandler ItemGetRequestCycleCountMobileCompleted;

        public event ItemGetRequestPriceCheckerWindowsCompletedEventHandler ItemGetRequestPriceCheckerWindowsCompleted;

        public event ItemGetRequestCycleCountWindowsCompletedEventHandler ItemGetRequestCycleCountWindowsCompleted;

        public event ItemSearchResultPriceCheckerWindowsCompletedEventHandler ItemSearchResultPriceCheckerWindowsCompleted;

        public event ItemUpdateRequestPriceCheckerMobileCompletedEventHandler ItemUpdateRequestPriceCheckerMobileCompleted;

        public event ItemUpdateRequestCycleCountMobileCompletedEventHandler ItemUpdateRequestCycleCountMobileCompleted;

        public event ItemUpdateResultPriceCheckerMobileCompletedEventHandler ItemUpdateResultPriceCheckerMobileCompleted;

        public event ItemUpdateResultCycleCountMobileCompletedEventHandler ItemUpdateResultCycleCountMobileCompleted;

        public event ItemUpdateRequestPriceCheckerWindowsCompletedEventHandler ItemUpdateRequestPriceCheckerWindowsCompleted;

        public event ItemUpdateRequestCycleCountWindowsCompletedEventHandler ItemUpdateRequestCycleCountWindowsCompleted;

        public event ItemUpdateResultPriceCheckerWindowsCompletedEventHandler ItemUpdateResultPriceCheckerWindowsCompleted;

        public event ItemUpdateResultCycleCountWindowsCompletedEventHandler ItemUpdateResultCycleCountWindowsCompleted;

        public event ItemsCycleCountCompletedEventHandler ItemsCycleCountCompleted;

        public event CycleCountItemSearchCompletedEventHandler CycleCountItemSearchCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemSearchResultWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemSearchResultWindows(string ClientId, string ItemListVal, bool Val, string childId, string Email) {
            object[] results = this.Invoke("ItemSearchResultWindows", new object[] {
                        ClientId,
                        ItemListVal,
                        Val,
                        childId,
                        Email});
            return ((string)(results[0]));
        }
        
        public void ItemSearchResultWindowsAsync(string ClientId, string ItemListVal, bool Val, string childId, string Email) {
            this.ItemSearchResultWindowsAsync(ClientId, ItemListVal, Val, childId, Email, null);
        }
        
        public void ItemSearchResultWindowsAsync(string ClientId, string ItemListVal, bool Val, string childId, string Email, object userState) {
            if ((this.ItemSearchResultWindowsOperationCompleted == null)) {
                this.ItemSearchResultWindowsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnItemSearchResultWindowsOperationCompleted);
            }
            this.InvokeAsync("ItemSearchResultWindows", new object[] {
                        ClientId,
                        ItemListVal,
                        Val,
                        childId,
                        Email}, this.ItemSearchResultWindowsOperationCompleted, userState);
        }
        
        private void OnItemSearchResultWindowsOperationCompleted(object arg) {
            if ((this.ItemSearchResultWindowsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ItemSearchResultWindowsCompleted(this, new ItemSearchResultWindowsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemSearchResultWindowsCC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemSearchResultWindowsCC(string ClientId, string ItemListVal, bool Val, string childId, string Email) {
            object[] results = this.Invoke("ItemSearchResultWindowsCC", new object[] {
                        ClientId,
                        ItemListVal,
                        Val,
                        childId,
                        Email});
            return ((string)(results[0]));
        }
        
        public void ItemSearchResultWindowsCCAsync(string ClientId, string ItemListVal, bool Val, string childId, string Email) {
            this.ItemSearchResultWindowsCCAsync(ClientId, ItemListVal, Val, childId, Email, null);
        }
        
        public void ItemSearchResultWindowsCCAsync(string ClientId, string ItemListVal, bool Val, string childId, string Email, object userState) {
            if ((this.ItemSearchResultWindowsCCOperationCompleted == null)) {
                this.ItemSearchResultWindowsCCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnItemSearchResultWindowsCCOperationCompleted);
            }
            this.InvokeAsync("ItemSearchResultWindowsCC", new object[] {
                        ClientId,
                        ItemListVal,
                        Val,
                        childId,
                        Email}, this.ItemSearchResultWindowsCCOperationCompleted, userState);
        }
        
        private void OnItemSearchResultWindowsCCOperationCompleted(object arg) {
            if ((this.ItemSearchResultWindowsCCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ItemSearchResultWindowsCCCompleted(this, new ItemSearchResultWindowsCCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemSearchResultMobiles", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ItemSearchResultMobiles(string ClientId, string childId) {
            this.Invoke("ItemSearchResultMobiles", new object[] {
                        ClientId,
                        childId});
        }
        
        public void ItemSearchResultMobilesAsync(string ClientId, string childId) {
            this.ItemSearchResultMobilesAsync(ClientId, childId, null);
        }
        
        public void ItemSearchResultMobilesAsync(string ClientId, string childId, object userState) {
            if ((this.ItemSearchResultMobilesOperationCompleted == null)) {
                this.ItemSearchResultMobilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnItemSearchResultMobilesOperationCompleted);
            }
            this.InvokeAsync("ItemSearchResultMobiles", new object[] {
                        ClientId,
                        childId}, this.ItemSearchResultMobilesOperationCompleted, userState);
        }
        
        private void OnItemSearchResultMobilesOperationCompleted(object arg) {
            if ((this.ItemSearchResultMobilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ItemSearchResultMobilesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemGetRequestMobile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ItemGetRequestMobile(string ClientId, string RequestType, string RequestData, string childId, string SiteName, string Email) {
            this.Invoke("ItemGetRequestMobile", new object[] {
                        ClientId,
                        RequestType,
                        RequestData,
                        childId,
                        SiteName,
                        Email});
        }
        
        public void ItemGetRequestMobileAsync(string ClientId, string RequestType, string RequestData, string childId, string SiteName, string Email) {
            this.ItemGetRequestMobileAsync(ClientId, RequestType, RequestData, childId, SiteName, Email, null);
        }
        
        public void ItemGetRequestMobileAsync(string ClientId, string RequestType, string RequestData, string childId, string SiteName, string Email, object userState) {
            if ((this.ItemGetRequestMobileOperationCompleted == null)) {
                this.ItemGetRequestMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnItemGetRequestMobileOperationCompleted);
            }
            this.InvokeAsync("ItemGetRequestMobile", new object[] {
                        ClientId,
                        RequestType,
                        RequestData,
                        childId,
                        SiteName,
                        Email}, this.ItemGetRequestMobileOperationCompleted, userState);
        }
        
        private void OnItemGetRequestMobileOperationCompleted(object arg) {
            if ((this.ItemGetRequestMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ItemGetRequestMobileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemGetRequestWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemGetRequestWindows(string ClientId, string RequestType, string RequestData) {
            object[] results = this.Invoke("ItemGetRequestWindows", new object[] {
                        ClientId,
                        RequestType,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemUpdateRequestWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemUpdateRequestWindows(string ClientId, string RequestData) {
            object[] results = this.Invoke("ItemUpdateRequestWindows", new object[] {
                        ClientId,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SalesItemUpdateRequestWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SalesItemUpdateRequestWindows(string ClientId, string RequestData) {
            object[] results = this.Invoke("SalesItemUpdateRequestWindows", new object[] {
                        ClientId,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InvoiceUpdateRequestWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InvoiceUpdateRequestWindows(string ClientId, string RequestData) {
            object[] results = this.Invoke("InvoiceUpdateRequestWindows", new object[] {
                        ClientId,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddEditInvoiceUpdateRequestWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddEditInvoiceUpdateRequestWindows(string ClientId, string RequestData) {
            object[] results = this.Invoke("AddEditInvoiceUpdateRequestWindows", new object[] {
                        ClientId,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetEnableCustomField", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetEnableCustomField(string ClientId, string Email) {
            object[] results = this.Invoke("GetEnableCustomField", new object[] {
                        ClientId,
                        Email});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CustomFieldSetting", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CustomFieldSetting(string ClientId, string CustomFieldVal, string Email) {
            this.Invoke("CustomFieldSetting", new object[] {
                        ClientId,
                        CustomFieldVal,
                        Email});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateBarcodeValue", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateBarcodeValue(string ClientId, string BarcodeVal, string SettingsVal) {
            this.Invoke("UpdateBarcodeValue", new object[] {
                        ClientId,
                        BarcodeVal,
                        SettingsVal});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SiteBinSetting", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SiteBinSetting(string ClientId, int Bin, string SiteBinVal) {
            this.Invoke("SiteBinSetting", new object[] {
                        ClientId,
                        Bin,
                        SiteBinVal});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveSettings", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveSettings(int SettingsType, string ClientId, string SettingsVal) {
            object[] results = this.Invoke("SaveSettings", new object[] {
                        SettingsType,
                        ClientId,
                        SettingsVal});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ResetCycleCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResetCycleCount(string ClientId) {
            object[] results = this.Invoke("ResetCycleCount", new object[] {
                        ClientId});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustomFieldsWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCustomFieldsWindows(string ClientId) {
            object[] results = this.Invoke("GetCustomFieldsWindows", new object[] {
                        ClientId});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemUpdateResultWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemUpdateResultWindows(string ClientId, string ResultVal, string id, string ItemName, string SiteName, string Bin) {
            object[] results = this.Invoke("ItemUpdateResultWindows", new object[] {
                        ClientId,
                        ResultVal,
                        id,
                        ItemName,
                        SiteName,
                        Bin});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateconnectionDatabase", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateconnectionDatabase(string Email, string Password, string childId, string ClientId) {
            this.Invoke("UpdateconnectionDatabase", new object[] {
                        Email,
                        Password,
                        childId,
                        ClientId});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemGetRequestNonBinWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemGetRequestNonBinWindows(string ClientId, string RequestType, string RequestData) {
            object[] results = this.Invoke("ItemGetRequestNonBinWindows", new object[] {
                        ClientId,
                        RequestType,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SalesItemGetRequestwindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SalesItemGetRequestwindows(string ClientId, string RequestType, string RequestData) {
            object[] results = this.Invoke("SalesItemGetRequestwindows", new object[] {
                        ClientId,
                        RequestType,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InvoiceGetRequestWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InvoiceGetRequestWindows(string ClientId, string RequestType, string RequestData) {
            object[] results = this.Invoke("InvoiceGetRequestWindows", new object[] {
                        ClientId,
                        RequestType,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddEditInvoiceGetRequestWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddEditInvoiceGetRequestWindows(string ClientId, string RequestType, string RequestData) {
            object[] results = this.Invoke("AddEditInvoiceGetRequestWindows", new object[] {
                        ClientId,
                        RequestType,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemSearchResultNonBinWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemSearchResultNonBinWindows(string ClientId, string ItemListVal, bool Val, string childId, string Email) {
            object[] results = this.Invoke("ItemSearchResultNonBinWindows", new object[] {
                        ClientId,
                        ItemListVal,
                        Val,
                        childId,
                        Email});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SalesorderSearchResultWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SalesorderSearchResultWindows(string ClientId, string ItemListVal, bool Val, string childId, string Email) {
            object[] results = this.Invoke("SalesorderSearchResultWindows", new object[] {
                        ClientId,
                        ItemListVal,
                        Val,
                        childId,
                        Email});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InvoiceSearchResultWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InvoiceSearchResultWindows(string ClientId, string ItemListVal, bool Val, string childId, string Email) {
            object[] results = this.Invoke("InvoiceSearchResultWindows", new object[] {
                        ClientId,
                        ItemListVal,
                        Val,
                        childId,
                        Email});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddEditInvoiceSearchResultWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddEditInvoiceSearchResultWindows(string ClientId, string ItemListVal, bool Val, string childId, string Email) {
            object[] results = this.Invoke("AddEditInvoiceSearchResultWindows", new object[] {
                        ClientId,
                        ItemListVal,
                        Val,
                        childId,
                        Email});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemUpdateRequestNonBinWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemUpdateRequestNonBinWindows(string ClientId, string RequestData) {
            object[] results = this.Invoke("ItemUpdateRequestNonBinWindows", new object[] {
                        ClientId,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemUpdateResultNonBinWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemUpdateResultNonBinWindows(string ClientId, string ResultVal, string id, string ItemName) {
            object[] results = this.Invoke("ItemUpdateResultNonBinWindows", new object[] {
                        ClientId,
                        ResultVal,
                        id,
                        ItemName});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Updateresult", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Updateresult(string ClientId, string ResultVal, string id, string OrderNumber) {
            object[] results = this.Invoke("Updateresult", new object[] {
                        ClientId,
                        ResultVal,
                        id,
                        OrderNumber});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InvoiceUpdateresult", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InvoiceUpdateresult(string ClientId, string ResultVal, string id, string OrderNumber) {
            object[] results = this.Invoke("InvoiceUpdateresult", new object[] {
                        ClientId,
                        ResultVal,
                        id,
                        OrderNumber});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddEditInvoiceUpdateresult", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddEditInvoiceUpdateresult(string ClientId, string ResultVal, string id, string OrderNumber) {
            object[] results = this.Invoke("AddEditInvoiceUpdateresult", new object[] {
                        ClientId,
                        ResultVal,
                        id,
                        OrderNumber});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetItemName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetItemName(string ClientId, string ItemName) {
            object[] results = this.Invoke("GetItemName", new object[] {
                        ClientId,
                        ItemName});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveItemNameWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveItemNameWindows(string ClientId, string ItemListVal) {
            object[] results = this.Invoke("SaveItemNameWindows", new object[] {
                        ClientId,
                        ItemListVal});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SyncSaveInvoices", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SyncSaveInvoices(string ClientId, string InvoiceListVal) {
            this.Invoke("SyncSaveInvoices", new object[] {
                        ClientId,
                        InvoiceListVal});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteInvoice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteInvoice(string ClientId) {
            object[] results = this.Invoke("DeleteInvoice", new object[] {
                        ClientId});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateStartupReponseWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateStartupReponseWindows(string ClientId, int Val, string ResponseData, string RequestData) {
            this.Invoke("UpdateStartupReponseWindows", new object[] {
                        ClientId,
                        Val,
                        ResponseData,
                        RequestData});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStartUpRequestWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetStartUpRequestWindows(string ClientId, int Val) {
            object[] results = this.Invoke("GetStartUpRequestWindows", new object[] {
                        ClientId,
                        Val});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAlertWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAlertWindows(string ClientId) {
            object[] results = this.Invoke("GetAlertWindows", new object[] {
                        ClientId});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetScannedItemList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetScannedItemList(string ClientId, System.DateTime FromDate, System.DateTime ToDate) {
            object[] results = this.Invoke("GetScannedItemList", new object[] {
                        ClientId,
                        FromDate,
                        ToDate});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCycleCountScannedItemList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCycleCountScannedItemList(string ClientId, System.DateTime FromDate, System.DateTime ToDate) {
            object[] results = this.Invoke("GetCycleCountScannedItemList", new object[] {
                        ClientId,
                        FromDate,
                        ToDate});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTransferScannedItemList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTransferScannedItemList(string ClientId, System.DateTime FromDate, System.DateTime ToDate) {
            object[] results = this.Invoke("GetTransferScannedItemList", new object[] {
                        ClientId,
                        FromDate,
                        ToDate});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TransferInventoryItemGetRequestWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TransferInventoryItemGetRequestWindows(string ClientId, string RequestType, string RequestData) {
            object[] results = this.Invoke("TransferInventoryItemGetRequestWindows", new object[] {
                        ClientId,
                        RequestType,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TransferInventoryItemSearchResultWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TransferInventoryItemSearchResultWindows(string ClientId, string ItemListVal, bool Val, string childId, string Email) {
            object[] results = this.Invoke("TransferInventoryItemSearchResultWindows", new object[] {
                        ClientId,
                        ItemListVal,
                        Val,
                        childId,
                        Email});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TransferInventoryItemUpdateRequestWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TransferInventoryItemUpdateRequestWindows(string ClientId, string RequestData) {
            object[] results = this.Invoke("TransferInventoryItemUpdateRequestWindows", new object[] {
                        ClientId,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TransferInventoryItemUpdateResultWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TransferInventoryItemUpdateResultWindows(string ClientId, string ResultVal, string id, string ItemName, string SiteName, string Bin) {
            object[] results = this.Invoke("TransferInventoryItemUpdateResultWindows", new object[] {
                        ClientId,
                        ResultVal,
                        id,
                        ItemName,
                        SiteName,
                        Bin});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetPriceCheckerSettings", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetPriceCheckerSettings(string ClientId, string DesignerPM, string WholesalePM, string SalePM, int PcCheck) {
            object[] results = this.Invoke("SetPriceCheckerSettings", new object[] {
                        ClientId,
                        DesignerPM,
                        WholesalePM,
                        SalePM,
                        PcCheck});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPriceCheckerSettings", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPriceCheckerSettings(string ClientId) {
            object[] results = this.Invoke("GetPriceCheckerSettings", new object[] {
                        ClientId});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemGetRequestPriceCheckerWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemGetRequestPriceCheckerWindows(string ClientId, string RequestType, string RequestData) {
            object[] results = this.Invoke("ItemGetRequestPriceCheckerWindows", new object[] {
                        ClientId,
                        RequestType,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemGetRequestCycleCountWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemGetRequestCycleCountWindows(string ClientId, string RequestType, string RequestData) {
            object[] results = this.Invoke("ItemGetRequestCycleCountWindows", new object[] {
                        ClientId,
                        RequestType,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemSearchResultPriceCheckerWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemSearchResultPriceCheckerWindows(string ClientId, string ItemListVal, bool Val, string childId, string Email) {
            object[] results = this.Invoke("ItemSearchResultPriceCheckerWindows", new object[] {
                        ClientId,
                        ItemListVal,
                        Val,
                        childId,
                        Email});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemUpdateRequestPriceCheckerWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemUpdateRequestPriceCheckerWindows(string ClientId, string RequestData) {
            object[] results = this.Invoke("ItemUpdateRequestPriceCheckerWindows", new object[] {
                        ClientId,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemUpdateRequestCycleCountWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemUpdateRequestCycleCountWindows(string ClientId, string RequestData) {
            object[] results = this.Invoke("ItemUpdateRequestCycleCountWindows", new object[] {
                        ClientId,
                        RequestData});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemUpdateResultPriceCheckerWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemUpdateResultPriceCheckerWindows(string ClientId, string ResultVal, string id, string ItemName) {
            object[] results = this.Invoke("ItemUpdateResultPriceCheckerWindows", new object[] {
                        ClientId,
                        ResultVal,
                        id,
                        ItemName});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ItemUpdateResultCycleCountWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ItemUpdateResultCycleCountWindows(string ClientId, string ResultVal, string id, string ItemName) {
            object[] results = this.Invoke("ItemUpdateResultCycleCountWindows", new object[] {
                        ClientId,
                        ResultVal,
                        id,
                        ItemName});
            return ((string)(results[0]));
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemSearchResultWindowsCompletedEventHandler(object sender, ItemSearchResultWindowsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ItemSearchResultWindowsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ItemSearchResultWindowsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemSearchResultWindowsCCCompletedEventHandler(object sender, ItemSearchResultWindowsCCCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ItemSearchResultWindowsCCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ItemSearchResultWindowsCCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemSearchResultMobilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemGetRequestMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemGetRequestWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateRequestWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SalesItemUpdateRequestWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void InvoiceUpdateRequestWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddEditInvoiceUpdateRequestWindowsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddEditInvoiceUpdateRequestWindowsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetEnableCustomFieldCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetEnableCustomFieldCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void UpdateBarcodeValueCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetMenuListnMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetSearchValueMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SiteBinSettingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SaveSettingsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetEnableSiteBinMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ResetCycleCountCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCustomFieldsWindowsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetCustomFieldsWindowsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateRequestMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SalesItemUpdateRequestMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void InvoiceUpdateRequestMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateResultWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateResultMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SalesItemUpdateResultMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void InvoiceUpdateResultMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void WConnectionValCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void MobileUserLoginCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void UpdateconnectionDatabaseCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void UpdatePasswordWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeletedUserWindowsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeletedUserWindowsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void LogoutRequestMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemGetRequestNonBinWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SalesItemGetRequestwindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void InvoiceGetRequestWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddEditInvoiceGetRequestWindowsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddEditInvoiceGetRequestWindowsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SyncInvoiceGetRequestWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void InvoiceGetRequestMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SyncInvoiceMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemSearchResultNonBinWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SalesorderSearchResultWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void InvoiceSearchResultWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddEditInvoiceSearchResultWindowsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddEditInvoiceSearchResultWindowsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SyncInvoiceSearchResultWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateRequestNonBinWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateResultNonBinWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void UpdateresultCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void InvoiceUpdateresultCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddEditInvoiceUpdateresultCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddEditInvoiceUpdateresultCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemGetRequestNonBinMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetItemNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SalesItemGetRequestMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemSearchResultNonBinMobilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SalesOrderSearchResultMobilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void InvoiceSearchResultMobilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SyncinvoiceSearchResultMobilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateRequestNonBinMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateResultNonBinMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SaveItemNameWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SyncSaveInvoicesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeleteInvoiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteInvoiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetSyncInvoiceMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetSyncItemMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetSiteNameListMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SaveAccountNameWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetItemNameListMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void UpdateStartupRequestMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void UpdateStartupReponseWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetStartUpRequestWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetStartupRequestMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void StartupResponseMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAlertWindowsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAlertWindowsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SendAlertMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SaveCompanyNameWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetScannedItemListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCycleCountScannedItemListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetCycleCountScannedItemListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetTransferScannedItemListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void TransferInventoryItemGetRequestMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void TransferInventoryItemSearchResultMobilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void TransferInventoryItemUpdateRequestMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void TransferInventoryItemUpdateResultMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void TransferInventoryItemGetRequestWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void TransferInventoryItemSearchResultWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void TransferInventoryItemUpdateRequestWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void TransferInventoryItemUpdateResultWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetPriceCheckerSettingsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetPriceCheckerSettingsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void GetPriceCheckerBinEnableCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemGetRequestPriceCheckerMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemSearchResultPriceCheckerMobilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemSearchResultCycleCountMobilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemGetRequestCycleCountMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemGetRequestPriceCheckerWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemGetRequestCycleCountWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemSearchResultPriceCheckerWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateRequestPriceCheckerMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateRequestCycleCountMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateResultPriceCheckerMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateResultCycleCountMobileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateRequestPriceCheckerWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateRequestCycleCountWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateResultPriceCheckerWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemUpdateResultCycleCountWindowsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ItemsCycleCountCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
