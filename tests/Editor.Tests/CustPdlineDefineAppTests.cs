/*
 * Runs against a live PostgreSQL database: xUnit builds a new instance per test, so the
 * constructor resets the customer, tray type and production line rows whose keys start with T
 * before every test. Rows narrows GetQuery results to those T rows sorted by id, so other data in
 * the tables cannot disturb the assertions, and Ids reduces them to their ids.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using ApServerProvider;
using Xunit;

namespace Com.Garravik.MES.App.Tests;

public class CustPdlineDefineAppTests
{
    private readonly CustPdlineDefineApp _app;

    public CustPdlineDefineAppTests()
    {
        RemotingProxy proxy = new RemotingProxy("Host=localhost;Username=postgres;Password=postgres;Database=mes;Search Path=dbo");
        // Deleting first lets the inserts run again without duplicate keys; T1 is enabled ('Y')
        // with tray TT1, and T2 is disabled ('N') with no tray.
        proxy.ExecuteNonQuery("delete from sys_cust_pdline where cust_pdline_id like 'T%';"
            + "delete from sys_customer where customer_id like 'T%'; delete from g_tray_type where type_id like 'T%';"
            + "insert into sys_customer values ('TC1','Cust one'),('TC2','Cust two'); insert into g_tray_type values ('TT1','Tray one');"
            + "insert into sys_cust_pdline values ('T1','TC1','TT1','g1','TLine1','d','Y'),('T2','TC2',null,'g2','TLine2','d','N')", new Hashtable());
        _app = new CustPdlineDefineApp(proxy);
    }

    private DataRow[] Rows(RemotingProxy.RecordStatus status, string aWhere = "")
    {
        // DataTable.Select filters and sorts in memory, so T1 always comes before T2.
        return _app.GetQuery(aWhere, status).Select("cust_pdline_id like 'T%'", "cust_pdline_id");
    }

    private string[] Ids(RemotingProxy.RecordStatus status, string aWhere = "")
    {
        return Rows(status, aWhere).Select(r => (string)r["cust_pdline_id"]).ToArray();
    }

    [Fact]
    public void GetQuery_FiltersByStatusAndCondition()
    {
        Assert.Equal(new[] { "T1" }, Ids(RemotingProxy.RecordStatus.Enabled));
        Assert.Equal(new[] { "T2" }, Ids(RemotingProxy.RecordStatus.Disabled));
        // The condition is a SQL fragment beginning with "and" and naming alias a; with All it
        // keeps only T2.
        Assert.Equal(new[] { "T2" }, Ids(RemotingProxy.RecordStatus.All, " and a.customer_id='TC2'"));
        // T2 has no tray yet is still listed, with DBNull as its type_name.
        Assert.Equal(new object[] { "Cust one", "Tray one", "Cust two", DBNull.Value },
            Rows(RemotingProxy.RecordStatus.All).SelectMany(r => new[] { r["customer_name"], r["type_name"] }));
    }

    [Fact]
    public void GetCustPDLineName_TellsTakenFromFree()
    {
        // TLine1 was inserted in the constructor and TLine9 was not.
        Assert.True(_app.GetCustPDLineName("TLine1"));
        Assert.False(_app.GetCustPDLineName("TLine9"));
    }

    [Fact]
    public void GetCustomerID_ListsCustomers()
    {
        Assert.Single(_app.GetCustomerID().Select("customer_id='TC2' and customer_name='Cust two'"));
    }

    [Fact]
    public void GetTrayID_ListsTrayTypes()
    {
        Assert.Single(_app.GetTrayID().Select("type_id='TT1' and type_name='Tray one'"));
    }

    [Fact]
    public void ChangeDetailStatus_DisablesAndEnablesAgain()
    {
        // Index 0 is T1 because of the sort; disabling it leaves both T lines disabled, and
        // enabling it again makes T1 the only enabled one.
        DataRow row = Rows(RemotingProxy.RecordStatus.All)[0];
        Assert.True(_app.ChangeDetailStatus(false, row));
        Assert.Equal(new[] { "T1", "T2" }, Ids(RemotingProxy.RecordStatus.Disabled));
        Assert.True(_app.ChangeDetailStatus(true, row));
        Assert.Equal(new[] { "T1" }, Ids(RemotingProxy.RecordStatus.Enabled));
    }

    [Fact]
    public void DeleteDetail_RemovesLineAndFailsWhenGone()
    {
        // Index 1 is T2; deleting the same row a second time is expected to return false.
        DataRow row = Rows(RemotingProxy.RecordStatus.All)[1];
        Assert.True(_app.DeleteDetail(row));
        Assert.Equal(new[] { "T1" }, Ids(RemotingProxy.RecordStatus.All));
        Assert.False(_app.DeleteDetail(row));
    }
}
