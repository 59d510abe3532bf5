// Stand-in for the vendor's trial server and licence server, which can't be had here.
// It listens on 127.0.0.1 on the port given as its argument and is reached as the clients'
// HTTP proxy (http_proxy). It prints each request (URL and form body) and always refuses:
// a trial request gets "No"; an activation request (slm_action=slm_activate) gets JSON whose
// "message" says the key is refused.
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.WebUtilities;

var app = WebApplication.Create();
app.Run(async context =>
{
    string body = await new StreamReader(context.Request.Body).ReadToEndAsync();
    Console.WriteLine($"{context.Request.Method} {context.Request.GetDisplayUrl()} {body}");
    if (QueryHelpers.ParseQuery(body).TryGetValue("slm_action", out var action) && action == "slm_activate")
        await context.Response.WriteAsJsonAsync(new { result = "error", message = "The licence key is refused." });
    else
        await context.Response.WriteAsync("No");
});
app.Run($"http://127.0.0.1:{args[0]}");
