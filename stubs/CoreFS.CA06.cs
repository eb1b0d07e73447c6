// Stands in for the client framework CoreFS.CA06: the base form with the signed-in user and the
// calls that pass a CoreClientParam to the application server. LocalServer here means the server
// class named by ServerName (Core.Mes.Server.PlanGantt.HS_ServerCommon) is called in-process.
using System.Data;
using System.Windows.Forms;

namespace CoreFS.CA06
{
    public enum CoreInvokeType
    {
        LocalServer
    }

    public class CoreClientParam
    {
        public string ServerName;
        public string MethodName;
        public object[] ServerParams;
        public DataTable SourceDataTable;
        public bool IfShowErrMsg = true;
        public string ReturnInfo = "";
        public int ReturnCode;
        public object ReturnObject;
    }

    public class FrmBase : Form
    {
        private readonly Core.Mes.IBaseInterface.UserInfo _userInfo = new Core.Mes.IBaseInterface.UserInfo();

        /// <summary>The signed-in user (a plain sign-in stand-in: the user named in the config).</summary>
        public Core.Mes.IBaseInterface.UserInfo UserInfo
        {
            get { return _userInfo; }
        }

        /// <summary>Runs the server method and fills ccp.SourceDataTable with its rows.</summary>
        public void ExecuteQueryToDataTable(CoreClientParam ccp, CoreInvokeType invokeType)
        {
            CoreClientParam r = Call(ccp);
            if (r.SourceDataTable != null && ccp.SourceDataTable != null)
                ccp.SourceDataTable.Merge(r.SourceDataTable);
        }

        public CoreClientParam ExecuteNonQuery(CoreClientParam ccp, CoreInvokeType invokeType)
        {
            Call(ccp);
            return ccp;
        }

        private CoreClientParam Call(CoreClientParam ccp)
        {
            CoreClientParam r = (CoreClientParam)Core.Mes.Server.PlanGantt.HS_ServerCommon.Invoke(ccp.ServerName, ccp.MethodName, ccp.ServerParams);
            ccp.ReturnInfo = r.ReturnInfo;
            ccp.ReturnCode = r.ReturnCode;
            ccp.ReturnObject = r.ReturnObject;
            if (ccp.IfShowErrMsg && ccp.ReturnInfo != "")
                MessageBox.Show(ccp.ReturnInfo);
            return r;
        }
    }
}
