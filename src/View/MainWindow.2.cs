using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

namespace Counting_Inventory_Moblie_Connector.View
{
    public partial class MainWindow : Window, IComponentConnector
    {
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                ((MainWindow)(target)).Loaded += new System.Windows.RoutedEventHandler(this.OnLoad);
                ((MainWindow)(target)).Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing);
                return;
                case 2:
                this.myN = ((Hardcodet.Wpf.TaskbarNotification.TaskbarIcon)(target));
                this.myN.TrayLeftMouseUp += new System.Windows.RoutedEventHandler(this.myN_TrayLeftMouseUp);
                return;
                case 3:
                this.menuDataConnection = ((System.Windows.Controls.MenuItem)(target));
                this.menuDataConnection.Click += new System.Windows.RoutedEventHandler(this.menuDataConnection_Click);
                return;
                case 4:
                this.menuStockReport = ((System.Windows.Controls.MenuItem)(target));
                this.menuStockReport.Click += new System.Windows.RoutedEventHandler(this.menuStockReport_Click);
                return;
                case 5:
                this.menucloseQB = ((System.Windows.Controls.MenuItem)(target));
                this.menucloseQB.Click += new System.Windows.RoutedEventHandler(this.menucloseQB_Click);
                return;
                case 6:
                this.menuLogout = ((System.Windows.Controls.MenuItem)(target));
                this.menuLogout.Click += new System.Windows.RoutedEventHandler(this.menuLogout_Click);
                return;
                case 7:
                this.menuQuit = ((System.Windows.Controls.MenuItem)(target));
                this.menuQuit.Click += new System.Windows.RoutedEventHandler(this.menuQuit_Click);
                return;
                case 8:
                this.menuVersion = ((System.Windows.Controls.MenuItem)(target));
                this.menuVersion.Click += new System.Windows.RoutedEventHandler(this.menuVersion_Click);
                return;
                case 9:
                this.myN1 = ((Hardcodet.Wpf.TaskbarNotification.TaskbarIcon)(target));
                this.myN1.TrayLeftMouseUp += new System.Windows.RoutedEventHandler(this.myN_TrayLeftMouseUp);
                return;
                case 10:
                this.menuQuit1 = ((System.Windows.Controls.MenuItem)(target));
                this.menuQuit1.Click += new System.Windows.RoutedEventHandler(this.menuQuit_Click);
                return;
                case 11:
                this.menuVersion1 = ((System.Windows.Controls.MenuItem)(target));
                return;
                case 12:
                this.select_Item_Sync = ((System.Windows.Controls.Canvas)(target));
                return;
                case 13:
                this.txtSelectItemSync = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 14:
                this.btndataconnection = ((System.Windows.Controls.RadioButton)(target));
                this.btndataconnection.Click += new System.Windows.RoutedEventHandler(this.btndataconnection_Click);
                return;
                case 15:
                this.connectCompany_tool = ((System.Windows.Controls.Canvas)(target));
                return;
                case 16:
                this.txtSelectCompanyTool = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 17:
                this.btnconfigSetup = ((System.Windows.Controls.RadioButton)(target));
                this.btnconfigSetup.Click += new System.Windows.RoutedEventHandler(this.btnconfigSetup_Click);
                return;
                case 18:
                this.btnStockReport = ((System.Windows.Controls.RadioButton)(target));
                this.btnStockReport.Click += new System.Windows.RoutedEventHandler(this.btnStockReport_Click);
                return;
                case 19:
                this.btnbuildAssemReport = ((System.Windows.Controls.RadioButton)(target));
                this.btnbuildAssemReport.Click += new System.Windows.RoutedEventHandler(this.btnbuildAssemReport_Click);
                return;
                case 20:
                this.btnScanReport = ((System.Windows.Controls.RadioButton)(target));
                this.btnScanReport.Click += new System.Windows.RoutedEventHandler(this.btnScanReport_Click);
                return;
                case 21:
                this.btnPriceChecker = ((System.Windows.Controls.RadioButton)(target));
                this.btnPriceChecker.Click += new System.Windows.RoutedEventHandler(this.btnPriceChecker_Click);
                return;
                case 22:
                this.PCprogressBar = ((System.Windows.Controls.ProgressBar)(target));
                return;
                case 23:
                this.btnSettingsForMobile = ((System.Windows.Controls.RadioButton)(target));
                this.btnSettingsForMobile.Click += new System.Windows.RoutedEventHandler(this.btnSettingsforMobile_Click);
                this.btnSettingsForMobile.Checked += new System.Windows.RoutedEventHandler(this.btnSettingsForMobile_Checked);
                return;
                case 24:
                this.SettingsprogressBar2 = ((System.Windows.Controls.ProgressBar)(target));
                return;
                case 25:
                this.btnSettings = ((System.Windows.Controls.RadioButton)(target));
                this.btnSettings.Click += new System.Windows.RoutedEventHandler(this.btnSettings_Click);
                return;
                case 26:
                this.SettingsprogressBar1 = ((System.Windows.Controls.ProgressBar)(target));
                return;
                case 27:
                this.btnAbout = ((System.Windows.Controls.RadioButton)(target));
                this.btnAbout.Click += new System.Windows.RoutedEventHandler(this.btnAbout_Click);
                return;
                case 28:
                this.btnLogout = ((System.Windows.Controls.RadioButton)(target));
                this.btnLogout.Click += new System.Windows.RoutedEventHandler(this.btnLogout_Click);
                return;
                case 29:
                this.btnQuit = ((System.Windows.Controls.RadioButton)(target));
                this.btnQuit.Click += new System.Windows.RoutedEventHandler(this.btnQuit_Click);
                return;
                case 30:
                this.btnCloseQB = ((System.Windows.Controls.RadioButton)(target));
                this.btnCloseQB.Click += new System.Windows.RoutedEventHandler(this.btnCloseQB_Click);
                return;
                case 31:
                this.btnminimize = ((System.Windows.Controls.Button)(target));
                this.btnminimize.Click += new System.Windows.RoutedEventHandler(this.btnminimize_Click);
                return;
                case 32:
                this.SPDataConnection = ((System.Windows.Controls.StackPanel)(target));
                return;
                case 33:
                this.lblCompanyName = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 34:
                this.txtCompanyName = ((System.Windows.Controls.TextBox)(target));
                return;
                case 35:
                this.lblAccountName = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 36:
                this.txtAccountName = ((System.Windows.Controls.TextBox)(target));
                return;
                case 37:
                this.lblitemcout = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 38:
                this.Inventory = ((System.Windows.Controls.CheckBox)(target));
                this.Inventory.Checked += new System.Windows.RoutedEventHandler(this.Inventory_Checked);
                this.Inventory.Unchecked += new System.Windows.RoutedEventHandler(this.Inventory_Unchecked);
                return;
                case 39:
                this.NonInventory = ((System.Windows.Controls.CheckBox)(target));
                this.NonInventory.Checked += new System.Windows.RoutedEventHandler(this.NonInventory_Checked);
                this.NonInventory.Unchecked += new System.Windows.RoutedEventHandler(this.NonInventory_Unchecked);
                return;
                case 40:
                this.InventoryAssembly = ((System.Windows.Controls.CheckBox)(target));
                this.InventoryAssembly.Checked += new System.Windows.RoutedEventHandler(this.InventoryAssembly_Checked);
                this.InventoryAssembly.Unchecked += new System.Windows.RoutedEventHandler(this.InventoryAssembly_Unchecked);
                return;
                case 41:
                this.Service = ((System.Windows.Controls.CheckBox)(target));
                this.Service.Checked += new System.Windows.RoutedEventHandler(this.Service_Checked);
                this.Service.Unchecked += new System.Windows.RoutedEventHandler(this.Service_Unchecked);
                return;
                case 42:
                this.SyncCompanyItem_tool = ((System.Windows.Controls.Canvas)(target));
                return;
                case 43:
                this.txtSyncCompanyItems = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 44:
                this.btnsycItemAct = ((System.Windows.Controls.Button)(target));
                this.btnsycItemAct.Click += new System.Windows.RoutedEventHandler(this.btnsycItemAct_Click);
                return;
                case 45:
                this.itemsyncprogressBar = ((System.Windows.Controls.ProgressBar)(target));
                return;
                case 46:
                this.AutoSyncInvoice = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 47:
                this.AutoSyncDate = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 48:
                this.btnItemInvSync1 = ((System.Windows.Controls.Button)(target));
                this.btnItemInvSync1.Click += new System.Windows.RoutedEventHandler(this.btnItemInvSync_Click);
                return;
                case 49:
                this.btnClear = ((System.Windows.Controls.Button)(target));
                this.btnClear.Click += new System.Windows.RoutedEventHandler(this.btnClear_Click);
                return;
                case 50:
                this.MultiSiteGrid = ((System.Windows.Controls.Grid)(target));
                return;
                case 51:
                this.txtMultiSite = ((System.Windows.Controls.TextBox)(target));
                return;
                case 52:
                this.btnUpdateSite = ((System.Windows.Controls.Button)(target));
                this.btnUpdateSite.Click += new System.Windows.RoutedEventHandler(this.btnUpdateSite_Click);
                return;
                case 53:
                this.MultisiteProgress = ((System.Windows.Controls.ProgressBar)(target));
                return;
                case 54:
                this.SPconfigurationSetup = ((System.Windows.Controls.StackPanel)(target));
                return;
                case 55:
                this.item_sync_tool = ((System.Windows.Controls.Canvas)(target));
                return;
                case 56:
                this.txtItemSyncTooltip = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 57:
                this.btnconnect = ((System.Windows.Controls.Button)(target));
                this.btnconnect.Click += new System.Windows.RoutedEventHandler(this.btnconnect_Click);
                return;
                case 58:
                this.AdvancedInventory = ((System.Windows.Controls.CheckBox)(target));
                return;
                case 59:
                this.Barcodesenabled = ((System.Windows.Controls.CheckBox)(target));
                return;
                case 60:
                this.Multiplesitesenabled = ((System.Windows.Controls.CheckBox)(target));
                return;
                case 61:
                this.BinEnabled = ((System.Windows.Controls.CheckBox)(target));
                return;
                case 62:
                this.LotsEnabled = ((System.Windows.Controls.CheckBox)(target));
                return;
                case 63:
                this.ExpirationDatesenabled = ((System.Windows.Controls.CheckBox)(target));
                return;
                case 64:
                this.select_account_tool = ((System.Windows.Controls.Canvas)(target));
                return;
                case 65:
                this.txtSelectAccountTooltip = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 66:
                this.btnAccountSync = ((System.Windows.Controls.Button)(target));
                this.btnAccountSync.Click += new System.Windows.RoutedEventHandler(this.AccountSync_Click);
                return;
                case 67:
                this.cboboxaccount = ((System.Windows.Controls.ComboBox)(target));
                this.cboboxaccount.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cboboxaccount_SelectionChanged);
                return;
                case 68:
                this.lblmanagesync = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 69:
                this.lblInvoiceSync = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 70:
                this.txtInvDate = ((System.Windows.Controls.TextBox)(target));
                this.txtInvDate.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.txtInvDate_TextChanged);
                return;
                case 71:
                this.lblsynctime = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 72:
                this.timePicker = ((MaterialDesignThemes.Wpf.TimePicker)(target));
                return;
                case 73:
                this.btnSave1 = ((System.Windows.Controls.Button)(target));
                this.btnSave1.Click += new System.Windows.RoutedEventHandler(this.btnSave1_Click);
                return;
                case 74:
                this.btnInvoiceSync = ((System.Windows.Controls.Button)(target));
                this.btnInvoiceSync.Click += new System.Windows.RoutedEventHandler(this.btnStartSync_Clicked);
                return;
                case 75:
                this.SPStockReport = ((System.Windows.Controls.StackPanel)(target));
                return;
                case 76:
                this.btnstockReport = ((System.Windows.Controls.Button)(target));
                this.btnstockReport.Click += new System.Windows.RoutedEventHandler(this.btnstockReport_Click_1);
                return;
                case 77:
                this.progressBar1 = ((System.Windows.Controls.ProgressBar)(target));
                return;
                case 78:
                this.lblstatus = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 79:
                this.SPBuildAssemblyReport = ((System.Windows.Controls.StackPanel)(target));
                return;
                case 80:
                this.datefrom = ((System.Windows.Controls.DatePicker)(target));
                return;
                case 81:
                this.dateto = ((System.Windows.Controls.DatePicker)(target));
                return;
                case 82:
                this.BAprogressBar = ((System.Windows.Controls.ProgressBar)(target));
                return;
                case 83:
                this.btnGenerateBAReport = ((System.Windows.Controls.Button)(target));
                this.btnGenerateBAReport.Click += new System.Windows.RoutedEventHandler(this.btnGenerateBAReport_Click);
                return;
                case 84:
                this.SPScanReport = ((System.Windows.Controls.StackPanel)(target));
                return;
                case 85:
                this.dpfrom = ((System.Windows.Controls.DatePicker)(target));
                return;
                case 86:
                this.dpTO = ((System.Windows.Controls.DatePicker)(target));
                return;
                case 87:
                this.btnGeneratescanReport = ((System.Windows.Controls.Button)(target));
                this.btnGeneratescanReport.Click += new System.Windows.RoutedEventHandler(this.btnGeneratescanReport_Click);
                return;
                case 88:
                this.progressBar2 = ((System.Windows.Controls.ProgressBar)(target));
                return;
                case 89:
                this.btnGenerateTransferscanReport = ((System.Windows.Controls.Button)(target));
                this.btnGenerateTransferscanReport.Click += new System.Windows.RoutedEventHandler(this.btnGenerateTransferscanReport_Click);
                return;
                case 90:
                this.progressTBar = ((System.Windows.Controls.ProgressBar)(target));
                return;
                case 91:
                this.btnGenerateCycleCountReport = ((System.Windows.Controls.Button)(target));
                this.btnGenerateCycleCountReport.Click += new System.Windows.RoutedEventHandler(this.btnGenerateCycleCountReport_Click);
                return;
                case 92:
                this.progressCyclecountBar = ((System.Windows.Controls.ProgressBar)(target));
                return;
                case 93:
                this.SPPriceChecker = ((System.Windows.Controls.StackPanel)(target));
                return;
                case 94:
                this.txtDesignerPM = ((System.Windows.Controls.TextBox)(target));
                return;
                case 95:
                this.txtWholesalePM = ((System.Windows.Controls.TextBox)(target));
                return;
                case 96:
                this.txtSalePM = ((System.Windows.Controls.TextBox)(target));
                return;
                case 97:
                this.PcCheckBox = ((System.Windows.Controls.CheckBox)(target));
                return;
                case 98:
                this.btnSavePriceChecker = ((System.Windows.Controls.Button)(target));
                this.btnSavePriceChecker.Click += new System.Windows.RoutedEventHandler(this.btnSavePriceChecker_Click);
                return;
                case 99:
                this.progressBar3 = ((System.Windows.Controls.ProgressBar)(target));
                return;
                case 100:
                this.SPSettings = ((System.Windows.Controls.StackPanel)(target));
                return;
                case 101:
                this.btnReset = ((System.Windows.Controls.Button)(target));
                this.btnReset.Click += new System.Windows.RoutedEventHandler(this.btnCyclecountReset_Click_1);
                return;
                case 102:
                this.resetprogressBar1 = ((System.Windows.Controls.ProgressBar)(target));
                return;
                case 103:
                this.lblEnableCF = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 104:
                this.Custom = ((System.Windows.Controls.Grid)(target));
                return;
                case 105:
                this.CfCheckBox1 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox1.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox1_Checked);
                this.CfCheckBox1.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox1_UnChecked);
                return;
                case 106:
                this.txtselection1 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 107:
                this.CfCheckBox2 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox2.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox2_Checked);
                this.CfCheckBox2.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox2_UnChecked);
                return;
                case 108:
                this.txtselection2 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 109:
                this.CfCheckBox3 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox3.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox3_Checked);
                this.CfCheckBox3.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox3_UnChecked);
                return;
                case 110:
                this.txtselection3 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 111:
                this.CfCheckBox4 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox4.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox4_Checked);
                this.CfCheckBox4.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox4_UnChecked);
                return;
                case 112:
                this.txtselection4 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 113:
                this.CfCheckBox5 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox5.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox5_Checked);
                this.CfCheckBox5.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox5_UnChecked);
                return;
                case 114:
                this.txtselection5 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 115:
                this.CfCheckBox6 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox6.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox6_Checked);
                this.CfCheckBox6.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox6_UnChecked);
                return;
                case 116:
                this.txtselection6 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 117:
                this.CfCheckBox7 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox7.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox7_Checked);
                this.CfCheckBox7.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox7_UnChecked);
                return;
                case 118:
                this.txtselection7 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 119:
                this.CfCheckBox8 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox8.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox8_Checked);
                this.CfCheckBox8.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox8_UnChecked);
                return;
                case 120:
                this.txtselection8 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 121:
                this.CfCheckBox9 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox9.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox9_Checked);
                this.CfCheckBox9.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox9_UnChecked);
                return;
                case 122:
                this.txtselection9 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 123:
                this.CfCheckBox10 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox10.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox10_Checked);
                this.CfCheckBox10.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox10_UnChecked);
                return;
                case 124:
                this.txtselection10 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 125:
                this.CfCheckBox11 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox11.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox11_Checked);
                this.CfCheckBox11.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox11_UnChecked);
                return;
                case 126:
                this.txtselection11 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 127:
                this.CfCheckBox12 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox12.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox12_Checked);
                this.CfCheckBox12.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox12_UnChecked);
                return;
                case 128:
                this.txtselection12 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 129:
                this.CfCheckBox13 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox13.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox13_Checked);
                this.CfCheckBox13.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox13_UnChecked);
                return;
                case 130:
                this.txtselection13 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 131:
                this.CfCheckBox14 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox14.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox14_Checked);
                this.CfCheckBox14.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox14_UnChecked);
                return;
                case 132:
                this.txtselection14 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 133:
                this.CfCheckBox15 = ((System.Windows.Controls.CheckBox)(target));
                this.CfCheckBox15.Checked += new System.Windows.RoutedEventHandler(this.CfCheckBox15_Checked);
                this.CfCheckBox15.Unchecked += new System.Windows.RoutedEventHandler(this.CfCheckBox15_UnChecked);
                return;
                case 134:
                this.txtselection15 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 135:
                this.txtMinMax = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 136:
                this.MinMaxcheck = ((System.Windows.Controls.CheckBox)(target));
                this.MinMaxcheck.Checked += new System.Windows.RoutedEventHandler(this.MinMaxcheck_Checked);
                this.MinMaxcheck.Unchecked += new System.Windows.RoutedEventHandler(this.MinMaxcheck_UnChecked);
                return;
                case 137:
                this.txtImage = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 138:
                this.ImageCheck = ((System.Windows.Controls.CheckBox)(target));
                this.ImageCheck.Checked += new System.Windows.RoutedEventHandler(this.ImageCheck_Checked);
                this.ImageCheck.Unchecked += new System.Windows.RoutedEventHandler(this.ImageCheck_UnChecked);
                return;
                case 139:
                this.txtnewfileselection1 = ((System.Windows.Controls.TextBox)(target));
                return;
                case 140:
                this.btnfileselect1 = ((System.Windows.Controls.Button)(target));
                this.btnfileselect1.Click += new System.Windows.RoutedEventHandler(this.btnfileselect_Click1);
                return;
                case 141:
                this.btnCustomField = ((System.Windows.Controls.Button)(target));
                this.btnCustomField.Click += new System.Windows.RoutedEventHandler(this.SaveCustomField_Click);
                return;
                case 142:
                this.SPSettingsForMobile = ((System.Windows.Controls.StackPanel)(target));
                return;
                case 143:
                this.lblGeneralsettins = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 144:
                this.lblEnableCF01 = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 145:
                this.mblMenuList = ((System.Windows.Controls.Grid)(target));
                return;
                case 146:
                this.ChkInventory = ((System.Windows.Controls.CheckBox)(target));
                this.ChkInventory.Checked += new System.Windows.RoutedEventHandler(this.ChkInventory_Checked);
                this.ChkInventory.Unchecked += new System.Windows.RoutedEventHandler(this.ChkInventory_UnChecked);
                return;
                case 147:
                this.ChkAdvInventory = ((System.Windows.Controls.CheckBox)(target));
                this.ChkAdvInventory.Checked += new System.Windows.RoutedEventHandler(this.ChkAdvInventory_Checked);
                this.ChkAdvInventory.Unchecked += new System.Windows.RoutedEventHandler(this.ChkAdvInventory_UnChecked);
                return;
                case 148:
                this.ChkTransInventory = ((System.Windows.Controls.CheckBox)(target));
                this.ChkTransInventory.Checked += new System.Windows.RoutedEventHandler(this.ChkTransInventory_Checked);
                this.ChkTransInventory.Unchecked += new System.Windows.RoutedEventHandler(this.ChkTransInventory_UnChecked);
                return;
                case 149:
                this.ChkPriceChecker = ((System.Windows.Controls.CheckBox)(target));
                this.ChkPriceChecker.Checked += new System.Windows.RoutedEventHandler(this.ChkPriceChecker_Checked);
                this.ChkPriceChecker.Unchecked += new System.Windows.RoutedEventHandler(this.ChkPriceChecker_UnChecked);
                return;
                case 150:
                this.ChkCycleCount = ((System.Windows.Controls.CheckBox)(target));
                this.ChkCycleCount.Checked += new System.Windows.RoutedEventHandler(this.ChkCycleCount_Checked);
                this.ChkCycleCount.Unchecked += new System.Windows.RoutedEventHandler(this.ChkCycleCount_UnChecked);
                return;
                case 151:
                this.ChkSalesOrder = ((System.Windows.Controls.CheckBox)(target));
                this.ChkSalesOrder.Checked += new System.Windows.RoutedEventHandler(this.ChkSalesOrder_Checked);
                this.ChkSalesOrder.Unchecked += new System.Windows.RoutedEventHandler(this.ChkSalesOrder_UnChecked);
                return;
                case 152:
                this.ChkShippingSalesOrder = ((System.Windows.Controls.CheckBox)(target));
                this.ChkShippingSalesOrder.Checked += new System.Windows.RoutedEventHandler(this.ChkShippingSalesOrder_Checked);
                this.ChkShippingSalesOrder.Unchecked += new System.Windows.RoutedEventHandler(this.ChkShippingSalesOrder_UnChecked);
                return;
                case 153:
                this.ChkPickVerify = ((System.Windows.Controls.CheckBox)(target));
                this.ChkPickVerify.Checked += new System.Windows.RoutedEventHandler(this.ChkPickVerify_Checked);
                this.ChkPickVerify.Unchecked += new System.Windows.RoutedEventHandler(this.ChkPickVerify_UnChecked);
                return;
                case 154:
                this.lblMblSearch = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 155:
                this.mblSearch = ((System.Windows.Controls.Grid)(target));
                return;
                case 156:
                this.AdvancedCheck = ((System.Windows.Controls.CheckBox)(target));
                this.AdvancedCheck.Checked += new System.Windows.RoutedEventHandler(this.AdvancedCheck_Checked);
                this.AdvancedCheck.Unchecked += new System.Windows.RoutedEventHandler(this.AdvancedCheck_UnChecked);
                return;
                case 157:
                this.BarcodeCheck = ((System.Windows.Controls.CheckBox)(target));
                this.BarcodeCheck.Checked += new System.Windows.RoutedEventHandler(this.BarcodeCheck_Checked);
                this.BarcodeCheck.Unchecked += new System.Windows.RoutedEventHandler(this.BarcodeCheck_UnChecked);
                return;
                case 158:
                this.lblPickVery = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 159:
                this.lblPickverifyColumn = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 160:
                this.drpPickverifyColumn = ((System.Windows.Controls.ComboBox)(target));
                return;
                case 161:
                this.lblAdvanced = ((System.Windows.Controls.TextBlock)(target));
                return;
                case 162:
                this.EditAdvancedInventory = ((System.Windows.Controls.CheckBox)(target));
                this.EditAdvancedInventory.Checked += new System.Windows.RoutedEventHandler(this.EditAdvancedInventory_Checked);
                this.EditAdvancedInventory.Unchecked += new System.Windows.RoutedEventHandler(this.EditAdvancedInventory_UnChecked);
                return;
                case 163:
                this.btnSave2 = ((System.Windows.Controls.Button)(target));
                this.btnSave2.Click += new System.Windows.RoutedEventHandler(this.btnSave_Clicked);
                return;
                case 164:
                this.SPAboutPage = ((System.Windows.Controls.StackPanel)(target));
                return;
                case 165:
                this.pagefooter = ((System.Windows.Controls.StackPanel)(target));
                return;
                case 166:
                this.lblfooter = ((System.Windows.Controls.TextBlock)(target));
                return;
            }
                this._contentLoaded = true;
        }
        private void SetLastSyncDate()
        {
            AutoSyncDate.Text = "Last Sync Date: " + DateTime.Now.ToString("MM-dd-yyyy hh:mm");

        }
        private void LoadItemImages()
        {
            if (!String.IsNullOrWhiteSpace(txtnewfileselection1.Text))
            {
                string filenameWithoutExt = Path.GetFileNameWithoutExtension(txtnewfileselection1.Text);
                string strPathstring = Path.GetDirectoryName(txtnewfileselection1.Text);
                string ItemFolderName = filenameWithoutExt + " - Images";
                string ItemDirectory = strPathstring + "\\" + ItemFolderName;
                if (Directory.Exists(ItemDirectory))
                {
                    int itemFilecount = Directory.GetFiles(ItemDirectory, "*.*", SearchOption.AllDirectories).Length;
                    string ItemManifestFile = ItemDirectory + @"\Manifest_for_Items.csv";
                    if (File.Exists(ItemManifestFile))
                    {
                        string ItemLastModified = File.GetLastWriteTime(ItemManifestFile).ToString();
                        if (ItemLastModified != Class.Global.ItemImageLastModifiedDate || Class.Global.imageCount != itemFilecount)
                        {
                            try
                            {
                                Class.Global.imageCount = itemFilecount;
                                Class.Global.ItemImageLastModifiedDate = ItemLastModified;
                                CategoryArray = new ArrayList();
                                foreach (var lineArr in File.ReadAllLines(Environment.ExpandEnvironmentVariables(ItemManifestFile)).ToList())
                                {
                                    Class.ClsItemImage newCategory = new Class.ClsItemImage();
                                    string[] ItemArray = lineArr.Split(',');
                                    newCategory.ItemName = ItemArray[3];
                                    string strItemData = "";
                                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ItemArray[2])))
                                    {
                                        var fileItemPath = ItemDirectory + @"\" + ItemArray[2];
                                        if (File.Exists(fileItemPath))
                                        {
                                            strItemData = Convert.ToBase64String(File.ReadAllBytes(fileItemPath));
                                            newCategory.ItemImageString = strItemData;
                                            CategoryArray.Add(newCategory);
                                        }
                                    }
                                }//end for each
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                        }
                    }
                }
            }
        } 
        /// <summary>
        /// reset the Values for data sync
        /// </summary>
        private void ResetSyncValues()
        {
            AutoSyncInvoice.Text = "Invoice Count : 0";
            AutoSyncDate.Text = "Last Sync Date:  --:--";

        }

        public class buildAssembly
        {
            public string ItemType { get; set; }
            public string ItemName { get; set; }
            public string ItemDesc { get; set; }
            public DateTime TxnDate { get; set; }
            public string RefNum { get; set; }
            public string ItemQty { get; set; }
            public string Qtyonhand { get; set; }
            public string ItemBin { get; set; }
            public string Amount { get; set; }
            public string Memo { get; set; }
            public string ManufacturerPartNo { get; set; }
            public string IncomeAccount { get; set; }
        }
    }
}
