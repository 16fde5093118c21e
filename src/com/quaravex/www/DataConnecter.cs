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
    }
}
