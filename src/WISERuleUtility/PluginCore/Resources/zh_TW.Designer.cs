namespace WISERuleUtility.PluginCore.Resources {
    using System.Reflection;
    using System.Resources;
    using System.Globalization;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode()]
    internal class zh_TW {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal zh_TW() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("WISERuleUtility.PluginCore.Resources.zh_TW", typeof(zh_TW).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AboutWISE {
            get {
                return ResourceManager.GetString("AboutWISE", resourceCulture);
            }
        }

        internal static string Alias {
            get {
                return ResourceManager.GetString("Alias", resourceCulture);
            }
        }

        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        internal static string CommunicationInterfaceSetting {
            get {
                return ResourceManager.GetString("CommunicationInterfaceSetting", resourceCulture);
            }
        }

        internal static string ConfigModuleFailed {
            get {
                return ResourceManager.GetString("ConfigModuleFailed", resourceCulture);
            }
        }

        internal static string ConfigModuleOK {
            get {
                return ResourceManager.GetString("ConfigModuleOK", resourceCulture);
            }
        }

        internal static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }

        internal static string ConfigureDevice {
            get {
                return ResourceManager.GetString("ConfigureDevice", resourceCulture);
            }
        }

        internal static string ContactAdmin {
            get {
                return ResourceManager.GetString("ContactAdmin", resourceCulture);
            }
        }

        internal static string DelRules {
            get {
                return ResourceManager.GetString("DelRules", resourceCulture);
            }
        }

        internal static string DelRuleWait {
            get {
                return ResourceManager.GetString("DelRuleWait", resourceCulture);
            }
        }

        internal static string DeviceName {
            get {
                return ResourceManager.GetString("DeviceName", resourceCulture);
            }
        }

        internal static string DeviceNotFound {
            get {
                return ResourceManager.GetString("DeviceNotFound", resourceCulture);
            }
        }

        internal static string DhcpState {
            get {
                return ResourceManager.GetString("DhcpState", resourceCulture);
            }
        }

        internal static string ErrorDialog {
            get {
                return ResourceManager.GetString("ErrorDialog", resourceCulture);
            }
        }

        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }

        internal static string ExportComplete {
            get {
                return ResourceManager.GetString("ExportComplete", resourceCulture);
            }
        }

        internal static string ExportCompleteNote {
            get {
                return ResourceManager.GetString("ExportCompleteNote", resourceCulture);
            }
        }

        internal static string ExportRule {
            get {
                return ResourceManager.GetString("ExportRule", resourceCulture);
            }
        }

        internal static string FailExport {
            get {
                return ResourceManager.GetString("FailExport", resourceCulture);
            }
        }

        internal static string FailImport {
            get {
                return ResourceManager.GetString("FailImport", resourceCulture);
            }
        }

        internal static string File7188NotExist {
            get {
                return ResourceManager.GetString("File7188NotExist", resourceCulture);
            }
        }

        internal static string Gateway {
            get {
                return ResourceManager.GetString("Gateway", resourceCulture);
            }
        }

        internal static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }

        internal static string ImportRule {
            get {
                return ResourceManager.GetString("ImportRule", resourceCulture);
            }
        }

        internal static string InfoDialog {
            get {
                return ResourceManager.GetString("InfoDialog", resourceCulture);
            }
        }

        internal static string InstallationStatus {
            get {
                return ResourceManager.GetString("InstallationStatus", resourceCulture);
            }
        }

        internal static string InstallingFile {
            get {
                return ResourceManager.GetString("InstallingFile", resourceCulture);
            }
        }

        internal static string IPAddress {
            get {
                return ResourceManager.GetString("IPAddress", resourceCulture);
            }
        }

        internal static string MacAddress {
            get {
                return ResourceManager.GetString("MacAddress", resourceCulture);
            }
        }

        internal static string MsgConnectFail {
            get {
                return ResourceManager.GetString("MsgConnectFail", resourceCulture);
            }
        }

        internal static string MsgDefaultANote {
            get {
                return ResourceManager.GetString("MsgDefaultANote", resourceCulture);
            }
        }

        internal static string MsgDefaultQNote {
            get {
                return ResourceManager.GetString("MsgDefaultQNote", resourceCulture);
            }
        }

        internal static string MsgDelectRuleCompleted {
            get {
                return ResourceManager.GetString("MsgDelectRuleCompleted", resourceCulture);
            }
        }

        internal static string MsgDelectRuleFail {
            get {
                return ResourceManager.GetString("MsgDelectRuleFail", resourceCulture);
            }
        }

        internal static string MsgDelRules {
            get {
                return ResourceManager.GetString("MsgDelRules", resourceCulture);
            }
        }

        internal static string MsgEnterExportIP {
            get {
                return ResourceManager.GetString("MsgEnterExportIP", resourceCulture);
            }
        }

        internal static string MsgEnterImportIP {
            get {
                return ResourceManager.GetString("MsgEnterImportIP", resourceCulture);
            }
        }

        internal static string MsgReDefault {
            get {
                return ResourceManager.GetString("MsgReDefault", resourceCulture);
            }
        }

        internal static string MsgReDefaultCompleted {
            get {
                return ResourceManager.GetString("MsgReDefaultCompleted", resourceCulture);
            }
        }

        internal static string MsgReDefaultFail {
            get {
                return ResourceManager.GetString("MsgReDefaultFail", resourceCulture);
            }
        }

        internal static string MsgReDefaultNote {
            get {
                return ResourceManager.GetString("MsgReDefaultNote", resourceCulture);
            }
        }

        internal static string MsgRepassword {
            get {
                return ResourceManager.GetString("MsgRepassword", resourceCulture);
            }
        }

        internal static string MsgResetPasswordCompleted {
            get {
                return ResourceManager.GetString("MsgResetPasswordCompleted", resourceCulture);
            }
        }

        internal static string MsgResetPasswordFail {
            get {
                return ResourceManager.GetString("MsgResetPasswordFail", resourceCulture);
            }
        }

        internal static string MsgRuleExportingPleaseWait {
            get {
                return ResourceManager.GetString("MsgRuleExportingPleaseWait", resourceCulture);
            }
        }

        internal static string MsgSelectExportDirectory {
            get {
                return ResourceManager.GetString("MsgSelectExportDirectory", resourceCulture);
            }
        }

        internal static string MsgSelectImportDirectory {
            get {
                return ResourceManager.GetString("MsgSelectImportDirectory", resourceCulture);
            }
        }

        internal static string NameIsEmpty {
            get {
                return ResourceManager.GetString("NameIsEmpty", resourceCulture);
            }
        }

        internal static string NineChars {
            get {
                return ResourceManager.GetString("NineChars", resourceCulture);
            }
        }

        internal static string NotEnoughSpace {
            get {
                return ResourceManager.GetString("NotEnoughSpace", resourceCulture);
            }
        }

        internal static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }

        internal static string RebootModule {
            get {
                return ResourceManager.GetString("RebootModule", resourceCulture);
            }
        }

        internal static string Redefault {
            get {
                return ResourceManager.GetString("Redefault", resourceCulture);
            }
        }

        internal static string ReDefualtWait {
            get {
                return ResourceManager.GetString("ReDefualtWait", resourceCulture);
            }
        }

        internal static string RePassword {
            get {
                return ResourceManager.GetString("RePassword", resourceCulture);
            }
        }

        internal static string ReservedIpAddresses {
            get {
                return ResourceManager.GetString("ReservedIpAddresses", resourceCulture);
            }
        }

        internal static string ResetPasswordWait {
            get {
                return ResourceManager.GetString("ResetPasswordWait", resourceCulture);
            }
        }

        internal static string RestoreWISE {
            get {
                return ResourceManager.GetString("RestoreWISE", resourceCulture);
            }
        }

        internal static string RuleNotExistIn {
            get {
                return ResourceManager.GetString("RuleNotExistIn", resourceCulture);
            }
        }

        internal static string SaveRuleTo {
            get {
                return ResourceManager.GetString("SaveRuleTo", resourceCulture);
            }
        }

        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }

        internal static string SearchAvailableDevice {
            get {
                return ResourceManager.GetString("SearchAvailableDevice", resourceCulture);
            }
        }

        internal static string SearchInitialFailed {
            get {
                return ResourceManager.GetString("SearchInitialFailed", resourceCulture);
            }
        }

        internal static string SearchModulesFailed {
            get {
                return ResourceManager.GetString("SearchModulesFailed", resourceCulture);
            }
        }

        internal static string SelectAnOperation {
            get {
                return ResourceManager.GetString("SelectAnOperation", resourceCulture);
            }
        }

        internal static string SelectDirectory {
            get {
                return ResourceManager.GetString("SelectDirectory", resourceCulture);
            }
        }

        internal static string SelectModuleType {
            get {
                return ResourceManager.GetString("SelectModuleType", resourceCulture);
            }
        }

        internal static string SelectServer {
            get {
                return ResourceManager.GetString("SelectServer", resourceCulture);
            }
        }

        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }

        internal static string SubnetMask {
            get {
                return ResourceManager.GetString("SubnetMask", resourceCulture);
            }
        }

        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}
