// Stand-in for Interop.QBFC13, the object-based request library of the accounting program's SDK,
// which is installed with that program and which no registry serves. It holds only the types and
// members the connector names. No job sends requests through it: the session calls succeed, the
// request builders keep nothing, and DoRequests throws because the accounting program is not
// available here.
using System.Runtime.InteropServices;

namespace Interop.QBFC13
{
    public enum ENConnectionType { ctLocalQBD }

    public enum ENOpenMode { omDontCare }

    public enum ENRqOnError { roeContinue }

    public class QBSessionManager
    {
        public void OpenConnection(string appID, string appName) { }

        /// <summary>
        /// Application ID, name and connection type are ignored here, whereas the real call
        /// connects to a running accounting program in the way the connection type names.
        /// </summary>
        public void OpenConnection2(string appID, string appName, ENConnectionType connType) { }

        public void BeginSession(string qbFile, ENOpenMode openMode) { }

        public void EndSession() { }

        public void CloseConnection() { }

        /// <summary>
        /// Country and version are ignored here, and every call returns the same kind of empty
        /// builder, whereas the real library builds a message set for that edition and qbXML
        /// version.
        /// </summary>
        public IMsgSetRequest CreateMsgSetRequest(string country, short majorVersion, short minorVersion)
        {
            return new Request();
        }

        public IMsgSetResponse DoRequests(IMsgSetRequest request)
        {
            throw new COMException("The accounting program is not available, so the request cannot be processed.");
        }
    }

    // Building a request

    public interface IMsgSetRequest
    {
        IMsgSetRequestAttributes Attributes { get; }
        IPreferencesQuery AppendPreferencesQueryRq();
        IItemSitesQuery AppendItemSitesQueryRq();
        IItemQuery AppendItemQueryRq();
    }

    public interface IMsgSetRequestAttributes { ENRqOnError OnError { get; set; } }

    public interface IPreferencesQuery { }

    public interface IItemSitesQuery { IORItemSitesQuery ORItemSitesQuery { get; } }

    public interface IORItemSitesQuery { IItemSitesFilter ItemSitesFilter { get; } }

    public interface IItemSitesFilter { IORItemSitesFilter ORItemSitesFilter { get; } }

    public interface IORItemSitesFilter { IItemSiteFilter ItemSiteFilter { get; } }

    public interface IItemSiteFilter { IItemFilter ItemFilter { get; } }

    public interface IItemFilter { IORItemFilter ORItemFilter { get; } }

    public interface IORItemFilter { IBSTRList FullNameList { get; } }

    public interface IItemQuery { IORListQuery ORListQuery { get; } }

    public interface IORListQuery { IBSTRList FullNameList { get; } }

    public interface IBSTRList { void Add(string value); }

    // One object plays every part of a request. It keeps nothing, since no request is ever sent.
    class Request : IMsgSetRequest, IMsgSetRequestAttributes, IPreferencesQuery, IItemSitesQuery,
        IORItemSitesQuery, IItemSitesFilter, IORItemSitesFilter, IItemSiteFilter, IItemFilter,
        IORItemFilter, IItemQuery, IORListQuery, IBSTRList
    {
        public IMsgSetRequestAttributes Attributes => this;
        public ENRqOnError OnError { get; set; }
        public IPreferencesQuery AppendPreferencesQueryRq() => this;
        public IItemSitesQuery AppendItemSitesQueryRq() => this;
        public IItemQuery AppendItemQueryRq() => this;
        public IORItemSitesQuery ORItemSitesQuery => this;
        public IItemSitesFilter ItemSitesFilter => this;
        public IORItemSitesFilter ORItemSitesFilter => this;
        public IItemSiteFilter ItemSiteFilter => this;
        public IItemFilter ItemFilter => this;
        public IORItemFilter ORItemFilter => this;
        public IORListQuery ORListQuery => this;
        public IBSTRList FullNameList => this;
        public void Add(string value) { }
    }

    // Reading a response

    public interface IMsgSetResponse { IResponseList ResponseList { get; } }

    public interface IResponseList { IResponse GetAt(int index); }

    public interface IResponse
    {
        IQBShortType Type { get; }
        object Detail { get; }
    }

    public interface IQBShortType { short GetValue(); }

    public interface IQBStringType { string GetValue(); }

    public interface IQBIDType { string GetValue(); }

    public interface IQBQuanType { double GetValue(); }

    public interface IQBBaseRef
    {
        IQBIDType ListID { get; }
        IQBStringType FullName { get; }
    }

    public interface IPreferencesRet { ICurrentAppAccessRights CurrentAppAccessRights { get; } }

    public interface ICurrentAppAccessRights { IQBStringType AutomaticLoginUserName { get; } }

    public interface IORItemRetList { }

    public interface IItemSitesRetList
    {
        int Count { get; }
        IItemSitesRet GetAt(int index);
    }

    public interface IItemSitesRet
    {
        IQBBaseRef InventorySiteLocationRef { get; }
        IORItemAssemblyORInventory ORItemAssemblyORInventory { get; }
        IQBQuanType QuantityOnHand { get; }
    }

    public interface IORItemAssemblyORInventory
    {
        IQBBaseRef ItemInventoryRef { get; }
        IQBBaseRef ItemInventoryAssemblyRef { get; }
    }
}
