/*
 * Builds the customer production line app over a PostgreSQL connection, prints every line with its
 * customer and tray names, then prints whether the name given as the first argument is taken.
 */
#:project ../src/Com.Garravik.MES/Editor/Editor/Editor.csproj
using System.Data;
using ApServerProvider;
using Com.Garravik.MES.App;

var app = new CustPdlineDefineApp(new RemotingProxy("Host=localhost;Username=postgres;Password=postgres;Database=mes;Search Path=dbo"));
foreach (DataRow r in app.GetQuery("", RemotingProxy.RecordStatus.All).Rows)
{
    Console.WriteLine($"{r["cust_pdline_name"]}: customer {r["customer_name"]}, tray {r["type_name"]}");
}
Console.WriteLine($"{args[0]} taken: {app.GetCustPDLineName(args[0])}");
