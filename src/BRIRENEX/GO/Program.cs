// Host stand-in: does the part of the MAUI window (BlazorWebView) that can't run here, and no more.
// Start: dotnet run --project src/BRIRENEX/GO --urls http://127.0.0.1:5000
using BRIRENEX.GO.Components;

var builder = WebApplication.CreateBuilder(args);
// Serves the framework's files (blazor.web.js) from the build output, as the webview had them.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();

var app = builder.Build();

app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
