// Stands in for the client framework's Core.Mes.ClientFrameWork.ClientCommon (the signed-in user
// and the remoting helper) and the Core.Mes.IBaseInterface types it hands out. Only the members
// FuncPack uses; ExecuteMethod calls the in-process server class like FrmBase does.
using System.Collections;

namespace Core.Mes.IBaseInterface
{
    /// <summary>The signed-in user, read from appSettings UserID / UserName.</summary>
    public class UserInfo
    {
        public string GetUserID()
        {
            return Core.Mes.Server.PlanGantt.StubSettings.Get("UserID", "JH01");
        }

        public string GetUserName()
        {
            return Core.Mes.Server.PlanGantt.StubSettings.Get("UserName", "计划员");
        }
    }

    /// <summary>A call to a server method: the class to run it in, the method and its arguments.</summary>
    public class CallingMessage
    {
        public string ServerName;
        public string ClassName;
        public string MethodName;
        public object[] args;
    }
}

namespace Core.Mes.ClientFrameWork
{
    public class ClientCommon
    {
        public static Core.Mes.IBaseInterface.UserInfo _UserInfo = new Core.Mes.IBaseInterface.UserInfo();
        public static RemotingHelp _RemotingHelp = new RemotingHelp();
    }

    public class RemotingHelp
    {
        public object ExecuteMethod(Core.Mes.IBaseInterface.CallingMessage par, out string err)
        {
            return ExecuteMethod(par.ServerName, par.ClassName, par.MethodName, par.args, out err);
        }

        /// <summary>Runs the method in the in-process server class; err is "" on success.</summary>
        public object ExecuteMethod(string ServerName, string ClassName, string MethodName, object[] args, out string err)
        {
            CoreFS.CA06.CoreClientParam r = (CoreFS.CA06.CoreClientParam)Core.Mes.Server.PlanGantt.HS_ServerCommon.Invoke(ClassName, MethodName, args);
            err = r.ReturnInfo;
            return r.SourceDataTable != null ? r.SourceDataTable : r.ReturnObject;
        }
    }
}
