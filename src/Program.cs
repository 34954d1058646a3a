using CommonService.PubData;
using CommonService.Utils.Common;
using EvteNex.InnerData;
using EvteNex.Proc;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using System.IO;

// The service: one POST route that hands the request's JSON to PosProc.General and answers
// R_Innner_Resp as JSON.
WebApplication app = WebApplication.Create(args);
app.MapPost("/", async (HttpRequest request) =>
{
    string body = await new StreamReader(request.Body).ReadToEndAsync();
    bool ok = PosProc.General(JsonHelper.FromJson<object>(body), out object resObj, out MsgInfo msgInfo);
    R_Innner_Resp resp = new R_Innner_Resp { ReturnCode = ok ? "1006" : "1005", ReturnMsg = msgInfo?.Msg, Data = resObj };
    return Results.Content(JsonHelper.ToJson(resp), "application/json");
});
app.Run();
