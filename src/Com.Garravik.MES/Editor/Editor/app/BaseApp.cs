/*
 * Abstract base that holds the proxy subclasses query through, plus table and primary key name
 * fields left unset here.
 */
using ApServerProvider;


namespace Com.Garravik.MES.App
{
    /// <summary>
    /// 业务类基类
    /// </summary>
    public abstract class BaseApp
    {
        protected RemotingProxy _remotingProxy;
        protected string TABLE_NAME;
        protected string PK_NAME;

        public BaseApp(RemotingProxy remotingProxy)
        {
            _remotingProxy = remotingProxy;
        }
    }
}
